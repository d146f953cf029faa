/*
 * Starts a program described by a three-line text file in the user's application-data folder: the
 * executable path, the working directory, then the argument string. It exits silently when the
 * file, any of the three lines, or the executable is missing.
 */
using System;
using System.IO;

namespace BelriTec
{
	public class MainCls
	{
		public MainCls()
		{
		}

		[STAThread]
		static void Main()
		{
			string appDataDir = 
				System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);

			string companyDir = appDataDir + @"\Caldevo Software";

			string fname = companyDir + @"\WcAutoPathFile.txt";
			if (!File.Exists(fname)) return;

			StreamReader reader = null;
			string wcExec = null;
			string wcDir = null;
			string wcPrm = null;
			try
			{
				reader = new StreamReader(fname);
				wcExec = reader.ReadLine();
				wcDir = reader.ReadLine();
				wcPrm = reader.ReadLine();
			}
			catch { }
			finally
			{
				if (reader != null) reader.Close();
			}
			// A read error is swallowed above, and a file with fewer than three lines makes
			// ReadLine return null, so either case leaves a value null and skips the launch.
			if (wcExec == null) return;
			if (wcDir == null) return;
			if (wcPrm == null) return;
			if (!File.Exists(wcExec)) return;

			System.Diagnostics.ProcessStartInfo procInfo = 
				new System.Diagnostics.ProcessStartInfo(wcExec, wcPrm);
			procInfo.WorkingDirectory = wcDir;
			System.Diagnostics.Process.Start(procInfo);

		}

	}
}
