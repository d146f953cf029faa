/*
 * Shows a list-style combined world clock in its own form and keeps its settings between runs.
 * Init reads saved option data and grid design data from two binary files, swaps in the saved
 * DataDoc and restores the window placement. OnLoad rebuilds one single clock per saved entry, or
 * adds a default text clock when nothing was loaded, and then applies the saved settings. The
 * optionData field carries the loaded data from Init through OnLoad and is cleared once it has
 * been applied. OnClosed records the window placement and writes both files back.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Runtime.InteropServices;             // for ShowWindow
using PrilaZo.Interf02;
using PrilaZo.InterfSc;
using PrilaZo.Uni;
using PrilaZo.ScMan01;
using PrilaZo.ClockData;
using PrilaZo.OptionsComp01;
using PrilaZo.CalendarComp01;
using PrilaZo.TourWizardComp01;
using PrilaZo.CombinedClocks;
using PrilaZo.CaseComp01;
using PrilaZo.CaseDataSelComp01;
using PrilaZo.Sound01;
using PrilaZo.TZones;

namespace PrilaZo.WorldClock
{
/// <summary>
/// Also implements IMain so other parts can reach this form's data document, combined clock, grid
/// design and window properties.
/// </summary>
public class ListClockForm : ListClockFormBase, PrilaZo.InterfSc.IMain
{
    /// <summary>
    /// Command passed to ShowWindow in OnClosed to bring a minimized window back before its
    /// Location and Size are saved.
    /// </summary>
    const int SW_RESTORE = 9;
    [DllImport("user32.dll")]
    public static extern UInt32 ShowWindow(IntPtr hWnd, int nCmndShow);

    System.ComponentModel.IContainer components = null;
    OptionData optionData = null;

    /// <summary>
    /// inInit stays true while the designer settings are applied; Init and OnLoad use the same
    /// true/false bracket around their own setup.
    /// </summary>
    public ListClockForm()
    {
        inInit = true;
        InitializeComponent();
        inInit = false;
    }

    protected override void Dispose( bool disposing )
    {
        if( disposing )
        {
            if(components != null)
                components.Dispose();
        }
        base.Dispose( disposing );
    }

    #region Windows Form Designer generated code
    private void InitializeComponent()
    {
        this.listCombinedClock1.Name = "listCombinedClock1";
        this.listCombinedClock1.Size = new System.Drawing.Size(502, 388);
        this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
        this.BackColor = System.Drawing.SystemColors.ControlDark;
        this.ClientSize = new System.Drawing.Size(512, 398);
        this.ClockBackgroundColor = System.Drawing.SystemColors.ControlDark;
        this.DockPadding.Bottom = 5;
        this.DockPadding.Left = 5;
        this.DockPadding.Right = 5;
        this.DockPadding.Top = 5;
        this.Name = "ListClockForm";
        this.ShowInTaskbar = false;
        this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
        this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
        this.Text = "Caldevo List World Clock";
    }
    #endregion

    /// <summary>
    /// The base Init runs first, then the list clock gets a null manager, then both files are read.
    /// dataDoc.Init runs only after LoadData may have replaced dataDoc with the saved one.
    /// </summary>
    public override void Init(  InterfSc.IMainForm mainForm, InterfSc.IMainDoc mainDoc, bool showInTraybar, 
                            string dataFileName, string dsnFileName, bool clockDefine, Point clockStartPosition, bool startTour  )
    {
        base.Init( mainForm, mainDoc, showInTraybar, dataFileName, dsnFileName, clockDefine, clockStartPosition, startTour );
        Init( (ScManager01)null ); // kein triggern der folgenden Ereignisse
        inInit = true;

        InitBase02();

            LoadData();
            LoadDsnData();
            dataDoc.Init( this, mainDoc );

        this.StartPosition = FormStartPosition.WindowsDefaultLocation;
        // optionData is non-null only when LoadData found a path and deserialized it; otherwise
        // the form keeps the Windows default location.
        if( optionData != null )                                 // erstmaliger Start ?
        {
            if( clockStartPosition == Utils01.undefinedPoint )   // aus demProg heraus wurde keine Startposition angegeben
            {                                                   // also aus SaveData holen
                // Saved placement is reused only on a working area of the same size. For example,
                // a saved 1920x1040 against a current 1920x1040 restores Location and Size; a
                // current 1280x984 falls back to ReInitDlgStartPositions.
                if( dataDoc.PrimaryMonitorSize == Screen.FromControl( this ).WorkingArea.Size )
                {
                    this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
                    this.Location = dataDoc.StartPosition;
                    this.Size = dataDoc.StartSize;
                    this.AutoScale = false;                         // the saved size is already scaled to the font
                }
                else
                    ReInitDlgStartPositions();
            }
            else     // aus dem Prog wurde eine andere Startposition angegeben als in SaveData steht, deshalb diese übernehmen
            {
                this.StartPosition = FormStartPosition.Manual;
                // The chained assignment also stores the caller's position in dataDoc, so OnClosed
                // and the next start see it.
                this.Location = dataDoc.StartPosition = clockStartPosition;
                this.Size = dataDoc.StartSize;
                this.AutoScale = false;
                ReInitDlgStartPositions();
            }
        }
        inInit = false;
    }

    /// <summary>
    /// Hands the manager to the list clock; Init above calls this with null.
    /// </summary>
    public void Init(  ScManager01 scManager  )                    // siehe auch TimeCalculatorFormBase
    {
        listCombinedClock1.Init( scManager );
    }

    protected override IMain GetIMain()
    {
            return this;
    }
        public InterfSc.IDataDoc Doc
        {
            get 
            {
                    return dataDoc;
            }
        }
        /// <summary>
        /// Delegates to the main form's registration object and passes its result back unchanged.
        /// </summary>
        protected override bool ShowRegister(bool trialEnd)   // return true falls ein Reg-Dlg offen war
        {
            return mainForm.RgD.ShowRegister( trialEnd, this );
        }
        protected override void OnLoad(EventArgs e)
        {
        inInit = true;
            base.OnLoad (e);
            // AddSingleClocksAfterLoad returns false only when no option data was loaded, so a
            // first start still gets one text clock named "Clock01".
            if( AddSingleClocksAfterLoad() == false )
                listCombinedClock1.ScManager.AddClock( "Clock01", Uni.SingleClockTypes.text );
            InitAfterLoadData();
            // Subscribed only after the clocks are added, so clocks added during load are not
            // forwarded through evClocksChanged.
            CombinedClockIntern.evClocksChanged += new EventHandler( CombinedClockIntern_evClocksChanged );
            this.TopMost = TopMost;
        inInit = false;
        // A form opened with a data file just to show or tour a clock gets no control box.
        if( dataFileName != null && clockDefine == false )
            this.ControlBox = false;
    }
        protected override ListCombinedClock CombinedClockIntern
        {
            get 
            {
                    return this.listCombinedClock1;
            }
        }
        public InterfSc.ICombinedClock CombinedClock
        {
            get 
            {
                    return listCombinedClock1;
            }
        }
        public InterfSc.IDataDoc DataDoc
        {
            get 
            {
                    return dataDoc;
            }
        }
    /// <summary>
    /// Writes nothing when started with a data file and clockDefine is false. Otherwise it
    /// overwrites the target file with the current dataDoc and one ScData per single clock.
    /// </summary>
    private void SaveData()
    {
            string path = mainForm.GetWorkPath( mainForm.FilePathList, EnFileLoadSave.EnSave );   
            if( dataFileName != null )            // gestartet als Clock im TourWizard
            {
                    if( clockDefine == false )          // nur gestartet für Tour oder laden Clock
                        return;
                    path = mainForm.GetWorkPath( dataFileName, EnFileLoadSave.EnSave );   
            }

            OptionData data = new OptionData();
        data.ddoc = dataDoc;
            // Entries are stored in the manager's enumeration order, which InitAfterLoadData later
            // pairs with ScManager[i] by index.
            data.scDatas = new PrilaZo.ClockData.ScData[ listCombinedClock1.ScManager.Count ];
            int i = 0;
            foreach( InterfSc.ISingleClock sc in listCombinedClock1.ScManager )
                data.scDatas[i++] = sc.GetScData();
        Stream stream = File.Open( path, FileMode.Create );    
        BinaryFormatter bf = new BinaryFormatter();
        bf.Serialize( stream, data );
        stream.Close();  
    }

    private void SaveDsnData()
    {
            // Grid columns are copied into dsnDoc before serializing, so the saved design matches
            // the grid as it is at close.
            dsnDoc.UpdateGridColumns( CombinedClockIntern.GridClock );
            string path1 = mainForm.GetWorkPath( "DsnDataX01.oda", EnFileLoadSave.EnSave );   
            if( dsnFileName != null )            // gestartet als Clock im TourWizard
            {
                    if( clockDefine == false )          // nur gestartet für Tour oder laden Clock
                        return;
                    path1 = mainForm.GetWorkPath( dsnFileName, EnFileLoadSave.EnSave );   
            }
                Stream stream = File.Open( path1, FileMode.Create );    
                BinaryFormatter bf = new BinaryFormatter();
                bf.Serialize( stream, dsnDoc );
                stream.Close();  
    }

    /// <summary>
    /// Does nothing when no path is resolved. Otherwise it deserializes through the design binder
    /// and takes the saved DataDoc as the form's dataDoc.
    /// </summary>
    private void LoadData()
    {
            string path = mainForm.GetWorkPath( mainForm.FilePathList, EnFileLoadSave.EnLoad );   
            if( dataFileName != null )
                    path = mainForm.GetWorkPath( dataFileName, EnFileLoadSave.EnLoad );   
            if( path == null ) // die können unter Windows7 gelöscht und dann nicht neu angelegt werden
                    return;

        Stream stream = File.Open( path, FileMode.Open, FileAccess.Read );    
        BinaryFormatter bf = new BinaryFormatter();
        bf.Binder = new PrilaZo.Design01.ScDesigns.SkinDataDeserializationBinder();
        optionData = (OptionData)bf.Deserialize( stream );
        stream.Close();   
        dataDoc = optionData.ddoc;
    }

    private void LoadDsnData()
    {
            string path = mainForm.GetWorkPath( "DsnDataX01.oda", EnFileLoadSave.EnLoad );   
            if( dsnFileName != null )
                path = mainForm.GetWorkPath( dsnFileName, EnFileLoadSave.EnLoad );   
            if( path == null ) // die können unter Windows7 gelöscht und dann nicht neu angelegt werden
                    return;

        Stream stream1 = File.Open( path, FileMode.Open, FileAccess.Read );    
        BinaryFormatter bf1 = new BinaryFormatter();
        bf1.Binder = new PrilaZo.Design01.ScDesigns.SkinDataDeserializationBinder();
        dsnDoc = (ListClockDsnDoc)bf1.Deserialize( stream1 );
        stream1.Close();   
    }

    /// <summary>
    /// Adds one text clock per saved entry by name and collects each returned clock and index. It
    /// then passes them all to UpdateAddedClocks in a single call. An empty saved array still
    /// returns true, so no default clock is added.
    /// </summary>
    private bool AddSingleClocksAfterLoad()
    {
        if( optionData == null )
            return  false;

        int[] indices = new int[ optionData.scDatas.Length ];
            ISingleClock[] addedClocks = new ISingleClock[ optionData.scDatas.Length ];
        int i = 0;
        foreach( PrilaZo.ClockData.ScData sc in optionData.scDatas )
        {
            int index;
                addedClocks[i] = listCombinedClock1.ScManager.AddClock( sc.ClockName, Uni.SingleClockTypes.text, true, out index );
            indices[i++] = index;
        }
        listCombinedClock1.ScManager.UpdateAddedClocks( addedClocks, indices );
            return true;
    }

    /// <summary>
    /// Must run after AddSingleClocksAfterLoad, because it expects exactly one single clock per
    /// saved entry.
    /// </summary>
    private void InitAfterLoadData()
    {
        if( optionData == null )
            return;

        listCombinedClock1.ScManager.CurrentClockType = dataDoc.ClockType;
            listCombinedClock1.DateSize = dataDoc.DateSize;
        listCombinedClock1.DateFormat = dataDoc.DateFormat; 

        // A mismatch, for example 3 saved entries against 4 clocks in the manager, stops loading
        // with an exception rather than pairing data with the wrong clock.
        if( optionData.scDatas.Length != listCombinedClock1.ScManager.Count )
            throw new System.ApplicationException( "WorldClockForm : InitAfterLoadData : ScData.Count and SingleClock-Count not identical" );
        int i = 0;
        foreach( PrilaZo.ClockData.ScData scData in optionData.scDatas )  
        {
                listCombinedClock1.ScManager[i].SetScData( scData );
                // A clock saved with the "Local" region gets a fresh LocationData in place of the
                // stored one.
                if( scData.LocationData.Region == "Local" )      // beliebige Location, die nicht in der Datenbank steht, da immer möglich '
                    listCombinedClock1.ScManager[i].LocationData = new LocationData();      // dadurch undefierter Bereich in seDisplayDlg
                i++;
        }
	// Runs only after every clock has its data, so dataDoc can finish its own setup.
	dataDoc.InitAfterLoadData();			// pos. rel. to Desktopsize
        
        dsnDoc.InitAfterLoad( CombinedClockIntern.GridClockDesign, this, CombinedClockIntern.GridClock );

        // Clearing the field makes a later call return early, so the saved data is applied once.
        optionData = null;
    }

    /// <summary>
    /// Dialogs are closed before dataDoc is updated. A minimized window is restored first, so
    /// Location and Size hold normal-window values. The working area size is stored for the
    /// comparison in Init, both files are written, and then the main form may close.
    /// </summary>
    protected override void OnClosed(EventArgs e)
    {
        base.OnClosed (e);
        CloseAllDialogs();      // dataDoc vorher nicht überschreiben

        if( WindowState == FormWindowState.Minimized )    // falls als traybaricon gestartet, tours unter Windows 10 (Explorer 49)
        {
            ShowWindow( Handle, SW_RESTORE );
            WindowState = FormWindowState.Normal;
        }
        dataDoc.PrimaryMonitorSize = Screen.FromControl( this ).WorkingArea.Size;
    	dataDoc.StartPosition = Location;
        dataDoc.StartSize = Size;
		SaveData();
		SaveDsnData();
            mainForm.CloseIfNoGraphicClock();
    }

        #region Events
    /// <summary>
    /// Re-raised from the list clock's own event with the original sender and empty arguments.
    /// </summary>
    public event EventHandler evClocksChanged;

    private void CombinedClockIntern_evClocksChanged(object sender, EventArgs e )  
    {
        if( evClocksChanged != null )
                evClocksChanged( sender, EventArgs.Empty );
    }
        #endregion

        #region IMain Members   // IFormSc und GlobalForm sind Basisklassen
            /// <summary>
            /// The list clock has no case, so both the public and the explicit Case return null.
            /// </summary>
            public PrilaZo.InterfSc.ICase Case
        {
            get
            {
                return null;
            }
        }
            PrilaZo.InterfSc.ICase InterfSc.IMain.Case
        {
            get
            {
                return null;
            }
        }
        /// <summary>
        /// The getter always returns an empty size, and assigned values are discarded.
        /// </summary>
        public Size CloseButtonDist
        {
            get
            {
                return new Size();  // none
            }
            set
            {
            }
        }
            /// <summary>
            /// Always false; assigned values are discarded.
            /// </summary>
            public bool CloseButtonOnBorder
        {
            get
            {
                return false;
            }
            set
            {
            }
        }
        /// <summary>
        /// Has an empty body, so calls through IMain have no effect here.
        /// </summary>
        public void MakeNewCase( int cddIndex, int matrialNameIndex )
        {
        }
            public IGridClockDesign GridClockDesign
        {
            get
            {
                return CombinedClockIntern.GridClockDesign;
            }
        }
        public DataGridTableStyle GridTableStyle
        {
            get
            {
                    return CombinedClockIntern.GridClock.TableStyle;
            }
        }
        /// <summary>
        /// The explicit IMain members pass straight through to the form's own Opacity and TopMost.
        /// </summary>
        double IMain.Opacity
        {
            get
            {
                    return base.Opacity;
            }
            set
            {
                    base.Opacity = value;
            }
        }
        bool IMain.TopMost                                  // IScForm
        {
            get
            {
                    return base.TopMost;
            }
            set
            {
                    base.TopMost = value;
            }
        }
        #endregion

        #region OptionData
        /// <summary>
        /// Root object written by SaveData and read by LoadData. Its fields must keep their names
        /// and types, or existing files will no longer deserialize into it.
        /// </summary>
        [Serializable] 
        class OptionData                                  // alles neu 06.2004
        { 
            public DataDoc ddoc;    
            public ScData[] scDatas;
        }
        #endregion
}
}
