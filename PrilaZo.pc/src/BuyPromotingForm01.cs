/*
 * A fixed-size notice, centered on the screen, with a bold blue title, a set text and a Close
 * button. It has no public members, so a caller only creates and shows it. No accept or cancel
 * button is set, so the Close button's Click handler is the form's own way to close it.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PrilaZo.pc
{
	/// <summary>
	/// The reminder MainForm shows from time to time while the copy is unregistered.
	/// </summary>
	public class BuyPromotingForm01 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Label lblText;
		private System.Windows.Forms.Button btnClose;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public BuyPromotingForm01()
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
			this.lblText = new System.Windows.Forms.Label();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTitle.ForeColor = System.Drawing.Color.Blue;
			this.lblTitle.Location = new System.Drawing.Point(16, 8);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(304, 24);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = "Unregistered Copy";
			// 
			// lblText
			// 
			this.lblText.Location = new System.Drawing.Point(16, 40);
			this.lblText.Name = "lblText";
			this.lblText.Size = new System.Drawing.Size(304, 48);
			this.lblText.TabIndex = 1;
			this.lblText.Text = "You are using an unregistered trial copy. Please buy and register it: Right-Click on the clock and choose Register.";
			// 
			// btnClose
			// 
			this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnClose.Location = new System.Drawing.Point(244, 96);
			this.btnClose.Name = "btnClose";
			this.btnClose.TabIndex = 2;
			this.btnClose.Text = "Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// BuyPromotingForm01
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(336, 132);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.lblText);
			this.Controls.Add(this.lblTitle);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "BuyPromotingForm01";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Register";
			this.ResumeLayout(false);

		}
		#endregion

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			// When the form was shown with ShowDialog, closing it this way returns
			// DialogResult.Cancel to the caller.
			this.Close();
		}
	}
}
