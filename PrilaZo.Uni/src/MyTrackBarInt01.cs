using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PrilaZo.Uni
{
	/// <summary>
	/// A track bar for whole numbers with its caption (TextStr) on the left and the current value
	/// on the right. evScroll is raised when the user moves the bar, not when Value is set.
	/// </summary>
	public class MyTrackBarInt01 : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label lblText;
		private System.Windows.Forms.TrackBar trackBar1;
		private System.Windows.Forms.Label lblValue;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public MyTrackBarInt01()
		{
			InitializeComponent();
			UpdateValueLabel();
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
			this.trackBar1 = new System.Windows.Forms.TrackBar();
			this.lblValue = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.trackBar1)).BeginInit();
			this.SuspendLayout();
			// 
			// lblText
			// 
			this.lblText.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblText.Location = new System.Drawing.Point(0, 0);
			this.lblText.Name = "lblText";
			this.lblText.Size = new System.Drawing.Size(56, 32);
			this.lblText.TabIndex = 0;
			this.lblText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// trackBar1
			// 
			this.trackBar1.AutoSize = false;
			this.trackBar1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.trackBar1.Location = new System.Drawing.Point(56, 0);
			this.trackBar1.Name = "trackBar1";
			this.trackBar1.Size = new System.Drawing.Size(200, 32);
			this.trackBar1.TabIndex = 1;
			this.trackBar1.Scroll += new System.EventHandler(this.trackBar1_Scroll);
			// 
			// lblValue
			// 
			this.lblValue.Dock = System.Windows.Forms.DockStyle.Right;
			this.lblValue.Location = new System.Drawing.Point(256, 0);
			this.lblValue.Name = "lblValue";
			this.lblValue.Size = new System.Drawing.Size(40, 32);
			this.lblValue.TabIndex = 2;
			this.lblValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// MyTrackBarInt01
			// 
			this.Controls.Add(this.trackBar1);
			this.Controls.Add(this.lblValue);
			this.Controls.Add(this.lblText);
			this.Name = "MyTrackBarInt01";
			this.Size = new System.Drawing.Size(296, 32);
			((System.ComponentModel.ISupportInitialize)(this.trackBar1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		public int Maximum
		{
			get { return trackBar1.Maximum; }
			set { trackBar1.Maximum = value; UpdateValueLabel(); }
		}

		public int Minimum
		{
			get { return trackBar1.Minimum; }
			set { trackBar1.Minimum = value; UpdateValueLabel(); }
		}

		public int TickFrequency
		{
			get { return trackBar1.TickFrequency; }
			set { trackBar1.TickFrequency = value; }
		}

		public int Value
		{
			get { return trackBar1.Value; }
			set { trackBar1.Value = value; UpdateValueLabel(); }
		}

		/// <summary>
		/// The caption left of the bar.
		/// </summary>
		public string TextStr
		{
			get { return lblText.Text; }
			set { lblText.Text = value; }
		}

		public event EventHandler evScroll;

		private void UpdateValueLabel()
		{
			lblValue.Text = trackBar1.Value.ToString();
		}

		private void trackBar1_Scroll(object sender, System.EventArgs e)
		{
			UpdateValueLabel();
			if (evScroll != null)
				evScroll(this, EventArgs.Empty);
		}
	}
}
