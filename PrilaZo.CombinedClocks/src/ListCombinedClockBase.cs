/*
 * Shows the world clocks as a text list by hosting a list control that fills the whole area. Init
 * picks the manager, a given one or a new one, binds the list control to it and subscribes to its
 * clock events. Those events reach the base handlers, which raise evClocksChanged. Right clicks on
 * the list are turned into this control's coordinates and raised through evRightClick. A right
 * click on the control itself is raised without a clock.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PrilaZo.InterfSc;
using PrilaZo.ScMan01;
using PrilaZo.Uni;
using PrilaZo.TZones;
using PrilaZo.ListClock;

namespace PrilaZo.CombinedClocks
{
	/// <summary>
	/// The ListCombinedClockBase is the base of the ListCombinedClock.
	/// </summary>
	public class ListCombinedClockBase : CombinedClockBase
	{
		private System.ComponentModel.IContainer components;
		protected ListClockCtrl listClockCtrl01; 

		/// <summary>
		/// The list control only exists after InitializeComponent, so the right-click subscription
		/// must come after it; the manager built by the base constructor stays unsubscribed until
		/// Init runs.
		/// </summary>
		public ListCombinedClockBase() : base(SingleClockTypes.text)
		{
			InitializeComponent();
			listClockCtrl01.evRightClick += new ListClockCtrl.DelRightClick(listClockCtrl01_evRightClick);
		}

		// Clean up any resources being used.
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null) components.Dispose();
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
			this.listClockCtrl01 = new PrilaZo.ListClock.ListClockCtrl();
			this.SuspendLayout();
			// 
			// listClockCtrl01
			// 
			this.listClockCtrl01.ClockAlternatingBackColor = System.Drawing.SystemColors.ControlLight;
			this.listClockCtrl01.ClockBackColor = System.Drawing.SystemColors.Control;
			this.listClockCtrl01.ClockBackgroundColor = System.Drawing.SystemColors.ActiveBorder;
			this.listClockCtrl01.ClockBorderStyle = System.Windows.Forms.BorderStyle.None;
			this.listClockCtrl01.ClockCaptionBackColor = System.Drawing.SystemColors.ActiveCaption;
			this.listClockCtrl01.ClockCaptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.listClockCtrl01.ClockCaptionForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.listClockCtrl01.ClockCaptionText = "Caldevo World Clock";
			this.listClockCtrl01.ClockCaptionVisible = false;
			this.listClockCtrl01.ClockColumnHeaderVisible = true;
			this.listClockCtrl01.ClockFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.listClockCtrl01.ClockForeColor = System.Drawing.SystemColors.ControlText;
			this.listClockCtrl01.ClockGridLineStyle = System.Windows.Forms.DataGridLineStyle.Solid;
			this.listClockCtrl01.ClockHeaderBackColor = System.Drawing.SystemColors.Control;
			this.listClockCtrl01.ClockHeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.listClockCtrl01.ClockLineColor = System.Drawing.SystemColors.ControlDark;
			this.listClockCtrl01.ClockRowHeaderVisible = true;
			this.listClockCtrl01.ClockSelectionBackColor = System.Drawing.SystemColors.ActiveCaption;
			this.listClockCtrl01.ClockSelectionForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.listClockCtrl01.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listClockCtrl01.Location = new System.Drawing.Point(0, 0);
			this.listClockCtrl01.Name = "listClockCtrl01";
			this.listClockCtrl01.Size = new System.Drawing.Size(464, 424);
			this.listClockCtrl01.TabIndex = 0;
			// 
			// ListCombinedClockBase
			// 
			this.Controls.Add(this.listClockCtrl01);
			this.Name = "ListCombinedClockBase";
			this.Size = new System.Drawing.Size(464, 424);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Unlike the base, a manager passed in is kept and used, and the events are always
		/// subscribed, so calling Init twice subscribes twice.
		/// </summary>
		public override void Init(ScManager01 scManager)
		{
			if (scManager == null) this.scManager = new ScManager01();
			else this.scManager = scManager;
			// The list control is bound to the same manager whose events are subscribed below, so
			// list and events follow one set of clocks.
			listClockCtrl01.InitScM(this.scManager);
			//Init ist nur im Consumer nicht aber im Producer
			this.scManager.evAddClocks	   +=  new	ScManager01.DelAddClocks (scManager_evAddClocks);
			this.scManager.evRemoveClocks  +=  new	ScManager01.DelRemoveClocks (scManager_evRemoveClocks);
			this.scManager.evExchangeClocks +=  new	ScManager01.DelExchangeClocks (scManager_evExchangeClocks);
			this.scManager.evRenameClock +=  new	ScManager01.DelRenameClock (scManager_evRenameClock);
			this.scManager.evLayout +=  new	EventHandler(scManager_evLayout);
			this.scManager.evClockChanged +=  new EventHandler(scManager_evClockChanged);
		}


		protected override void OnLoad(System.EventArgs e)
		{
			base.OnLoad (e);
		}

		#region ICombinedClock Members
		public IGridClockDesign GridClockDesign
		{
			get{return listClockCtrl01;}
		}

		public IGridClock GridClock
		{
			get{return listClockCtrl01;}
		}
		#endregion


		public delegate void DelRightClick(ISingleClock sc, int x, int y);
		public event DelRightClick evRightClick;

		private void SendRighClickEvent(ISingleClock sc, int x, int y)
		{
			if (evRightClick != null)
			{
				// List coordinates are turned into this control's client coordinates by way of the
				// screen.
				Point point = listClockCtrl01.PointToScreen(new Point(x, y));
				point  = PointToClient(point);
				evRightClick(sc, point.X,  point.Y);
			}
		}

		private void listClockCtrl01_evRightClick(ISingleClock sc, int x, int y)
		{
			SendRighClickEvent(sc, x, y);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown (e);
			if (e.Button == MouseButtons.Right)
				SendRighClick(e.X, e.Y);
		}

		/// <summary>
		/// A click outside any clock is reported with a null clock.
		/// </summary>
		protected void SendRighClick(int x, int y)
		{
			if (evRightClick != null)
				evRightClick(null, x, y);
		}


		/// <summary>
		/// The base handler of this name is private and cannot be used here, so this copy forwards
		/// the manager's change with the manager's sender.
		/// </summary>
		private void scManager_evClockChanged(object sender, EventArgs e)
		{
			RaiseEventClocksChanged(sender, e);
		}


		/// <summary>
		/// The list has no scaled visual data, so this reports null like the base.
		/// </summary>
		public override IVisualDataManager VisualDataManager
		{
			get {return null;}
		}



	}
}
