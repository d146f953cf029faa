/*
 * A start-up dialog of usage hints for the clock and its tray icon, with a "Don't show this again"
 * box that starts hidden. The caller sets ShowDontShowFirstStepsChkb before showing the dialog to
 * reveal the box, and reads DontShowFirstSteps after it closes; the form stores nothing itself.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PrilaZo.pc
{
	/// <summary>
	/// Tells at start how the clock is used. The "don't show again" box is offered only when
	/// ShowDontShowFirstStepsChkb is set.
	/// </summary>
	public class FirstStepsForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Label lblText01;
		private System.Windows.Forms.Label lblText02;
		private System.Windows.Forms.Label lblText03;
		private System.Windows.Forms.Label lblText04;
		private System.Windows.Forms.CheckBox chkbDontShowFirstSteps;
		private System.Windows.Forms.Button btnOk;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Kept alongside the box's Visible so the getter returns what was set, not whether the box
		/// is on screen at that moment.
		/// </summary>
		private bool showDontShowFirstStepsChkb;

		public FirstStepsForm()
		{
			//
			// Required for Windows Form Designer support
			//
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
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblTitle = new System.Windows.Forms.Label();
			this.lblText01 = new System.Windows.Forms.Label();
			this.lblText02 = new System.Windows.Forms.Label();
			this.lblText03 = new System.Windows.Forms.Label();
			this.lblText04 = new System.Windows.Forms.Label();
			this.chkbDontShowFirstSteps = new System.Windows.Forms.CheckBox();
			this.btnOk = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTitle.ForeColor = System.Drawing.Color.Blue;
			this.lblTitle.Location = new System.Drawing.Point(16, 8);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(336, 24);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = "First Steps";
			// 
			// lblText01
			// 
			this.lblText01.Location = new System.Drawing.Point(16, 40);
			this.lblText01.Name = "lblText01";
			this.lblText01.Size = new System.Drawing.Size(336, 32);
			this.lblText01.TabIndex = 1;
			this.lblText01.Text = "Right-Click on the clock for its menu: options, designs, tools, locations, alarms and help.";
			// 
			// lblText02
			// 
			this.lblText02.Location = new System.Drawing.Point(16, 80);
			this.lblText02.Name = "lblText02";
			this.lblText02.Size = new System.Drawing.Size(336, 32);
			this.lblText02.TabIndex = 2;
			this.lblText02.Text = "If you Single-Click on the clock icon in the notification area the clock is displayed only for a short time!";
			// 
			// lblText03
			// 
			this.lblText03.Location = new System.Drawing.Point(16, 120);
			this.lblText03.Name = "lblText03";
			this.lblText03.Size = new System.Drawing.Size(336, 32);
			this.lblText03.TabIndex = 3;
			this.lblText03.Text = "If you DOUBLE-Click on the clock icon in the notification area the clock is hidden or displayed permanently.";
			// 
			// lblText04
			// 
			this.lblText04.Location = new System.Drawing.Point(16, 160);
			this.lblText04.Name = "lblText04";
			this.lblText04.Size = new System.Drawing.Size(336, 32);
			this.lblText04.TabIndex = 4;
			this.lblText04.Text = "Right-Click on the clock icon in the notification area to show the clock permanent, minimize it or exit.";
			// 
			// chkbDontShowFirstSteps
			// 
			this.chkbDontShowFirstSteps.Location = new System.Drawing.Point(16, 204);
			this.chkbDontShowFirstSteps.Name = "chkbDontShowFirstSteps";
			this.chkbDontShowFirstSteps.Size = new System.Drawing.Size(240, 24);
			this.chkbDontShowFirstSteps.TabIndex = 5;
			this.chkbDontShowFirstSteps.Text = "Don't show this again";
			this.chkbDontShowFirstSteps.Visible = false;
			// 
			// btnOk
			// 
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnOk.Location = new System.Drawing.Point(276, 204);
			this.btnOk.Name = "btnOk";
			this.btnOk.TabIndex = 6;
			this.btnOk.Text = "Ok";
			// 
			// FirstStepsForm
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(368, 240);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.chkbDontShowFirstSteps);
			this.Controls.Add(this.lblText04);
			this.Controls.Add(this.lblText03);
			this.Controls.Add(this.lblText02);
			this.Controls.Add(this.lblText01);
			this.Controls.Add(this.lblTitle);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FirstStepsForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "First Steps";
			this.ResumeLayout(false);

		}
		#endregion

		public bool ShowDontShowFirstStepsChkb
		{
			get
			{
				return showDontShowFirstStepsChkb;
			}
			set
			{
				showDontShowFirstStepsChkb = value;
				this.chkbDontShowFirstSteps.Visible = value;
			}
		}

		public bool DontShowFirstSteps
		{
			get
			{
				// The box starts unchecked and cannot be clicked while hidden, so this stays false
				// unless the box was shown.
				return this.chkbDontShowFirstSteps.Checked;
			}
		}
	}
}
