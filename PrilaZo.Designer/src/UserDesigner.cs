/*
 * Holds a design document for one dialog and moves it to and from a work file. The constructor
 * starts with a new Doc, LoadDesign can replace it from a binary file, and NewDlg builds the
 * dialog over whatever Doc is current then. Closing that dialog saves the Doc back. NewDlg must
 * run before Show, because Show uses the dialog it created.
 */
using System;
using System.Windows.Forms;
using PrilaZo.InterfSc;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using PrilaZo.Design01.ScDesigns;
using PrilaZo.Designer;

namespace PrilaZo.Designer {
	public class UserDesigner {
		private IMain main;
		private Doc doc;
		private IDataDoc ddoc;

		private IMainForm mainForm;
		private string currDsFileName;

		private DesignsDlg dlg;

		private bool clockDefine = false;
		private bool tourClock = false;

		public UserDesigner(IMain main, IDataDoc ddoc, IMainForm mainForm, string currDsFileName, bool clockDefine, bool tourClock) {
			this.clockDefine = clockDefine;
			this.tourClock = tourClock;
			this.main = main;
			this.ddoc = ddoc;
			this.mainForm = mainForm;
			this.currDsFileName = currDsFileName;
			doc = new PrilaZo.Designer.Doc(main);

		}
		public DesignsDlg NewDlg() {
			dlg = new DesignsDlg(doc, ddoc, main); 
			dlg.Closed +=new System.EventHandler(dlg_Closed);
			return dlg;
		}

		public void Show() {
			dlg.Show();
		}

		/// <summary>
		/// The design is updated before the early return. A save is skipped only when tourClock is
		/// set and clockDefine is not. FileMode.Create overwrites an existing file.
		/// </summary>
		private void dlg_Closed(object sender, System.EventArgs e) {
			doc.ScDoc.UpdateDesign();
			if ((tourClock && !clockDefine)) return;
			string filePath = mainForm.GetWorkPath(currDsFileName, EnFileLoadSave.EnSave);
			Stream stream = File.Open(filePath, FileMode.Create); 
			BinaryFormatter bf = new BinaryFormatter(); 
			bf.Serialize(stream, doc); 
			stream.Close(); 
		}

		public void LoadDesign() {
			string filePath = mainForm.GetWorkPath(currDsFileName, EnFileLoadSave.EnLoad);
			// A null path means no file was chosen, so the current Doc stays in place.
			if (filePath == null) return;
			Stream stream = File.Open(filePath, FileMode.Open, FileAccess.Read); 
			BinaryFormatter bf = new BinaryFormatter(); 
			bf.Binder = new SkinDataDeserializationBinder();
			doc = (Doc)bf.Deserialize(stream); 
			stream.Close(); 

			// Gives the restored Doc main again before NewCase and SetSingleClocks use it. A
			// dialog built earlier still holds the previous Doc.
			doc.InitAfterDeserialisation(main);
			doc.NewCase();
			doc.ScDoc.SetSingleClocks();
		}

		private GraphicDesignExternManager graphicDesignExternManager;
		public GraphicDesignExternManager GetGraphicDesignExternManager() {
			// When the field is null, a new manager is made over the current Doc.
			if (graphicDesignExternManager == null) 
				return new GraphicDesignExternManager(doc, ddoc, main);
			else 
				return graphicDesignExternManager;
		}
		public void CloseGraphicDesignExternManager() {
			graphicDesignExternManager = null;
		}
	}
}
