using System;
using PrilaZo.Uni;

namespace PrilaZo.CombinedClocks
{
	/// <summary>
	/// Summary description for ListCombinedClock.
	/// </summary>
	public class ListCombinedClock : ListCombinedClockBase
	{
		private System.ComponentModel.IContainer components;

		public ListCombinedClock()
		{
			InitializeComponent();
		}

		// Clean up any resources being used.
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null) components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.SuspendLayout();
			//
			// ListCombinedClock
			//
			this.Name = "ListCombinedClock";
			this.Size = new System.Drawing.Size(464, 424);
			this.ResumeLayout(false);

		}
		#endregion

	
		/// <summary>
		/// The timer starts only once the control is loaded, after Init has given the list its
		/// manager.
		/// </summary>
		protected override void OnLoad(System.EventArgs e)
		{
			base.OnLoad (e);
			timerClock.Start();
		}

	}
}
