/*
 * Opens the list clock's settings dialog on a ListClockCtrl, selects the first column on the
 * second tab and presses Down. It then checks that the grid's column order has its first two
 * columns swapped and the rest unchanged.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PrilaZo.DesignerListClock;
using PrilaZo.InterfSc;
using PrilaZo.ListClock;
using Xunit;

namespace WorldClock.Tests
{
    public class ListClockDesignerTests
    {
        /// <summary>
        /// Minimal IGridClockFormDesign with just a settable background colour, passed to Init.
        /// </summary>
        class FormDesign : IGridClockFormDesign
        {
            public Color ClockBackgroundColor { get; set; }
        }

        [Fact]
        public void MovingAColumnInTheSettingsDialogReordersTheListClockGrid()
        {
            using (ListClockCtrl grid = new ListClockCtrl())
            using (ListClockDesigner dlg = new ListClockDesigner())
            {
                string[] before = grid.ColStylesMappingNames;
                dlg.Init(grid, grid, new FormDesign());
                dlg.Show();
                ((TabControl)dlg.Controls.Find("tabControl1", true)[0]).SelectedIndex = 1;
                // Messages are pumped so the tab switch takes effect before its controls are used.
                Application.DoEvents();
                ((ListBox)dlg.Controls.Find("lbxColumns", true)[0]).SelectedIndex = 0;
                ((Button)dlg.Controls.Find("btnDown", true)[0]).PerformClick();

                string[] after = grid.ColStylesMappingNames;
                Assert.Equal(new[] { before[1], before[0] }.Concat(before.Skip(2)), after);
                dlg.Close();
            }
        }
    }
}
