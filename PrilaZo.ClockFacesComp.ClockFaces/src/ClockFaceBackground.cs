/*
 * Paints the static part of the face: a Numbers part and a CFragment decoration, held in a
 * PartCollection and drawn in the order they were added. SetParts replaces both parts at once,
 * pushes the stored colour and minute-point setting into them, and raises evBackgroundChanged.
 * ShowMinutePoints also raises that event, while ForeColor only recolours the existing parts
 * without notifying.
 */
using System;
using System.Drawing;

namespace PrilaZo.ClockFacesComp.ClockFaces
{
	/// <summary>
	/// Summary description for ClockFaceBackground.
	/// </summary>
	internal class ClockFaceBackground : IClockFaceBackground
	{
		protected AnaScaler anaScaler;

		protected Color foreColor = Color.Black;
		protected bool  showMinutePoints = false;

		protected PartCollection mainParts;
		/// <summary>
		/// Kept apart from mainParts so ShowMinutePoints can reach the Numbers part without
		/// searching the collection; null until SetParts is first called.
		/// </summary>
		private Numbers numbers;

		//////////////////////////////////////////////
		//
		// ctor
		//
		internal ClockFaceBackground(AnaScaler anaScaler)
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
			}
		}
		public bool ShowMinutePoints
		{
			get { return showMinutePoints; }
			set
			{
				showMinutePoints = value;

				// Update numbers
				if (numbers != null)
				{
					numbers.ShowMinutePoints = value;
				}

				if (evBackgroundChanged != null)
				{
					evBackgroundChanged(this, EventArgs.Empty);
				}
			}
		}


		//////////////////////////////////////////////
		//
		// internal
		//
		internal virtual void Dispose()
		{
			// Release all parts!
			mainParts.Dispose();
		}


		internal void SetParts(Numbers numbers, CFragment cfragment)
		{
			// Update 
			numbers.ForeColor = foreColor;
			// Settings are copied into the new parts before they are stored, so they match this
			// background's current state.
			numbers.ShowMinutePoints = showMinutePoints;

			cfragment.ForeColor = foreColor;

			// Clear parts
			mainParts.Clear();

			// Set member to use it later to update the showMinutePoints property
			this.numbers = numbers;

			// Add Parts
			mainParts.Add(numbers);

			// Numbers is added first, so the decoration is painted over it.
			mainParts.Add(cfragment);

			if (evBackgroundChanged != null)
			{
				evBackgroundChanged(this, EventArgs.Empty);
			}
		}


		//////////////////////////////////////////////
		// 
		// Drawing
		//
		public void DoPaint(Graphics g)
		{
			foreach(Part p in mainParts)
			{
				// Background parts do not depend on the time, so zero is passed for the hour,
				// minute and second values.
				p.DoPaint(g, anaScaler, 0, 0, 0);
			}
		}


		public event EventHandler evBackgroundChanged;
	}
}
