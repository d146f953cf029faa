using System.Collections;
using System.Linq;
using System.Drawing;
using PrilaZo.CaseComp01.Cases;
using PrilaZo.CaseDataSelComp01;
using PrilaZo.Design01.ScDesigns;
using Xunit;

namespace WorldClock.Tests
{
    /// <summary>
    /// The case files (images\*.pd1) and skins (Skins\*.sk1) shipped with the program, read from
    /// the current directory through the project's own loaders and binders.
    /// </summary>
    public class ShippedDataTests
    {
        [Fact]
        public void PictureCasesReadTheirStripsFromTheCaseFiles()
        {
            CaseDataSelector selector = new CaseDataSelector();
            int[] strips = { 30, 24, 18 };
            for (int d = 0; d < 3; d++)
            {
                CaseDataDescriptor cdd = selector.CaseDataDescriptors[d];
                for (int m = 0; m < cdd.MatrialNames.Count; m++)
                {
                    Case c = Case.ConstructCase(cdd, cdd.MatrialNames[m]);
                    Assert.Equal(new Size(strips[d], strips[d]), c.TopRightSizeOfPic);
                    // the active-rectangle insets are found by the name stored in the file
                    Assert.Equal(new Rectangle(4, 4, 4, 4), c.CaseData.ActiveRectangle);
                    c.Dispose();
                }
            }
        }

        [Fact]
        public void SkinScannerReadsTheSkinsTheTourSelects()
        {
            ArrayList skins = new ArrayList();
            ArrayList descriptors = SkinScanner.GetMainDesignDescriptors(skins);
            Assert.True(descriptors.Count >= 88);
            // the tour selects sub-design 1 of skin 16
            string name16 = ((SkinDescr)descriptors[16]).Name;
            CombindClockSkins skin16 = null;
            foreach (CombindClockSkins s in skins)
                if (s.MainDesign.SkinName == name16)
                    skin16 = s;
            Assert.Equal(2, skin16.ScDesigns.Count);
            Assert.NotNull(skin16.MainDesign.VisualData.BmColorMani);
            // the designs the tour's captions name at 16, 45 and 87
            Assert.Equal(new[] { "Skin 017 Blue Metallic", "Skin 046 Gold Plastic", "Skin 088 Gold Metallic" },
                new[] { 16, 45, 87 }.Select(i => ((SkinDescr)descriptors[i]).Name));
        }
    }
}
