/*
 * Drives the Design dialog of a graphic clock opened on a work folder. Colour offsets written to
 * the dialog's hidden document must reach both the frame's and the face's ColorManipulator, added
 * to the design values and clamped. A skin, hands, colour, brightness and font picked in the
 * dialog must apply at once, be saved to currDsgn.cds when the dialog closes and return in a new
 * window on the same folder. Design and skin files that hold a foreign serialized type must throw
 * SerializationException.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using PrilaZo.ColorSystem;
using PrilaZo.Designer;
using PrilaZo.InterfSc;
using PrilaZo.Uni;
using PrilaZo.WorldClock;
using PrilaZo.WorldClockMain;
using Xunit;

namespace WorldClock.Tests
{
    /// <summary>
    /// The graphic clock's Design dialog (PrilaZo.Designer) on a real clock window, with the shipped skins.
    /// </summary>
    public class DesignerTests
    {
        /// <summary>
        /// Reflection flags that find public and non-public instance members alike.
        /// </summary>
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>
        /// Reads the non-public UserDesigner property declared on WorldClockFormBase, so it works
        /// on any WorldClockForm.
        /// </summary>
        static UserDesigner DesignerOf(WorldClockForm clock)
        {
            return (UserDesigner)typeof(WorldClockFormBase).GetProperty("UserDesigner", Any).GetValue(clock, null);
        }

        static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches all nested controls and takes the first match; a name that isn't found ends
            // in an index exception.
            return (T)parent.Controls.Find(name, true)[0];
        }

        [Fact]
        public void ColourOffsetsAreAddedToTheDesignValuesAndClampedForFrameAndClocks()
        {
            WorldClockForm clock = WorldClockTests.OpenGraphicClock(new WorkFolder(), new MainDoc());
            try
            {
                // The designer's private doc field holds the offsets, and set writes them by
                // property name through reflection.
                object doc = typeof(UserDesigner).GetField("doc", Any).GetValue(DesignerOf(clock));
                Action<string, float> set = (name, offset) => doc.GetType().GetProperty(name, Any).SetValue(doc, offset, null);
                ColorManipulator frame = clock.Case.VisualData.BmColorMani;
                ColorManipulator face = clock.CombinedClock.VisualDataManager.ClockVisualData.BmColorMani;

                // design values 0, 1, 1, 1; limits [-1, 1], [0, 2], [0.1, 5], [0, 3]
                set("Brightness", 0.25f); set("Contrast", 0.5f); set("Gamma", 2f); set("Saturation", 1.5f);
                foreach (ColorManipulator m in new[] { frame, face })
                {
                    // Each value is the design value plus the offset: 0+0.25, 1+0.5, 1+2 and
                    // 1+1.5, all inside the limits.
                    Assert.Equal(0.25f, m.Brightness, 3);
                    Assert.Equal(1.5f, m.Contrast, 3);
                    Assert.Equal(3f, m.Gamma, 3);
                    Assert.Equal(2.5f, m.Saturation, 3);
                }
                set("Brightness", 1.5f); set("Contrast", -1.5f); set("Gamma", -1f); set("Saturation", 2.5f);
                foreach (ColorManipulator m in new[] { frame, face })
                {
                    // Sums out of range are clamped: 0+1.5 to 1, 1-1.5 to 0, 1-1 to 0.1 and 1+2.5
                    // to 3.
                    Assert.Equal(1f, m.Brightness, 3);
                    Assert.Equal(0f, m.Contrast, 3);
                    Assert.Equal(0.1f, m.Gamma, 3);
                    Assert.Equal(3f, m.Saturation, 3);
                }
                set("Brightness", -1.5f); set("Contrast", 1.5f); set("Gamma", 4.5f); set("Saturation", -1.5f);
                foreach (ColorManipulator m in new[] { frame, face })
                {
                    // Clamped at the other ends: 0-1.5 to -1, 1+1.5 to 2, 1+4.5 to 5 and 1-1.5 to
                    // 0.
                    Assert.Equal(-1f, m.Brightness, 3);
                    Assert.Equal(2f, m.Contrast, 3);
                    Assert.Equal(5f, m.Gamma, 3);
                    Assert.Equal(0f, m.Saturation, 3);
                }
            }
            finally
            {
                clock.Close();
                clock.Dispose();
            }
        }

        [Fact]
        public void DesignChosenInTheDialogShowsAtOnceIsSavedOnCloseAndLoadedAtTheNextStart()
        {
            // Both windows get the same work folder, so the second start reads what the first one
            // saved there.
            WorkFolder work = new WorkFolder();
            WorldClockForm first = WorldClockTests.OpenGraphicClock(work, new MainDoc());
            Size size;
            string skin, font, hands;
            try
            {
                UserDesigner designer = DesignerOf(first);
                // The dialog is created before the designer is shown, and DoEvents handles the
                // messages queued by Show before the test drives the dialog.
                DesignsDlg dlg = designer.NewDlg();
                designer.Show();
                Application.DoEvents();

                // skin 16, second sub-design, as the tour picks it; then hands and their colour
                GraphicDesignExternManager external = designer.GetGraphicDesignExternManager();
                // Skin index 16 and sub-design index 1 are the same pair the reopened dialog must
                // show as cbxSkins item 16 and cbxSubDesigns index 1.
                external.SelectDesign(16, 1);
                external.MainPointerIndex = 3;
                external.PointerColor = Color.Red;
                // a darker frame and another font for the place, in the dialog
                TrackBar brightness = Find<TrackBar>(dlg, "trbBrightness");
                brightness.Value = -40;
                // Setting Value raises no Scroll event, so OnScroll is invoked through reflection
                // as a user's drag would raise it; the dialog turns -40 into the brightness -0.4
                // asserted below.
                typeof(TrackBar).GetMethod("OnScroll", Any).Invoke(brightness, new object[] { EventArgs.Empty });
                ComboBox cityFont = Find<ComboBox>(dlg, "cbxCityFont");
                // Picks the last listed font; its name is kept as the expected value for both
                // windows.
                cityFont.SelectedIndex = cityFont.Items.Count - 1;
                Application.DoEvents();

                IVisualDataManager vdm = first.CombinedClock.VisualDataManager;
                font = (string)cityFont.SelectedItem;
                hands = vdm.ClockFaceManager.MainPointersKey.Name;
                // The skin's name is kept to check that the reopened dialog selects the same skin.
                skin = ((PrilaZo.Design01.ScDesigns.SkinDescr)Find<ComboBox>(dlg, "cbxSkins").Items[16]).Name;
                Assert.Equal(font, vdm.CityVisualData.FontFamilyName);
                Assert.Equal(Color.Red, vdm.AnaVisualData.ForeColor);
                Assert.Equal(-0.4f, first.Case.VisualData.BmColorMani.Brightness, 3);
                // the window takes the new case's size with its frame at once
                Assert.Equal(first.MainClientRectangle.Size, first.ClientSize);
                // The size after the design change is kept to compare with the size the next start
                // restores.
                size = first.Size;

                dlg.Close();
                Application.DoEvents();
                // Closing the dialog is what writes the design file into the work folder.
                Assert.True(File.Exists(Path.Combine(work.Dir, "currDsgn.cds")));
            }
            finally
            {
                first.Close();
                first.Dispose();
            }

            WorldClockForm second = WorldClockTests.OpenGraphicClock(work, new MainDoc());
            try
            {
                IVisualDataManager vdm = second.CombinedClock.VisualDataManager;
                Assert.Equal(font, vdm.CityVisualData.FontFamilyName);
                Assert.Equal(Color.Red, vdm.AnaVisualData.ForeColor);
                Assert.Equal(hands, vdm.ClockFaceManager.MainPointersKey.Name);
                Assert.Equal(-0.4f, second.Case.VisualData.BmColorMani.Brightness, 3);
                Assert.Equal(size, second.Size);

                DesignsDlg dlg = DesignerOf(second).NewDlg();
                // The reopened dialog must show the saved skin, sub-design and track bar position,
                // taken from the loaded design.
                Assert.Equal(skin, Find<ComboBox>(dlg, "cbxSkins").Text);
                Assert.Equal(1, Find<ComboBox>(dlg, "cbxSubDesigns").SelectedIndex);
                Assert.Equal(-40, Find<TrackBar>(dlg, "trbBrightness").Value);
                dlg.Dispose();

                // A design file that holds a type the designer doesn't store is refused before it is built.
                using (Stream s = File.Create(Path.Combine(work.Dir, "currDsgn.cds"))) new BinaryFormatter().Serialize(s, new Version(1, 0));
                // A serialized Version is a well-formed BinaryFormatter stream, so the throw
                // cannot come from a broken file but only from the type it holds.
                Assert.Throws<SerializationException>(() => DesignerOf(second).LoadDesign());
            }
            finally
            {
                second.Close();
                second.Dispose();
            }

            // So is such a skin.
            string foreignSkin = Path.Combine("Skins", "skin999.sk1");
            // The file goes into the Skins folder under the current directory and is deleted in
            // finally, so later tests see only the shipped skins.
            using (Stream s = File.Create(foreignSkin)) new BinaryFormatter().Serialize(s, new Version(1, 0));
            try
            {
                Assert.Throws<SerializationException>(() => PrilaZo.Design01.ScDesigns.SkinScanner.GetMainDesignDescriptors(null));
            }
            finally
            {
                File.Delete(foreignSkin);
            }
        }
    }
}
