/*
 * A small modal info form with two labels telling the user to right-click a location in the tree
 * view for more actions, and one Close button that is both the accept and the cancel button, so
 * Enter and Escape close it too.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PrilaZo.OptionsComp01.ClockManagement
{
	public class InfoDlg01 : Form
	{
    private Label label1;
    private Label label2;
	  /// <summary>
	  /// Required designer variable.
	  /// </summary>
		private System.ComponentModel.Container components = null;
    private Button btnClose;

		public InfoDlg01()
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
      this.label1 = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.btnClose = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // label1
      // 
      this.label1.Location = new System.Drawing.Point(8, 16);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(216, 23);
      this.label1.TabIndex = 0;
      this.label1.Text = "RIGHT click on a location in the tree view";
      // 
      // label2
      // 
      this.label2.Location = new System.Drawing.Point(8, 48);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(168, 23);
      this.label2.TabIndex = 0;
      this.label2.Text = "to get more Actions";
      // 
      // btnClose
      // 
      this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnClose.Location = new System.Drawing.Point(56, 80);
      this.btnClose.Name = "btnClose";
      this.btnClose.TabIndex = 1;
      this.btnClose.Text = "Close";
      this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
      // 
      // InfoDlg01
      // 
      this.AcceptButton = this.btnClose;
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.CancelButton = this.btnClose;
      this.ClientSize = new System.Drawing.Size(232, 110);
      this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                  this.btnClose,
                                                                  this.label1,
                                                                  this.label2});
      this.Name = "InfoDlg01";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Info";
      this.ResumeLayout(false);

    }
    #endregion

    private void btnClose_Click(object sender, EventArgs e)
    {
      Close();
    }
	}
}
