/*
 * Tests the trial and registration state kept by RgD. The tests check when ChP lets the program
 * run, how a trial code records its start time, how the main clock's menus report an unregistered
 * copy, how often the buy reminder appears, and what survives binary serialization. Dialogs opened
 * along the way are answered through the Dialogs helper, and the tests compare the texts it
 * collects.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using PrilaZo.pc;
using PrilaZo.WorldClock;
using PrilaZo.WorldClockMain;
using Xunit;

namespace WorldClock.Tests
{
    public class RegistrationTests
    {
        // Runs ChP; a dialog it opens is closed, and its text is handed back.
        static bool RunChP(RgD rgD, out string dialogText)
        {
            // clearClocks is handed to ChP by reference and not checked afterwards.
            bool clearClocks = false, result = false;
            // ChP runs inside Answer; result is captured by the lambda, so it is read only after
            // Answer returns.
            List<string> texts = Dialogs.Answer(() => result = rgD.ChP(ref clearClocks, false), Dialogs.Close);
            // Null when ChP opened no dialog, which the tests take as the program being let
            // through silently.
            dialogText = texts.Count == 0 ? null : texts[0];
            return result;
        }

        [Fact]
        public void TrialCodeStartsTheTrialOnceAndChPLetsItRun()
        {
            RgD rgD = new RgD(null, new Version(1, 2, 3, 4));
            string dialogText;
            // A fresh RgD has no trial start, yet ChP still returns true without a dialog.
            Assert.Equal(0, rgD.LocalTryRegTime.Ticks);
            Assert.True(RunChP(rgD, out dialogText));
            Assert.Null(dialogText);

            // Setting the code the first time stamps the trial start with the current time.
            rgD.TryRegCode = "262105";
            DateTime start = rgD.LocalTryRegTime;
            Assert.InRange(start, DateTime.Now.AddMinutes(-1), DateTime.Now);
            // Setting the same code again keeps the first start time.
            rgD.TryRegCode = "262105";
            Assert.Equal(start, rgD.LocalTryRegTime);

            Assert.True(RunChP(rgD, out dialogText));
            Assert.Null(dialogText);
            // A running trial does not count as registered.
            Assert.False(rgD.Registered);
        }

        [Fact]
        public void TrialRunsOutWhenItsRecordNoLongerHolds()
        {
            // The date set back before the trial start.
            RgD setBack = new RgD(null, new Version(1, 2, 3, 4));
            setBack.TryRegCode = "262105";
            typeof(RgD).GetField("tryRegTimeUtc", BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(setBack, DateTime.UtcNow.AddDays(1));
            // A trial code that was not set through TryRegCode, as in a file made elsewhere.
            RgD noStart = new RgD(null, new Version(1, 2, 3, 4));
            // Written past the TryRegCode setter, so no start time is recorded.
            typeof(RgD).GetField("tryRegCode", BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(noStart, "262105");

            // The trial's 30 days are over.
            RgD over = new RgD(null, new Version(1, 2, 3, 4));
            over.TryRegCode = "262105";
            typeof(RgD).GetField("tryRegTimeUtc", BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(over, DateTime.UtcNow.AddDays(-31));

            // Each broken or expired record must make ChP return false and show the trial-ended
            // message.
            foreach (RgD rgD in new RgD[] { setBack, noStart, over })
            {
                string dialogText;
                Assert.False(RunChP(rgD, out dialogText));
                Assert.Contains("trial of this copy has ended", dialogText);
            }
        }

        [Fact]
        public void ClockMenuShowsTheCopyUnregisteredWithItsTrialRefusesKeysAndSaysWhenNoCommentAddressIsKnown()
        {
            string configDir;
            MainForm mainForm = StartupTests.StartMainForm(false, out configDir);
            try
            {
                WorldClockForm clock = StartupTests.GraphicClock(mainForm);
                RgD rgD = (RgD)mainForm.RgD;
                List<string> texts = Dialogs.Answer(((MenuItem)ListClockTests.Field(clock, "miAbout")).PerformClick, Dialogs.Close);
                // The About text gives the version and the local date of the trial start.
                Assert.Equal("Version 1.2.3.4\nUnregistered copy, trial started " + rgD.LocalTryRegTime.ToShortDateString(), texts[0]);

                // The register dialog gets the key and a click on btnRegister, and the two dialogs
                // after it are closed; texts[1] is the refusal.
                texts = Dialogs.Answer(((MenuItem)ListClockTests.Field(clock, "miRegister")).PerformClick,
                    f => Dialogs.Click(f, "ABCD-1234-EFGH", "btnRegister"), Dialogs.Close, Dialogs.Close);
                Assert.Contains("This copy is not registered.", texts[0]);
                Assert.Equal("This key does not register the copy.", texts[1]);
                Assert.False(rgD.Registered);

                texts = Dialogs.Answer(((MenuItem)ListClockTests.Field(clock, "miSendComment")).PerformClick,
                    f => Dialogs.Click(f, "A fine clock.", "btnSend"), Dialogs.Close, Dialogs.Close);
                Assert.Equal("No feedback address is known, so the comment cannot be sent.", texts[1]);
            }
            finally
            {
                StartupTests.EndMainForm(mainForm, configDir);
            }
        }

        [Fact]
        public void BuyReminderShowsFirstAfterTenMinutesThenEveryThirty()
        {
            string configDir;
            MainForm mainForm = StartupTests.StartMainForm(false, out configDir);
            try
            {
                const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
                // minutes since the start or the last reminder, and whether the reminder shows
                foreach (int[] step in new[] { new[] { 9, 0 }, new[] { 11, 1 }, new[] { 29, 0 }, new[] { 31, 1 } })
                {
                    // Moving the last time back by step[0] minutes replaces waiting, and the tick
                    // handler is then called directly. Trace: 9 minutes shows nothing, 11 shows
                    // the first reminder, 29 then shows nothing, and 31 shows the next one.
                    typeof(MainForm).GetField("dtClockLast", Private).SetValue(mainForm, DateTime.Now.AddMinutes(-step[0]));
                    typeof(MainForm).GetMethod("timerBuyPromote_Tick", Private).Invoke(mainForm, new object[] { null, EventArgs.Empty });
                    List<Form> reminders = Application.OpenForms.OfType<BuyPromotingForm01>().ToList<Form>();
                    Assert.Equal(step[1], reminders.Count);
                    // Closing the reminders keeps the next step's count from including them.
                    reminders.ForEach(f => f.Close());
                }
            }
            finally
            {
                StartupTests.EndMainForm(mainForm, configDir);
            }
        }

        [Fact]
        public void BinaryFormatterKeepsTheTrialAndDropsTheForm()
        {
            RgD rgD = new RgD(new Form(), new Version(1, 2, 3, 4));
            rgD.TryRegCode = "262105";
            rgD.DontShowFirstSteps = true;
            rgD.ShowDontShowFirstStepsChkb = true;

            MemoryStream stream = new MemoryStream();
            BinaryFormatter bf = new BinaryFormatter();
            bf.Serialize(stream, rgD);
            stream.Position = 0;
            RgD loaded = (RgD)bf.Deserialize(stream);

            Assert.Equal("262105", loaded.TryRegCode);
            // The trial start survives, so the loaded copy's trial goes on and does not restart.
            Assert.Equal(rgD.LocalTryRegTime, loaded.LocalTryRegTime);
            Assert.True(loaded.DontShowFirstSteps);
            Assert.True(loaded.ShowDontShowFirstStepsChkb);
            string dialogText;
            // ChP on the loaded copy lets it run silently, as on the original.
            Assert.True(RunChP(loaded, out dialogText));
            Assert.Null(dialogText);
        }
    }
}
