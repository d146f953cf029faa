/*
 * A fixed dialog with three hint labels on the tray icon, the clock's menu and registration; it
 * has no logic of its own.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PrilaZo.pc
{
	/// <summary>
	/// Shown once, after the trial code is accepted: where the clock is and how it is reached.
	/// </summary>
	public class FirstHelp : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Label lblText01;
		private System.Windows.Forms.Label lblText02;
		private System.Windows.Forms.Label lblText03;
		/// <summary>
		/// btnOk carries DialogResult.OK and is the AcceptButton, so a click or Enter closes the
		/// modal dialog with OK without a click handler.
		/// </summary>
		private System.Windows.Forms.Button btnOk;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FirstHelp()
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
			this.lblTitle.Text = "Info";
			// 
			// lblText01
			// 
			this.lblText01.Location = new System.Drawing.Point(16, 40);
			this.lblText01.Name = "lblText01";
			this.lblText01.Size = new System.Drawing.Size(336, 32);
			this.lblText01.TabIndex = 1;
			this.lblText01.Text = "The clock has an icon in the notification area. Click on it to display the clock.";
			// 
			// lblText02
			// 
			this.lblText02.Location = new System.Drawing.Point(16, 80);
			this.lblText02.Name = "lblText02";
			this.lblText02.Size = new System.Drawing.Size(336, 32);
			this.lblText02.TabIndex = 2;
			this.lblText02.Text = "Right-Click on the clock for its menu; Help in that menu describes all features.";
			// 
			// lblText03
			// 
			this.lblText03.Location = new System.Drawing.Point(16, 120);
			this.lblText03.Name = "lblText03";
			this.lblText03.Size = new System.Drawing.Size(336, 32);
			this.lblText03.TabIndex = 3;
			this.lblText03.Text = "This copy is not registered. Register it with Register in the clock's menu.";
			// 
			// btnOk
			// 
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnOk.Location = new System.Drawing.Point(276, 164);
			this.btnOk.Name = "btnOk";
			this.btnOk.TabIndex = 4;
			this.btnOk.Text = "Ok";
			// 
			// FirstHelp
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(368, 200);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.lblText03);
			this.Controls.Add(this.lblText02);
			this.Controls.Add(this.lblText01);
			this.Controls.Add(this.lblTitle);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FirstHelp";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Info";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
