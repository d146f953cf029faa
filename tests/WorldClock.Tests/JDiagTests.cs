using System;
using System.Reflection;
using System.Windows.Forms;
using PrilaZo.InterfSc;
using PrilaZo.WorldClock;
using PrilaZo.WorldClockMain;
using Xunit;

namespace WorldClock.Tests
{
    public class JDiagTests
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        static object Field(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, Any | BindingFlags.DeclaredOnly);
                if (f != null) return f.GetValue(o);
            }
            throw new MissingFieldException(name);
        }
        static void Wait(int ms) { DateTime end = DateTime.Now.AddMilliseconds(ms); while (DateTime.Now < end) { Application.DoEvents(); System.Threading.Thread.Sleep(20); } }
        [Fact]
        public void Diag()
        {
            MainDoc mainDoc = new MainDoc();
            MainForm mainForm = new MainForm();
            typeof(MainForm).GetField("workPath", Any).SetValue(mainForm, "/tmp/J_diag");
            System.IO.Directory.CreateDirectory("/tmp/J_diag");
            MultiClockManager mcm = new MultiClockManager(mainForm, new NotifyIcon(), new ContextMenu(), mainDoc, new Timer(), new Timer(), false);
            typeof(MainForm).GetField("multiClockManager", Any).SetValue(mainForm, mcm);
            mainDoc.ClockModel = ClockModels.GraphicAndListMode;
            typeof(MultiClockManager).GetMethod("ShowClockModel", Any, null, new[] { typeof(ClockModels) }, null).Invoke(mcm, new object[] { ClockModels.GraphicAndListMode });
            Wait(500);
            ListClockForm list = (ListClockForm)Field(mcm, "listClock");
            WorldClockForm gr = (WorldClockForm)Field(mcm, "graphicClock");
            Func<string> top = () => { var pr = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("sh", "-c 'xwininfo -root -children | grep -c \"List World\"'") { RedirectStandardOutput = true, UseShellExecute = false }); string o = pr.StandardOutput.ReadToEnd(); pr.WaitForExit(); return o.Trim(); };
            Console.WriteLine("DIAG start " + top());
            ((MenuItem)Field(gr, "miShowClock")).PerformClick();
            Wait(500);
            Console.WriteLine("DIAG after " + top());
            Console.WriteLine("DIAG model=" + mainDoc.ClockModel + " list=" + Field(mcm, "listClock") + " disposed=" + list.IsDisposed + " visible=" + list.Visible + " handle=0x" + list.Handle.ToString("x") + " mf=0x" + mainForm.Handle.ToString("x") + " gr=" + gr.IsDisposed + " toplevel=" + list.TopLevel + " parent=" + list.Parent);
            System.Diagnostics.Process.Start("sh", "-c 'xwininfo -root -tree | grep -i caldevo > /tmp/J_diag/tree.txt'").WaitForExit();
        }
    }
}
