/*
 * Starts the program's main form under a private user-data folder, set through XDG_CONFIG_HOME,
 * and checks the first start with its trial code dialog, autostart, a second start, and the file
 * the first run writes for the separate launcher. StartMainForm, EndMainForm and GraphicClock are
 * shared with the other test classes. Every StartMainForm must be paired with EndMainForm, which
 * exits the form, pumps messages, clears the variable and deletes the folder.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using PrilaZo.pc;
using PrilaZo.TourWizardComp01;
using PrilaZo.WorldClock;
using PrilaZo.WorldClockMain;
using Xunit;

namespace WorldClock.Tests
{
    public class StartupTests
    {
        /// <summary>
        /// Static is included because workFolderName is a static field, read with GetValue(null).
        /// </summary>
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        static string NewFolder()
        {
            // A GUID per call, so tests running one after another never share user data.
            string dir = Path.Combine(Path.GetTempPath(), "wc-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        // Starts the program's main form as Main does, with the user data in a new folder and the
        // trial already started; a later first-steps dialog is switched off.
        internal static MainForm StartMainForm(bool autoStart, out string configDir)
        {
            configDir = NewFolder();
            // Set before the form is made, so everything the program loads or saves lands in the
            // new folder.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", configDir);
            MainForm mainForm = new MainForm();
            // Init has to come before Show; the version is fixed, and the autostart flag decides
            // whether the clocks start hidden.
            mainForm.Init(new Version(1, 2, 3, 4), autoStart);
            RgD rgD = (RgD)mainForm.RgD;
            // The trial is marked as started with the same code the first-start test accepts, and
            // the first-steps dialog is turned off, so Show opens no dialogs that would block the
            // test.
            rgD.TryRegCode = "262105";
            rgD.DontShowFirstSteps = true;
            mainForm.Show();
            // One pass of the message loop lets the form's startup work run before the caller goes
            // on.
            Application.DoEvents();
            return mainForm;
        }

        internal static void EndMainForm(MainForm mainForm, string configDir)
        {
            // Exit runs before the folder is deleted, so anything the program writes on exit lands
            // in the folder that is then removed.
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
        public void FirstStartRefusesWrongTrialCodesStartsTheTrialWithTheRightOneAndCancelSavesNothing()
        {
            string configDir = NewFolder();
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", configDir);
            MainForm mainForm = new MainForm();
            try
            {
                // A wrong and an empty code are refused; Cancel ends the program without saving.
                mainForm.Init(new Version(1, 2, 3, 4), false);
                // Each answer handles one dialog in turn: the code dialog is clicked and the
                // message after it is closed. The asserts read the message texts at positions 1, 3
                // and 5.
                List<string> texts = Dialogs.Answer(mainForm.Show,
                    f => Dialogs.Click(f, "12345", "btnOk"), Dialogs.Close,
                    f => Dialogs.Click(f, "", "btnOk"), Dialogs.Close,
                    f => Dialogs.Click(f, null, "btnCancel"), Dialogs.Close);
                Assert.Equal(new[] { "This trial code is not valid.", "This trial code is not valid.", "Application will close" },
                    new[] { texts[1], texts[3], texts[5] });
                // Cancel disposes the form, and no .axp data file exists anywhere under the
                // folder.
                Assert.True(mainForm.IsDisposed);
                Assert.Empty(Directory.GetFiles(configDir, "*.axp", SearchOption.AllDirectories));

                // The right code starts the trial; the first help and first steps follow, then the clocks.
                mainForm = new MainForm();
                mainForm.Init(new Version(1, 2, 3, 4), false);
                // Three dialogs in all: the code dialog, then the first help and the first steps,
                // each closed.
                texts = Dialogs.Answer(mainForm.Show, f => Dialogs.Click(f, "262105", "btnOk"), Dialogs.Close, Dialogs.Close);
                Assert.Equal(3, texts.Count);
                RgD rgD = (RgD)mainForm.RgD;
                Assert.Equal("262105", rgD.TryRegCode);
                // The trial start time must fall within the last minute.
                Assert.InRange(rgD.LocalTryRegTime, DateTime.Now.AddMinutes(-1), DateTime.Now);
                Assert.True(GraphicClock(mainForm).Visible);
            }
            finally
            {
                // The open forms are copied into a list first, because closing a form changes
                // Application.OpenForms during the loop.
                foreach (Form form in new List<Form>(Application.OpenForms.Cast<Form>()))
                    if (form is TourDlg) form.Close();
                EndMainForm(mainForm, configDir);
            }
        }

        [Fact]
        public void BelriTecStartsTheCommandOfTheFileTheFirstRunWrites()
        {
            string dir = NewFolder();
            try
            {
                // The first run writes the file into its own folder under the user's data.
                string folderName = (string)typeof(MainForm).GetField("workFolderName", Private).GetValue(null);
                // The launcher below runs with HOME set to this folder and no XDG_CONFIG_HOME, so
                // it looks under dir/.config, where this writer folder is put.
                string writerFolder = Path.Combine(dir, ".config", folderName);
                Directory.CreateDirectory(writerFolder);
                MainForm mainForm = new MainForm();
                // The work folder is set directly, so the file can be written without Init.
                typeof(MainForm).GetField("workFolderYY", Private).SetValue(mainForm, writerFolder);
                typeof(MainForm).GetMethod("SetAutStartCallPathFile", Private).Invoke(mainForm, null);
                string callPathFile = Path.Combine(writerFolder, "WcAutoPathFile.txt");
                string[] lines = File.ReadAllLines(callPathFile);
                // Three lines: the program's executable in the current directory, the folder to
                // start it in, and the argument "-s".
                Assert.Equal(new[] { Path.Combine(Directory.GetCurrentDirectory(), "SyriTor.exe"), Directory.GetCurrentDirectory(), "-s" }, lines);

                // The launcher, started with that user's data, starts what the file names (here a
                // harmless script in place of the program) in the folder and with the argument given.
                string script = Path.Combine(dir, "program.sh");
                string record = Path.Combine(dir, "started.txt");
                // The script writes its working folder and its arguments into the record file, so
                // a correct start gives "<current directory> -s".
                File.WriteAllText(script, "#!/bin/sh\necho \"$PWD $*\" > '" + record + "'\n");
                // The script needs the execute bit before the launcher can start it.
                Process.Start("chmod", "+x '" + script + "'").WaitForExit();
                lines[0] = script;
                File.WriteAllLines(callPathFile, lines);

                // The launcher runs under mono from the folder of the main assembly, with its path
                // quoted in case it has spaces.
                ProcessStartInfo launcher = new ProcessStartInfo("mono", "'" + Path.Combine(Path.GetDirectoryName(typeof(MainForm).Assembly.Location), "BelriTec.exe") + "'");
                launcher.UseShellExecute = false;
                launcher.EnvironmentVariables["HOME"] = dir;
                launcher.EnvironmentVariables.Remove("XDG_CONFIG_HOME");
                // Lets Mono match file paths regardless of case and backslashes.
                launcher.EnvironmentVariables["MONO_IOMAP"] = "all";
                Process process = Process.Start(launcher);
                // The launcher may exit before the script it started has written anything, so the
                // record is polled for up to 10 seconds, then given 200 ms more to finish writing.
                Assert.True(process.WaitForExit(60000));
                for (int i = 0; i < 100 && !File.Exists(record); i++) Thread.Sleep(100);
                Thread.Sleep(200);
                // Trim drops the newline that echo adds.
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
                // With autostart the graphic clock exists but stays hidden, and only the tray icon
                // shows.
                WorldClockForm clock = GraphicClock(mainForm);
                Assert.NotNull(clock);
                Assert.False(clock.Visible);
                Assert.True(((NotifyIcon)typeof(MainForm).GetField("notifyIcon1", Private).GetValue(mainForm)).Visible);

                // A second start finds the running copy by its window title, sends it WM_USER+1 and
                // ends without clocks of its own; the running copy shows its clocks.
                ProcessStartInfo start = new ProcessStartInfo("mono", "'" + Path.Combine(Path.GetDirectoryName(typeof(MainForm).Assembly.Location), "SyriTor.exe") + "'");
                start.UseShellExecute = false;
                // The second copy runs under mono from the same folder as the main assembly, in
                // its own process.
                Process second = Process.Start(start);
                // Up to 300 rounds of 100 ms, about 30 seconds; DoEvents lets this process receive
                // the second copy's message and show its clocks.
                for (int i = 0; i < 300 && !(second.HasExited && clock.Visible); i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(100);
                }
                // The kill makes sure a copy that never ended does not outlive the test.
                if (!second.HasExited) second.Kill();
                Assert.True(second.HasExited && clock.Visible);
            }
            finally
            {
                EndMainForm(mainForm, configDir);
            }
        }
    }
}
