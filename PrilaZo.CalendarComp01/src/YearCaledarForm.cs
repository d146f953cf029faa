using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PrilaZo.CalendarComp01
{
	/// <summary>
	/// Modeless year calendar of the clock (Tools > Year Calendar). Shows the twelve months of the
	/// current year with today marked; the arrows move a whole year. evDlgClosed tells the clock
	/// that the window has closed, so it can keep the window's position.
	/// </summary>
	public class YearCaledarForm : Form
	{
		private MonthCalendar monthCalendar1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public YearCaledarForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			this.ClientSize = this.monthCalendar1.Size;
			// the twelve months from January on, today stays selected
			this.monthCalendar1.SetDate(new DateTime(DateTime.Today.Year, 1, 1));
			this.monthCalendar1.SetDate(DateTime.Today);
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
			this.monthCalendar1 = new System.Windows.Forms.MonthCalendar();
			this.SuspendLayout();
			// 
			// monthCalendar1
			// 
			this.monthCalendar1.CalendarDimensions = new System.Drawing.Size(4, 3);
			this.monthCalendar1.Location = new System.Drawing.Point(0, 0);
			this.monthCalendar1.MaxSelectionCount = 1;
			this.monthCalendar1.Name = "monthCalendar1";
			this.monthCalendar1.ScrollChange = 12;
			this.monthCalendar1.TabIndex = 0;
			// 
			// YearCaledarForm
			// 
			this.ClientSize = new System.Drawing.Size(692, 466);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		this.monthCalendar1});
			this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "YearCaledarForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Year Calendar";
			this.ResumeLayout(false);

		}
		#endregion

		protected override void OnClosed(EventArgs e)
		{
			base.OnClosed (e);
			if (this.evDlgClosed != null)
			{
				this.evDlgClosed(this, EventArgs.Empty);
			}
		}

		public event System.EventHandler evDlgClosed;
	}
}
