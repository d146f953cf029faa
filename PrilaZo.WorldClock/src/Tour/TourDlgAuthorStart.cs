using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PrilaZo.WorldClock.Tour
{
	/// <summary>
	/// Summary description for TourDlgStart.
	/// </summary>
	public class TourDlgAuthorStart : System.Windows.Forms.Form
	{
        private System.Windows.Forms.Button btnStart;
        PrilaZo.InterfSc.IMainForm mainForm;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

        public TourDlgAuthorStart()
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
            this.btnStart = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnStart
            // 
            this.btnStart.Location = new System.Drawing.Point(48, 24);
            this.btnStart.Name = "btnStart";
            this.btnStart.TabIndex = 0;
            this.btnStart.Text = "Start";
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // TourDlgAuthorStart
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(184, 94);
            this.Controls.Add(this.btnStart);
            this.Name = "TourDlgAuthorStart";
            this.Text = "TourDlgAuthorStart";
            this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// Stores the main form handed on to every authoring dialog this launcher opens; call
        /// before the Start button is used, or the dialog gets null.
        /// </summary>
        public void Init(PrilaZo.InterfSc.IMainForm mainForm)
        { 
            this.mainForm = mainForm;
        }

        /// <summary>
        /// Each click opens a new, independent, modeless authoring dialog; earlier ones stay open.
        /// </summary>
        private void btnStart_Click(object sender, System.EventArgs e)
        {
            TourDlgAuthor tourDlgAuthor = new TourDlgAuthor();
            // Manual start position is required, or the form ignores Location and lets Windows
            // place it.
            tourDlgAuthor.StartPosition = FormStartPosition.Manual;
            tourDlgAuthor.Location = new Point(15, 15);

            tourDlgAuthor.Init(this.mainForm);
            tourDlgAuthor.Show();
        }
    }
}
