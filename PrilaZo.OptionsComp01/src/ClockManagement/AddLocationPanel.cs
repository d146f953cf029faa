/*
 * Asks the user to pick a base location, whose timezone a new own location will take, and then to
 * confirm with the Add Location button. Callers set BaseLocation, which also controls the yellow
 * hint and whether the button is enabled. The button starts disabled, so nothing can be added
 * until a non-null location has been set. A click asks the evAddLocation handler to do the add,
 * and evLocationAdded is raised only when that handler reports success.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using PrilaZo.InterfSc;

namespace PrilaZo.OptionsComp01.ClockManagement
{
	public class AddLocationPanel : System.Windows.Forms.UserControl
	{
        private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label lblShowSelectCopyLocation;
		private System.Windows.Forms.Label lblBaseLocation;
		private System.Windows.Forms.Button btnDefineLocation;

		// Required designer variable.
		private System.ComponentModel.Container components = null;

		public AddLocationPanel()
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
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblBaseLocation = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.btnDefineLocation = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.lblShowSelectCopyLocation = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label1.Location = new System.Drawing.Point(16, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(176, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = "Add a new own location";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(16, 80);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(128, 23);
            this.label2.TabIndex = 1;
            this.label2.Text = "Take the timezone from:";
            // 
            // lblBaseLocation
            // 
            this.lblBaseLocation.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblBaseLocation.Location = new System.Drawing.Point(16, 104);
            this.lblBaseLocation.Name = "lblBaseLocation";
            this.lblBaseLocation.Size = new System.Drawing.Size(272, 40);
            this.lblBaseLocation.TabIndex = 2;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(16, 144);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(264, 32);
            this.label4.TabIndex = 3;
            this.label4.Text = "To take another timezone click the \'Location Selection Tab\' and select in the tr" +
                "ee anther location";
            // 
            // btnDefineLocation
            // 
            this.btnDefineLocation.Enabled = false;
            this.btnDefineLocation.Location = new System.Drawing.Point(16, 184);
            this.btnDefineLocation.Name = "btnDefineLocation";
            this.btnDefineLocation.Size = new System.Drawing.Size(264, 23);
            this.btnDefineLocation.TabIndex = 4;
            this.btnDefineLocation.Text = "Add Location";
            this.btnDefineLocation.Click += new System.EventHandler(this.btnDefineLocation_Click);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(16, 216);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(248, 48);
            this.label5.TabIndex = 5;
            this.label5.Text = "To delete or rename an own defined location click the \'Location Selection Tab\', s" +
                "elect the location and RIGHT click on it";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(16, 272);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(248, 48);
            this.label6.TabIndex = 5;
            this.label6.Text = "You can also add your own locations by selecting the \'Location Selection Tab\' and" +
                " RIGHT click on a location.";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(16, 328);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(248, 72);
            this.label7.TabIndex = 5;
            this.label7.Text = "To change the time difference to Universial Time, click on the \'Location Selectio" +
                "n Tab\', RIGHT click on your own definded location and select \'Time correction fo" +
                "r selected location\'.";
            // 
            // lblShowSelectCopyLocation
            // 
            this.lblShowSelectCopyLocation.BackColor = System.Drawing.Color.Yellow;
            this.lblShowSelectCopyLocation.Location = new System.Drawing.Point(16, 40);
            this.lblShowSelectCopyLocation.Name = "lblShowSelectCopyLocation";
            this.lblShowSelectCopyLocation.Size = new System.Drawing.Size(280, 23);
            this.lblShowSelectCopyLocation.TabIndex = 1;
            this.lblShowSelectCopyLocation.Text = "First you must select a location in \'Location Selection\'";
            // 
            // AddLocationPanel
            // 
            this.Controls.Add(this.label5);
            this.Controls.Add(this.btnDefineLocation);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.lblBaseLocation);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.lblShowSelectCopyLocation);
            this.Name = "AddLocationPanel";
            this.Size = new System.Drawing.Size(304, 408);
            this.ResumeLayout(false);

        }
		#endregion

        internal string BaseLocation
        {
            get
            {
                return lblBaseLocation.Text;
            }
            set
            {
                lblBaseLocation.Text = value;
                // Only null disables the button and shows the hint. Any other string, including an
                // empty one, enables the button.
                if (value == null)
                {
                    lblShowSelectCopyLocation.Visible = true;
                    btnDefineLocation.Enabled = false;
                }
                else
                {
                    lblShowSelectCopyLocation.Visible = false;
                    btnDefineLocation.Enabled = true;
                }
            }
        }

        /// <summary>
        /// The handler receives the parent control for any dialog it opens and returns true when a
        /// location was actually added.
        /// </summary>
        public delegate bool DelAddLocation(Control parent);
        public event DelAddLocation evAddLocation;

        public event EventHandler evLocationAdded;
        private void btnDefineLocation_Click(object sender, System.EventArgs e)
        {
            // If evAddLocation has no handler, nothing happens. With several handlers, only the
            // last handler's return value decides whether evLocationAdded is raised.
            if ((evAddLocation != null) && evAddLocation(this))
            {
                if (evLocationAdded != null)
                    evLocationAdded(this, EventArgs.Empty);
            }
        }
		
	}
}
