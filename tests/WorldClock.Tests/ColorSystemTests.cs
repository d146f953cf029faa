/*
 * Checks the colour matrix ColorManipulator builds from its settings: saturation 0 gives every
 * output channel the same weighted mix, and a hue turn keeps grey grey.
 */
using PrilaZo.ColorSystem;
using Xunit;

namespace WorldClock.Tests
{
    public class ColorSystemTests
    {
        [Fact]
        public void SaturationZeroGivesLuminanceRows()
        {
            ColorManipulator cm = new ColorManipulator();
            cm.Saturation = 0;
            for (int row = 0; row < 3; row++)
            {
                Assert.Equal(0.3086f, cm.ColorMatrix[0, row] , 3);
                Assert.Equal(0.6094f, cm.ColorMatrix[1, row], 3);
                Assert.Equal(0.0820f, cm.ColorMatrix[2, row], 3);
            }

            // Settings copied with SetData reach the matrix before the listeners draw with it.
            ColorManipulator copy = new ColorManipulator();
            float seen = -1;
            // The handler samples the matrix at the moment evUpdateGui fires, so the test fails if
            // SetData raises the event before it applies the copied saturation.
            copy.evUpdateGui += () => seen = copy.ColorMatrix[0, 1];
            copy.SetData(cm);
            Assert.Equal(0.3086f, seen, 3);
        }

        [Fact]
        public void HueRotationKeepsGreyGrey()
        {
            ColorManipulator cm = new ColorManipulator();
            cm.Hue = 120;
            // A grey pixel (v, v, v) comes out in channel col as v times this column's sum, so a
            // sum of 1 gives v back.
            for (int col = 0; col < 3; col++)
                Assert.Equal(1f, cm.ColorMatrix[0, col] + cm.ColorMatrix[1, col] + cm.ColorMatrix[2, col], 3);
        }
    }
}
