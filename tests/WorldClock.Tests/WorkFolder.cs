/*
 * Gives the clock windows an IMainForm that keeps their data files in a fresh temp folder, so
 * tests can build clocks without the real main form. GetWorkPath puts every file name under Dir:
 * for loading it returns null when the file is not there, and for saving it returns the path
 * whether the file exists or not. The data file names are fixed, the window members do nothing,
 * and the members that would need help, registration or new clocks throw NotSupportedException.
 */
using System;
using System.Drawing;
using System.IO;
using PrilaZo.InterfSc;

namespace WorldClock.Tests
{
    // The main window as the clock windows use it: data files in a folder of their own.
    internal class WorkFolder : IMainForm
    {
        /// <summary>
        /// A new GUID per instance; the constructor creates the folder, and nothing here deletes
        /// it.
        /// </summary>
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "wctest" + Guid.NewGuid().ToString("N"));
        public WorkFolder() { Directory.CreateDirectory(Dir); }
        public string GetWorkPath(string fileName, EnFileLoadSave enFileLoadSave)
        {
            string path = Path.Combine(Dir, fileName);
            // A null path on load tells the caller there is nothing to load, so a clock starts
            // without saved data.
            if (enFileLoadSave == EnFileLoadSave.EnLoad) return File.Exists(path) ? path : null;
            return path;
        }
        public string FilePathGraphic { get { return "opdata_G.axp"; } }
        public string FilePathList { get { return "opdata_L.axp"; } }
        public string HelpPath { get { throw new NotSupportedException(); } }
        public IRgD RgD { get { throw new NotSupportedException(); } }
        /// <summary>
        /// Reports a graphic clock and no list clock, whatever has been shown or closed.
        /// </summary>
        public bool ExistGraphicClock { get { return true; } }
        public bool ExistListClock { get { return false; } }
        public void ShowGraphicClock() { }
        public IMain ShowGraphicClock(string dataFileName, string dsnFileName, Point clockStartPosition) { throw new NotSupportedException(); }
        public void CloseGraphicClock() { }
        public void ShowListClock(bool permanent) { }
        public IMain ShowListClock(bool permanent, string dataFileName, string dsnFileName, Point clockStartPosition) { throw new NotSupportedException(); }
        public void CloseListClock() { }
        public void CloseListClock(bool dontCloseApplication) { }
        public void CloseIfNoGraphicClock() { }
        public void MinimizeClocks() { }
        public void ShowClocks() { }
        public void Exit() { }
        public void Close() { }
    }
}
