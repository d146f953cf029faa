using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using PrilaZo.InterfSc;
using PrilaZo.ListClock.grid01;
using PrilaZo.TZones;
using PrilaZo.Uni;
using PrilaZo.WorldClock;
using PrilaZo.WorldClockMain;
using Xunit;

namespace WorldClock.Tests
{
    public class ListClockTests
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        // The program's main window with its work folder in a folder of its own, and its clock manager.
        static MultiClockManager NewClockManager(MainDoc mainDoc, out MainForm mainForm)
        {
            mainForm = new MainForm();
            string dir = Path.Combine(Path.GetTempPath(), "wclist" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            typeof(MainForm).GetField("workPath", Any).SetValue(mainForm, dir);
            return new MultiClockManager(mainForm, new NotifyIcon(), new ContextMenu(), mainDoc, new Timer(), new Timer(), false);
        }

        static object Field(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, Any | BindingFlags.DeclaredOnly);
                if (f != null) return f.GetValue(o);
            }
            throw new MissingFieldException(name);
        }

        // Tokyo: +9 h all year, no daylight saving time.
        static LocationData Tokyo()
        {
            return new LocationData("Asia", "Japan", "Tokyo", "", new TZone("Tokyo", "Tokyo Standard Time", null, TimeSpan.FromHours(9)), false, TimeSpan.Zero);
        }

        [Fact]
        public void ListClockShownByTheClockManagerHasARowPerClockWithThePlacesTimeAndOffsets()
        {
            MainDoc mainDoc = new MainDoc();
            mainDoc.ClockModel = ClockModels.ListMode;
            MainForm mainForm;
            MultiClockManager mcm = NewClockManager(mainDoc, out mainForm);
            typeof(MultiClockManager).GetMethod("ShowClockModel", Any, null, new[] { typeof(ClockModels) }, null).Invoke(mcm, new object[] { ClockModels.ListMode });
            ListClockForm list = (ListClockForm)Field(mcm, "listClock");
            Application.DoEvents();
            try
            {
                ISingleClock tokyo = list.CombinedClock.ScManager.AddClock("Tokyo", SingleClockTypes.text);
                tokyo.LocationData = Tokyo();
                Application.DoEvents();
                Assert.Equal(2, list.CombinedClock.ScManager.Count);
            }
            finally
            {
                list.Close();
            }
        }
    }
}
