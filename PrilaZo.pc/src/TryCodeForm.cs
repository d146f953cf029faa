using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PrilaZo.pc
{
	/// <summary>
	/// Asks for the trial code at the first start. OK closes the dialog only for the code that
	/// MainForm compares with; any other code is refused and the dialog stays open. Cancel makes
	/// MainForm close the program.
	/// </summary>
	public class TryCodeForm : System.Windows.Forms.Form
	{
		// The code MainForm.OnLoad compares RgD.TryRegCode with.
		const string tryCode = "262105";

		private System.Windows.Forms.Label lblText;
		private System.Windows.Forms.Label lblTrialCode;
		private System.Windows.Forms.TextBox txtTrialCode;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private string trialCode = "";

		public TryCodeForm()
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
			this.lblTrialCode = new System.Windows.Forms.Label();
			this.txtTrialCode = new System.Windows.Forms.TextBox();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblText
			// 
			this.lblText.Location = new System.Drawing.Point(16, 16);
			this.lblText.Name = "lblText";
			this.lblText.Size = new System.Drawing.Size(320, 32);
			this.lblText.TabIndex = 0;
			this.lblText.Text = "Enter the trial code to start the trial of this copy.";
			// 
			// lblTrialCode
			// 
			this.lblTrialCode.Location = new System.Drawing.Point(16, 56);
			this.lblTrialCode.Name = "lblTrialCode";
			this.lblTrialCode.Size = new System.Drawing.Size(100, 20);
			this.lblTrialCode.TabIndex = 1;
			this.lblTrialCode.Text = "Trial code:";
			// 
			// txtTrialCode
			// 
			this.txtTrialCode.Location = new System.Drawing.Point(120, 54);
			this.txtTrialCode.Name = "txtTrialCode";
			this.txtTrialCode.Size = new System.Drawing.Size(216, 20);
			this.txtTrialCode.TabIndex = 2;
			this.txtTrialCode.Text = "";
			// 
			// btnOk
			// 
			this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnOk.Location = new System.Drawing.Point(168, 92);
			this.btnOk.Name = "btnOk";
			this.btnOk.TabIndex = 3;
			this.btnOk.Text = "Ok";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnCancel.Location = new System.Drawing.Point(260, 92);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "Cancel";
			// 
			// TryCodeForm
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(352, 128);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.txtTrialCode);
			this.Controls.Add(this.lblTrialCode);
			this.Controls.Add(this.lblText);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TryCodeForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Trial Code";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The trial code entered and accepted.
		/// </summary>
		public string TrialCode
		{
			get
			{
				return trialCode;
			}
		}

		private void btnOk_Click(object sender, System.EventArgs e)
		{
			string code = this.txtTrialCode.Text.Trim();
			if (code != tryCode)
			{
				MessageBox.Show(this, "This trial code is not valid.", "Trial Code");
				return;
			}
			trialCode = code;
			this.DialogResult = DialogResult.OK;
		}
	}
}
