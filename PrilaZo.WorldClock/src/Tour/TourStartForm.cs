using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PrilaZo.WorldClock.Tour
{
	/// <summary>
	/// Summary description for TourStartForm.
	/// </summary>
	public class TourStartForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public TourStartForm()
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TourStartForm));
            this.AutoScaleBaseSize = new Size(5, 13);
            this.BackgroundImage = ((Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new Size(408, 294);
            this.ControlBox = false;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "TourStartForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Caldevo World Clock - Start of the Tour";
		}

		#endregion

		/// <summary>
		/// Draws the opening splash text over the background image, with the same header layout as
		/// the closing form so both screens match.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);

			Graphics g = e.Graphics;

			// Create font and brush.
			Font drawMainFont = new Font("Ms Sans Serif", 14.5f, FontStyle.Bold);
			// Fonts, brushes, formats and the pen are all disposed at the end of the method, since
			// this runs on every repaint.
			Font drawDlg2Font = new Font("Ms Sans Serif", 9.5f);
			Font drawTestFont = new Font("Ms Sans Serif", 32, FontStyle.Bold);
			Font drawDlg3Font = new Font("Ms Sans Serif", 18);

			Brush domDrawBrush = new SolidBrush(Color.Blue);
			Brush drawBrush = new SolidBrush(Color.Black);
			Brush testDrawBrush = new SolidBrush(Color.Gray);
			// Set format of string.
			StringFormat domDrawFormat = new StringFormat();
			StringFormat testDrawFormat = new StringFormat();
			testDrawFormat.LineAlignment = StringAlignment.Center;
			testDrawFormat.Alignment = StringAlignment.Center;
			// Position of text.
			PointF domPoint	  = new PointF(5, 10);
			PointF dlg1Point = new PointF(205, 10);
			PointF dlg2Point = new PointF(205, 25);
			PointF dlg2APoint = new PointF(205, 40);
			// draw the text.
			g.DrawString("Caldevo World Clock", drawMainFont, domDrawBrush, 
				domPoint, domDrawFormat);
			g.DrawString("Caldevo Software Corporation", drawDlg2Font, drawBrush, 
				dlg1Point, domDrawFormat);
			g.DrawString("High Quality Software", drawDlg2Font, drawBrush, 
				dlg2Point, domDrawFormat);
			g.DrawString("Since more than 20 years", drawDlg2Font, drawBrush, 
				dlg2APoint, domDrawFormat);

			// Create pen.
			Pen testPen = new Pen(testDrawBrush, 6);
			// The rules and text bands span the client width (395 of the designed 408), which grows
			// with the form's auto-scaling for a wider font.
			int width = this.ClientSize.Width - 13;
			// Gray rules at y 75 and y 130 enclose the 50 pixel heading rectangle that starts at y
			// 80.
			g.DrawLine(testPen, new Point(5, 75), new Point(5 + width, 75));
			// Create rectangle for drawing.
			Rectangle tr = new Rectangle(new Point(5, 80), new Size(width, 50));
			g.DrawString("Start of the Tour", drawTestFont, testDrawBrush, 
				tr, testDrawFormat);

			g.DrawLine(testPen, new Point(5, 130), new Point(5 + width, 130));

			// This band is only 20 pixels high for an 18 point font; centered text may run past
			// its edges.
			Rectangle tr1 = new Rectangle(new Point(5, 170), new Size(width, 20));
			g.DrawString("See the main features of the clock", drawDlg3Font, drawBrush, 
				tr1, testDrawFormat);

			drawMainFont.Dispose();
			drawDlg2Font.Dispose();
			drawTestFont.Dispose();
			drawDlg3Font.Dispose();
			domDrawBrush.Dispose();
			drawBrush.Dispose();
			testDrawBrush.Dispose();
			domDrawFormat.Dispose();
			testDrawFormat.Dispose();
			testPen.Dispose();
		}
	}
}
