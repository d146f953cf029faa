/*
 * Draws a flat, owner-painted button that fills its whole client area with a darkened BackColor.
 * It then strokes either an X or a bottom underline in ForeColor. AsCloseButton picks the glyph.
 * The private hover flag, set on mouse enter and cleared on leave, darkens the fill further. Both
 * change paths call Invalidate, so OnPaint redraws with the new state. Base background painting is
 * suppressed because OnPaint covers every pixel itself.
 */
using System;
using System.Drawing;

using System.ComponentModel;
using System.Windows.Forms;

namespace PrilaZo.WorldClock
{
/// <summary>
/// Summary description for CloseButton.
/// </summary>
public class CloseButton : System.Windows.Forms.Button
{
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;
    /// <summary>
    /// Picks the glyph: true draws an X, false draws a line along the bottom edge.
    /// </summary>
    private bool asCloseButton = false;
    /// <summary>
    /// True while the pointer is over the button; only OnMouseEnter and OnMouseLeave change it.
    /// </summary>
    private bool hover = false;
	public CloseButton()
	{
		/// <summary>
		/// Required for Windows.Forms Class Composition Designer support
		/// </summary>
		InitializeComponent();
    }

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
        if( disposing )
        {
            if (components != null) 
            {
                components.Dispose();
            }
        }
        base.Dispose( disposing );
    }

    #region Component Designer generated code
    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
    }
    #endregion
    protected override void OnPaintBackground(PaintEventArgs pevent)
    {
    }
    public bool AsCloseButton
    {
        get { return asCloseButton; }
        set 
        {
            asCloseButton = value; 
            Invalidate();
        }
    }
    
    protected override void OnPaint(PaintEventArgs e)
    {
        Graphics gr = e.Graphics;
        Color col1, col2;
        // col1 keeps ForeColor's RGB unchanged (factor 100/100) with full alpha. col2 is BackColor
        // at 90 percent, so a red of 200 becomes 180.
        col1 = Color.FromArgb(100*ForeColor.R/100, 100*ForeColor.G/100, 100*ForeColor.B/100);
        col2 = Color.FromArgb(90*BackColor.R/100, 90*BackColor.G/100, 90*BackColor.B/100);
        if (hover)
        {
            col1 = ForeColor;
            // Hover darkens the fill to 75 percent, so a red of 200 becomes 150.
            col2 = Color.FromArgb(75*BackColor.R/100, 75*BackColor.G/100, 75*BackColor.B/100);
        }
        
        Brush backBrush = new SolidBrush(col2);
        gr.FillRectangle(new SolidBrush(col2), ClientRectangle);
        Pen boxPen = new Pen(col1, 2.0f);

        Rectangle rect = ClientRectangle;
        if (asCloseButton)
        {
            // The two diagonals are inset by 2 px to form the X. On a 10x10 button they run from
            // (2,2) to (8,8) and from (2,8) to (8,2).
            gr.DrawLine(boxPen, rect.X+2, rect.Y+2, rect.X+rect.Width-2, rect.Y+rect.Height-2);
            gr.DrawLine(boxPen, rect.X+2, rect.Y+rect.Height-2, rect.X+rect.Width-2, rect.Y+2);
        }
        else 
            gr.DrawLine(boxPen, rect.X+2, rect.Y+rect.Height-2, rect.X+rect.Width-2, rect.Y+rect.Height-2);
        backBrush.Dispose();
        boxPen.Dispose();
    }

    protected override void OnMouseEnter(EventArgs e)
    {
        if (!hover)
        {
            hover = true;
            Invalidate();
        }
    }

    protected override void OnMouseLeave(EventArgs e)
    {
        if (hover)
        {
            hover = false;
            Invalidate();
        }
    }

}
}
