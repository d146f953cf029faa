/*
 * A fixed-size question box, centered on its parent, that is filled in before it is shown. The
 * caller sets the two centered message lines through Message01 and Message02 and can disable
 * either button. It then shows the box modally and reads DialogResult. Enter presses Yes because
 * it is the accept button.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PrilaZo.Uni
{
	/// <summary>
	/// Modal question box with two message lines. Yes answers DialogResult.Yes, No (and Esc)
	/// DialogResult.No; YesEnabled and NoEnabled enable the two buttons.
	/// </summary>
	public class InfoForm : Form
	{
		private Label lblMessage01;
		private Label lblMessage02;
		private Button btnYes;
		private Button btnNo;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public InfoForm()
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
			// Only a disposing call releases the components container; base.Dispose runs on both
			// paths.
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
			this.lblMessage01 = new System.Windows.Forms.Label();
			this.lblMessage02 = new System.Windows.Forms.Label();
			this.btnYes = new System.Windows.Forms.Button();
			this.btnNo = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblMessage01
			// 
			this.lblMessage01.Location = new System.Drawing.Point(8, 16);
			this.lblMessage01.Name = "lblMessage01";
			this.lblMessage01.Size = new System.Drawing.Size(216, 23);
			this.lblMessage01.TabIndex = 0;
			this.lblMessage01.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblMessage02
			// 
			this.lblMessage02.Location = new System.Drawing.Point(8, 40);
			this.lblMessage02.Name = "lblMessage02";
			this.lblMessage02.Size = new System.Drawing.Size(216, 23);
			this.lblMessage02.TabIndex = 1;
			this.lblMessage02.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnYes
			// 
			this.btnYes.DialogResult = System.Windows.Forms.DialogResult.Yes;
			this.btnYes.Location = new System.Drawing.Point(32, 80);
			this.btnYes.Name = "btnYes";
			this.btnYes.TabIndex = 2;
			this.btnYes.Text = "Yes";
			// 
			// btnNo
			// 
			this.btnNo.DialogResult = System.Windows.Forms.DialogResult.No;
			this.btnNo.Location = new System.Drawing.Point(125, 80);
			this.btnNo.Name = "btnNo";
			this.btnNo.TabIndex = 3;
			this.btnNo.Text = "No";
			// 
			// InfoForm
			// 
			this.AcceptButton = this.btnYes;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnNo;
			this.ClientSize = new System.Drawing.Size(232, 118);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		this.btnNo,
																		this.btnYes,
																		this.lblMessage02,
																		this.lblMessage01});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "InfoForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Info";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Each property reads and writes its control directly. Values set before ShowDialog are
		/// shown, and a read after closing returns the control's current state.
		/// </summary>
		public string Message01
		{
			get { return lblMessage01.Text; }
			set { lblMessage01.Text = value; }
		}

		public string Message02
		{
			get { return lblMessage02.Text; }
			set { lblMessage02.Text = value; }
		}

		public bool YesEnabled
		{
			get { return btnYes.Enabled; }
			set { btnYes.Enabled = value; }
		}

		public bool NoEnabled
		{
			get { return btnNo.Enabled; }
			set { btnNo.Enabled = value; }
		}
	}
}
