using System;
using System.Windows.Forms;

namespace PrilaZo.InterfSc
{
	/// <summary>
	/// The registration and about dialogs.
	/// </summary>
	public interface IRgD
	{
		bool ShowRegister(bool trialEnd, Form owner);
		void ShowAbout(Form owner);
	}
}
