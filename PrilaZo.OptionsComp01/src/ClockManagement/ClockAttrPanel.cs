/*
 * Combines three tabs, location selection, own-location definition and clock properties, and
 * connects their panels to each other and to the outside. A location picked on the first tab
 * becomes the base location of the add panel. The add panel's request is carried out by the
 * selection panel, and on success the view switches back to the first tab. The selection panel's
 * location-changed and selected-clock requests, and the property panel's rename event, are passed
 * on through this control's own events. Init must be called to give the selection panel its main
 * object, location database and data document.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PrilaZo.Uni;
using PrilaZo.InterfSc;


using PrilaZo.LocationDbComp01;

namespace PrilaZo.OptionsComp01.ClockManagement
{
	public class ClockAttrPanel : System.Windows.Forms.UserControl
	{
        private PrilaZo.OptionsComp01.ClockManagement.LocationSelPanel01 locationSelPanel011;
		private PrilaZo.OptionsComp01.ClockManagement.AddLocationPanel addLocationPanel1;
		private PrilaZo.OptionsComp01.ClockManagement.PropertyPanel propertyPanel1;

		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.TabPage tabPage3;

		private IMain main;
        private string selectedClockName;
        private ICombinedClock combinedClock;

		// Required designer variable.
		private System.ComponentModel.Container components = null;

		public ClockAttrPanel()
		{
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
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.locationSelPanel011 = new PrilaZo.OptionsComp01.ClockManagement.LocationSelPanel01();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.addLocationPanel1 = new PrilaZo.OptionsComp01.ClockManagement.AddLocationPanel();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.propertyPanel1 = new PrilaZo.OptionsComp01.ClockManagement.PropertyPanel();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(320, 432);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage1.Controls.Add(this.locationSelPanel011);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(312, 406);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Location Selection";
            // 
            // locationSelPanel011
            // 
            this.locationSelPanel011.BackColor = System.Drawing.SystemColors.Control;
            this.locationSelPanel011.ClockNameSelected = null;
            this.locationSelPanel011.Location = new System.Drawing.Point(0, 0);
            this.locationSelPanel011.Name = "locationSelPanel011";
            this.locationSelPanel011.Size = new System.Drawing.Size(304, 408);
            this.locationSelPanel011.TabIndex = 0;
            this.locationSelPanel011.evLocationSelected02 += new PrilaZo.OptionsComp01.ClockManagement.LocationSelPanel01.DelLocationSelected02(this.locationSelPanel011_evLocationSelected02);
            this.locationSelPanel011.evGetSelectedClock += new PrilaZo.OptionsComp01.ClockManagement.LocationSelPanel01.DelGetSelectedClock(this.locationSelPanel011_evGetSelectedClock);
            this.locationSelPanel011.evLocationChanged += new PrilaZo.OptionsComp01.ClockManagement.LocationSelPanel01.DelLocationChanged(this.locationSelPanel011_evLocationChanged);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.addLocationPanel1);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(312, 406);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Define Own Location";
            // 
            // addLocationPanel1
            // 
            this.addLocationPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.addLocationPanel1.Location = new System.Drawing.Point(0, 0);
            this.addLocationPanel1.Name = "addLocationPanel1";
            this.addLocationPanel1.Size = new System.Drawing.Size(312, 406);
            this.addLocationPanel1.TabIndex = 0;
            this.addLocationPanel1.evAddLocation += new PrilaZo.OptionsComp01.ClockManagement.AddLocationPanel.DelAddLocation(this.addLocationPanel1_evAddLocation);
            this.addLocationPanel1.evLocationAdded += new System.EventHandler(this.addLocationPanel1_evLocationAdded);
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.propertyPanel1);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(312, 406);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Properies";
            // 
            // propertyPanel1
            // 
            this.propertyPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertyPanel1.Location = new System.Drawing.Point(0, 0);
            this.propertyPanel1.Name = "propertyPanel1";
            this.propertyPanel1.SelectedSingleClock = null;
            this.propertyPanel1.Size = new System.Drawing.Size(312, 406);
            this.propertyPanel1.TabIndex = 0;
            this.propertyPanel1.evOwnLocationNameChanged += new System.EventHandler(this.propertyPanel1_evOwnLocationNameChanged);
            // 
            // ClockAttrPanel
            // 
            this.Controls.Add(this.tabControl1);
            this.Name = "ClockAttrPanel";
            this.Size = new System.Drawing.Size(320, 432);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

        public void Init(IMain main, string selectedClockName, LocationDb locationDb, IDataDoc ddoc)
        {
            this.main = main;
            this.selectedClockName = selectedClockName;
            // main must not be null, because its CombinedClock is read here.
            this.combinedClock = main.CombinedClock;
            locationSelPanel011.Init(this.main, locationDb, ddoc);
        }

        internal void UpdateClockTime()
        {
            locationSelPanel011.UpdateClockTime();
        }

        /// <summary>
        /// Raised with the clock's name whenever the selection panel reports a changed location,
        /// and only if someone has subscribed.
        /// </summary>
        public delegate void DelLocationChanged(string clockName);
        public event DelLocationChanged evLocationChanged;
        private void locationSelPanel011_evLocationChanged(string clockName)
        {
            if (evLocationChanged != null)
                evLocationChanged(clockName);
        }

        public delegate ISingleClock DelGetSelectedClock();
        public event DelGetSelectedClock evGetSelectedClock;
        /// <summary>
        /// The selected clock name is stored in the selection panel itself, and this property only
        /// passes it through.
        /// </summary>
        public string ClockNameSelected
        {
            get
            {
                return locationSelPanel011.ClockNameSelected;
            }
            set
            {
                locationSelPanel011.ClockNameSelected = value;
            }
        }

        public ISingleClock SelectedSingleClock
        {
            get
            {
                return propertyPanel1.SelectedSingleClock;
            }
            set
            {
                propertyPanel1.SelectedSingleClock = value;
            }
        }

        private ISingleClock locationSelPanel011_evGetSelectedClock()
        {
            // The selection panel's request is answered by whoever handles this control's
            // evGetSelectedClock. With no handler, the answer is null.
            if (evGetSelectedClock != null)
                return evGetSelectedClock();
            else
                return null;
        }

        private void locationSelPanel011_evLocationSelected02(string fullLocationName)
        {
            // A null name disables the add button again, as described for
            // AddLocationPanel.BaseLocation.
            addLocationPanel1.BaseLocation = fullLocationName;
        }

        private bool addLocationPanel1_evAddLocation(Control parent)
        {
            // The result of AddLocation decides whether evLocationAdded follows.
            return locationSelPanel011.AddLocation(parent);
        }

        private void addLocationPanel1_evLocationAdded(object sender, EventArgs e)
        {
            // Index 0 is the "Location Selection" tab, so the user sees the location list right
            // after an add succeeds.
            tabControl1.SelectedIndex = 0;
        }

        public event EventHandler evOwnLocationNameChanged;
        private void propertyPanel1_evOwnLocationNameChanged(object sender, EventArgs e)
        {
            // The original sender and arguments are passed on unchanged.
            if (evOwnLocationNameChanged != null)
                evOwnLocationNameChanged(sender, e);
        }
		
	}
}
