/*
 * Component that serves as the grid's data source: it wraps an ScManager01 in a GridList and
 * returns that list through IListSource. Both constructors create their own manager and fill it
 * with four sample text clocks that show seconds. InitList can later swap in another manager,
 * which rebuilds the list.
 */
namespace PrilaZo.ListClock.grid01	{
	using System.ComponentModel;
	using PrilaZo.InterfSc;
	using PrilaZo.ScMan01;
	using PrilaZo.Uni;


	/// <summary>
	/// Summary description for ScManListComp01.
	/// </summary>
	public class ScManListComp01 : System.ComponentModel.Component, System.ComponentModel.IListSource	{
		private ScManager01 scManager;
		private GridList	list;
		private System.ComponentModel.Container components = null;

		public ScManListComp01(System.ComponentModel.IContainer container) {
			scManager = new ScManager01();
			container.Add(this);
			InitializeComponent();
			InitList(scManager, true);
		}

		
		public ScManListComp01() {
			scManager = new ScManager01();
			InitializeComponent();
			InitList(scManager, true);
		}



		#region override member functions
		/// <summary>
		/// Replaces the manager without adding sample clocks.
		/// </summary>
		public void InitList(ScManager01 scManager) {
			InitList(scManager, false);
		}

	
		public void InitList(ScManager01 scManager, bool addClocks) {
			this.scManager = scManager;
			// A new GridList is built on every call, and GetList returns the latest one.
			list = new GridList(this.scManager);
			if (addClocks) {
				AddExampleData();
			}
		}


		private void AddExampleData() {
			ISingleClock nc = scManager.AddClock("Clock01x", SingleClockTypes.text);
			nc.ScProp.ShowSecondsDigi = true;
			nc = scManager.AddClock("Clock02x", SingleClockTypes.text);
			nc.ScProp.ShowSecondsDigi = true;
			nc = scManager.AddClock("Clock03x", SingleClockTypes.text);
			nc.ScProp.ShowSecondsDigi = true;
			nc = scManager.AddClock("Clock04x", SingleClockTypes.text);
			nc.ScProp.ShowSecondsDigi = true;
		}
		#endregion

		
		/// <summary> 
		/// Nicht mehr verwendete Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		
		#region Component Designer generated code
		/// <summary> 
		/// Erforderliche Designervariable.
		/// </summary>
		private void InitializeComponent() {
			components = new System.ComponentModel.Container();
		}
		#endregion



		#region IListSource Member
		public System.Collections.IList GetList() {
			return list;
		}


		/// <summary>
		/// Returning false tells binding code that GetList yields the rows themselves, not a list
		/// of lists.
		/// </summary>
		public bool ContainsListCollection {
			get {return false;}
		}
		#endregion
	}
}
