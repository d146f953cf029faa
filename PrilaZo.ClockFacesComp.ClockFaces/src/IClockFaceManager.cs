/*
 * Declares the public contracts through which callers use the clock face component without
 * touching its internal classes. IClockFaceManager is the entry point: it exposes the current part
 * keys, the clock face with its background and foreground layers, and the scaler whose bounds set
 * the drawing size. The foreground paints the time last passed to SetDateTime.
 */
using System;
using System.Drawing;

namespace PrilaZo.ClockFacesComp.ClockFaces
{
	/// <summary>
	/// Summary description for IClockFaceManager.
	/// </summary>
	public interface IAnaScaler 
	{
		/// <summary>
		/// In AnaScaler, setting this rescales at once.
		/// </summary>
		RectangleF AnaBounds { get; set; }
		RectangleF AmPmBounds { get; }
		RectangleF CircleBounds { get; }
	}


	public interface IClockFace
	{
		IClockFaceBackground Background { get; }
		IClockFaceForeground Foreground { get; }
	}

	public interface IClockFaceDefinitions
	{
		IPartSelectionKey[] FragmentKeys     { get; }
		IPartSelectionKey[] NumbersKeys      { get; }
		IPartSelectionKey[] MainPointerKeys  { get; }
		IPartSelectionKey[] SecondPointerKeys{ get; }
		IClockFaceSelectionKey[] ClockFaces  { get; }
	}

	public interface IPartSelectionKey
	{
		/// <summary>
		/// Redeclared so the display name can be read through the interface; implementers satisfy
		/// it by overriding object.ToString.
		/// </summary>
		string ToString();
		string Name { get; }
	}

	public interface IClockFaceSelectionKey
	{
		string ToString();
		IPartSelectionKey FragmentKey     { get; }
		IPartSelectionKey NumbersKey      { get; }
		IPartSelectionKey MainPointersKey { get; }
		IPartSelectionKey SecondPointerKey{ get; }
	}

	public interface IClockFaceBackground
	{
		void DoPaint(Graphics g);

		/// <summary>
		/// Raised when the part set or the minute-point setting changes, not on colour changes.
		/// </summary>
		event System.EventHandler evBackgroundChanged;

		Color ForeColor { get; set; }
		bool ShowMinutePoints { get; set; }
	}

	public interface IClockFaceForeground
	{
		/// <summary>
		/// When false, parts of type SecondPointer are skipped.
		/// </summary>
		void DoPaint(Graphics g, bool showSecondPointer);

		event System.EventHandler evForegroundChanged;

		Color ForeColor { get; set; }
		Color SecondForeColor { get; set; }

		RectangleF AmPmBounds { get; }

		/// <summary>
		/// Only stores the time; the hands move on the next DoPaint.
		/// </summary>
		void SetDateTime (DateTime dateTime);
	}

	public interface IClockFaceManager
	{
		IPartSelectionKey SecondPointerKey  { get; set; }
		IPartSelectionKey MainPointersKey   { get; set; }
		IPartSelectionKey NumbersKey        { get; set; }
		IPartSelectionKey FragmentKey       { get; set; }

		IClockFace ClockFace { get; }
		IAnaScaler AnaScaler { get; }

		/// <summary>
		/// Returns a new definitions object on each call.
		/// </summary>
		IClockFaceDefinitions LoadClockFaceDefinitions();
		void Dispose();
		void GetData(out ClockFaceManagerData d);
		/// <summary>
		/// Each key in the data must be a PartSelectionKey instance.
		/// </summary>
		void SetData(ClockFaceManagerData d);
	}
}
