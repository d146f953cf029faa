using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using ResultBuilderShared.Datas;

namespace PrilaZo.pc
{
	/// <summary>
	/// "Send Your Comment": the comment goes to the feedback address of the advertising data,
	/// through the system's mail program (an e-mail address) or web browser (a web address).
	/// </summary>
	public class Feedback : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblText;
		private System.Windows.Forms.TextBox txtComment;
		private System.Windows.Forms.Button btnSend;
		private System.Windows.Forms.Button btnCancel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Feedback()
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
			this.lblText = new System.Windows.Forms.Label();
			this.txtComment = new System.Windows.Forms.TextBox();
			this.btnSend = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblText
			// 
			this.lblText.Location = new System.Drawing.Point(16, 16);
			this.lblText.Name = "lblText";
			this.lblText.Size = new System.Drawing.Size(336, 20);
			this.lblText.TabIndex = 0;
			this.lblText.Text = "Write your comment:";
			// 
			// txtComment
			// 
			this.txtComment.AcceptsReturn = true;
			this.txtComment.Location = new System.Drawing.Point(16, 40);
			this.txtComment.Multiline = true;
			this.txtComment.Name = "txtComment";
			this.txtComment.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtComment.Size = new System.Drawing.Size(336, 160);
			this.txtComment.TabIndex = 1;
			this.txtComment.Text = "";
			// 
			// btnSend
			// 
			this.btnSend.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnSend.Location = new System.Drawing.Point(184, 212);
			this.btnSend.Name = "btnSend";
			this.btnSend.TabIndex = 2;
			this.btnSend.Text = "Send";
			this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnCancel.Location = new System.Drawing.Point(276, 212);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			// 
			// Feedback
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(368, 248);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSend);
			this.Controls.Add(this.txtComment);
			this.Controls.Add(this.lblText);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Feedback";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Send Your Comment";
			this.ResumeLayout(false);

		}
		#endregion

		private void btnSend_Click(object sender, System.EventArgs e)
		{
			string address = "";
			// A missing advertising object and a missing feedbackUrl both leave the address empty,
			// so Trim is never called on null.
			if (AdvertisingData.gs_advData != null && AdvertisingData.gs_advData.feedbackUrl != null)
				address = AdvertisingData.gs_advData.feedbackUrl.Trim();
			if (address.Length == 0)
			{
				MessageBox.Show(this, "No feedback address is known, so the comment cannot be sent.", this.Text);
				return;
			}

			// Escaping keeps spaces, ampersands and line breaks from splitting the URL, e.g. "a
			// b&c" becomes "a%20b%26c".
			string comment = Uri.EscapeDataString(this.txtComment.Text);
			string target;
			if (address.StartsWith("http://") || address.StartsWith("https://"))
			{
				// An address that already has a query gets "&", e.g. ".../fb?x=1" becomes
				// ".../fb?x=1&comment=...".
				target = address + (address.IndexOf('?') < 0 ? "?" : "&") + "comment=" + comment;
			}
			else
			{
				if (!address.StartsWith("mailto:")) address = "mailto:" + address;
				target = address + "?subject=" + Uri.EscapeDataString(this.Text) + "&body=" + comment;
			}

			try
			{
				System.Diagnostics.Process.Start(target);
			}
			catch(System.ComponentModel.Win32Exception )
			{
				MessageBox.Show(this, "You have no program associated with sending mail or showing web pages, so the comment cannot be sent.", this.Text);
				return;
			}
			// The early returns above leave the dialog open, so the typed comment is kept for
			// another try.
			this.DialogResult = DialogResult.OK;
		}
	}
}
