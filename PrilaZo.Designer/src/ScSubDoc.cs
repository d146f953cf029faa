/*
 * Holds the single-clock side of the designer state for a parent Doc: an ScAdapter over the live
 * single clocks, the selected ScDesign01, and base color values. Doc forwards raw color offsets
 * here, and each setter adds the offset to its base, clamps the result and writes it into the
 * adapter's clock visual data. Selecting a design applies it through the adapter and takes its
 * colors as the new bases. Only the selection and the bases are serialized, so
 * InitAfterDeserialisation must rebuild the adapter and the links.
 */
using System;
using System.Runtime.Serialization;
using PrilaZo.InterfSc;
using PrilaZo.Designer.Modules;
using PrilaZo.Design01.ScDesigns;

namespace PrilaZo.Designer {
	#region DocSub
	[Serializable]
	internal class ScSubDoc: ISerializable {
		private IMain main;
		private ICombinedClock combinedClock; 

		private ScAdapter singleClocks;
		private ScDesign01 selScDesign;
		private Doc frameDoc;
		
		private float designBrightnessSc;
		private float designContrastSc;
		private float designGammaSc;
		private float designSaturationSc;


		internal ScSubDoc (IMain main, Doc frameDoc) {
			combinedClock = main.CombinedClock;
			this.frameDoc = frameDoc;
			this.main = main;
			this.combinedClock = combinedClock;
			this.selScDesign = null;

			// The adapter is created first because the bases are read from its current clock
			// visual data.
			singleClocks = new ScAdapter (main, this);

			designBrightnessSc = singleClocks.ScClockVisualData.BmColorMani.Brightness;
			designContrastSc  = singleClocks.ScClockVisualData.BmColorMani.Contrast;
			designGammaSc = singleClocks.ScClockVisualData.BmColorMani.Gamma;
			designSaturationSc = singleClocks.ScClockVisualData.BmColorMani.Saturation;
		}
		internal void InitAfterDeserialisation(IMain main, Doc frameDoc) {
			combinedClock = main.CombinedClock;
			this.frameDoc = frameDoc;
			this.main = main;
			this.combinedClock = combinedClock;
			// A new adapter is needed because singleClocks is not serialized. The restored
			// selScDesign is not reapplied here.
			singleClocks = new ScAdapter (main, this);
		}
		/// <summary>
		/// Replaces the adapter with a new one for the same main and sub-document.
		/// </summary>
		internal void ReInitSingleClocksAdapter() {
			singleClocks = new ScAdapter (main, this);
		}

		/// <summary>
		/// Reads the design back from the adapter, so the selection reflects the live clocks.
		/// </summary>
		internal void UpdateDesign() {
			selScDesign = singleClocks.GetDesign();
		}

		// ColorValues
		internal float Brightness {
			set {
				float bright = designBrightnessSc + value;
				// Uses the same range as Doc, [-1, 1]. For example, base -0.7 plus offset -0.5
				// becomes -1.
				bright = (bright <= 1) ? ((bright >= -1) ? bright : -1) : 1; 
				singleClocks.ScClockVisualData.BmColorMani.Brightness = bright;
			}
		}
		internal float Contrast {
			set {
				float contr = designContrastSc + value;
				// Clamped to [0, 2].
				contr = (contr <= 2) ? ((contr >= 0) ? contr : 0) : 2; 
				singleClocks.ScClockVisualData.BmColorMani.Contrast = contr;
			}
		}
		internal float Gamma {
			set {
				float gam = designGammaSc + value;
				// Clamped to [0.1, 5].
				gam = (gam <= 5) ? ((gam >= 0.1F) ? gam : 0.1F) : 5; 
				singleClocks.ScClockVisualData.BmColorMani.Gamma = gam;
			}
		}
		internal float Saturation {
			set {
				float saturat = designSaturationSc + value;
				// Clamped to [0, 3].
				saturat = (saturat <= 3) ? ((saturat >= 0) ? saturat : 0) : 3; 
				singleClocks.ScClockVisualData.BmColorMani.Saturation = saturat;
			}
		}

		internal ScAdapter SingleClocks {
			get {
				return singleClocks;
			}
		}

		internal ScDesign01 SelScDesign {
			get {
				return selScDesign;
			}
			set {
				selScDesign = value;
				// Null clears the selection but leaves the adapter and the bases untouched.
				if (selScDesign == null) return;
				// The design is applied before its colors become bases, so later offsets start
				// from the design's own values.
				SetSingleClocks();
				designBrightnessSc = selScDesign.ClockVd.BmColorMani.Brightness;
				designContrastSc = selScDesign.ClockVd.BmColorMani.Contrast;
				designGammaSc = selScDesign.ClockVd.BmColorMani.Gamma;
				designSaturationSc = selScDesign.ClockVd.BmColorMani.Saturation;
			}
		}
		internal void SetSingleClocks() {
			if (selScDesign == null) return;
			singleClocks.SetDesign(selScDesign);
		}

		#region ISerializable Member

		/// <summary>
		/// Only the selection and the four bases are saved; the adapter and the links are rebuilt
		/// after loading.
		/// </summary>
		public void GetObjectData(SerializationInfo info, StreamingContext context) {
			info.AddValue("selScDesign", selScDesign);
			
			info.AddValue("designBrightnessSc", designBrightnessSc);
			info.AddValue("designContrastSc", designContrastSc);
			info.AddValue("designGammaSc", designGammaSc);
			info.AddValue("designSaturationSc", designSaturationSc);
		}

		#endregion

		protected ScSubDoc (SerializationInfo info, StreamingContext context) {
			selScDesign = (ScDesign01)info.GetValue("selScDesign", typeof(ScDesign01));
			designBrightnessSc = (float)info.GetDouble("designBrightnessSc");
			designContrastSc = (float)info.GetDouble("designContrastSc");
			designGammaSc = (float)info.GetDouble("designGammaSc");
			designSaturationSc = (float)info.GetDouble("designSaturationSc");
		}
	}
	#endregion
}
