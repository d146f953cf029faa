/*
 * Extends ColorManiVisualData with an ImageAttributes object carrying gamma and colour-matrix
 * adjustments from BmColorMani. It also keeps an optional tiled texture brush made from a 50x50
 * single-colour bitmap. SetImageAttributes applies the adjustments and then asks HasBmBrush, which
 * subclasses override, whether to rebuild the brush. The brush bakes in the attributes when it is
 * created, so it must be rebuilt after they change. The class owns and disposes the attributes,
 * bitmap and brush. The fore-colour and font members throw NotImplementedException.
 */
using System;
using System.Runtime.Serialization;
using System.Drawing;
using System.Drawing.Imaging;
using PrilaZo.InterfVd;
using PrilaZo.Design01.VisualDatas;
using PrilaZo.ColorSystem;

namespace PrilaZo.CaseComp01.VisualDatas
{
	/// <summary>
	/// Summary description for ColorManiVisualData2.
	/// </summary>
	[Serializable]
	internal class ColorManiVisualData2: ColorManiVisualData, ISerializable {

		#region Fields, Constructors, Methods
		/// <summary>
		/// Created in both constructors and replaced in Init. Callers that hold the old reference
		/// from ImageAttributes end up with a disposed object after Init, so they must read the
		/// property again.
		/// </summary>
		protected ImageAttributes imageAttributes;
		protected TextureBrush bmBrush = null;
		/// <summary>
		/// Backing bitmap for bmBrush; the two are always created and disposed together.
		/// </summary>
		private Bitmap brushBm = null;

		internal ColorManiVisualData2 () : base () {
			imageAttributes = new ImageAttributes ();
		}
		internal ColorManiVisualData2 (ColorManiVisualData cmv) : base (cmv) {
			imageAttributes = new ImageAttributes ();
		}
		internal void SetData (ColorManiVisualData cmv) {
			base.SetData (cmv);
		}

		public override void SetData(IVisualData vd) {
			SetData ((ColorManiVisualData) vd);
		}

		public override void Reset () {
			base.Reset ();
			UpdateGui ();
		}		
		#endregion // Constructors, Methods

		// methods of ColorManiVisualData

		public override void Init () {
			// The fresh object already exists before base.Init runs, so anything base.Init applies
			// lands on it.
			if (imageAttributes != null) imageAttributes.Dispose ();
			imageAttributes = new ImageAttributes ();
			base.Init ();
		}
		public override void Dispose() {
			base.Dispose ();
			imageAttributes.Dispose ();
			if (bmBrush != null) bmBrush.Dispose ();
			if (brushBm != null) brushBm.Dispose ();
		}
		protected override void DisposeBmBrush() {
			// Fields are nulled here, unlike in Dispose, so later null checks and BmBrush see that
			// there is no brush.
			if (brushBm != null) {
				brushBm.Dispose ();
				brushBm = null;
			}
			if (bmBrush != null) {
				bmBrush.Dispose ();
				bmBrush = null;
			}
		}

		// member functions
		internal ImageAttributes ImageAttributes { get { return imageAttributes; } }
		internal Brush BmBrush { get { return bmBrush; } }
		/// <summary>
		/// Always false for this type.
		/// </summary>
		public override bool UseParentFilter_IsDef { get { return false; } }
		public override Color ForeColor { 
			// These four properties throw on both get and set, so nothing may read or write them
			// on this type.
			get { throw new NotImplementedException("ForeColor not implemented"); } 
			set { throw new NotImplementedException("ForeColor not implemented"); } 
		}
		public override Color SecondForeColor	{ 
			get { throw new NotImplementedException("ScondForeColor not implemented");} 
			set { throw new NotImplementedException("ScondForeColor not implemented");} 
		}
		public override string FontFamilyName { 
			get { throw new NotImplementedException("FontFamilyName not implemented"); } 
			set { throw new NotImplementedException("FontFamilyName not implemented"); } 
		}
		public override FontStyle FontStyle { 
			get { throw new NotImplementedException("FontStyle not implemented"); } 
			set { throw new NotImplementedException("FontStyle not implemented"); } 
		}

		protected override void MakeBmBrush (Color color) {
			if (brushBm != null) brushBm.Dispose ();
			if (bmBrush != null) bmBrush.Dispose ();
			// Builds a 50x50 24-bit bitmap with no alpha, filled pixel by pixel (2500 SetPixel
			// calls) with the one colour. The TextureBrush takes imageAttributes at creation, and
			// Tile wrap lets the brush fill an area of any size.
			brushBm = new Bitmap (50, 50, PixelFormat.Format24bppRgb);
			for (int x = 0; x < brushBm.Width; ++x)
				for (int y = 0; y < brushBm.Height; ++y)
					brushBm.SetPixel (x, y, color);
			bmBrush = new TextureBrush (brushBm, new Rectangle (0, 0, 50, 50), imageAttributes);
			bmBrush.WrapMode = System.Drawing.Drawing2D.WrapMode.Tile;
		}
		protected override void SetImageAttributes () {
			// Gamma is always applied. When ColorMatrix is null, any matrix set earlier on this
			// same ImageAttributes stays in effect.
			imageAttributes.SetGamma (BmColorMani.Gamma, ColorAdjustType.Bitmap);
			if (BmColorMani.ColorMatrix != null)
				imageAttributes.SetColorMatrix (BmColorMani.ColorMatrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
			Color color;
			if (HasBmBrush (out color))
				MakeBmBrush (color);
		}

		/// <summary>
		/// Adds nothing of its own; the base writes all serialized state.
		/// </summary>
		public override void GetObjectData(SerializationInfo info, StreamingContext context) {
			base.GetObjectData (info, context);
		}
		protected ColorManiVisualData2(SerializationInfo info, StreamingContext context) :
			base (info, context) {}
	}
}
