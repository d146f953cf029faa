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
        [Fact]
        public void Diag()
        {
            MainDoc mainDoc = new MainDoc();
            MainForm mainForm = new MainForm();
            typeof(MainForm).GetField("workPath", Any).SetValue(mainForm, "/tmp/J_diag");
            System.IO.Directory.CreateDirectory("/tmp/J_diag");
            MultiClockManager mcm = new MultiClockManager(mainForm, new NotifyIcon(), new ContextMenu(), mainDoc, new Timer(), new Timer(), false);
            typeof(MainForm).GetField("multiClockManager", Any).SetValue(mainForm, mcm);
            typeof(MultiClockManager).GetMethod("ShowClockModel", Any, null, new[] { typeof(ClockModels) }, null).Invoke(mcm, new object[] { ClockModels.ListMode });
            ListClockForm list = (ListClockForm)Field(mcm, "listClock");
            object lcc = Field(list, "listCombinedClock1");
            object ctrl = Field(lcc, "listClockCtrl01");
            DataGrid grid = (DataGrid)Field(ctrl, "myGrid011");
            int inv = 0; grid.Invalidated += (s, e) => inv++;
            list.CombinedClock.ScManager[0].ScProp.ShowSecondsDigi = true; int ticks = 0; ((System.ComponentModel.IBindingList)((System.ComponentModel.IListSource)Field(ctrl, "scManListComp011")).GetList()).ListChanged += (s, e) => ticks++;
            DateTime t0 = list.CombinedClock.ScManager[0].DateTimeUtc;
            DateTime end = DateTime.Now.AddSeconds(3);
            while (DateTime.Now < end) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
            Console.WriteLine("DIAG t0=" + t0 + " t1=" + list.CombinedClock.ScManager[0].DateTimeUtc + " inv=" + inv + " lc=" + ticks + " editing=" + Field(grid, "is_editing") + " timer=" + ((Timer)Field(lcc, "timerClock")).Enabled);
            list.Close();
        }
    }
}
