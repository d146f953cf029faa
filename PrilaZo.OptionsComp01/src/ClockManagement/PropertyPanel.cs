using System;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using PrilaZo.InterfSc;

namespace PrilaZo.OptionsComp01.ClockManagement
{
	public class PropertyPanel: System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.CheckBox chkbShowSecondsAna;
		private System.Windows.Forms.CheckBox cbxShowSecondsDigi;
		
		private ISingleClock selectedSingleClock=null;
		private CheckBox chbx24HourMode;
		private Label label1;
		private TextBox txOwnLocationName;
		private Button btnSet;
		private Button btnClear;
		private EventHandler ownLocationNameChanged;
		private System.ComponentModel.Container components = null;

		public PropertyPanel()
		{
	
			InitializeComponent();
					 
		}


		public ISingleClock SelectedSingleClock 
		{
			get
			{	return selectedSingleClock;  }
			set
			{	
				// Assigning null leaves the old values in the controls but disables them, so the
				// CheckedChanged handlers below, which cast the clock without a null check, can
				// only be reached from the UI while a clock is selected.
				selectedSingleClock = value; 
				
				//Enable or disable all PropertyPanel controls, depending on
				//if the user has preselected a Clock or not. As long as a
				//clock is not selected, the PropertyPanel is NON-functional
				//(controls disabled). As soon as the user has selected any
				//clock, the controls are activated for that clock.
			
			

				cbxShowSecondsDigi.Enabled = selectedSingleClock != null; 
				chkbShowSecondsAna.Enabled = selectedSingleClock != null;     
				chbx24HourMode.Enabled = selectedSingleClock != null; 
				txOwnLocationName.Enabled = selectedSingleClock != null;
				btnSet.Enabled = selectedSingleClock != null;
				btnClear.Enabled = selectedSingleClock != null;
				
				//In addition: Load the current property values of the 
				// Control Interface of the selected clock and 
				//restore them in the PropertyPanel's controls:

				if (selectedSingleClock!=null)
				{
					//Load the values from the IScProp data structure 
					//(the source where all our  property values will 
					//be written to (and read from) )to the PropertyPanel 
					//controls:

					chkbShowSecondsAna.Checked =
						selectedSingleClock.ScProp.ShowSecondsAna;

					// Each Checked assignment fires its CheckedChanged handler only when the value
					// differs, and that handler writes the same value back into ScProp, so loading
					// never alters the stored settings.
					cbxShowSecondsDigi.Checked =
						selectedSingleClock.ScProp.ShowSecondsDigi;

					chbx24HourMode.Checked =
						selectedSingleClock.ScProp.Clock24;

					// Loading the name does not raise evOwnLocationNameChanged; listeners are told
					// only through Set or Clear.
					txOwnLocationName.Text = 
						selectedSingleClock.ScProp.OwnLocationName;

				}
			}
		}


		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
			this.chkbShowSecondsAna = new System.Windows.Forms.CheckBox();
			this.cbxShowSecondsDigi = new System.Windows.Forms.CheckBox();
			this.chbx24HourMode = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.txOwnLocationName = new System.Windows.Forms.TextBox();
			this.btnSet = new System.Windows.Forms.Button();
			this.btnClear = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// chkbShowSecondsAna
			// 
			this.chkbShowSecondsAna.Location = new System.Drawing.Point(32, 24);
			this.chkbShowSecondsAna.Name = "chkbShowSecondsAna";
			this.chkbShowSecondsAna.Size = new System.Drawing.Size(208, 24);
			this.chkbShowSecondsAna.TabIndex = 0;
			this.chkbShowSecondsAna.CheckedChanged += new System.EventHandler(this.chkbShowSecondsAna_CheckedChanged);
			this.chkbShowSecondsAna.Text = "Show Seconds in Analog Clock";
			// 
			// cbxShowSecondsDigi
			// 
			this.cbxShowSecondsDigi.Location = new System.Drawing.Point(32, 56);
			this.cbxShowSecondsDigi.Name = "cbxShowSecondsDigi";
			this.cbxShowSecondsDigi.Size = new System.Drawing.Size(192, 24);
			this.cbxShowSecondsDigi.TabIndex = 0;
			this.cbxShowSecondsDigi.CheckedChanged += new System.EventHandler(this.cbxShowSecondsDigi_CheckedChanged);
			this.cbxShowSecondsDigi.Text = "Show Seconds in Digital Clock";
			// 
			// chbx24HourMode
			// 
			this.chbx24HourMode.Location = new System.Drawing.Point(32, 88);
			this.chbx24HourMode.Name = "chbx24HourMode";
			this.chbx24HourMode.TabIndex = 0;
			this.chbx24HourMode.CheckedChanged += new System.EventHandler(this.chbx24HourMode_CheckedChanged);
			this.chbx24HourMode.Text = "24 Hour Mode";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 136);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(104, 23);
			this.label1.TabIndex = 1;
			this.label1.Text = "Own location name:";
			// 
			// txOwnLocationName
			// 
			this.txOwnLocationName.Location = new System.Drawing.Point(120, 136);
			this.txOwnLocationName.MaxLength = 13;
			this.txOwnLocationName.Name = "txOwnLocationName";
			this.txOwnLocationName.Size = new System.Drawing.Size(88, 20);
			this.txOwnLocationName.TabIndex = 2;
			this.txOwnLocationName.Text = "";
			this.txOwnLocationName.TextChanged += new System.EventHandler(this.txOwnLocationName_TextChanged);
			// 
			// btnSet
			// 
			this.btnSet.Location = new System.Drawing.Point(216, 136);
			this.btnSet.Name = "btnSet";
			this.btnSet.Size = new System.Drawing.Size(32, 23);
			this.btnSet.TabIndex = 3;
			this.btnSet.Text = "Set";
			this.btnSet.Click += new System.EventHandler(this.btnSet_Click);
			// 
			// btnClear
			// 
			this.btnClear.Location = new System.Drawing.Point(256, 136);
			this.btnClear.Name = "btnClear";
			this.btnClear.Size = new System.Drawing.Size(40, 23);
			this.btnClear.TabIndex = 3;
			this.btnClear.Text = "Clear";
			this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
			// 
			// PropertyPanel
			// 
			this.Controls.Add(this.btnSet);
			this.Controls.Add(this.txOwnLocationName);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.chkbShowSecondsAna);
			this.Controls.Add(this.cbxShowSecondsDigi);
			this.Controls.Add(this.chbx24HourMode);
			this.Controls.Add(this.btnClear);
			this.Name = "PropertyPanel";
			this.Size = new System.Drawing.Size(304, 408);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Writes straight into the selected clock's ScProp with no null check; this relies on the
		/// control being disabled while no clock is selected.
		/// </summary>
		private void chkbShowSecondsAna_CheckedChanged(object sender, System.EventArgs e)
		{
		
			//Update the ShowSecondsAna property directly when the check mark
			//checkbox has been modified by the user:

			SelectedSingleClock.ScProp.ShowSecondsAna = chkbShowSecondsAna.Checked;

		}

		private void cbxShowSecondsDigi_CheckedChanged(object sender, System.EventArgs e)
		{
			SelectedSingleClock.ScProp.ShowSecondsDigi = cbxShowSecondsDigi.Checked;
			
		}

		public event EventHandler evOwnLocationNameChanged
		{
			// Synchronized locks on this instance, so adding and removing handlers from different
			// threads cannot lose a subscription.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { ownLocationNameChanged += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { ownLocationNameChanged -= value; }
		}
		private void chbx24HourMode_CheckedChanged(object sender, System.EventArgs e)
		{
			SelectedSingleClock.ScProp.Clock24 = chbx24HourMode.Checked;
					
		}

		private void btnSetXXX_Click(object sender, System.EventArgs e)
		{
		}

		private void btnSet_Click(object sender, System.EventArgs e)
		{
			// An empty text box is stored as an empty string here, while Clear stores null;
			// consumers may need to treat both as "no own name". The text is at most 13 characters
			// because of MaxLength.
			if (selectedSingleClock!=null)
			{
				SelectedSingleClock.ScProp.OwnLocationName = txOwnLocationName.Text;
				
				//raise event:
				
				if (ownLocationNameChanged !=null)
				{
					ownLocationNameChanged(this , EventArgs.Empty);
				}
			}
			
		}

		

		private void btnClear_Click(object sender, System.EventArgs e)
		{
		
			//clear the textbox and reset the clocks internal own location
			//field to null as well:
	
			txOwnLocationName.Clear();

			// The text box is emptied even when no clock is selected; the property is set to null
			// and listeners are notified only when one is.
			if (selectedSingleClock!=null)
			{
				SelectedSingleClock.ScProp.OwnLocationName = null;
				
				//raise event:
				
				if (ownLocationNameChanged !=null)
				{
					ownLocationNameChanged(this , EventArgs.Empty);
				}
			}
		}

		private void txOwnLocationName_TextChanged(object sender, EventArgs e)
		{
		
		}
	}
}
