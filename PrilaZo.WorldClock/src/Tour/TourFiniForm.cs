/*
 * Shows a fixed-size closing dialog with no control box, a background image from its resources and
 * text that it draws itself. Each paint creates its fonts, brushes, string formats and pen, lays
 * out text and two gray rules at fixed coordinates made for the 408 by 294 client area, and
 * disposes all of them before returning.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PrilaZo.WorldClock.Tour
{
	/// <summary>
	/// Summary description for TourFiniForm.
	/// </summary>
	public class TourFiniForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

        /// <summary>
        /// Only builds the designer layout; where the form appears is left to the caller, since its
        /// start position is Manual.
        /// </summary>
        public TourFiniForm()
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
			// Components are released only on an explicit Dispose, not from the finalizer.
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TourFiniForm));
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackgroundImage = ( (System.Drawing.Image)( resources.GetObject("$this.BackgroundImage") ) );
            this.ClientSize = new System.Drawing.Size(408, 294);
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "TourFiniForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Caldevo World Clock - End of the Tour";

		}
		#endregion

		protected override void OnPaint(PaintEventArgs e)
		{
			// The base call raises the Paint event first, so anything drawn by Paint handlers ends
			// up beneath the text drawn below.
			base.OnPaint (e);

			Graphics g = e.Graphics;

			// Create font and brush.
			Font drawMainFont = new Font("Ms Sans Serif", 14.5f, FontStyle.Bold);
			// Fonts are created on every paint and disposed at the end of this method, so none are
			// kept between paints.
			Font drawDlg1Font = new Font("Ms Sans Serif", 11, FontStyle.Bold);
			Font drawDlg2Font = new Font("Ms Sans Serif", 9.5f);
			Font drawTestFont = new Font("Ms Sans Serif", 32, FontStyle.Bold);
			Font drawFiniFont = new Font("Ms Sans Serif", 18);

			Brush domDrawBrush = new SolidBrush(Color.Blue);
			Brush drawBrush = new SolidBrush(Color.Black);
			Brush testDrawBrush = new SolidBrush(Color.Gray);
			// Set format of string.
			StringFormat domDrawFormat = new StringFormat();
			// The default format anchors text at its point from the top left; the centered format
			// places text in the middle of a rectangle on both axes.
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
			// The 6 pixel pen is centered on y 75, covering about 72 to 78, so the title band
			// starting at y 80 sits just below it.
			g.DrawLine(testPen, new Point(5, 75), new Point(400, 75));
			// Create rectangle for drawing.
			Rectangle tr = new Rectangle(new Point(5, 80), new Size(395, 50));
			g.DrawString("End of the Tour", drawTestFont, testDrawBrush, 
				tr, testDrawFormat);

			// The second rule lies on the bottom edge of the title band, since 80 plus its height
			// of 50 is 130.
			g.DrawLine(testPen, new Point(5, 130), new Point(400, 130));

			// One 395 by 24 band is reused for the closing lines; only its Y changes.
			Rectangle fr = new Rectangle(new Point(5, 170), new Size(395, 24));
			g.DrawString("See in help to use all features", drawFiniFont, drawBrush, 
				fr, testDrawFormat);

			// The lines move down in 22 pixel steps (200, 222, 244) while each band is 24 high, so
			// neighbouring bands overlap by 2 pixels.
			fr.Y = 200;
			g.DrawString("More than only a clock", drawDlg1Font, domDrawBrush, 
				fr, testDrawFormat);
			fr.Y = 222;
			g.DrawString("A pleasure for your eyes", drawDlg1Font, domDrawBrush, 
				fr, testDrawFormat);
			fr.Y = 244;
			g.DrawString("Caldevo World Clock is the right choice!", drawDlg1Font, domDrawBrush, 
				fr, testDrawFormat);

			// Everything created in this method is disposed here, after the last draw call.
			drawMainFont.Dispose();
			drawDlg1Font.Dispose();
			drawDlg2Font.Dispose();
			drawTestFont.Dispose();
			drawFiniFont.Dispose();
			domDrawBrush.Dispose();
			drawBrush.Dispose();
			testDrawBrush.Dispose();
			domDrawFormat.Dispose();
			testDrawFormat.Dispose();
			testPen.Dispose();
		}
	}
}
