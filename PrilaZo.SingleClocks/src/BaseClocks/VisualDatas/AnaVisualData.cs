/*
 * Holds the colors for an analog clock face and keeps a solid brush and two 1-pixel pens in step
 * with foreColor and secondForeColor. Every color change disposes the old drawing objects before
 * building new ones. The actual hands are painted by an IClockFaceForeground, which must be
 * attached with SetClockFaceForeground before SetTime or Draw is called. Listeners of
 * evColorsChanged are notified after SetData and after either color setter.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;


using System.Runtime.Serialization;
using System.Runtime.CompilerServices;

using PrilaZo.ClockFacesComp.ClockFaces;
using PrilaZo.Design01.VisualDatas;
using PrilaZo.Uni;
using PrilaZo.InterfVd;

namespace PrilaZo.SingleClocks.BaseClocks.VisualDatas {

	[Serializable]
	internal class AnaVisualData: ColorVisualData, ISerializable {

		/// <summary>
		/// Built from foreColor. It is rebuilt, never mutated, whenever that color changes.
		/// </summary>
		protected Brush foreBrush;
		protected Pen handPen;
		protected Pen secondPen;
		protected RectangleF bounds;
		/// <summary>
		/// Not part of the saved data. It is attached again after loading.
		/// </summary>
		[NonSerialized]
		protected IClockFaceForeground clockFaceForeground;

		/// <summary>
		/// Backing delegate for evColorsChanged. The accessors are Synchronized, so add and remove
		/// lock on this instance.
		/// </summary>
		event EventHandler colorsChanged;
		internal event EventHandler evColorsChanged {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { colorsChanged += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { colorsChanged -= value; }
		}

		// ------------------------------------------
		internal AnaVisualData() {
			// colors, fonts are set at initializing
			foreBrush = new SolidBrush(foreColor);
			handPen= new Pen(foreColor, 1f);
			secondPen= new Pen(secondForeColor, 1f);
		}
		internal AnaVisualData(ColorVisualData cv): base(cv) {
			foreBrush = new SolidBrush(foreColor);
			handPen= new Pen(foreColor, 1f);
			secondPen= new Pen(secondForeColor, 1f);
																										}
		// -----------------------------------------
		internal void SetData(ColorVisualData cv) {
			base.SetData(cv);
			// The old brush and pens are disposed before being replaced, because each new
			// assignment would otherwise drop the only reference to live GDI objects.
			foreBrush.Dispose(); handPen.Dispose(); secondPen.Dispose();
			foreBrush= new SolidBrush(foreColor);
			handPen= new Pen(foreColor, 1f);
			secondPen= new Pen(secondForeColor, 1f);
			if((colorsChanged != null)) colorsChanged(this, EventArgs.Empty);
																										}
		/// <summary>
		/// Any IVisualData that is not a ColorVisualData makes the cast throw an
		/// InvalidCastException.
		/// </summary>
		public override void SetData(IVisualData vd) { SetData((ColorVisualData)vd);					} 
		/// <summary>
		/// After the base restores its colors, the drawing objects are rebuilt and the GUI is
		/// updated. Unlike SetData, no colorsChanged event is raised here.
		/// </summary>
		public override void Reset() {
			base.Reset();
			foreBrush.Dispose(); handPen.Dispose(); secondPen.Dispose();
			foreBrush= new SolidBrush(foreColor);
			handPen= new Pen(foreColor, 1f);
			secondPen= new Pen(secondForeColor, 1f);
			base.UpdateGui();
																										}
		internal void Init() {
			// The null checks are needed because the deserialization constructor only runs the
			// base constructor, which leaves the brush and both pens null until Init runs.
			if(foreBrush != null) foreBrush.Dispose();
			if(handPen != null) handPen.Dispose();
			if(secondPen != null) secondPen.Dispose();

			foreBrush= new SolidBrush(foreColor);
			handPen= new Pen(foreColor, 1f);
			secondPen= new Pen(secondForeColor, 1f);
																										}
		public override void Dispose() {
			base.Dispose();
			foreBrush.Dispose(); handPen.Dispose(); secondPen.Dispose();
																										}

		// -----------------------------------------
		internal RectangleF Bounds {
			get { return bounds;																		}
			set { bounds= value;																		}
																										}
		public override Color ForeColor {
			set {
				base.ForeColor= value;
				// Only the brush and the hand pen depend on ForeColor, so secondPen is kept.
				foreBrush.Dispose(); handPen.Dispose();
				foreBrush= new SolidBrush(value); handPen= new Pen(value, 1f);
				if((colorsChanged != null)) colorsChanged(this, EventArgs.Empty);
				base.UpdateGui();
																										}
																										}
		internal Brush ForeBrush { get { return foreBrush;												} }
		internal Pen HandPen { get { return handPen;													} }

		public override Color SecondForeColor {
			set {
				base.SecondForeColor= value;
				// Rebuilt from the stored field after the base setter has updated it.
				secondPen.Dispose();
				secondPen= new Pen(secondForeColor, 1f);
				if((colorsChanged != null)) colorsChanged(this, EventArgs.Empty);
				base.UpdateGui();
																										}
																										}
		internal Pen SeconedPen { get { return secondPen;												} }

		/// <summary>
		/// Copies the current colors into the new foreground. Later ForeColor or SecondForeColor
		/// changes do not touch it here.
		/// </summary>
		internal void SetClockFaceForeground(IClockFaceForeground clockFaceForeGround) {				// after loading data via SetData()
			clockFaceForeground= clockFaceForeGround;
			clockFaceForeground.ForeColor= foreColor;
			clockFaceForeground.SecondForeColor= secondForeColor;
																										}
		internal void SetTime(DateTime dateTime) {
			clockFaceForeground.SetDateTime(dateTime);													}



		/// <summary>
		/// The caller's smoothing mode is saved and restored, so the HighQuality setting does not
		/// leak into later drawing on the same Graphics.
		/// </summary>
		internal void Draw(Graphics g, bool showSecondsAna) {
			System.Drawing.Drawing2D.SmoothingMode origSMode= g.SmoothingMode;
			g.SmoothingMode= System.Drawing.Drawing2D.SmoothingMode.HighQuality;

			clockFaceForeground.DoPaint(g, showSecondsAna);

			g.SmoothingMode= origSMode;
																										}

		// Interface Serialization -----------------------------------------------
		public override void GetObjectData(SerializationInfo info, StreamingContext context) { base.GetObjectData(info, context);						}
		/// <summary>
		/// Only base state is read back, so the brush and pens have to be rebuilt afterwards with
		/// Init.
		/// </summary>
		protected AnaVisualData(SerializationInfo info, StreamingContext context) : base(info, context) {}


	}
}
