/*
 * A public facade the designer UI uses to pick skins and to choose single-clock colors and
 * clock-face parts, routing each edit into Doc, its ScSubDoc or the clock face manager. The
 * constructor scans skin descriptors and loads the clock-face definitions once. MainPointerIndex
 * and DecoIndex translate between the manager's current key and a position in those definitions by
 * matching names.
 */
using System;
using PrilaZo.Design01.ScDesigns;
using System.Collections;
using PrilaZo.InterfSc;

namespace PrilaZo.Designer {
	public class GraphicDesignExternManager {
		private Doc doc;
		private IDataDoc ddoc;
		private IMain main;

		private ClockFacesComp.ClockFaces.IClockFaceManager clockFaceManager;
		
		private ArrayList skinDescriptors;
		private int skinSelIndex = -1;
		private int skinSubSelIndex = -1;

		private ClockFacesComp.ClockFaces.IClockFaceDefinitions clockFaceDefinitions;
		

		internal GraphicDesignExternManager(Doc doc, IDataDoc ddoc, IMain main) {
			this.main = main;
			this.doc = doc;
			this.ddoc = ddoc;
			clockFaceManager = main.CombinedClock.VisualDataManager.ClockFaceManager;
			skinDescriptors = SkinScanner.GetMainDesignDescriptors(null);
			// A stored design index is kept only if it still fits the scanned list; otherwise the
			// selection stays -1.
			if (doc.CurrentDesignIndex != -1 && doc.CurrentDesignIndex < skinDescriptors.Count) { skinSelIndex = doc.CurrentDesignIndex; }
			if (skinSelIndex != -1) {
				SkinDescr skin = (SkinDescr)skinDescriptors[skinSelIndex];
				skinSubSelIndex = doc.CurrentSubDesignIndex;
				// With a valid design, a missing sub-design selection defaults to the first one.
				if (skinSubSelIndex == -1) skinSubSelIndex = 0;
			}
			clockFaceDefinitions = clockFaceManager.LoadClockFaceDefinitions();
		}
		/// <summary>
		/// The indices go straight to the descriptor list and LoadSkin. An indDesign outside the
		/// list makes the ArrayList indexer throw.
		/// </summary>
		public void SelectDesign(int indDesign, int indSubDesign) {
			SkinDescr skinDescriptor = (SkinDescr)skinDescriptors[indDesign];
			doc.LoadSkin(skinDescriptor, indDesign, indSubDesign);
		}
		public System.Drawing.Color CityColor {
			get {
				return doc.ScDoc.SingleClocks.ScCityVisualData.ForeColor;
			}
			set {
				doc.ScDoc.SingleClocks.ScCityVisualData.ForeColor = value;
			}
		}
		public System.Drawing.Color PointerColor {
			get {
				return doc.ScDoc.SingleClocks.ScAnaVisualData.ForeColor;
			}
			set {
				doc.ScDoc.SingleClocks.ScAnaVisualData.ForeColor = value;
			}
		}
		/// <summary>
		/// Linear search by name. When the current key's name is not found it returns 0, which
		/// looks the same as a match at position 0.
		/// </summary>
		public int MainPointerIndex {
			get {
				string name = clockFaceManager.MainPointersKey.Name;
				int cnt = 0;
				foreach (ClockFacesComp.ClockFaces.IPartSelectionKey partSelectionKey in clockFaceDefinitions.MainPointerKeys) {
					if (partSelectionKey.Name == name) return cnt;
					cnt++;
				}
				return 0;
			}
			set {
				// value indexes the definitions list directly, so it must lie within
				// MainPointerKeys.
				ClockFacesComp.ClockFaces.IPartSelectionKey partSelectionKey = clockFaceDefinitions.MainPointerKeys[value];
				clockFaceManager.MainPointersKey = partSelectionKey;
			}
		}
		/// <summary>
		/// Uses the same name lookup as MainPointerIndex, over FragmentKeys.
		/// </summary>
		public int DecoIndex {
			get {
				string name = clockFaceManager.FragmentKey.Name;
				int cnt = 0;
				foreach (ClockFacesComp.ClockFaces.IPartSelectionKey partSelectionKey in clockFaceDefinitions.FragmentKeys) {
					if (partSelectionKey.Name == name) return cnt;
					cnt++;
				}
				return 0;
			}
			set {
				ClockFacesComp.ClockFaces.IPartSelectionKey partSelectionKey = clockFaceDefinitions.FragmentKeys[value];
				clockFaceManager.FragmentKey = partSelectionKey;
			}
		}

	}
}
