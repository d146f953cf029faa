/*
 * Paints the moving hands: a CMainPointers part and a second Pointer held in a PartCollection,
 * using time values that SetDateTime stores in fields. SetDateTime only records the time; a later
 * DoPaint passes those stored values to every part, optionally leaving out second pointers.
 * SetParts must run before ForeColor is set, because the colour setter writes to the second
 * pointer directly. Two colours are kept so the second hand can differ from the other hands.
 */
using System;
using System.Drawing;

namespace PrilaZo.ClockFacesComp.ClockFaces
{
	/// <summary>
	/// Summary description for ClockFaceForeground.
	/// </summary>
	internal class ClockFaceForeground : IClockFaceForeground
	{
		protected AnaScaler anaScaler;

		/// <summary>
		/// Minutes since twelve o'clock, 0 to 719; see SetDateTime.
		/// </summary>
		protected int hoursScaled;
		/// <summary>
		/// Minute times 12, so 0 to 708 on the same 720-per-turn scale as hoursScaled.
		/// </summary>
		protected int minutesScaled;
		protected int secondesScaled;

		protected Color foreColor = Color.Black;
		protected Color secondForeColor = Color.Red;

		protected PartCollection mainParts;
		/// <summary>
		/// Kept separately so colour changes can single out the second pointer.
		/// </summary>
		private Pointer secondPointer;

		//////////////////////////////////////////////
		//
		// ctor
		//
		internal ClockFaceForeground(AnaScaler anaScaler)
		{
			// Init Vars
			this.anaScaler = anaScaler;

			mainParts = new PartCollection();
		}


		//////////////////////////////////////////////
		//
		// public
		//
		public Color ForeColor
		{
			get { return foreColor; }
			set
			{
				foreColor = value;

				foreach (Part p in mainParts)
				{
					p.ForeColor = value;
				}

				// Second pointer keeps its own fore color
				secondPointer.ForeColor = secondForeColor;
			}
		}
		public Color SecondForeColor
		{
			get { return secondForeColor; }
			set
			{
				secondForeColor = value;

				if (secondPointer != null)
				{
					secondPointer.ForeColor = value;
				}
			}
		}

		//////////////////////////////////////////////
		//
		// internal
		//
		internal void SetParts(CMainPointers mainPointers, Pointer secondPointer)
		{
			this.secondPointer = secondPointer;

			// Clear parts
			mainParts.Clear();

			// Update 
			mainPointers.ForeColor = foreColor;
			secondPointer.ForeColor = secondForeColor;

			// Add Parts
			mainParts.Add(mainPointers);
			// Added last, so the second pointer is painted on top of the main pointers.
			mainParts.Add(secondPointer);

			if (evForegroundChanged != null)
			{
				evForegroundChanged(this, EventArgs.Empty);
			}
		}


		internal void Dispose()
		{
			// Release all parts!
			mainParts.Dispose();
		}


		//////////////////////////////////////////////
		// public
		//
		public void SetDateTime(DateTime dateTime)
		{
			// Scale Values
			float hour;
			int tmpVal;

			// Hours
			hour = dateTime.Hour;

			// Folds 24-hour time onto a 12-hour dial: 13 becomes 1, while 0 and 12 both become 0.
			if (hour > 11)
			{
				hour -= 12;
			}

			tmpVal = dateTime.Minute;
			// The hour hand position in minutes past twelve, so it advances between hour marks;
			// for 14:30:15 this gives 2*60+30 = 150 of 720.
			tmpVal = ((int)hour) * 60 + tmpVal;

			hoursScaled = tmpVal;

			// Minutes
			tmpVal = dateTime.Minute;
			// Scaled by 12 so a full hour, 60*12 = 720, matches the hour hand's full turn; 30
			// minutes gives 360, half a turn.
			tmpVal = tmpVal * 12;

			minutesScaled = tmpVal;

			// Seconds
			tmpVal = dateTime.Second;
			// Seconds use the same factor, so 15 seconds gives 180; milliseconds are dropped, so
			// the second hand moves in whole-second steps.
			tmpVal = tmpVal * 12;

			secondesScaled = tmpVal;
		}


		public RectangleF AmPmBounds { get{ return anaScaler.AmPmBounds; } }


		//////////////////////////////////////////////
		//
		// Drawing
		//
		public void DoPaint(Graphics g, bool showSeconds)
		{
			// The test is by the SecondPointer type, not by identity with the secondPointer field,
			// so only parts of that type are hidden when showSeconds is false.
			foreach (Part p in mainParts)
			{
				// Draw second pointer only if requested
				if (((p as SecondPointer) == null) || showSeconds)
				{
					p.DoPaint(g, anaScaler, hoursScaled, minutesScaled, secondesScaled);
				}
			}
		}

		public event EventHandler evForegroundChanged;
	}
}
