/*
 * A fixed dialog with a message, a key box, Register and Close. The constructor flag chooses
 * between the default "not registered" text and the trial-ended text. Register only shows a
 * refusal and leaves the dialog open; Close, also the CancelButton for Escape, returns
 * DialogResult.Cancel.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PrilaZo.pc
{
	/// <summary>
	/// The register dialog of RgD.ShowRegister. No registration key algorithm exists, so no key
	/// entered here registers the copy. With trialEnd it tells that the trial has ended.
	/// </summary>
	internal class RegisterForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblMessage;
		private System.Windows.Forms.Label lblKey;
		private System.Windows.Forms.TextBox txtKey;
		private System.Windows.Forms.Button btnRegister;
		private System.Windows.Forms.Button btnClose;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public RegisterForm(bool trialEnd)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Applied after InitializeComponent, which sets the default message; set earlier, the
			// label would not exist yet.
			if (trialEnd)
				this.lblMessage.Text = "The trial of this copy has ended. The program closes when this window is closed.";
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
			this.lblMessage = new System.Windows.Forms.Label();
			this.lblKey = new System.Windows.Forms.Label();
			this.txtKey = new System.Windows.Forms.TextBox();
			this.btnRegister = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblMessage
			// 
			this.lblMessage.Location = new System.Drawing.Point(16, 16);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(320, 40);
			this.lblMessage.TabIndex = 0;
			this.lblMessage.Text = "This copy is not registered.";
			// 
			// lblKey
			// 
			this.lblKey.Location = new System.Drawing.Point(16, 64);
			this.lblKey.Name = "lblKey";
			this.lblKey.Size = new System.Drawing.Size(100, 20);
			this.lblKey.TabIndex = 1;
			this.lblKey.Text = "Registration key:";
			// 
			// txtKey
			// 
			this.txtKey.Location = new System.Drawing.Point(120, 62);
			this.txtKey.Name = "txtKey";
			this.txtKey.Size = new System.Drawing.Size(216, 20);
			this.txtKey.TabIndex = 2;
			this.txtKey.Text = "";
			// 
			// btnRegister
			// 
			this.btnRegister.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnRegister.Location = new System.Drawing.Point(168, 100);
			this.btnRegister.Name = "btnRegister";
			this.btnRegister.TabIndex = 3;
			this.btnRegister.Text = "Register";
			this.btnRegister.Click += new System.EventHandler(this.btnRegister_Click);
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnClose.Location = new System.Drawing.Point(260, 100);
			this.btnClose.Name = "btnClose";
			this.btnClose.TabIndex = 4;
			this.btnClose.Text = "Close";
			// 
			// RegisterForm
			// 
			this.AcceptButton = this.btnRegister;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(352, 136);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnRegister);
			this.Controls.Add(this.txtKey);
			this.Controls.Add(this.lblKey);
			this.Controls.Add(this.lblMessage);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "RegisterForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Register";
			this.ResumeLayout(false);

		}
		#endregion

		private void btnRegister_Click(object sender, System.EventArgs e)
		{
			// No DialogResult is set, so the dialog stays open after the message.
			MessageBox.Show(this, "This key does not register the copy.", "Register");
		}
	}
}
