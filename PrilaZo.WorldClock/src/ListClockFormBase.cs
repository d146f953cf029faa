/*
 * Window that shows a list-style combined clock filling its client area and opens a settings
 * dialog for it. The clock used for settings, dsnDoc and ScManager comes from CombinedClockIntern,
 * which yields null here, so a subclass supplies it by overriding. Right-clicks on the clock open
 * the context menu. The settings dialog's position is saved to dataDoc when it closes and reused
 * when it next opens.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using PrilaZo.DesignerListClock;
using PrilaZo.InterfSc;
using PrilaZo.CombinedClocks;
using PrilaZo.ClockData;

namespace PrilaZo.WorldClock
{
	/// <summary>
	/// Summary description for ListClockFormBase.
	/// </summary>
	public class ListClockFormBase : ClockBaseForm, IGridClockFormDesign
	{
		protected ListCombinedClock listCombinedClock1;

		protected ListClockDsnDoc dsnDoc;
		private ListClockDesigner listClockDsnDlg;

		#region Dispose, Autom. Code, ...

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ListClockFormBase()
		{
			//
			// Required for Windows Form Designer support
			//
			
			InitializeComponent();

			// dsnDoc stays null unless an override of CombinedClockIntern already returns a clock
			// at this point.
			if (this.CombinedClockIntern != null)
				this.dsnDoc = new ListClockDsnDoc(this.CombinedClockIntern.GridClockDesign, this, this.CombinedClockIntern.GridClock);

			this.listCombinedClock1.evRightClick += new ListCombinedClockBase.DelRightClick(listCombinedClock1_evRightClick);
			
		}
		

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.listCombinedClock1 = new PrilaZo.CombinedClocks.ListCombinedClock();
			this.SuspendLayout();
			// 
			// listCombinedClock1
			// 
			this.listCombinedClock1.ClocksInLine = 0;
			this.listCombinedClock1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listCombinedClock1.GlobalUpdateSeconds = true;
			this.listCombinedClock1.Location = new System.Drawing.Point(5, 5);
			this.listCombinedClock1.Name = "listCombinedClock1";
			this.listCombinedClock1.Size = new System.Drawing.Size(478, 428);
			this.listCombinedClock1.TabIndex = 0;
			this.listCombinedClock1.UseBackgroundPic = false;
			// 
			// ListClockFormBase
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.Gray;
			this.ClientSize = new System.Drawing.Size(488, 438);
			this.Controls.Add(this.listCombinedClock1);
			this.DockPadding.Bottom = 5;
			this.DockPadding.Left = 5;
			this.DockPadding.Right = 5;
			this.DockPadding.Top = 5;
			this.Name = "ListClockFormBase";
			this.Text = "Caldevo World Clock";
			this.ResumeLayout(false);
		}


		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);
		}

		#endregion

		protected override string MenuDesignString { get { return "Settings"; } } 

		public override ClockModels ClockModel { get { return ClockModels.ListMode; } } 

		#region Clock

		protected virtual ListCombinedClock CombinedClockIntern { get { return null; } }

		protected override IScManager CurrentScManager {	get { return this.CombinedClockIntern.ScManager; } }

		#endregion

		#region ClockDsnDoc

		private void dsnDlg_evDsnDlgClosed(object sender, EventArgs e)
		{
			// The location is stored before the reference is dropped, so that ShowDesign reopens
			// the dialog where it was last left.
			this.dataDoc.DsnStartPosition = this.listClockDsnDlg.Location;
			this.listClockDsnDlg = null;
		}

		protected override ListClockDesigner ListClockDsnDlg { get { return this.listClockDsnDlg; } }

		protected override void ShowDesign()
		{
			this.listClockDsnDlg = new ListClockDesigner();

			this.listClockDsnDlg.Text = "List Clock - Settings";

			this.listClockDsnDlg.evDsnDlgClosed += new EventHandler(this.dsnDlg_evDsnDlgClosed);

			// A stored X of -100 makes dlgPositioner place the dialog beside this form; any other
			// value reuses the saved location.
			if (this.dataDoc.DsnStartPosition.X == -100)
				this.listClockDsnDlg.Location = this.dlgPositioner.Calc(this.listClockDsnDlg.Bounds);
			else
				this.listClockDsnDlg.Location = this.dataDoc.DsnStartPosition;

			this.listClockDsnDlg.Init(this.dsnDoc, 
			this.CombinedClockIntern.GridClock, this.dsnDoc);

			// As an owned form, the dialog is minimized and closed together with this form and
			// stays in front of it.
			this.listClockDsnDlg.Owner = this;
			this.listClockDsnDlg.Show();

		}

		#endregion

		#region RightClick

		private void listCombinedClock1_evRightClick(ISingleClock sc, int x, int y)
		{
			ShowMenu(sc, x, y);
		}

		private void ShowMenu(ISingleClock sc, int x, int y)
		{
			// The menu is suppressed when a data file is set without clockDefine, or while
			// clockVisibleTemp is set.
			if (this.dataFileName != null && !this.clockDefine)
				return;

			if (this.clockVisibleTemp)
				return; 

			selectedSingleClock = sc;

			// x and y are relative to the clock control, so they pass through screen coordinates
			// to become client coordinates of this form, which contextMenu.Show expects.
			Point p = this.listCombinedClock1.PointToScreen(new Point(x, y));
			p = this.PointToClient(p);

			contextMenu.Show(this, new Point(p.X, p.Y));
		}		

		#endregion

		#region IGridClockFormDesign Members

		public Color ClockBackgroundColor
		{
			get {return this.BackColor;}
			set {this.BackColor = value;}
		}

		/// <summary>
		/// Setting this also switches the window's minimize box to match; the property has no
		/// getter here.
		/// </summary>
		public override bool HideButtonVisible { set { base.HideButtonVisible = value; base.MinimizeBox = value; } }

		#endregion

		/// <summary>
		/// The system minimize and restore buttons are routed to this form's own MinimizeClock and
		/// RestoreClock, and both report true to the base form.
		/// </summary>
		protected override bool SysMinimizedClicked()
		{
			this.MinimizeClock();
			return true;
		}

		protected override bool SysRestoreClicked()
		{
			this.RestoreClock();
			return true;
		}
	}
}
