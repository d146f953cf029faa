/*
 * Provides the window logic shared by the time calculator: a serializable document of window and
 * dialog positions, and a base form hosting the calculator control with a context menu. The menu
 * opens a grid designer and an alarm dialog, each at most once at a time. A right click on a clock
 * records it as the selection before the menu shows. Each dialog is placed at its stored position,
 * or by a positioner when the stored X is -100, and writes its location back when it closes.
 * Resizing the form, or moving it away from its stored position, resets the designer position to
 * that marker.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using PrilaZo.Interf02;
using PrilaZo.InterfSc;
using PrilaZo.CombinedClocks;
using PrilaZo.DesignerListClock;
using PrilaZo.OptionsComp01.Alarm;

namespace PrilaZo.WorldClock
{
/// <summary>
/// Plain data saved with BinaryFormatter by the derived form. A dialog position whose X is -100 is
/// computed on opening; any other value, including a new document's (0,0), is used as is.
/// </summary>
[Serializable]
public class TimeCalculatorDoc
{
	private Point startPosition;
	private Size startSize;
	private Size primaryMonitorSize;
	private Point timerDlgStartPosition;
	private Point dsnStartPosition;

    public Size StartSize
    {
        get {return startSize;}
        set {startSize = value;}
    }
    public Size PrimaryMonitorSize
    {
        get {return primaryMonitorSize;}
        set {primaryMonitorSize = value;}
    }

    public Point DsnStartPosition
	{
	    get{return dsnStartPosition;}
	    set{dsnStartPosition = value;}
	}

    public Point TimerDlgStartPosition
	{
	    get{return timerDlgStartPosition;}
	    set{timerDlgStartPosition = value;}
	}

    public Point StartPositon
	{
	    get{return startPosition;}
	    set{startPosition = value;}
	}
}

/// <summary>
/// Derived forms must override CombinedClockIntern, because the constructor calls it and the base
/// version returns null.
/// </summary>
public class TimeCalculatorFormBase : System.Windows.Forms.Form, PrilaZo.InterfSc.IGridClockFormDesign
{
        protected DlgPositioner dlgPositioner;
    protected TimeCalculatorCtrl timeCalculatorCtrl;
    System.Windows.Forms.MenuItem miDesigns;
    System.Windows.Forms.ContextMenu contextMenu;
	private System.Windows.Forms.MenuItem miSetAlarm;
	protected ListClockDsnDoc dsnDoc;
	protected TimeCalculatorDoc dataDoc;
	private System.ComponentModel.Container components = null;

    protected IMain main;
	protected IMainForm mainForm;
    /// <summary>
    /// The clock last right-clicked, or null after a right click on the form itself; the Set Alarm
    /// item depends on it.
    /// </summary>
    ISingleClock selectedSingleClock;
    protected bool dataDocLoaded = false;                                                   // wegen OnLocationChanged
	protected ListClockDesigner dsnDlg;
	protected AlarmDlg alarmDlg;

	public TimeCalculatorFormBase( IMain main, IMainForm mainForm )
	{
        this.main = main;
        this.mainForm = mainForm;
        InitializeComponent();

        dataDoc = new TimeCalculatorDoc();
            dlgPositioner = new DlgPositioner( this );
        // CombinedClockIntern is virtual, so this call reaches the derived override, which returns
        // the timeCalculatorCtrl already created by InitializeComponent above.
        dsnDoc = new ListClockDsnDoc( CombinedClockIntern.GridClockDesign, this, CombinedClockIntern.GridClock );        // in Init() wird DesignName definiert
        timeCalculatorCtrl.evRightClick += new ListCombinedClockBase.DelRightClick( timeCalculatorCtrl_evRightClick );
	}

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

	#region Windows Form Designer generated code
	private void InitializeComponent()
	{
        this.timeCalculatorCtrl = new PrilaZo.CombinedClocks.TimeCalculatorCtrl();
        this.miDesigns = new System.Windows.Forms.MenuItem();
        this.contextMenu = new System.Windows.Forms.ContextMenu();
        this.miSetAlarm = new System.Windows.Forms.MenuItem();
        this.SuspendLayout();
        // 
        // timeCalculatorCtrl
        // 
        this.timeCalculatorCtrl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                    | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.timeCalculatorCtrl.BackColor = System.Drawing.SystemColors.Control;
        this.timeCalculatorCtrl.ClocksInLine = 0;
        this.timeCalculatorCtrl.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((byte)(0)));
        this.timeCalculatorCtrl.GlobalUpdateSeconds = true;
        this.timeCalculatorCtrl.Location = new System.Drawing.Point(0, 0);
        this.timeCalculatorCtrl.Name = "timeCalculatorCtrl";
        this.timeCalculatorCtrl.Size = new System.Drawing.Size(432, 224);
        this.timeCalculatorCtrl.TabIndex = 0;
        this.timeCalculatorCtrl.UseBackgroundMarker = false;
        this.timeCalculatorCtrl.UseBackgroundPic = false;
        // 
        // miDesigns
        // 
        this.miDesigns.Index = 0;
        this.miDesigns.Text = "Settings";
        this.miDesigns.Click += new System.EventHandler(this.miDesigns_Click_1);
        // 
        // contextMenu
        // 
        this.contextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                    this.miDesigns,
                    this.miSetAlarm});
        this.contextMenu.Popup += new System.EventHandler(this.contextMenu_Popup);
        // 
        // miSetAlarm
        // 
        this.miSetAlarm.Index = 1;
        this.miSetAlarm.Text = "Set Alarm";
        this.miSetAlarm.Click += new System.EventHandler(this.miSetAlarm_Click);
        // 
        // TimeCalculatorFormBase
        // 
        this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
        this.ClientSize = new System.Drawing.Size(440, 238);
        this.Controls.Add(this.timeCalculatorCtrl);
        this.Name = "TimeCalculatorFormBase";
        this.Text = "TimeCalculatorFormBase";
        this.ResumeLayout(false);
	}
	#endregion

	protected override void OnLoad( EventArgs e )
	{
		base.OnLoad( e );
	}

    protected virtual TimeCalculatorCtrl CombinedClockIntern	// propertyOverridden in TimeCalculatorForm
    {
	    get
	    {
			return null;
	    }
    }

    private void timeCalculatorCtrl_evRightClick(  ISingleClock sc, int x, int y   )
    {
        selectedSingleClock = sc;
            // Converts from control coordinates to form client coordinates by way of screen
            // coordinates, because the menu is shown relative to the form.
            Point point = timeCalculatorCtrl.PointToScreen( new Point(x, y) );
            point = this.PointToClient( point );
        contextMenu.Show( this, new Point( point.X, point.Y ) ); 
    }

    protected override void OnMouseDown( System.Windows.Forms.MouseEventArgs e )                  // .Net Win98, WinMe, Win2000
    {   
        base.OnMouseDown( e );
            if( e.Button == MouseButtons.Right )
            {
                // A click on the form outside any clock clears the selection, which disables Set
                // Alarm in the popup.
                selectedSingleClock = null;
                contextMenu.Show( this, new Point( e.X, e.Y ) );
            }
    }

    private void dsnDlg_evDsnDlgClosed(object sender, EventArgs e)
    {
            // Remembered so the designer reopens at the same place; clearing dsnDlg re-enables the
            // Settings item.
            dataDoc.DsnStartPosition = dsnDlg.Location;
                            // im Dlg ist dsnDoc in ListClock-Form gültig
        dsnDlg = null;
    }
    private void miDesigns_Click_1(object sender, EventArgs e)
    {
            dsnDlg = new ListClockDesigner();
            dsnDlg.evDsnDlgClosed += new EventHandler( dsnDlg_evDsnDlgClosed );
            // An X of -100 is the reset marker, e.g. after this form was resized, so the
            // positioner computes a place from the dialog's bounds.
            if( dataDoc.DsnStartPosition.X == -100 )
                    dsnDlg.Location = dlgPositioner.Calc( dsnDlg.Bounds );
            else
                    dsnDlg.Location = dataDoc.DsnStartPosition;
            dsnDlg.Init( dsnDoc, CombinedClockIntern.GridClock, dsnDoc );
        dsnDlg.Owner = this;
        dsnDlg.Show();
    }

    public System.Drawing.Color ClockBackgroundColor
    {
        get
        {
            return this.BackColor;
        }
        set
        {
            this.BackColor = value;
        }
    }

    protected void ReInitDlgStartPositions()  // bei anderem primaryScreenSize
    {
        // Only the designer position is reset; TimerDlgStartPosition keeps its stored value.
        dataDoc.DsnStartPosition   = new Point( -100, -100 );
    }

    protected override void OnLocationChanged(EventArgs e)
    {
        base.OnLocationChanged (e);
            // Before the document is loaded, any move resets the designer position. After loading,
            // only a move away from the stored start position does, so restoring the saved
            // location keeps it.
            if( !dataDocLoaded || Location != dataDoc.StartPositon )
                    dataDoc.DsnStartPosition = new Point( -100, -100 );
    }

    protected override void OnSizeChanged(EventArgs e)
    {
            base.OnSizeChanged (e);
            // dataDoc can be null here because size changes may occur during InitializeComponent,
            // before the constructor assigns it.
            if( dataDoc != null )
                    dataDoc.DsnStartPosition = new Point( -100, -100 );
    }

    private void contextMenu_Popup(object sender, EventArgs e)
    {
        miDesigns.Enabled = (dsnDlg == null );
        {
            // Set Alarm needs no alarm dialog open here or in the host, and a selected clock.
            miSetAlarm.Enabled = (alarmDlg == null) && !main.AlarmDlgOpend;
            if( selectedSingleClock == null )
                miSetAlarm.Enabled = false;
        }
    }

    private void alarmDlg_evDlgClosed(object sender, EventArgs e)
    {
        dataDoc.TimerDlgStartPosition = alarmDlg.Location;
        // Clearing the reference re-enables Set Alarm and makes AlarmDlgOpend return false.
        alarmDlg = null;
    }

    public bool AlarmDlgOpend
    {
        get
        {
            return alarmDlg != null;
        }
    }

    private void miSetAlarm_Click(object sender, EventArgs e)
    {
        if( selectedSingleClock == null )
            return;
        string clockName = selectedSingleClock.ScProp.ClockName;
        ISingleClock origClock = null;
         // The selected clock is a copy, so the alarm goes to the host's clock with the same name.
         // The first match wins, and with no match the click does nothing.
         foreach( ISingleClock sc in main.CombinedClock.ScManager )
         {
                if( sc.ScProp.ClockName == clockName )
                {
                        origClock = sc;
                        break;
                }
         }
        if( origClock == null )
            return;

            alarmDlg = new AlarmDlg();
            alarmDlg.StartPosition = FormStartPosition.Manual;
        alarmDlg.Init( main, origClock );
        alarmDlg.evDlgClosed += new System.EventHandler(alarmDlg_evDlgClosed);
            // Uses the same placement rule as the designer: -100 asks the positioner, and any
            // other value is reused.
            if( dataDoc.TimerDlgStartPosition.X == -100 )
                alarmDlg.Location = dlgPositioner.Calc( alarmDlg.Bounds );
            else
                alarmDlg.Location = dataDoc.TimerDlgStartPosition;
            alarmDlg.Owner = this;
        alarmDlg.Show();
    }

    protected override void OnVisibleChanged( EventArgs e )
    {
            base.OnVisibleChanged( e );
            // Open dialogs are hidden and shown together with this form.
            if( dsnDlg != null )
                dsnDlg.Visible = Visible;
            if( alarmDlg != null )
                alarmDlg.Visible = Visible;
    }
}
}
