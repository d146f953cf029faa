namespace PrilaZo.OptionsComp01.LocationSelection {
	using System.ComponentModel;
	using System.Windows.Forms;

	using PrilaZo.OptionsComp01;

	/// <summary>
	/// Summary for LocationTree.
	/// </summary>
	internal class LocationTree : System.Windows.Forms.TreeView {
		/// <summary>
		/// Sent to the owner window when a drop-down or context menu is being destroyed. This
		/// control watches it to learn that its context menu has closed.
		/// </summary>
		private const int WM_UNINITMENUPOPUP = 0x0125;

		/// <summary>
		/// The argument carries the message's wParam, which identifies the menu being closed, cast
		/// to int.
		/// </summary>
		public delegate void DelInitMenuPopup(int wparam);
		public event DelInitMenuPopup evUnInitMenuPopup;
		

		/// <summary>
		/// Required designer variable
		/// </summary>
		private System.ComponentModel.Container components = null;

		public LocationTree() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && this.components != null) {
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
		}
		#endregion


		/// <summary>
		/// Every message goes to the base TreeView. Menu-close messages additionally raise
		/// evUnInitMenuPopup.
		/// </summary>
		protected override void WndProc(ref System.Windows.Forms.Message m) {
			switch(m.Msg) {
				case WM_UNINITMENUPOPUP:
					// The base control handles the message first, so subscribers run after the
					// TreeView has finished its own processing.
					base.WndProc (ref m);	
					if (this.evUnInitMenuPopup != null) { 
						this.evUnInitMenuPopup((int)m.WParam);
					}
					break;
				default:
					base.WndProc (ref m);
					break;
			}
		}


	}
}
