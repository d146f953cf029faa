/*
 * Drives the Options dialog's panels against the location database file shipped beside the tests.
 * Interfaces the panels need are faked with a RealProxy that answers one named getter, private
 * fields and handlers are reached by reflection, and modal dialogs are answered with Dialogs. The
 * tests check the zones and January and July offsets of known places. They also check adding,
 * moving and deleting places in the three location menus, the menu items built from them, and the
 * time base correction panel's effect on local and other clocks, restoring the static correction
 * afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using PrilaZo.CombinedClocks;
using PrilaZo.InterfSc;
using PrilaZo.LocationDbComp01;
using PrilaZo.LocationDbComp01.LocationMenu;
using PrilaZo.OptionsComp01;
using PrilaZo.OptionsComp01.LocationMenu;
using PrilaZo.OptionsComp01.TimeBaseCorrection;
using PrilaZo.TZones;
using PrilaZo.Uni;
using Xunit;

namespace WorldClock.Tests
{
    public class OptionPanelsTests
    {
        /// <summary>
        /// Public and private instance members.
        /// </summary>
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        // An interface whose getter `name` answers value; every other member answers its type's default.
        class Answers : RealProxy
        {
            /// <summary>
            /// Getter calls arrive as methods named get_ plus the property name, so the name is
            /// kept in that form.
            /// </summary>
            readonly string getter;
            readonly object value;
            public Answers(Type type, string name, object value) : base(type) { getter = "get_" + name; this.value = value; }
            public override IMessage Invoke(IMessage msg)
            {
                IMethodCallMessage call = (IMethodCallMessage)msg;
                Type type = ((MethodInfo)call.MethodBase).ReturnType;
                // Value-type returns get a default instance from Activator; void and reference
                // types get null.
                object answer = call.MethodName == getter ? value
                    : type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null;
                // No out arguments are returned.
                return new ReturnMessage(answer, null, 0, call.LogicalCallContext, call);
            }
        }

        /// <summary>
        /// Casts the transparent proxy to T, so every call on it goes through Answers.Invoke.
        /// </summary>
        static T Answer<T>(string name, object value)
        {
            return (T)new Answers(typeof(T), name, value).GetTransparentProxy();
        }

        /// <summary>
        /// Looks only on the runtime type; a private field declared on a base class is not found
        /// here.
        /// </summary>
        static object Field(object o, string name)
        {
            return o.GetType().GetField(name, Any).GetValue(o);
        }

        static void Call(object o, string name)
        {
            // Calls an event handler by name with a null sender and empty event args.
            o.GetType().GetMethod(name, Any).Invoke(o, new object[] { null, EventArgs.Empty });
        }

        /// <summary>
        /// No-op handler attached to the location selector's selection event.
        /// </summary>
        static void Ignore(object sender, TreeNode node) { }

        // The file the Options dialog reads when it opens (OptionDialog.LoadLocationDb); the tests run in bin/.
        static LocationDb ShippedDb()
        {
            using (Stream stream = File.Open("LocDb.ldb", FileMode.Open, FileAccess.Read))
                return (LocationDb)new BinaryFormatter().Deserialize(stream);
        }

        /// <summary>
        /// Depth-first search of the tree for the first node whose text matches exactly; null if
        /// none.
        /// </summary>
        static TreeNode Find(TreeNodeCollection nodes, string text)
        {
            foreach (TreeNode node in nodes)
            {
                if (node.Text == text) return node;
                TreeNode found = Find(node.Nodes, text);
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>
        /// The location names of a menu's keys, in menu order.
        /// </summary>
        static string[] Places(LocationMenuManager menus, LocationMenuId menu)
        {
            return Array.ConvertAll(menus.MenuKeys(menu), key => key.Location);
        }

        // Runs the action; true when it opened a modal dialog, which is closed.
        static bool ClosesModal(Action action)
        {
            // Exactly one dialog text means one modal dialog came up and was closed.
            return Dialogs.Answer(action, Dialogs.Close).Count == 1;
        }

        [Fact]
        public void ShippedDbGivesKnownPlacesTheirZoneAndOffset()
        {
            LocationDb db = ShippedDb();
            // CheckDb throws if the database is inconsistent, such as a place naming a missing
            // zone.
            db.CheckDb();
            int year = DateTime.Now.Year;
            // Noon on 15 January and 15 July of the current year; the offset is FromUtc(t) - t,
            // e.g. Berlin +1 h in January and +2 h in July.
            DateTime january = new DateTime(year, 1, 15, 12, 0, 0), july = new DateTime(year, 7, 15, 12, 0, 0);
            // region, country, location, zone, hours from UTC in January and in July
            object[][] places =
            {
                new object[] { "Asia", "Japan", "Tokyo", "Asia/Tokyo", 9.0, 9.0 },
                new object[] { "Asia", "India", "Kolkata", "Asia/Kolkata", 5.5, 5.5 },
                new object[] { "Europe", "Germany", "Berlin", "Europe/Berlin", 1.0, 2.0 },
                new object[] { "America", "United States", "New York", "America/New_York", -5.0, -4.0 },
                new object[] { "Australia", "Australia", "Sydney", "Australia/Sydney", 11.0, 10.0 },
            };
            foreach (object[] p in places)
            {
                LocationData place = db.LocationData(new TimeTableKey((string)p[0], (string)p[1], (string)p[2]));
                Assert.Equal(p[3], place.TimeZone.Name);
                // Places from the shipped file are not own-defined.
                Assert.False(place.OwnDefinedLocation);
                Assert.Equal(TimeSpan.FromHours((double)p[4]), place.FromUtc(january) - january);
                Assert.Equal(TimeSpan.FromHours((double)p[5]), place.FromUtc(july) - july);
            }
        }

        [Fact]
        public void LocationMenusTakeEachPlaceOnceAndMoveAndRemoveIt()
        {
            LocationDb db = ShippedDb();
            LocationMenuManager menus = new LocationMenuManager();
            // The data document only answers LocationMenuManager; all its other members return
            // defaults.
            IDataDoc ddoc = Answer<IDataDoc>("LocationMenuManager", menus);
            using (Form host = new Form())
            {
                Type type = typeof(OptionDialog).Assembly.GetType("PrilaZo.OptionsComp01.LocationSelection.LocationSelector");
                // LocationSelector is looked up by name in the options assembly and created even
                // through a non-public constructor.
                UserControl selector = (UserControl)Activator.CreateInstance(type, true);
                LocationMenuPanel panel = new LocationMenuPanel();
                host.Controls.Add(selector);
                host.Controls.Add(panel);
                host.Show();
                EventInfo ev = type.GetEvent("evTvAfterSelection");
                ev.AddEventHandler(selector, Delegate.CreateDelegate(ev.EventHandlerType, typeof(OptionPanelsTests).GetMethod("Ignore", BindingFlags.Static | BindingFlags.NonPublic)));
                // Init gets null, the shipped db and the faked document.
                type.GetMethod("Init").Invoke(selector, new object[] { null, db, ddoc });
                panel.Init(null, db, ddoc);
                TreeView tree = (TreeView)Field(selector, "tvLocation");

                // "Add to Context Menu" in the location tree: a place goes into one of the three menus only.
                tree.SelectedNode = Find(tree.Nodes, "Berlin");
                Call(selector, "miAddToContextMenu01_Click");
                tree.SelectedNode = Find(tree.Nodes, "Tokyo");
                Call(selector, "miAddToContextMenu01_Click");
                tree.SelectedNode = Find(tree.Nodes, "Berlin");
                // Berlin is already in menu 1, so adding it to menu 3 opens a modal dialog and
                // leaves menu 3 empty.
                Assert.True(ClosesModal(() => Call(selector, "miAddToContextMenu03_Click")));
                Assert.Equal(new[] { "Berlin", "Tokyo" }, Places(menus, LocationMenuId.menu01));
                Assert.Empty(Places(menus, LocationMenuId.menu03));

                // The LocationMenu tab: up, move to another menu, delete.
                ListBox which = (ListBox)Field(panel, "lbxMenuSelection");
                ListBox list = (ListBox)Field(panel, "lbxMenu");
                which.SelectedIndex = 0;
                list.SelectedIndex = 1;
                // Up moves the selected place, index 1, to the top of menu 1.
                Call(panel, "btnUp_Click");
                Assert.Equal(new[] { "Tokyo", "Berlin" }, Places(menus, LocationMenuId.menu01));
                // Only the moved place stays selected, so Up and Down go on working.
                Assert.Single(list.SelectedIndices);
                Assert.Equal(0, list.SelectedIndex);
                list.ClearSelected();
                list.SelectedIndex = 1;
                // Moving Berlin, now index 1, to menu 2 takes it out of menu 1.
                Call(panel, "miMoveToLocationMenu02_Click");
                Assert.Equal(new[] { "Tokyo" }, Places(menus, LocationMenuId.menu01));
                Assert.Equal(new[] { "Berlin" }, Places(menus, LocationMenuId.menu02));
                list.ClearSelected();
                list.SelectedIndex = 0;
                // Deleting Tokyo, the last place, empties menu 1.
                Call(panel, "btnDelete_Click");
                Assert.Empty(Places(menus, LocationMenuId.menu01));

                // The clock's "Locations 0x" menus: an empty menu has one disabled "Empty" item, the others carry their places.
                MenuItem menu01 = new MenuItem(), menu02 = new MenuItem();
                menus.SetMenuItems(LocationMenuId.menu01, menu01, null);
                menus.SetMenuItems(LocationMenuId.menu02, menu02, null);
                Assert.Equal("Empty", menu01.MenuItems[0].Text);
                Assert.False(menu01.MenuItems[0].Enabled);
                // Each item of a non-empty menu is a LocationMenuItem carrying the place's
                // LocationData.
                LocationMenuItem berlin = (LocationMenuItem)menu02.MenuItems[0];
                Assert.Equal("Berlin", berlin.Text);
                Assert.Equal("Europe/Berlin", berlin.LocationData.TimeZone.Name);
            }
        }

        [Fact]
        public void TimeBaseCorrectionKeepsLocalOnSystemTimeAndShiftsTheOthers()
        {
            // The correction is static, so its value is saved here and restored in finally.
            double before = TimeBase.LocalTimeUtcOffsetCorr;
            CombinedClock cc = new CombinedClock();
            try
            {
                cc.TimerClock.Stop();
                cc.ScManager.AddClock("local", SingleClockTypes.main);
                cc.ScManager.AddClock("berlin", SingleClockTypes.main);
                IScData local = cc.ScManager["local"];
                IScData berlin = cc.ScManager["berlin"];
                local.LocationData = new LocationData();
                berlin.LocationData = new LocationData("Europe", "Germany", "Berlin", "", new TZone("CET", "W. Europe", null, TimeSpan.FromHours(1)), false, TimeSpan.Zero);

                TimeBaseCorrectionPanel panel = new TimeBaseCorrectionPanel();
                // The panel's IMain answers only CombinedClock, with this clock.
                panel.Init(Answer<IMain>("CombinedClock", cc));
                // A corrected offset 2 hours below the system's: -2.
                ((NumericUpDown)Field(panel, "nupUtcHours")).Value -= 2;

                Assert.Equal("-2.00", ((Label)Field(panel, "lblCorrection")).Text);
                // The local clock stays on system time; Berlin, UTC+1, is shown 2 h later at
                // UTC+3.
                Assert.InRange((local.WorldTime.Time - DateTime.Now).TotalSeconds, -2, 2);
                Assert.InRange((berlin.WorldTime.Time - DateTime.UtcNow.AddHours(1 + 2)).TotalSeconds, -2, 2);
                panel.Dispose();
            }
            finally
            {
                TimeBase.LocalTimeUtcOffsetCorr = before;
                cc.Dispose();
            }
        }
    }
}
