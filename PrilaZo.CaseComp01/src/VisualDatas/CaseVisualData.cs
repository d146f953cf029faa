/*
 * Visual settings for the case, adding bounds and a switch between bitmap drawing and a flat
 * background colour on top of ColorManiVisualData2. When UseBitmap is false, HasBmBrush reports
 * true with backgroundColor. The base's SetImageAttributes then builds a tiled brush of that
 * colour, and BackgroundBrush exposes it. When UseBitmap is true, that brush is disposed.
 * Serialization and the other overrides only delegate to the base.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms;
using PrilaZo.InterfVd;
using PrilaZo.Design01.VisualDatas;

namespace PrilaZo.CaseComp01.VisualDatas
{
	/// <summary>
	/// Summary description for CaseVisualData.
	/// </summary>
	[Serializable]
	internal class CaseVisualData: ColorManiVisualData2, ISerializable, IVisualDataIntern {
		#region Fields
		protected Rectangle bounds;
		protected bool useBitmap = true;
		/// <summary>
		/// Default mid-gray, used when a flat background brush is built.
		/// </summary>
		protected Color backgroundColor = Color.FromArgb(128, 128, 128);
		#endregion

		#region Constructors, Methods
		internal CaseVisualData () : base () {}
		internal CaseVisualData (ColorManiVisualData cmv) : base (cmv) {}
		internal void SetData (ColorManiVisualData cmv) {
			base.SetData (cmv);
		}
		public override void SetData(IVisualData vd) {
			SetData ((ColorManiVisualData) vd);
		}
		public override void Reset () {
			base.Reset ();
		}
		#endregion Constructors, Methods

		// methods of ColorManiVisualData2
		// bool HasBmBrush (out Color color)
		// ImageAttributes ImageAttributes
		// member functions
		public override bool Border_IsDef { get { return !useBitmap; } }

		// method of ColorManiVisualData

		public override void Dispose() {
			base.Dispose ();
		}
		// eigene Funktionen
		internal Rectangle Bounds {
			get { return bounds; }
			set { bounds = value;}
		}
		internal bool UseBitmap {
			get { return useBitmap; }
			set { 
				useBitmap = value; 
				// method of ColorManiVisualData start
				if (imageAttributes == null) return;
				// Turning bitmaps off builds the colour brush. SetImageAttributes then reapplies
				// gamma and matrix and, because HasBmBrush now reports true, rebuilds the brush so
				// it carries the current attributes.
				if (!value) {
					if (bmColorMani != null) {
						MakeBmBrush (backgroundColor);
						SetImageAttributes ();
					}
				} else {
					if (bmColorMani != null) {
						// After this, BackgroundBrush returns null until a brush is built again.
						DisposeBmBrush ();
						SetImageAttributes ();
					}
				}
				// method of ColorManiVisualData end
			}
		}
		/// <summary>
		/// This is the hook the base's SetImageAttributes consults to decide whether a colour brush
		/// is needed.
		/// </summary>
		protected override bool HasBmBrush(out Color color) {
				color = backgroundColor; 
				return !useBitmap;
		}
		public override Color BackgroundColor { 
			get { return backgroundColor; } 
			set {
				backgroundColor = value;
				// The brush is rebuilt on every set, even while useBitmap is true.
				MakeBmBrush (value);
			}
		}
		internal Brush BackgroundBrush { get { return bmBrush; } }
		/// <summary>
		/// Returns the same brush object as the internal BackgroundBrush property.
		/// </summary>
		Brush IVisualDataIntern.BackgroundBrush { get { return bmBrush; } }
		public override void GetObjectData(SerializationInfo info, StreamingContext context) {
			base.GetObjectData (info, context);
		}
		protected CaseVisualData(SerializationInfo info, StreamingContext context) :
			base (info, context) {}
		System.Drawing.Imaging.ImageAttributes IVisualDataIntern.ImageAttributes { get { return this.ImageAttributes; } }
	}
}
