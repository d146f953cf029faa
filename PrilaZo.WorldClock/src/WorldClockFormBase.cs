/*
 * Base form for a borderless graphic clock whose shape comes from a case picture. CaseIntern and
 * CombinedClockIntern return null here, so derived forms must override them: close-button
 * placement, border hover, the corner popup and CurrentScManager all read them. Left presses on
 * the client area become title-bar presses so the window drags. Right presses select the single
 * clock under the pointer and open the context menu. Hovering the case border for one 300 ms timer
 * tick shows the corner form. Opacity follows the pointer, open menus and dialogs, and the design
 * dialog's position is kept in dataDoc between openings.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using PrilaZo.OptionsComp01.CornerForm;
using PrilaZo.Designer;
using PrilaZo.CaseComp01.Cases;
using PrilaZo.CombinedClocks;
using PrilaZo.InterfSc;
using Drawing=System.Drawing;

namespace PrilaZo.WorldClock
{
/// <summary>
/// Summary description for WorldClockFormBase.
/// </summary>
public class WorldClockFormBase : ClockBaseForm
{
    private const int WM_NCHITTEST = 0x84;
    private const int HTCLIENT  = 1;
    private const int HTCAPTION = 2;
    private const int WM_RBUTTONDOWN = 516;
    private const int WM_NCRBUTTONDOWN = 164;
    private const int WM_NCMOUSEMOVE = 160;
    private const int WM_MOUSEMOVE = 512;
    private const int WM_UNINITMENUPOPUP = 293;
    private const int WM_LBUTTONDOWN = 513;
    private const int WM_NCLBUTTONDOWN = 161;
    private const int WM_NCLBUTTONUP = 162;
    private const int WM_LBUTTONUP = 514;
    private const int WM_NCLBUTTONDBLCLK = 163;

    private const int HTTRANSPARENT = -1;
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;

    public WorldClockFormBase()
    {
        InitializeComponent();
    }

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (components != null)
            {
                components.Dispose();
            }
        }
        base.Dispose(disposing);
    }
    [DllImport("user32.dll")]
    public static extern uint SendMessage(IntPtr hWnd, uint Msg,
            uint wParam, uint lParam);
        
    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.closeButton1 = new PrilaZo.WorldClock.CloseButton();
        this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
        this.timerBorderAction = new System.Windows.Forms.Timer(this.components);
        this.SuspendLayout();
        this.closeButton1.AsCloseButton = false;
        this.closeButton1.BackColor = System.Drawing.SystemColors.ActiveCaption;
        this.closeButton1.ForeColor = System.Drawing.Color.White;
        this.closeButton1.Location = new System.Drawing.Point(232, 32);
        this.closeButton1.Name = "closeButton1";
        this.closeButton1.Size = new System.Drawing.Size(10, 10);
        this.closeButton1.TabIndex = 1;
        this.closeButton1.Text = "closeButton1";
        this.closeButton1.Click += new System.EventHandler(this.closeButton1_Click);
        this.toolTip1.ShowAlways = true;
        this.timerBorderAction.Interval = 300;
        this.timerBorderAction.Tick += new System.EventHandler(this.timerBorderAction_Tick);

        this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
        this.ClientSize = new System.Drawing.Size(292, 266);
        this.Controls.Add(this.closeButton1);
        this.Name = "WorldClockFormBase";
        this.Text = "WorldClockFormBase";
        this.ResumeLayout(false);
    }
    #endregion
    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad (e);
    }
    protected override string MenuDesignString 
    { 
        get { return "Design"; }
    }

    public override ClockModels ClockModel 
    { 
        get { return ClockModels.GraphicMode;}
    }
    protected virtual CombinedClock CombinedClockIntern 
    { 
        get { return null;}
    }
    protected virtual Case CaseIntern 
    { 
        get { return null;}
    }
    
    internal UserDesigner UserDesigner
    {
        get { return userDesigner; }
    }

    /// <summary>
    /// Call this once CaseIntern is available and Width is final, since SetCloseButton measures
    /// from the right edge. A transparent case uses the same colour for key and background, so
    /// those pixels become see-through and only the case picture remains.
    /// </summary>
    protected void InitNewCase(bool transparent)
    {
        SetCloseButton();

        if (transparent)
        {
            this.TransparencyKey = CaseIntern.CaseData.TransparentColor;
            this.BackColor = CaseIntern.CaseData.TransparentColor;
        }
        else
        {
            this.TransparencyKey = Drawing.Color.Transparent;
            this.BackColor = Drawing.Color.Black;
        }
    }
    protected virtual void InitBase()
    {
        // Without dsnFileName the designer loads this default file with serialization off; a set
        // dsnFileName is used as given with serialization on.
        string dsnFileNameIn = "currDsgn.cds";
        bool withSerialization =  false;
        if (dsnFileName != null)
        {
            dsnFileNameIn = dsnFileName;
            withSerialization = true;
        }

        userDesigner = new UserDesigner((IMain)this, dataDoc, mainForm, dsnFileNameIn, clockDefine, withSerialization);
        userDesigner.LoadDesign();
    }
    
    private void dsnDlg_evDsnDlgClosed(object sender, EventArgs e)
    {
        // The saved location lets the next ShowDesign reopen the dialog in the same place.
        // Clearing dsnDlg makes DsnDlg report no open dialog.
        dataDoc.DsnStartPosition = dsnDlg.Location;
        dsnDlg = null;
        SetOpacity(true);
    }

    protected override DesignsDlg DsnDlg
    {
        get { return dsnDlg; }
    }

    protected override void ShowDesign()
    {
        dsnDlg = userDesigner.NewDlg();
        dsnDlg.Text = "Graphic Clock - Design";
        dsnDlg.evDsnDlgClosed += new EventHandler(this.dsnDlg_evDsnDlgClosed);
        // An X of -100 marks that no position has been saved yet, so the positioner computes one
        // from the dialog bounds.
        if (dataDoc.DsnStartPosition.X == -100)
            dsnDlg.Location = dlgPositioner.Calc(dsnDlg.Bounds);
        else
            dsnDlg.Location = dataDoc.DsnStartPosition;
        dsnDlg.Owner = this;
        userDesigner.Show();
        // Turning TopMost on and then off brings the dialog to the front without keeping it above
        // other windows.
        dsnDlg.TopMost = true;
        dsnDlg.TopMost = false;
    }

    protected override IScManager CurrentScManager { get { return CombinedClockIntern.ScManager; } }
    protected void SetCloseButton()
    {
        // On the border the button sits at the centre of the case's top-right picture; otherwise
        // it sits past that picture's inner corner. Both are shifted by closeButtonDist. Example:
        // Width 292, picture 40x30 and distance (-12,2) give (260,17) on the border and (240,32)
        // otherwise.
        if (closeButtonOnBorder)
            closeButton1.Location = new Drawing.Point(Width-CaseIntern.TopRightSizeOfPic.Width/2+closeButtonDist.Width, 
                CaseIntern.TopRightSizeOfPic.Height/2+closeButtonDist.Height);
        else
            closeButton1.Location = new Drawing.Point(Width-CaseIntern.TopRightSizeOfPic.Width+closeButtonDist.Width, 
                CaseIntern.TopRightSizeOfPic.Height+closeButtonDist.Height);
    }
    protected override void WndProc( ref System.Windows.Forms.Message m )
    {
       switch( m.Msg )
       {
            case WM_LBUTTONDOWN:
            // Mono tracks an open context menu through this window's own mouse messages.
            if (contextMenuPopup) break;
            cornerForm.Visible = false;
                // lParam holds client x in the low 16 bits and y in the high 16 bits. The values
                // are read as signed, so points left of or above the origin stay negative.
                short x = (short) ( ( int ) m.LParam & 0xFFFF );
			    short y = (short) ( ( int) m.LParam >> 16 ) ; 
                Drawing.Point pt = this.PointToScreen( new System.Drawing.Point( (int) x, (int) y ) );
                int nX = (short) pt.X;
                int nY = (short) pt.Y;
                // The screen point is repacked with y high and x low; casting x through ushort
                // keeps a negative x out of the high half. Screen (105,207) gives 0x00CF0069.
                uint nXY = (uint) nY;
                nXY = nXY << 16;
                uint nX2 = (uint)(ushort)nX;
                nXY = nXY | nX2;
                
                // Reporting the press as a non-client HTCAPTION press starts Windows' title-bar
                // drag, so the borderless form follows the mouse. Returning skips base processing,
                // so OnMouseDown is not raised for these left presses.
                m.Result = new IntPtr(SendMessage( this.Handle, WM_NCLBUTTONDOWN, (uint)HTCAPTION, nXY ));
            return;
       }

       base.WndProc( ref m );
    }
    private void closeButton1_Click(object sender, EventArgs e)
    {
        // The designer sets AsCloseButton false, so by default the button shows an underline and
        // minimizes.
        if (closeButton1.AsCloseButton)
            Close();
        else
            MinimizeClock();
    }
    protected override void OnMouseDown(MouseEventArgs e)
    {
        base.OnMouseDown (e);
        cornerForm.Visible = false;
        // The context menu is suppressed while a data file is open outside clock-define mode, and
        // while the clock is shown only temporarily.
        if (dataFileName != null && !clockDefine)
            return;
        if (clockVisibleTemp)
            return;
        // The point is packed like an lParam in the combined clock's client coordinates, so the
        // single clock under the pointer is selected before the menu opens.
        if (e.Button == MouseButtons.Right)
        {
            if (CombinedClockIntern == null)
                return;
            // get pointer position
            Drawing.Point screenPoint = PointToScreen(new Drawing.Point(e.X, e.Y));
            Drawing.Point clockPoint = CombinedClockIntern.PointToClient(screenPoint);
            int x = (short)clockPoint.X;
            int y = (short)clockPoint.Y;
            uint lPar = (uint)y;
            lPar = lPar << 16;
            uint nX2 = (uint)(ushort)x;
            lPar = lPar | nX2;
            selectedSingleClock = CombinedClockIntern.SendMouseToSingleClock((IntPtr)(int)lPar);
            contextMenu.Show(this, new Drawing.Point(e.X, e.Y));
            // Mono sends no WM_UNINITMENUPOPUP: the menu has closed when Show returns.
            contextMenuPopup = false;
        }
    }
    public override bool HideButtonVisible
    {
        set
        {
            base.HideButtonVisible = value;
            // The close button follows the hide button's visibility; the getter is inherited.
            closeButton1.Visible = value;
        }
    }
    protected override bool SysMinimizedClicked()
    {
        MinimizeClock();
        return true;
    }
    protected override bool SysRestoreClicked()
    {
        RestoreClock();
        return true;
    }

    protected override void OnMouseEnter(EventArgs e)
    {
        base.OnMouseEnter (e);
        // dataDoc.Opacity is a percentage, so 80 restores 0.8 on leave; with MaxOpacityWithMouse
        // set, the clock is fully opaque while hovered.
        if (dataDoc.MaxOpacityWithMouse)
            Opacity = 1.0;
    }
    protected override void OnMouseLeave(EventArgs e)
    {
        base.OnMouseLeave (e);
        if (!contextMenuPopup && !DlgOpend)
            Opacity = (double)dataDoc.Opacity/100;
        timerBorderAction.Stop();
        timerStarted = false;
    }
    protected override void SetOpacity(bool on)
    {
        // Unlike SetOpacity02, an open dialog forces full opacity even when on is true.
        if (on && !DlgOpend)
            Opacity = (double)dataDoc.Opacity/100;
        else
            Opacity = 1.0;
    }
    protected override void SetOpacity02(bool on)
    {
        if (on)
            Opacity = (double)dataDoc.Opacity/100;
        else
            Opacity = 1.0;
    }
    /// <summary>
    /// The popup is placed 10 px up and left of the pointer so it covers it. Near the left or top
    /// edge it shifts so its far side overlaps the pointer by 13 px, then it is clamped to the
    /// working area. With pos (500,300) and client (50,50) it lands at (490,290).
    /// </summary>
    private void SetCornerFormPostion(Drawing.Point pos, int clientX, int clientY)
    {
        int nX = pos.X - 10;
        int nY = pos.Y - 10;
        if (clientX < 10)
            nX = pos.X - cornerForm.Width + 13;
        else if (clientY < 10)
            nY = pos.Y - cornerForm.Height + 13;


        // monitor
        Drawing.Rectangle workingArea = Screen.FromControl(this).WorkingArea;
        // Right and bottom clamping runs before left and top, so an oversized popup keeps its left
        // or top edge in view. Example: width 100 at nX 1850 with a right edge of 1920 moves nX to
        // 1820.
        if (nX+cornerForm.Width > workingArea.Right)
            nX -= (nX+cornerForm.Width-workingArea.Right);
        if (nX<workingArea.X)
            nX = workingArea.X;
        
        if (nY+cornerForm.Height > workingArea.Bottom)
            nY -= (nY+cornerForm.Height-workingArea.Bottom);
        if (nY<workingArea.Y)
            nY = workingArea.Y;

        cornerForm.Location = new Drawing.Point(nX, nY);
    }
    protected override void OnMouseMove(MouseEventArgs e)
    {
        base.OnMouseMove (e);
        Drawing.Region r = CaseIntern.BorderRegion;
        // On the border the popup is repositioned on every move, but the timer starts only once.
        // It starts only when no data file is open or clock-define mode is on.
        if (r.IsVisible(e.X, e.Y))
        {
            Drawing.Point pos = new System.Drawing.Point(e.X, e.Y);
            pos = PointToScreen(pos);
            SetCornerFormPostion(pos, e.X, e.Y);
            if (!cornerForm.Visible && !timerStarted)
                if (dataFileName == null || clockDefine)
                {
                    timerBorderAction.Start();
                    timerStarted = true;
                }
            Cursor = System.Windows.Forms.Cursors.UpArrow;
        }
        else
        {
            cornerForm.Visible = false;
            // Leaving the border cancels a pending show, so the popup appears only if the pointer
            // stays on the border for a full tick.
            timerBorderAction.Stop();
            timerStarted = false;
            Cursor = System.Windows.Forms.Cursors.Default;
        }
    }

    private void timerBorderAction_Tick(object sender, System.EventArgs e)
    {
        // Clearing timerStarted lets a later hover schedule the popup again. The popup gets the
        // current clock count, and the form goes fully opaque while it shows.
        timerStarted = false;
        cornerForm.ClockCount = CombinedClockIntern.ScManager.Count;
        cornerForm.Visible = true;
        SetOpacity(false);
    }

    protected DesignsDlg dsnDlg;
    protected Drawing.Size closeButtonDist;
    protected bool closeButtonOnBorder;
    protected CloseButton closeButton1;
    protected CornerForm cornerForm;
    private UserDesigner userDesigner;

    private ToolTip toolTip1;
    private Timer timerBorderAction;
    /// <summary>
    /// True from starting the border timer until its tick or cancellation, so further mouse moves
    /// do not restart it.
    /// </summary>
    private bool timerStarted;
}
}
