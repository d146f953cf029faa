using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PrilaZo.Uni
{
	/// <summary>
	/// Modal dialog that asks for a new name. OK is refused while the name is empty, longer than
	/// MaxLength or one of the existing names given to the constructor; the reason is shown in the
	/// dialog and it stays open. EnteredName holds the name after DialogResult.OK.
	/// </summary>
	public class NameForm : Form
	{
		private Label lblMessage;
		private TextBox txtName;
		private Label lblError;
		private Button btnOK;
		private Button btnCancel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private string[] existingNames;

		public NameForm(string[] existingNames)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			this.existingNames = existingNames;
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
			this.txtName = new System.Windows.Forms.TextBox();
			this.lblError = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblMessage
			// 
			this.lblMessage.Location = new System.Drawing.Point(8, 8);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(280, 48);
			this.lblMessage.TabIndex = 0;
			this.lblMessage.Text = "Please enter a name.";
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(8, 64);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(280, 20);
			this.txtName.TabIndex = 1;
			this.txtName.Text = "";
			// 
			// lblError
			// 
			this.lblError.ForeColor = System.Drawing.Color.Red;
			this.lblError.Location = new System.Drawing.Point(8, 90);
			this.lblError.Name = "lblError";
			this.lblError.Size = new System.Drawing.Size(280, 32);
			this.lblError.TabIndex = 2;
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(128, 128);
			this.btnOK.Name = "btnOK";
			this.btnOK.TabIndex = 3;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(213, 128);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "Cancel";
			// 
			// NameForm
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(296, 160);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		this.btnCancel,
																		this.btnOK,
																		this.lblError,
																		this.txtName,
																		this.lblMessage});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "NameForm";
			this.Text = "Enter Name";
			this.ResumeLayout(false);

		}
		#endregion

		public int MaxLength
		{
			get { return txtName.MaxLength; }
			set { txtName.MaxLength = value; }
		}

		public string Message
		{
			get { return lblMessage.Text; }
			set { lblMessage.Text = value; }
		}

		public string EnteredName
		{
			get { return txtName.Text; }
			set { txtName.Text = value; }
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			string name = txtName.Text;
			if (name.Length == 0)
			{
				lblError.Text = "Please enter a name.";
				return;
			}
			if (name.Length > txtName.MaxLength)
			{
				lblError.Text = "The name must not be longer than " + txtName.MaxLength + " characters.";
				return;
			}
			foreach (string s in existingNames)
			{
				if (s == name)
				{
					lblError.Text = "This name already exists. Please enter another name.";
					return;
				}
			}
			DialogResult = DialogResult.OK;
		}
	}
}
