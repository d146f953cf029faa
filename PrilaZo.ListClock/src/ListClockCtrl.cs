/*
 * Shows the clocks of a ScManager01 in a read-only data grid, one row per clock, bound through a
 * ScManListComp01 list component. InitScM must run before the right-click and selection handlers
 * can read scManager. It subscribes to the manager's add, remove and exchange events and rebinds
 * the grid. The Clock* properties pass styling straight to the grid or to its single table style
 * ts01. A right press is replayed as a left click so its row becomes current, and that row's clock
 * is reported through evRightClick; row changes are reported through evSelectedClockChanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using PrilaZo.ListClock.grid01;
using PrilaZo.ScMan01;
using PrilaZo.InterfSc;

namespace PrilaZo.ListClock
{
	
	public class ListClockCtrl : System.Windows.Forms.UserControl, IGridClockDesign, IGridClock
	{

		/// <summary>
		/// Win32 mouse message and key-state values that SendMessage uses to replay a right press
		/// as a left click at the same point.
		/// </summary>
		private const int WM_LBUTTONDOWN = 0x0201;
		private const int WM_LBUTTONUP = 0x0202;
		private const int MK_LBUTTON = 0x0001;

		/// <summary>
		/// Sends synchronously and returns only after the grid's window procedure has handled the
		/// message, so the grid's state has been updated when the call returns.
		/// </summary>
		[DllImport("user32.dll")]
		public static extern uint SendMessage(IntPtr hWnd, uint Msg,
			uint wParam, uint lParam);

		private  MyGrid01 myGrid011;
		private PrilaZo.ListClock.grid01.LocationColumn colStyleLocation;
		private PrilaZo.ListClock.grid01.TimeColumn01 colStyleTime;
		private PrilaZo.ListClock.grid01.DateColumn01 colStyleDate;
		/// <summary>
		/// Sole table style of the grid; every row color, line setting and header flag below, and
		/// the column order set by SetColStyles, live here.
		/// </summary>
		private System.Windows.Forms.DataGridTableStyle ts01;
		private PrilaZo.ListClock.grid01.TextColumn01 colStyleCountry;
		private PrilaZo.ListClock.grid01.ScManListComp01 scManListComp011;
		private PrilaZo.ListClock.grid01.TextColumn01 colStyleRegion;
		private PrilaZo.ListClock.grid01.TimeSpanColumn01 colStyleUtcOffset;
		private PrilaZo.ListClock.grid01.TimeSpanColumn01 colStyleUtcOffsetDayLightST;
		private PrilaZo.ListClock.grid01.BoolColumn01 colStyleIsDayLightSavingTime;
		private PrilaZo.ListClock.grid01.TimeSpanColumn01 colStyleDaylightSavingTimeDelta;
		private PrilaZo.ListClock.grid01.TimeSpanColumn01 colStyleTimeDiffToLocal;
		private PrilaZo.ListClock.grid01.TextColumn01 colStyleTimeZoneName;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Null until InitScM runs; the handlers below read it without a null check.
		/// </summary>
		private ScManager01 scManager;

		/// <summary>
		/// sc is null when the press hit the grid's empty area; x and y are in this control's
		/// client coordinates.
		/// </summary>
		public delegate void DelRightClick(ISingleClock sc, int x, int y);
		private DelRightClick rightClickEvent;
		public delegate void DelSelectedClockChanged(ISingleClock sc);
		/// <summary>
		/// DataGridCell is a struct whose default is row 0, column 0, so the first move to row 0
		/// raises no selection event.
		/// </summary>
		private System.Windows.Forms.DataGridCell lastCell;

		/// <summary>
		/// Invoked with the clock at the current row, or null, each time SendSelectionChanged runs.
		/// </summary>
		public DelSelectedClockChanged evSelectedClockChanged;
		
		public ListClockCtrl()
		{
			InitializeComponent();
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
			// Removal works with a new delegate instance because delegates are matched by target
			// and method.
			if (scManager != null)
				scManager.evAllScPropChanged -= new EventHandler(this.scMananger_evAllScPropChanged);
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
			this.myGrid011 = new PrilaZo.ListClock.grid01.MyGrid01();
			this.scManListComp011 = new PrilaZo.ListClock.grid01.ScManListComp01(this.components);
			this.ts01 = new System.Windows.Forms.DataGridTableStyle();
			this.colStyleLocation = new PrilaZo.ListClock.grid01.LocationColumn(this.components);
			this.colStyleTime = new PrilaZo.ListClock.grid01.TimeColumn01(this.components);
			this.colStyleDate = new PrilaZo.ListClock.grid01.DateColumn01(this.components);
			this.colStyleCountry = new PrilaZo.ListClock.grid01.TextColumn01(this.components);
			this.colStyleRegion = new PrilaZo.ListClock.grid01.TextColumn01(this.components);
			this.colStyleUtcOffset = new PrilaZo.ListClock.grid01.TimeSpanColumn01(this.components);
			this.colStyleUtcOffsetDayLightST = new PrilaZo.ListClock.grid01.TimeSpanColumn01(this.components);
			this.colStyleIsDayLightSavingTime = new PrilaZo.ListClock.grid01.BoolColumn01(this.components);
			this.colStyleDaylightSavingTimeDelta = new PrilaZo.ListClock.grid01.TimeSpanColumn01(this.components);
			this.colStyleTimeDiffToLocal = new PrilaZo.ListClock.grid01.TimeSpanColumn01(this.components);
			this.colStyleTimeZoneName = new PrilaZo.ListClock.grid01.TextColumn01(this.components);
			((System.ComponentModel.ISupportInitialize)(this.myGrid011)).BeginInit();
			this.SuspendLayout();
			// 
			// myGrid011
			// 
			this.myGrid011.AlternatingBackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(192)));
			this.myGrid011.BackColor = System.Drawing.Color.YellowGreen;
			this.myGrid011.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.myGrid011.CaptionText = "Caldevo World Clock";
			this.myGrid011.DataMember = "";
			this.myGrid011.DataSource = this.scManListComp011;
			this.myGrid011.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myGrid011.HeaderBackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(128)));
			this.myGrid011.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.myGrid011.Location = new System.Drawing.Point(0, 0);
			this.myGrid011.Name = "myGrid011";
			this.myGrid011.ParentRowsVisible = true;
			this.myGrid011.ReadOnly = true;
			this.myGrid011.Size = new System.Drawing.Size(912, 328);
			this.myGrid011.TabIndex = 0;
			this.myGrid011.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
																								   this.ts01});
			this.myGrid011.MouseDown += new System.Windows.Forms.MouseEventHandler(this.myGrid011_MouseDown);
			this.myGrid011.CurrentCellChanged += new System.EventHandler(this.myGrid011_CurrentCellChanged);
			// 
			// ts01
			// 
			this.ts01.AlternatingBackColor = System.Drawing.SystemColors.ControlLight;
			this.ts01.BackColor = System.Drawing.SystemColors.Control;
			this.ts01.DataGrid = this.myGrid011;
			this.ts01.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ts01.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
																									this.colStyleLocation,
																									this.colStyleTime,
																									this.colStyleDate,
																									this.colStyleCountry,
																									this.colStyleRegion,
																									this.colStyleUtcOffset,
																									this.colStyleUtcOffsetDayLightST,
																									this.colStyleIsDayLightSavingTime,
																									this.colStyleDaylightSavingTimeDelta,
																									this.colStyleTimeDiffToLocal,
																									this.colStyleTimeZoneName});
			this.ts01.GridLineColor = System.Drawing.SystemColors.ControlDark;
			this.ts01.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.ts01.MappingName = "GridList";
			// 
			// colStyleLocation
			// 
			this.colStyleLocation.HeaderText = "Location";
			this.colStyleLocation.MappingName = "Location";
			this.colStyleLocation.Width = 75;
			// 
			// colStyleTime
			// 
			this.colStyleTime.HeaderText = "Time";
			this.colStyleTime.MappingName = "Time";
			this.colStyleTime.Width = 75;
			// 
			// colStyleDate
			// 
			this.colStyleDate.HeaderText = "Date";
			this.colStyleDate.MappingName = "Date";
			this.colStyleDate.Width = 75;
			// 
			// colStyleCountry
			// 
			this.colStyleCountry.HeaderText = "Country";
			this.colStyleCountry.MappingName = "Country";
			this.colStyleCountry.Width = 75;
			// 
			// colStyleRegion
			// 
			this.colStyleRegion.HeaderText = "Region";
			this.colStyleRegion.MappingName = "Region";
			this.colStyleRegion.Width = 75;
			// 
			// colStyleUtcOffset
			// 
			this.colStyleUtcOffset.HeaderText = "UtcOffset";
			this.colStyleUtcOffset.MappingName = "UtcOffset";
			this.colStyleUtcOffset.Width = 75;
			// 
			// colStyleUtcOffsetDayLightST
			// 
			this.colStyleUtcOffsetDayLightST.HeaderText = "Offs + DTS";
			this.colStyleUtcOffsetDayLightST.MappingName = "UtcOffsetWithDaylight";
			this.colStyleUtcOffsetDayLightST.Width = 75;
			// 
			// colStyleIsDayLightSavingTime
			// 
			this.colStyleIsDayLightSavingTime.HeaderText = "Is DST";
			this.colStyleIsDayLightSavingTime.MappingName = "IsDaylightSavingTime";
			this.colStyleIsDayLightSavingTime.Width = 75;
			// 
			// colStyleDaylightSavingTimeDelta
			// 
			this.colStyleDaylightSavingTimeDelta.HeaderText = "Delta DTS";
			this.colStyleDaylightSavingTimeDelta.MappingName = "DayLightSavingTimeDelta";
			this.colStyleDaylightSavingTimeDelta.Width = 75;
			// 
			// colStyleTimeDiffToLocal
			// 
			this.colStyleTimeDiffToLocal.HeaderText = "TimeDiff";
			this.colStyleTimeDiffToLocal.MappingName = "TimeDiffToLocal";
			this.colStyleTimeDiffToLocal.Width = 75;
			// 
			// colStyleTimeZoneName
			// 
			this.colStyleTimeZoneName.HeaderText = "Timezone Name";
			this.colStyleTimeZoneName.MappingName = "TimeZoneName";
			this.colStyleTimeZoneName.Width = 75;
			// 
			// ListClockCtrl
			// 
			this.Controls.Add(this.myGrid011);
			this.Name = "ListClockCtrl";
			this.Size = new System.Drawing.Size(912, 328);
			((System.ComponentModel.ISupportInitialize)(this.myGrid011)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Calling it twice attaches every handler twice, so each manager event is then handled
		/// twice.
		/// </summary>
		public void InitScM(ScManager01 scManager)
		{
			this.scManager = scManager;
			this.scManager.evAllScPropChanged += new EventHandler(this.scMananger_evAllScPropChanged);
			// This control subscribes before InitList below, so on an add its handler runs before
			// any handler that the list attaches later to the same event.
			this.scManager.evAddClocks += new ScManager01.DelAddClocks(scManager_AddClocks);
			this.scManager.evRemoveClocks += new ScManager01.DelRemoveClocks(scManager_RemoveClocks);
			this.scManager.evExchangeClocks += new ScManager01.DelExchangeClocks(scManager_ExchangeClocks);
			// Replaces the list component created in InitializeComponent with one built over this
			// manager.
			scManListComp011 = new ScManListComp01();
			scManListComp011.InitList(scManager);
			// Mono's CurrencyManager hands a changed row on to the grid only while it is edited, so
			// the grid is repainted here.
			((IBindingList)scManListComp011.GetList()).ListChanged += new ListChangedEventHandler(list_ListChanged);
			myGrid011.DataMember = "";
			//Binding:
			myGrid011.DataSource = null;
			// Clearing the source first makes the grid drop its old binding and rebuild its rows
			// from the new list.
			myGrid011.DataSource = scManListComp011;
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);
		}

		/// <summary>
		/// Invalidate only queues a repaint; the rows read their current values when they are
		/// painted.
		/// </summary>
		public void MyUpdate()
		{
			myGrid011.Invalidate();
		}

		/// <summary>
		/// Only ItemChanged repaints here; added, deleted and reset rows are left to the binding.
		/// </summary>
		private void list_ListChanged(object sender, ListChangedEventArgs e)
		{
			if(e.ListChangedType == ListChangedType.ItemChanged)
				MyUpdate();
		}

		#region translation to grid and colstyle properties

		public Font ClockFont
		{
			get
			{
				return myGrid011.Font;
			}
			set
			{
				myGrid011.Font = value;
				// Mono's grid keeps the rows' height when its font changes: rows bound anew take
				// their height from the new font.
				myGrid011.DataSource = null;
				myGrid011.DataSource = scManListComp011;
			}
		}

		/// <summary>
		/// Properties that go through ts01 style the rows and their headers; those that go through
		/// myGrid011 style the caption, border, font and the area outside the rows.
		/// </summary>
		public Color ClockBackColor
		{
			get
			{
				return ts01.BackColor;
			}
			set
			{
				ts01.BackColor = value;
			}
		}
		public Color ClockAlternatingBackColor
		{
			get
			{
				return ts01.AlternatingBackColor;
			}
			set
			{
				ts01.AlternatingBackColor = value;
            }
        }

		public Color ClockLineColor
		{
			get
			{
				return ts01.GridLineColor;
			}
			set
			{
				ts01.GridLineColor = value;
            }
        }
		public DataGridLineStyle ClockGridLineStyle
		{
			get
			{
				return ts01.GridLineStyle;
			}
			set
			{
				ts01.GridLineStyle = value;
			}
		}
		public Color ClockForeColor
		{
			get
			{
				return ts01.ForeColor;
			}
			set
			{
				ts01.ForeColor = value;
			}
		}

		public bool ClockColumnHeaderVisible
		{
			get
			{
				return ts01.ColumnHeadersVisible;
			}
			set
			{
				ts01.ColumnHeadersVisible = value;
			}
		}
		public Color ClockHeaderBackColor
		{
			get
			{
				return ts01.HeaderBackColor;
			}
			set
			{
				ts01.HeaderBackColor = value;
			}
		}
		public Color ClockHeaderForeColor
		{
			get
			{
				return ts01.HeaderForeColor;
			}
			set
			{
				ts01.HeaderForeColor = value;
			}
		}

		public bool ClockRowHeaderVisible
		{
			get
			{
				return ts01.RowHeadersVisible;
			}
			set
			{
				ts01.RowHeadersVisible = value;
			}
		}

		public Color ClockSelectionBackColor
		{
			get
			{
				return ts01.SelectionBackColor;
			}
			set
			{
				ts01.SelectionBackColor = value;
			}
		}
		public Color ClockSelectionForeColor
		{
			get
			{
				return ts01.SelectionForeColor;
			}
			set
			{
				ts01.SelectionForeColor = value;
			}
		}

		public BorderStyle ClockBorderStyle
		{
			get
			{
				return myGrid011.BorderStyle;
			}
			set
			{
				myGrid011.BorderStyle = value;
			}
		}

		public Color ClockCaptionBackColor
		{
			get
			{
				return myGrid011.CaptionBackColor;
			}
			set
			{
				myGrid011.CaptionBackColor = value;
			}
		}

		public Color ClockCaptionForeColor
		{
			get
			{
				return myGrid011.CaptionForeColor;
			}
			set
			{
				myGrid011.CaptionForeColor = value;
			}
		}

		public string ClockCaptionText
		{
			get
			{
				return myGrid011.CaptionText;
			}
			set
			{
				myGrid011.CaptionText = value;
			}
		}

		public Font ClockCaptionFont
		{
			get
			{
				return myGrid011.CaptionFont;
			}
			set
			{
				myGrid011.CaptionFont = value;
			}
		}

		public bool ClockCaptionVisible
		{
			get
			{
				return myGrid011.CaptionVisible;
			}
			set
			{
				myGrid011.CaptionVisible = value;
			}
		}

		public Color ClockBackgroundColor
		{
			get
			{
				return myGrid011.BackgroundColor;
			}
			set
			{
				myGrid011.BackgroundColor = value;
			}
	}

		/// <summary>
		/// The getter reads column 0 only, since the setter gives every column the same value; with
		/// no columns the indexer throws, and a column that is not a MyColumn01 makes the cast
		/// throw.
		/// </summary>
		public bool ShowLineMarker
		{
			get
			{
				return ((MyColumn01) ts01.GridColumnStyles[0]).ShowLineMarker;
			}
			set	
			{	foreach(MyColumn01 mc in ts01.GridColumnStyles)
					mc.ShowLineMarker = value;
				myGrid011.Invalidate();
			}
		}

		#endregion

		public System.Windows.Forms.DataGridTableStyle TableStyle
		{
			get
			{
				return ts01;
			}
		}

		/// <summary>
		/// Returns names in display order, including any leading underscore kept by SetColStyles.
		/// </summary>
		public string[] ColStylesMappingNames
		{
			get
			{
				string[] res = new string[ts01.GridColumnStyles.Count];
				int i = 0;
				foreach(System.Windows.Forms.DataGridColumnStyle ds in ts01.GridColumnStyles)
					res[i++] = ds.MappingName;
				return res;
			}
		}

		/// <summary>
		/// Rebuilds the columns in the order given. A leading underscore is ignored when matching
		/// but kept as the new mapping name. Example: with columns Location, Time, Date and input
		/// {"Date", "_Location"}, Date comes first, then Location renamed "_Location", and Time is
		/// dropped. Names that match no column are skipped.
		/// </summary>
		public void SetColStyles(string[] colStyleMappingNames)
		{
			
			// The columns are copied out first because Clear below empties the very collection the
			// loop searches.
			System.Windows.Forms.DataGridColumnStyle[] colStyles = new System.Windows.Forms.DataGridColumnStyle[ts01.GridColumnStyles.Count];
			ts01.GridColumnStyles.CopyTo(colStyles, 0);

			ts01.GridColumnStyles.Clear();
			
			for(int i = 0; i < colStyleMappingNames.Length; ++i)
			{
				string mappingName = colStyleMappingNames[i];
				string mappingNameToFind = mappingName;
				if (mappingName.StartsWith("_"))
					mappingNameToFind = mappingName.Substring(1);

				foreach(System.Windows.Forms.DataGridColumnStyle ds in colStyles)
				{	
					string mn1 = ds.MappingName;
					if(mn1.StartsWith("_"))
						mn1 = mn1.Substring(1);
					if(mn1 == mappingNameToFind)
					{
						ts01.GridColumnStyles.Add(ds);
						ds.MappingName = mappingName;
						break;
					}
				}
			}
			// Mono's grid does not repaint for a changed column collection
			myGrid011.Invalidate();
		}
		

		private void scMananger_evAllScPropChanged(object sender, EventArgs e)
		{
 			// Passes the manager's five all-clock flags to every column; each column must be a
 			// MyColumn01, or the foreach cast throws.
 			foreach(MyColumn01 mc in ts01.GridColumnStyles)
				mc.ScPropsChanged(scManager.AllClocksNotAm, scManager.AllClocksNotSecDigi, scManager.AllClocksOnlySecDigiOrAm, scManager.AllClocksNotShowDayOfWeek, scManager.AllClocksNotShowDate);

		}

		#region event handlung for right mouse click event

		/// <summary>
		/// Wraps the private delegate so outside code can only add and remove handlers, not invoke
		/// or replace them.
		/// </summary>
		public event DelRightClick evRightClick
		{
			add{rightClickEvent += value;}
			remove{rightClickEvent -= value;}
		}

		private void myGrid011_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Mono's grid goes on with a right press after this event, also when the menu has closed
			// the window: the menu opens once the press is handled.
			if(e.Button == System.Windows.Forms.MouseButtons.Right)
				BeginInvoke(new MouseEventHandler(myGrid011_RightClick), new object[] {sender, e});
		}

		/// <summary>
		/// Runs after the grid's own handling of the press has finished, because
		/// myGrid011_MouseDown posts it with BeginInvoke.
		/// </summary>
		private void myGrid011_RightClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{	if(e.Button == System.Windows.Forms.MouseButtons.Right)
			{
				
				// Packs the point as lParam with y in the high word and x in the low word: x = 30,
				// y = 5 gives (5 << 16) + 30 = 0x0005001E. The mask keeps a negative x from
				// spilling into the high word.
				uint highWord = (uint)e.Y;
				highWord <<= 16;
				uint lowWord = (uint)e.X;
				lowWord &= 0xffff;
				uint clickLParam = highWord + lowWord;

				// The replayed left click makes the row under the pointer current, so CurrentCell
				// below names the pressed row; it arrives as a left button, so myGrid011_MouseDown
				// does not post it again.
				SendMessage(myGrid011.Handle, WM_LBUTTONDOWN, MK_LBUTTON, clickLParam);
				SendMessage(myGrid011.Handle, WM_LBUTTONUP, MK_LBUTTON, clickLParam);

				// A cell or row header gives hitArea 0 and a clock; empty grid area gives 1 and a
				// null clock; any other area, such as the caption or column headers, returns
				// without raising the event.
				System.Windows.Forms.DataGrid.HitTestInfo ti = myGrid011.HitTest(e.X, e.Y);
				int hitArea = -1;
				if(ti.Type == System.Windows.Forms.DataGrid.HitTestType.Cell || ti.Type == System.Windows.Forms.DataGrid.HitTestType.RowHeader)
					hitArea = 0; //Document Cell or RowHeader
				if(ti.Type == System.Windows.Forms.DataGrid.HitTestType.None)
					hitArea = 1;
				if(hitArea == -1)return;

				// Converts from grid coordinates to this control's coordinates through screen
				// space.
				Point p = myGrid011.PointToScreen(new Point(e.X, e.Y));
				p = base.PointToClient(p);

				ISingleClock sc = null;
				if(hitArea == 0)
				{
					// Uses the current row set by the replayed click, checked against the
					// manager's count before indexing.
					int row = myGrid011.CurrentCell.RowNumber;
					if(row >= 0 && row < scManager.Count)
						sc = scManager[row];
				}
				if(rightClickEvent != null)
					rightClickEvent(sc, p.X, p.Y);
			}
		}
		#endregion

		#region event handlung for Selection Changed event

		private void scManager_AddClocks(Control[] ctrls, int[] inds)
		{
			// Mono's grid takes its row count from the binding and moves to the first row before it
			// counts it again: first rows are bound anew before the list reports them.
			if(scManager.Count == inds.Length)
			{
				// Example: adding three clocks to an empty manager gives Count 3 and inds.Length
				// 3, so the grid is rebound; adding one clock to two existing clocks gives 3 and
				// 1, so it is not.
				myGrid011.DataSource = null;
				myGrid011.DataSource = scManListComp011;
			}
			SendSelectionChanged();
		}

		private void scManager_RemoveClocks(Control[] ctrls, int[] inds)
		{
			SendSelectionChanged();
		}

		private void scManager_ExchangeClocks(Control sc01, Control sc02, int ind01, int ind02)
		{
			SendSelectionChanged();
		}

		/// <summary>
		/// Also fires when only the column changes; the event is raised, and lastCell updated, only
		/// when the row changes.
		/// </summary>
		private void myGrid011_CurrentCellChanged(object sender, System.EventArgs e)
		{
			if(myGrid011.CurrentCell.RowNumber != lastCell.RowNumber)
			{
				SendSelectionChanged();
				lastCell = myGrid011.CurrentCell;
			}

		}

		private void SendSelectionChanged()
		{
			// An empty collection, or a current row outside the list, reports null.
			if(evSelectedClockChanged != null)
				if(myGrid011.CurrentCell.RowNumber >= 0 && myGrid011.CurrentCell.RowNumber < scManager.Count)
					evSelectedClockChanged(scManager[myGrid011.CurrentCell.RowNumber]);
				else
					evSelectedClockChanged(null);
		}
		
		/// <summary>
		/// Select highlights the row; setting CurrentCell moves to it and, through
		/// myGrid011_CurrentCellChanged, reports the new clock when the row differs. The current
		/// column is kept.
		/// </summary>
		public void SelectRow(int ind)
		{
			myGrid011.Select(ind);
			myGrid011.CurrentCell = new DataGridCell(ind, myGrid011.CurrentCell.ColumnNumber);
		}

		#endregion


	}
}
