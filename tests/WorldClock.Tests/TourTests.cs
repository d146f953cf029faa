/*
 * Runs the whole guided tour from the graphic clock's menu and, after each Next click, checks the
 * demo clock or design that step puts up. At the end it checks that Close brings back the user's
 * own clock. The loop walks the TourIds values in enum order and clicks Next once per value, so
 * each case matches one step only as long as that order is the tour's step order. After each click
 * it pumps messages and reads the tour's current main window anew, because a step can replace it.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PrilaZo.InterfSc;
using PrilaZo.TourWizardComp01;
using PrilaZo.WorldClock;
using PrilaZo.WorldClock.Tour;
using PrilaZo.WorldClockMain;
using Xunit;

namespace WorldClock.Tests
{
    public class TourTests
    {
        [Fact]
        public void TourRunsItsStepsOnItsDemoClocksAndCloseBringsBackTheUsersClock()
        {
            string configDir;
            // Without autostart the clock is visible, so its menu can be used.
            MainForm mainForm = StartupTests.StartMainForm(false, out configDir);
            try
            {
                // Tour in the clock's menu.
                WorldClockForm own = StartupTests.GraphicClock(mainForm);
                ((MenuItem)ListClockTests.Field(own, "miTour")).PerformClick();
                // The dialog and the action manager are read only after the menu click, which
                // creates them.
                TourDlg dlg = (TourDlg)ListClockTests.Field(own, "tourDlg");
                TourActionManager actions = (TourActionManager)ListClockTests.Field(own, "tourActionManager");
                // Find searches nested controls too; [0] throws if the control is missing.
                Button next = (Button)dlg.Controls.Find("btnNext", true)[0];
                Label line1 = (Label)dlg.Controls.Find("lblText01", true)[0];
                Assert.Equal("See the main features of the clock.", line1.Text);

                foreach (TourIds id in Enum.GetValues(typeof(TourIds)))
                {
                    next.PerformClick();
                    Application.DoEvents();
                    // Read again after every step, because a step can replace the demo window.
                    IMain demo = (IMain)ListClockTests.Field(actions, "main");
                    switch (id)
                    {
                        case TourIds.Start:
                            // The user's clock closes; the start form shows.
                            Assert.True(own.IsDisposed);
                            Assert.IsType<TourStartForm>(dlg.OwnedForms.Single());
                            Assert.Equal("Here the tour starts.", line1.Text);
                            break;
                        case TourIds.GraphicClockOpensCentered:
                            // The demo clock of tourGrDa01/tourGrDsn01, where the tour puts it.
                            Assert.Equal("The clock with 4 single clocks", line1.Text);
                            Assert.Empty(dlg.OwnedForms);
                            Assert.Equal(4, demo.CombinedClock.ScManager.Count);
                            Assert.Equal("New York", demo.CombinedClock.ScManager[0].LocationData.Location);
                            // The step puts the demo clock at the fixed screen position (350,
                            // 100).
                            Assert.Equal(new Point(350, 100), ((Form)demo).Location);
                            break;
                        case TourIds.GraphicClockBigger:
                            Assert.Equal(2.3f, demo.Doc.Scale);
                            break;
                        case TourIds.GraphicClockToComLightCityBlue:
                            Assert.Equal(Color.Blue, ((PrilaZo.Designer.GraphicDesignExternManager)ListClockTests.Field(actions, "graphicDesignExternManager")).CityColor);
                            break;
                        case TourIds.GraphicClockDesignLed:
                            // The demo clock of tourGrDa02/tourGrDsn02: 12 clocks, place names in blue.
                            Assert.Equal("12 single clocks.", line1.Text);
                            Assert.Equal(12, demo.CombinedClock.ScManager.Count);
                            Assert.Equal(Color.Blue, ((PrilaZo.Designer.GraphicDesignExternManager)ListClockTests.Field(actions, "graphicDesignExternManager")).CityColor);
                            break;
                        case TourIds.ListClockDesign:
                            // The list clock of tourLiDa01/tourLiDsn01 in place of the graphic clock.
                            Assert.False(mainForm.ExistGraphicClock);
                            Assert.True(mainForm.ExistListClock);
                            Assert.True(demo.CombinedClock.ScManager.Count > 20);
                            break;
                        case TourIds.ListClockDesignFont:
                            Assert.Equal(22, demo.GridClockDesign.ClockFont.Size);
                            break;
                        case TourIds.End:
                            Assert.Equal("This is the end", line1.Text);
                            // At the end neither demo clock is left, and Next is disabled, so the
                            // last step cannot be passed.
                            Assert.False(mainForm.ExistListClock || mainForm.ExistGraphicClock);
                            Assert.IsType<TourFiniForm>(dlg.OwnedForms.Single());
                            Assert.False(next.Enabled);
                            break;
                    }
                }

                // Close ends the tour and brings back the user's own clock, and only that.
                Form fini = dlg.OwnedForms.Single();
                ((Button)dlg.Controls.Find("btnClose", true)[0]).PerformClick();
                Application.DoEvents();
                Assert.False(fini.Visible);
                Assert.True(mainForm.ExistGraphicClock);
                Assert.False(mainForm.ExistListClock);
                // A first single clock at "Local" shows that the clock is the user's own, loaded
                // from the fresh folder, and not a demo clock.
                Assert.Equal("Local", StartupTests.GraphicClock(mainForm).CombinedClock.ScManager[0].LocationData.Location);
            }
            finally
            {
                StartupTests.EndMainForm(mainForm, configDir);
            }
        }
    }
}
