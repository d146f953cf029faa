/*
 * Holds the designer's editable state for the clock case and, through an owned ScSubDoc, for the
 * single clocks. That state is a MainDesign01, base color values read from the loaded design, and
 * user offsets on top of them. LoadSkin reads a skin file with BinaryFormatter and keeps the main
 * design plus at most one chosen sub-design. ReInit then copies the main design fields, rebuilds
 * the case and selects the sub-design. Each color setter clamps base plus offset into a fixed
 * range and forwards the raw offset to ScSubDoc. After deserialization, InitAfterDeserialisation
 * must run to reattach IMain and push the saved clock face data.
 */
using System;
using System.Runtime.Serialization;
using PrilaZo.InterfSc;
using PrilaZo.Design01.ScDesigns;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using PrilaZo.InterfVd;

namespace PrilaZo.Designer {
	#region Doc
	[Serializable]
	internal class Doc: ISerializable {
		private IMain main;
		private ICombinedClock combinedClock; 

		private MainDesign01 mainDesign;
		private ScSubDoc scDoc;


		private float designBrightnessMain;
		private float designContrastMain;
		private float designGammaMain;
		private float designSaturationMain;

		private float brightness = 0;
		private float contrast = 0;
		private float gamma = 0;
		private float saturation = 0;

		private int currentDesignIndex = -1;
		private int currentSubDesignIndex = -1;

		private ClockFacesComp.ClockFaces.ClockFaceManagerData clockFaceManagerData = null;

		internal Doc (IMain main) {
			combinedClock = main.CombinedClock;
			this.main = main;

			// With no single clocks in ScManager the constructor stops here, and mainDesign and
			// scDoc stay null.
			if (combinedClock.ScManager.Count ==0) return;

			// The design starts unnamed and wraps the current case's visual data, so
			// SetDesignColorValues reads its bases from the live case.
			mainDesign = new MainDesign01("", main.Case.VisualData, 0,0, 1.0F, 0 , new System.Drawing.Size(0,0), true);
			scDoc = new ScSubDoc(main, this);
			SetDesignColorValues();
		}
		/// <summary>
		/// Restores the references that GetObjectData does not save, and must run before other
		/// members are used. The clock face data is handed to the manager once and then dropped.
		/// </summary>
		internal void InitAfterDeserialisation(IMain main) {
			combinedClock = main.CombinedClock;
			this.main = main;
			scDoc.InitAfterDeserialisation(main, this);
			main.CombinedClock.VisualDataManager.ClockFaceManager.SetData(clockFaceManagerData);
			clockFaceManagerData = null;

		}
		/// <summary>
		/// Both indices are recorded before the file is read. A selSubDesignIndex of -1 means no
		/// sub-design, and ReInit then clears the selection.
		/// </summary>
		internal void LoadSkin(SkinDescr skinDescriptor, int selDesignIndex, int selSubDesignIndex) {
			currentDesignIndex = selDesignIndex;
			currentSubDesignIndex = selSubDesignIndex;

			Stream fs = File.Open(skinDescriptor.Path, FileMode.Open, FileAccess.Read);
			BinaryFormatter bf = new BinaryFormatter();
			// The binder decides which types the type names stored in the file resolve to.
			bf.Binder = new SkinDataDeserializationBinder();
			CombindClockSkins skins = (CombindClockSkins)bf.Deserialize(fs);
			fs.Close();
			
			// Only the chosen sub-design is copied, so ReInit sees at most one entry and takes
			// index 0. For example, selSubDesignIndex 2 puts skins.ScDesigns[2] into a one-entry
			// collection.
			CombindClockSkins internalSkins = new CombindClockSkins();
			internalSkins.MainDesign = skins.MainDesign;
			internalSkins.ScDesigns = new ScDesignCollection();
			if (selSubDesignIndex != -1) {
				internalSkins.ScDesigns.Add(skins.ScDesigns[selSubDesignIndex]);
			}
			ReInit(internalSkins);
			skins = null;
		}


		/// <summary>
		/// Values are copied field by field into the existing mainDesign rather than replacing it,
		/// so anything holding mainDesign keeps a valid reference.
		/// </summary>
		internal void ReInit(CombindClockSkins ccs) {
			MainDesign01 md = ccs.MainDesign;
			mainDesign.SkinName = md.SkinName;
			mainDesign.CaseDataDecriptorIndex = md.CaseDataDecriptorIndex;
			mainDesign.CaseDataMatrialIndex = md.CaseDataMatrialIndex;
			mainDesign.VisualData = md.VisualData;
			mainDesign.BaseScale = md.BaseScale;
			mainDesign.CornerWidth = md.CornerWidth;
			mainDesign.CloseButtonDist = md.CloseButtonDist;
			mainDesign.CloseButtonOnBorder = md.CloseButtonOnBorder;


			// NewCase must come before SetDesignColorValues. UpdateFrameClock rebinds
			// mainDesign.VisualData to the new case's visual data, and that object holds the
			// loaded values the bases are then read from.
			NewCase();
			SetDesignColorValues();

			// Setting SelScDesign also resets the single-clock base colors. With null they are
			// left as they were.
			if (ccs.ScDesigns.Count != 0) 
				scDoc.SelScDesign = ccs.ScDesigns[0];
			else
				scDoc.SelScDesign = null;
		}

		/// <summary>
		/// Design values are pushed into the case first. mainDesign.VisualData is then pointed at
		/// the case's own object, so later edits through VisualData act on the live case.
		/// </summary>
		internal void UpdateFrameClock() {
			main.Case.VisualData.SetData(mainDesign.VisualData);
			main.Case.Scaler.CornerWidth = mainDesign.CornerWidth;
			main.Case.Scaler.BaseScale = mainDesign.BaseScale;
			mainDesign.VisualData = main.Case.VisualData;
			main.CloseButtonDist = CloseButtonDist;
			main.CloseButtonOnBorder = CloseButtonOnBorder;
		}
		internal void NewCase() {
			main.MakeNewCase(mainDesign.CaseDataDecriptorIndex, mainDesign.CaseDataMatrialIndex);
			UpdateFrameClock();
		}
	
		/// <summary>
		/// Captures the design's colors as the bases that the offset setters add to.
		/// </summary>
		private void SetDesignColorValues() {
			designBrightnessMain = mainDesign.VisualData.BmColorMani.Brightness;
			designContrastMain = mainDesign.VisualData.BmColorMani.Contrast;
			designGammaMain = mainDesign.VisualData.BmColorMani.Gamma;
			designSaturationMain = mainDesign.VisualData.BmColorMani.Saturation;
		}

		// ColorValues
		internal float Brightness {
			get {
				return brightness;
			}
			set {
				brightness = value;
				float bright = designBrightnessMain + value;
				// Clamped to [-1, 1]. For example, base 0.8 with offset 0.5 gives 1.3, which is
				// stored as 1, while brightness keeps 0.5.
				bright = (bright <= 1) ? ((bright >= -1) ? bright : -1) : 1; 
				VisualData.BmColorMani.Brightness = bright;
				// ScSubDoc receives the unclamped offset and adds it to its own base.
				scDoc.Brightness = value;
			}
		}
		internal float Contrast {
			get {
				return contrast;
			}
			set {
				contrast = value;
				float contr = designContrastMain + value;
				// Clamped to [0, 2].
				contr = (contr <= 2) ? ((contr >= 0) ? contr : 0) : 2; 
				VisualData.BmColorMani.Contrast = contr;
				scDoc.Contrast = value;
			}
		}
		internal float Gamma {
			get {
				return gamma;
			}
			set {
				gamma = value;
				float gam = designGammaMain + value;
				// Clamped to [0.1, 5], so gamma never reaches zero.
				gam = (gam <= 5) ? ((gam >= 0.1) ? gam : 0.1F) : 5; 
				VisualData.BmColorMani.Gamma = gam;
				scDoc.Gamma = value;
			}
		}
		internal float Saturation {
			get {
				return saturation;
			}
			set {
				saturation = value;
				float saturat = designSaturationMain + value;
				// Clamped to [0, 3].
				saturat = (saturat <= 3) ? ((saturat >= 0) ? saturat : 0) : 3; 
				VisualData.BmColorMani.Saturation = saturat;
				scDoc.Saturation = value;
			}
		}

		internal int CurrentDesignIndex {
			get {
				return currentDesignIndex;
			}
		}
		internal int CurrentSubDesignIndex {
			get {
				return currentSubDesignIndex;
			}
		}

		internal ScSubDoc ScDoc {
			get {
				return scDoc;
			}
		}
		internal MainDesign01 MainDesign {
			get {
				return mainDesign;
			}
		}

		/// <summary>
		/// Either close-button setter pushes both values to main, keeping main in step with
		/// mainDesign.
		/// </summary>
		internal System.Drawing.Size CloseButtonDist {
			get {
				return mainDesign.CloseButtonDist;
			}
			set {
				mainDesign.CloseButtonDist = value;
				main.CloseButtonDist = CloseButtonDist;
				main.CloseButtonOnBorder = CloseButtonOnBorder;
			}
		}
		internal bool CloseButtonOnBorder {
			get {
				return mainDesign.CloseButtonOnBorder;
			}
			set {
				mainDesign.CloseButtonOnBorder = value;
				main.CloseButtonDist = CloseButtonDist;
				main.CloseButtonOnBorder = CloseButtonOnBorder;
			}
		}

		internal IVisualData VisualData {
			get {
				return mainDesign.VisualData;
			}
		}
		internal int CornerWidth {
			get {
				return mainDesign.CornerWidth;
			}
			set {
				mainDesign.CornerWidth = value;
				// The new width also goes straight to the case scaler.
				main.Case.Scaler.CornerWidth = value;
			}
		}

		#region ISerializable Member

		/// <summary>
		/// Saves the design state together with the clock face data read from the live manager.
		/// main and combinedClock are not saved.
		/// </summary>
		public void GetObjectData(SerializationInfo info, StreamingContext context) {
			info.AddValue("scDoc", scDoc);

			info.AddValue("mainDesign", mainDesign);

			info.AddValue("designBrightnessMain", designBrightnessMain);
			info.AddValue("designContrastMain", designContrastMain);
			info.AddValue("designGammaMain", designGammaMain);
			info.AddValue("designSaturationMain", designSaturationMain);

			info.AddValue("brightness", brightness);
			info.AddValue("contrast", contrast);
			info.AddValue("gamma", gamma);
			info.AddValue("saturation", saturation);

			info.AddValue("currentDesignIndex", currentDesignIndex);
			info.AddValue("currentSubDesignIndex", currentSubDesignIndex);

			ClockFacesComp.ClockFaces.ClockFaceManagerData data = new ClockFacesComp.ClockFaces.ClockFaceManagerData();
			main.CombinedClock.VisualDataManager.ClockFaceManager.GetData(out data);
			info.AddValue("clockFaceManagerData", data);
		}

		#endregion

		protected Doc (SerializationInfo info, StreamingContext context) {
			scDoc = (ScSubDoc)info.GetValue("scDoc", typeof(ScSubDoc));

			mainDesign  = (MainDesign01)info.GetValue("mainDesign", typeof(MainDesign01));

			// GetDouble converts the stored float, and the cast narrows it back.
			designBrightnessMain = (float)info.GetDouble("designBrightnessMain");
			designContrastMain = (float)info.GetDouble("designContrastMain");
			designGammaMain = (float)info.GetDouble("designGammaMain");
			designSaturationMain = (float)info.GetDouble("designSaturationMain");

			brightness = (float)info.GetDouble("brightness");
			contrast = (float)info.GetDouble("contrast");
			gamma = (float)info.GetDouble("gamma");
			saturation = (float)info.GetDouble("saturation");

			currentDesignIndex = info.GetInt32("currentDesignIndex");
			currentSubDesignIndex = info.GetInt32("currentSubDesignIndex");

			// Held only until InitAfterDeserialisation hands it to the clock face manager.
			clockFaceManagerData = (ClockFacesComp.ClockFaces.ClockFaceManagerData)info.GetValue("clockFaceManagerData", typeof(ClockFacesComp.ClockFaces.ClockFaceManagerData));
		}
	}
	#endregion
}
