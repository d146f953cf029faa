/*
 * Gives other components, such as the tour dialog, access to the main window: opening, closing,
 * minimizing and restoring the graphic and list clocks, checking whether each is open, ending the
 * program, and getting the registration dialogs and file paths.
 */
using System;
using System.Drawing;

namespace PrilaZo.InterfSc
{
	/// <summary>
	/// The program's main window: opens and closes the clock windows and knows the work folder.
	/// </summary>
	public interface IMainForm
	{
		void ShowGraphicClock();
		IMain ShowGraphicClock(string dataFileName, string dsnFileName, Point clockStartPosition);
		void CloseGraphicClock();
		void ShowListClock(bool permanent);
		IMain ShowListClock(bool permanent, string dataFileName, string dsnFileName, Point clockStartPosition);
		void CloseListClock();
		/// <summary>
		/// TourDlg passes true when it closes the user's list clock at the start of the tour, and
		/// reopens that clock when the tour window closes.
		/// </summary>
		void CloseListClock(bool dontCloseApplication);
		void CloseIfNoGraphicClock();
		bool ExistGraphicClock { get; }
		bool ExistListClock { get; }
		void MinimizeClocks();
		void ShowClocks();
		void Exit();
		void Close();

		IRgD RgD { get; }
		string FilePathGraphic { get; }
		string FilePathList { get; }
		string HelpPath { get; }
		string GetWorkPath(string fileName, EnFileLoadSave enFileLoadSave);
	}
}
