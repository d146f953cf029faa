using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using PrilaZo.InterfSc;
using PrilaZo.TourWizardComp01;
using Xunit;

namespace WorldClock.Tests
{
    public class TourTests
    {
        // Records the calls the tour window makes on the clocks, in order.
        class Recorder : ITourActionManager, IMainForm
        {
            public List<string> Log = new List<string>();
            public bool graphicOpen = true;
            public void NextStep(TourIds tourId) { Log.Add(tourId.ToString()); }
            public void CloseAll() { Log.Add("CloseAll"); }
            public bool ExistGraphicClock { get { return graphicOpen; } }
            public bool ExistListClock { get { return false; } }
            public void CloseGraphicClock() { graphicOpen = false; Log.Add("CloseGraphicClock"); }
            public void CloseListClock(bool dontCloseApplication) { Log.Add("CloseListClock(" + dontCloseApplication + ")"); }
            public void ShowGraphicClock() { Log.Add("ShowGraphicClock"); }
            public void ShowListClock(bool permanent) { Log.Add("ShowListClock"); }
            public IMain ShowGraphicClock(string dataFileName, string dsnFileName, Point clockStartPosition) { throw new NotSupportedException(); }
            public IMain ShowListClock(bool permanent, string dataFileName, string dsnFileName, Point clockStartPosition) { throw new NotSupportedException(); }
            public void CloseListClock() { throw new NotSupportedException(); }
            public void CloseIfNoGraphicClock() { throw new NotSupportedException(); }
            public void MinimizeClocks() { throw new NotSupportedException(); }
            public void ShowClocks() { throw new NotSupportedException(); }
            public void Exit() { throw new NotSupportedException(); }
            public void Close() { throw new NotSupportedException(); }
            public IRgD RgD { get { throw new NotSupportedException(); } }
            public string FilePathGraphic { get { throw new NotSupportedException(); } }
            public string FilePathList { get { throw new NotSupportedException(); } }
            public string HelpPath { get { throw new NotSupportedException(); } }
            public string GetWorkPath(string fileName, EnFileLoadSave enFileLoadSave) { throw new NotSupportedException(); }
        }

        [Fact]
        public void NextRunsAllStepsInOrderWithTheirPagesAndStopsAtEnd()
        {
            Recorder rec = new Recorder();
            TourDlg dlg = new TourDlg();
            dlg.Init(rec, rec, false);
            dlg.Show();
            try
            {
                Button next = (Button)dlg.Controls.Find("btnNext", true)[0];
                Label line1 = (Label)dlg.Controls.Find("lblText01", true)[0];
                Assert.Equal("See the main features of the clock.", line1.Text);
                Assert.Empty(rec.Log);

                Dictionary<TourIds, string> pages = new Dictionary<TourIds, string>();
                for (int i = 0; i < 30 && next.Enabled; i++)
                {
                    next.PerformClick();
                    pages[(TourIds)Enum.Parse(typeof(TourIds), rec.Log[rec.Log.Count - 1])] = line1.Text;
                }

                // The user's clocks are closed first, then every step runs once, in order.
                List<string> expected = new List<string> { "CloseGraphicClock", "CloseListClock(True)" };
                foreach (TourIds id in Enum.GetValues(typeof(TourIds)))
                    expected.Add(id.ToString());
                Assert.Equal(expected, rec.Log);
                Assert.Equal(2 + 24, rec.Log.Count);
                Assert.Equal("End", rec.Log[rec.Log.Count - 1]);

                // Each step shows its own page (the pairs of GAPS E6).
                Assert.Equal("Here the tour starts.", pages[TourIds.Start]);
                Assert.Equal("The clock with 4 single clocks", pages[TourIds.GraphicClockOpensCentered]);
                Assert.Equal("Here you see the clock larger.", pages[TourIds.GraphicClockBigger]);
                Assert.Equal("The clock with another design", pages[TourIds.GraphicClockToComLight]);
                Assert.Equal("12 single clocks.", pages[TourIds.GraphicClockDesignLed]);
                Assert.Equal("Here you see the list clock", pages[TourIds.ListClockDesign]);
                Assert.Equal("The list clock larger.", pages[TourIds.ListClockDesignFont]);
                Assert.Equal("This is the end", pages[TourIds.End]);
                Assert.False(next.Enabled);
            }
            finally
            {
                dlg.Dispose();
            }
        }

        [Fact]
        public void ClosingEndsTheTourAndReopensOnlyTheClocksItClosed()
        {
            Recorder rec = new Recorder();
            TourDlg dlg = new TourDlg();
            bool closedRaised = false;
            dlg.evClosed += delegate { closedRaised = true; };
            dlg.Init(rec, rec, true);
            dlg.Show();
            Form endForm = new Form();
            try
            {
                ((Button)dlg.Controls.Find("btnNext", true)[0]).PerformClick();
                endForm.Owner = dlg;
                endForm.Show();
                ((Button)dlg.Controls.Find("btnClose", true)[0]).PerformClick();

                Assert.Equal(new List<string> { "CloseGraphicClock", "CloseListClock(True)", "Start",
                    "CloseAll", "ShowGraphicClock" }, rec.Log);
                Assert.True(closedRaised);
                Assert.False(endForm.Visible);
            }
            finally
            {
                endForm.Dispose();
                dlg.Dispose();
            }
        }
    }
}
