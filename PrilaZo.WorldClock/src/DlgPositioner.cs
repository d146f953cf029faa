/*
 * Computes a screen location for a dialog so it sits beside a given form without covering it and
 * stays inside that form's screen working area. Calc works in coordinates relative to the working
 * area. It tries left of the form, then right, then above, then below, and otherwise falls back to
 * the working-area corner on the roomier side. The form's bounds and screen are re-read on every
 * call.
 */
using System.Windows.Forms;
using System.Drawing;

namespace PrilaZo.WorldClock
{
	/// <summary>
	/// Summary description for DlgPositioner.
	/// </summary>
	public class DlgPositioner
	{
		private Form wcForm;
		private Rectangle workingArea;
		private Rectangle wcBounds;

		public DlgPositioner(Form wcForm)
		{
			this.wcForm = wcForm;
		}
		public Point Calc(Rectangle rect)
		{
			this.wcBounds = this.wcForm.Bounds;

			Screen scr = Screen.FromControl(this.wcForm);
			this.workingArea = scr.WorkingArea;
			// Form bounds become relative to the working area, so its edges compare directly with
			// WorkingArea.Width and Height even when the area does not start at 0,0, as on a
			// secondary monitor.
			this.wcBounds.Offset(-this.workingArea.X, -this.workingArea.Y);

			bool testSouth = false;
			bool testNorth = false;

			bool testWest = false;
			bool testEast = false;

			bool testNorth02 = false;
			bool testSouth02 = false;

			bool testCenter = false;
			bool testWest02 = false;

			int xDist = 2;
			int yDist = 2;

			// Only the dialog's Width and Height are used. Example: form X 100, width 300, dialog
			// width 250, area width 1000. West needs 252 <= 100 and fails; east needs 652 <= 1000
			// and succeeds, giving X 402.
			if (rect.Width + xDist <= this.wcBounds.X)
				testWest = true;
			if (!testWest)
				if (this.wcBounds.X + this.wcBounds.Width + rect.Width + xDist <= this.workingArea.Width)
					testEast = true;
			if (!testWest && !testEast)
				testCenter = true;
			// When neither side fits, testWest02 picks the left corner if the space left of the
			// form is at least the space to its right.
			if (!testWest && !testEast)
				if (this.wcBounds.X >= this.workingArea.Width - (this.wcBounds.X + this.wcBounds.Width))
					testWest02 = true;

			if (testCenter)
				if (rect.Height + yDist <= this.wcBounds.Y)
					testNorth = true;
			if (testCenter && !testNorth)
				if (this.wcBounds.Y + this.wcBounds.Height + rect.Height + yDist <= this.workingArea.Height)
					testSouth = true;
			if (testCenter && !testNorth && !testSouth)
				testSouth02 = true;
			if (testSouth02)
				if (this.wcBounds.Y >= this.workingArea.Height - (this.wcBounds.Y + this.wcBounds.Height))
					testNorth02 = true;

			Point pos = new Point(xDist, yDist);
			if (testWest)
			{
				pos.X = this.wcBounds.X - (rect.Width + xDist);
				// The dialog is top-aligned with the form unless it would pass the bottom, in
				// which case it is clamped 2 px above the bottom edge.
				if (this.wcBounds.Y + rect.Height + yDist <= this.workingArea.Height)
					pos.Y = this.wcBounds.Y;
				else
					pos.Y = this.workingArea.Height - rect.Height - yDist;
			}
			else if (testEast)
			{
				pos.X = this.wcBounds.X + this.wcBounds.Width + xDist;
				if (this.wcBounds.Y + rect.Height + yDist <= this.workingArea.Height)
					pos.Y = this.wcBounds.Y;
				else
					pos.Y = this.workingArea.Height - rect.Height - yDist;
			}
			else if (testNorth)
			{
				pos.Y = this.wcBounds.Y - (rect.Height + yDist);
				if (this.wcBounds.X + rect.Width + xDist <= this.workingArea.Width)
					pos.X = this.wcBounds.X;
				else
					pos.X = this.workingArea.Width - rect.Width - xDist;
			}
			else if (testSouth)
			{
				pos.Y = this.wcBounds.Y + this.wcBounds.Height + yDist;
				if (this.wcBounds.X + rect.Width + xDist <= this.workingArea.Width)
					pos.X = this.wcBounds.X;
				else
					pos.X = this.workingArea.Width - rect.Width - xDist;
			}
			else if (testWest02 && testNorth02)
			{
				pos.X = xDist;
				pos.Y = yDist;
			}
			else if (testWest02 && !testNorth02)
			{
				pos.X = xDist;
				pos.Y = this.workingArea.Height - rect.Height - yDist;
			}
			else if (!testWest02 && testNorth02)
			{
				pos.X = this.workingArea.Width - rect.Width - xDist;
				pos.Y = yDist;
			}
			else
			{
				pos.X = this.workingArea.Width - rect.Width - xDist;
				pos.Y = this.workingArea.Height - rect.Height - yDist;
			}

			// Shifts the result back from working-area coordinates to screen coordinates.
			pos.Offset(this.workingArea.X, this.workingArea.Y);
			return pos;
		}

	}

}
