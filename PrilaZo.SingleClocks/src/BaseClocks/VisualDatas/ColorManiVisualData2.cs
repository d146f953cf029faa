/*
 * Applies gamma and an optional color matrix from BmColorMani to bitmaps through one
 * ImageAttributes object. It also builds a 50×50 solid-color bitmap tiled in a TextureBrush, so
 * the same adjustment is applied to a plain fill color. Subclasses decide through HasBmBrush
 * whether such a brush is wanted and with which color. Init replaces the attributes before the
 * base initialization, which per the existing comment ends in SetImageAttributes.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;


using System.Runtime.Serialization;
using System.Runtime.CompilerServices;

using PrilaZo.Design01.VisualDatas;
using PrilaZo.Uni;
using PrilaZo.InterfVd;

namespace PrilaZo.SingleClocks.BaseClocks.VisualDatas {

	[Serializable]
	internal class ColorManiVisualData2: ColorManiVisualData, ISerializable {
		/// <summary>
		/// Shared by the texture brush and by anyone drawing bitmaps through the ImageAttributes
		/// property.
		/// </summary>
		protected ImageAttributes imageAttributes;
		protected TextureBrush bmBrush=null;
		/// <summary>
		/// Source bitmap of bmBrush. Both are disposed and replaced together.
		/// </summary>
		private Bitmap brushBm=null;

		// ------------------------------------------
		internal ColorManiVisualData2() { 
			imageAttributes= new ImageAttributes();
		}
		internal ColorManiVisualData2(ColorManiVisualData cmv): base(cmv) {
			imageAttributes= new ImageAttributes();
		}
		// -----------------------------------------
		internal void SetData(ColorManiVisualData cmv) { base.SetData(cmv);								}	// calls ClColorManiVd.Init() ==> ImageAttributes are set with SetImageAttributes()

		public override void SetData(IVisualData vd) {			SetData((ColorManiVisualData)vd);		} 
		public override void Reset() {
			base.Reset();
			base.UpdateGui();
		}
		/// <summary>
		/// The new ImageAttributes must exist before base.Init runs, since that leads to
		/// SetImageAttributes writing into it.
		/// </summary>
		public override void Init() {
			if(imageAttributes != null) imageAttributes.Dispose();
			imageAttributes= new ImageAttributes();
			base.Init();
		}
		public override void Dispose() { base.Dispose();	
			imageAttributes.Dispose();
			if(bmBrush != null) bmBrush.Dispose();
			if(brushBm != null) brushBm.Dispose();
		}



		/// <summary>
		/// The fields are set to null so that a later Dispose or MakeBmBrush does not dispose the
		/// same objects twice.
		/// </summary>
		protected override void DisposeBmBrush() {
			if(brushBm != null) { brushBm.Dispose(); brushBm= null; }
			if(bmBrush != null) { bmBrush.Dispose(); bmBrush= null; }
		}

		internal ImageAttributes ImageAttributes { get { return imageAttributes;						} }

		internal Brush BmBrush { get { return bmBrush;													} }



		public override Color ForeColor { get { throw new NotImplementedException("ForeColor not implemented");	} set { throw new NotImplementedException("ForeColor not implemented"); } }
		public override Color SecondForeColor { get { throw new NotImplementedException("ScondForeColor not implemented");	} set { throw new NotImplementedException("ScondForeColor not implemented"); } }
		public override string FontFamilyName { get { throw new NotImplementedException("FontFamilyName not implemented");	} set { throw new NotImplementedException("FontFamilyName not implemented"); } }
		public override FontStyle FontStyle { get { throw new NotImplementedException("FontStyle not implemented");	} set { throw new NotImplementedException("FontStyle not implemented"); } }



		/// <summary>
		/// Fills 50×50 pixels one by one, which is 2500 SetPixel calls.
		/// </summary>
		protected override void MakeBmBrush(Color color) {
			if(brushBm != null) brushBm.Dispose();
			if(bmBrush != null) bmBrush.Dispose();
			brushBm= new Bitmap(50, 50, PixelFormat.Format24bppRgb);

			for(int x= 0; x < brushBm.Width; ++x)
				for(int y= 0; y < brushBm.Height; ++y)
					brushBm.SetPixel(x, y, color);

			// The attributes are passed when the brush is created, which is why SetImageAttributes
			// rebuilds the brush after changing them.
			bmBrush= new TextureBrush(brushBm, new Rectangle(0, 0, 50, 50), imageAttributes);
			// Tile repeats the 50×50 bitmap over areas larger than itself.
			bmBrush.WrapMode= System.Drawing.Drawing2D.WrapMode.Tile;	
		}
		protected override void SetImageAttributes() {
			imageAttributes.SetGamma(this.BmColorMani.Gamma, ColorAdjustType.Bitmap);
			// When ColorMatrix is null, no matrix is set, and a matrix set earlier on the same
			// ImageAttributes stays.
			if(this.BmColorMani.ColorMatrix != null)
				imageAttributes.SetColorMatrix(this.BmColorMani.ColorMatrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
			Color color;
			if(HasBmBrush(out color)) MakeBmBrush(color);
		}



		// Interface Serialization -----------------------------------------------
		public override void GetObjectData(SerializationInfo info, StreamingContext context) { base.GetObjectData(info, context);						}
		protected ColorManiVisualData2(SerializationInfo info, StreamingContext context) : base(info, context) {}

			
	}
}
