/*
 * Describes the background of a clock, which is either a middle bitmap or, when none is set, a
 * tiled solid brush in backgroundColor. Color adjustment comes from ColorManiVisualData2. The
 * brush is created there whenever HasBmBrush reports that no middle bitmap exists. The foreground
 * color and font members throw on every access, because this data only covers the background.
 * Painting is handed to an IClockFaceBackground attached through SetClockFaceBackground.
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
using PrilaZo.ClockFacesComp.ClockFaces;

namespace PrilaZo.SingleClocks.BaseClocks.VisualDatas {

	[Serializable]
	internal class ClockVisualData: ColorManiVisualData2, ISerializable {
		protected MiddleBitmapData middleBitmapData;
		/// <summary>
		/// Defaults to medium gray, with all three channels at 128.
		/// </summary>
		protected Color backgroundColor= Color.FromArgb(128,128,128);
		[NonSerialized]
		protected IClockFaceBackground clockFaceBackground;

		// ------------------------------------------
		internal ClockVisualData() { 
		}
		internal ClockVisualData(ColorManiVisualData cmv): base(cmv) {
		}
		// -----------------------------------------
		internal void SetData(ColorManiVisualData cmv) { base.SetData(cmv);								}	// calls ClColorManiVd.Init() ==> ImageAttributes are set with SetImageAttributes()

		public override void SetData(IVisualData vd) {			SetData((ColorManiVisualData)vd);		} 
		public override void Reset() {
			base.Reset();
		}
		public override void Dispose() { base.Dispose();	
		}


	
		// -----------------------------------------
		internal MiddleBitmapData MiddleBitmapData {
			get { return middleBitmapData;																}
			set {
				middleBitmapData= value;
				// imageAttributes is null after deserialization until Init runs, so the brush is
				// not touched before then.
				if(imageAttributes == null)	return;
				// Removing the bitmap brings back the solid color brush. Setting a bitmap drops
				// the brush. Both paths then reapply the image attributes.
				if(middleBitmapData == null && bmColorMani != null) {
					MakeBmBrush(backgroundColor);
					SetImageAttributes();
				}
				else if(bmColorMani != null) {
					DisposeBmBrush();
					SetImageAttributes();
				}

			}
		}
		/// <summary>
		/// Returns true exactly when no middle bitmap is set. The out color tells the base which
		/// color to fill the brush with.
		/// </summary>
		protected override bool HasBmBrush(out Color color) {
			color= backgroundColor;
			return middleBitmapData == null;
		}

		public override Color BackgroundColor {
			get { return backgroundColor;															}
			set {
				backgroundColor= value;
				// The brush is rebuilt even when a middle bitmap is set, and the GUI is not
				// updated here.
				MakeBmBrush(value);
			}
		}
		/// <summary>
		/// Returns null while a middle bitmap is in use and no color has been set since.
		/// </summary>
		internal Brush BackgroundBrush { get { return bmBrush;										} }

		/// <summary>
		/// Any get or set throws a NotImplementedException.
		/// </summary>
		public override Color ForeColor { get { throw new NotImplementedException("ForeColor not implemented");	} set { throw new NotImplementedException("ForeColor not implemented"); } }
		public override Color SecondForeColor { get { throw new NotImplementedException("ScondForeColor not implemented");	} set { throw new NotImplementedException("ScondForeColor not implemented"); } }
		public override string FontFamilyName { get { throw new NotImplementedException("FontFamilyName not implemented");	} set { throw new NotImplementedException("FontFamilyName not implemented"); } }
		public override FontStyle FontStyle { get { throw new NotImplementedException("FontStyle not implemented");	} set { throw new NotImplementedException("FontStyle not implemented"); } }


		public void SetClockFaceBackground(IClockFaceBackground clockFaceBackground) {
			this.clockFaceBackground= clockFaceBackground;
																										}
		/// <summary>
		/// Requires SetClockFaceBackground to have been called first. Otherwise clockFaceBackground
		/// is null.
		/// </summary>
		internal void DrawClockFaceBackground(Graphics g) {
			clockFaceBackground.DoPaint(g);															}
		internal IClockFaceBackground ClockFaceBackground  { get { return clockFaceBackground;			} }



		// Interface Serialization -----------------------------------------------
		public override void GetObjectData(SerializationInfo info, StreamingContext context) { base.GetObjectData(info, context);						}
		/// <summary>
		/// Only base state is restored. imageAttributes stays null until Init.
		/// </summary>
		protected ClockVisualData(SerializationInfo info, StreamingContext context) : base(info, context) {}



	}
}
