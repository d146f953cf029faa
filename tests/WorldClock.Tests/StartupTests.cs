using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using PrilaZo.pc;
using PrilaZo.WorldClock;
using PrilaZo.WorldClockMain;
using Xunit;

namespace WorldClock.Tests
{
    public class StartupTests
    {
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        static string NewFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "wc-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        // Starts the program's main form as Main does, with the user data in a new folder and the
        // trial already started; a later first-steps dialog is switched off.
        internal static MainForm StartMainForm(bool autoStart, out string configDir)
        {
            configDir = NewFolder();
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", configDir);
            MainForm mainForm = new MainForm();
            mainForm.Init(new Version(1, 2, 3, 4), autoStart);
            RgD rgD = (RgD)mainForm.RgD;
            rgD.TryRegCode = "262105";
            rgD.DontShowFirstSteps = true;
            mainForm.Show();
            Application.DoEvents();
            return mainForm;
        }

        internal static void EndMainForm(MainForm mainForm, string configDir)
        {
            mainForm.Exit();
            Application.DoEvents();
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", null);
            Directory.Delete(configDir, true);
        }

        internal static WorldClockForm GraphicClock(MainForm mainForm)
        {
            object multiClockManager = typeof(MainForm).GetField("multiClockManager", Private).GetValue(mainForm);
            return (WorldClockForm)typeof(MultiClockManager).GetField("graphicClock", Private).GetValue(multiClockManager);
        }

        [Fact]
        public void BelriTecStartsTheCommandOfTheFileTheFirstRunWrites()
        {
            string dir = NewFolder();
            try
            {
                // The first run writes the file into its own folder under the user's data.
                string folderName = (string)typeof(MainForm).GetField("workFolderName", Private).GetValue(null);
                string writerFolder = Path.Combine(dir, ".config", folderName);
                Directory.CreateDirectory(writerFolder);
                MainForm mainForm = new MainForm();
                typeof(MainForm).GetField("workFolderYY", Private).SetValue(mainForm, writerFolder);
                typeof(MainForm).GetMethod("SetAutStartCallPathFile", Private).Invoke(mainForm, null);
                string callPathFile = Path.Combine(writerFolder, "WcAutoPathFile.txt");
                string[] lines = File.ReadAllLines(callPathFile);
                Assert.Equal(new[] { Path.Combine(Directory.GetCurrentDirectory(), "SyriTor.exe"), Directory.GetCurrentDirectory(), "-s" }, lines);

                // The launcher, started with that user's data, starts what the file names (here a
                // harmless script in place of the program) in the folder and with the argument given.
                string script = Path.Combine(dir, "program.sh");
                string record = Path.Combine(dir, "started.txt");
                File.WriteAllText(script, "#!/bin/sh\necho \"$PWD $*\" > '" + record + "'\n");
                Process.Start("chmod", "+x '" + script + "'").WaitForExit();
                lines[0] = script;
                File.WriteAllLines(callPathFile, lines);

                ProcessStartInfo launcher = new ProcessStartInfo("mono", "'" + Path.Combine(Path.GetDirectoryName(typeof(MainForm).Assembly.Location), "BelriTec.exe") + "'");
                launcher.UseShellExecute = false;
                launcher.EnvironmentVariables["HOME"] = dir;
                launcher.EnvironmentVariables.Remove("XDG_CONFIG_HOME");
                launcher.EnvironmentVariables["MONO_IOMAP"] = "all";
                Process process = Process.Start(launcher);
                Assert.True(process.WaitForExit(60000));
                for (int i = 0; i < 100 && !File.Exists(record); i++) Thread.Sleep(100);
                Thread.Sleep(200);
                Assert.Equal(Directory.GetCurrentDirectory() + " -s", File.ReadAllText(record).Trim());
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void AutostartLeavesTheClocksHiddenWithTheTrayIconAndShowsThemOnASecondStart()
        {
            string configDir;
            MainForm mainForm = StartMainForm(true, out configDir);
            try
            {
                WorldClockForm clock = GraphicClock(mainForm);
                Assert.NotNull(clock);
                Assert.False(clock.Visible);
                Assert.True(((NotifyIcon)typeof(MainForm).GetField("notifyIcon1", Private).GetValue(mainForm)).Visible);

                // A second start sends WM_USER+1 to the running copy.
                Message m = Message.Create(mainForm.Handle, 0x0401, IntPtr.Zero, IntPtr.Zero);
                typeof(MainForm).GetMethod("WndProc", Private).Invoke(mainForm, new object[] { m });
                Assert.True(clock.Visible);
            }
            finally
            {
                EndMainForm(mainForm, configDir);
            }
        }
    }
}
