using System;
using System.Drawing;
using PrilaZo.ClockFacesComp.ClockFaces;
using Xunit;

namespace WorldClock.Tests
{
    public class ClockFacesTests
    {
        // Paints the hands of a 201 x 201 dial (centre 100,100) on white: hands black, second hand red.
        static Bitmap PaintHands(DateTime time)
        {
            IClockFaceManager mgr = ClockFaceManagerCreator.Create();
            mgr.AnaScaler.AnaBounds = new RectangleF(0, 0, 202, 202);
            IClockFaceForeground fg = mgr.ClockFace.Foreground;
            fg.ForeColor = Color.Black;
            fg.SecondForeColor = Color.Red;
            fg.SetDateTime(time);
            Bitmap bm = new Bitmap(202, 202);
            using (Graphics g = Graphics.FromImage(bm))
            {
                g.Clear(Color.White);
                fg.DoPaint(g, true);
            }
            mgr.Dispose();
            return bm;
        }

        // The colour at radius r along a GDI angle (0 = 3 o'clock, clockwise).
        static Color At(Bitmap bm, double degrees, double r)
        {
            double a = degrees * Math.PI / 180;
            return bm.GetPixel((int)Math.Round(101 + r * Math.Cos(a)), (int)Math.Round(101 + r * Math.Sin(a)));
        }

        static bool Is(Color c, Color expected)
        {
            return c.R == expected.R && c.G == expected.G && c.B == expected.B;
        }

        [Fact]
        public void HandsPointAtTheTime()
        {
            // 15:30:45: hour hand 3.5 h past twelve = 15 degrees below 3 o'clock, minute hand at
            // 6 o'clock (90), second hand at 9 o'clock (180).
            using (Bitmap bm = PaintHands(new DateTime(2020, 1, 1, 15, 30, 45)))
            {
                Assert.True(Is(At(bm, 15, 40), Color.Black));
                Assert.True(Is(At(bm, 0, 45), Color.White));
                Assert.True(Is(At(bm, 90, 70), Color.Black));
                Assert.True(Is(At(bm, 180, 70), Color.Red));
                Assert.True(Is(At(bm, 270, 60), Color.White));
            }
            // Midnight: all three hands at twelve.
            using (Bitmap bm = PaintHands(new DateTime(2020, 1, 1, 0, 0, 0)))
            {
                Assert.True(Is(At(bm, 270, 70), Color.Red));
                Assert.True(Is(At(bm, 0, 40), Color.White));
                Assert.True(Is(At(bm, 90, 40), Color.White));
            }
        }
    }
}
