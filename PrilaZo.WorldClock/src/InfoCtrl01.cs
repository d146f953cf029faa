/*
 * Shows a fixed help panel with a bold blue title, two texts explaining double-click and
 * single-click on the notification-area icon, and a button. OnPaint adds a 2 px blue frame after
 * the base painting. Clicking the button only raises evCloseClicked, so hiding or removing the
 * panel is left to whoever subscribes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace PrilaZo.WorldClock
{
/// <summary>
/// Summary description for InfoCtrl01.
/// </summary>
public class InfoCtrl01 : System.Windows.Forms.UserControl
{
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Button btnCloseInfo;
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;

    public InfoCtrl01()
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
        this.label1 = new System.Windows.Forms.Label();
        this.label2 = new System.Windows.Forms.Label();
        this.label3 = new System.Windows.Forms.Label();
        this.btnCloseInfo = new System.Windows.Forms.Button();
        this.SuspendLayout();

        this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
        this.label1.ForeColor = System.Drawing.Color.Blue;
        this.label1.Location = new System.Drawing.Point(16, 8);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(144, 23);
        this.label1.TabIndex = 0;
        this.label1.Text = "Info";
        this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

        this.label2.Location = new System.Drawing.Point(16, 40);
        this.label2.Name = "label2";
        this.label2.Size = new System.Drawing.Size(152, 56);
        this.label2.TabIndex = 1;
        this.label2.Text = "If you DOUBLE-Click on the clock icon in the notification area the clock is hidden or displayed permanently.";

        this.label3.Location = new System.Drawing.Point(16, 104);
        this.label3.Name = "label3";
        this.label3.Size = new System.Drawing.Size(152, 56);
        this.label3.TabIndex = 1;
        this.label3.Text = "If you Single-Click on the clock icon in the notification area the clock is displayed only for a short time!";

        this.btnCloseInfo.Location = new System.Drawing.Point(48, 168);
        this.btnCloseInfo.Name = "btnCloseInfo";
        this.btnCloseInfo.TabIndex = 2;
        this.btnCloseInfo.Text = "Close Info";
        this.btnCloseInfo.Click += new System.EventHandler(this.btnCloseInfo_Click);

        this.Controls.Add(this.btnCloseInfo);
        this.Controls.Add(this.label2);
        this.Controls.Add(this.label1);
        this.Controls.Add(this.label3);
        this.Name = "InfoCtrl01";
        this.Size = new System.Drawing.Size(176, 200);
        this.ResumeLayout(false);

    }
    #endregion

	protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint (e);
        Rectangle rect = ClientRectangle;
        SolidBrush brush = new SolidBrush(Color.Blue);
        Pen pen = new Pen(brush, 2.0f);
        // The frame starts at (1,1) and is 2 px smaller in each dimension, so the 2 px pen stays
        // inside the 176x200 client area.
        e.Graphics.DrawRectangle(pen, 1, 1, rect.Width-2, rect.Height-2); 
    }

    private void btnCloseInfo_Click(object sender, EventArgs e)
    {
        // Nothing happens when no handler is attached.
        if (evCloseClicked != null)
            evCloseClicked(this, EventArgs.Empty);
    }

    public event EventHandler evCloseClicked;
}
}
