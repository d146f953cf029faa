/*
 * Exercises the options controls: the location selector's copying, renaming, deleting and time
 * correction of places, the alarm dialog's conversion between a clock's place and the user's
 * place, and the name form's checks. Private members are reached by reflection through Field and
 * Call. Modal dialogs are answered by a WinForms timer that polls the open forms while the call
 * that opened them blocks. Each selector test builds a fresh LocationDb from NewDb and reads the
 * results back from its TimeTable. An IDataDoc proxy that returns defaults takes the place of the
 * document Init needs.
 */
using System;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Windows.Forms;
using PrilaZo.InterfSc;
using PrilaZo.LocationDbComp01;
using PrilaZo.OptionsComp01;
using PrilaZo.OptionsComp01.Alarm;
using PrilaZo.SingleClocks.BaseClocks;
using PrilaZo.TZones;
using PrilaZo.Uni;
using Xunit;

namespace WorldClock.Tests
{
    public class OptionsTests
    {
        /// <summary>
        /// Instance members of any visibility, so private fields and event handlers of the forms
        /// can be read and called.
        /// </summary>
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        // An interface whose members all answer their type's default value.
        class Defaults : RealProxy
        {
            public Defaults(Type type) : base(type) { }
            /// <summary>
            /// Every call returns the default of the method's return type, for example false for a
            /// bool or null for a string, and has no out arguments.
            /// </summary>
            public override IMessage Invoke(IMessage msg)
            {
                IMethodCallMessage call = (IMethodCallMessage)msg;
                Type type = ((MethodInfo)call.MethodBase).ReturnType;
                // System.Void counts as a value type but cannot be created, so it is excluded and
                // void calls get null.
                object value = type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null;
                return new ReturnMessage(value, null, 0, call.LogicalCallContext, call);
            }
        }

        static object Field(object o, string name)
        {
            // The field is searched on the object's runtime type, so a private field must be
            // declared on that class itself; private fields of base classes are not found.
            return o.GetType().GetField(name, Any).GetValue(o);
        }

        static object Call(object o, string name, params object[] args)
        {
            // The method is looked up by name only, so it must not be overloaded; args are passed
            // in order, and value types are boxed.
            return o.GetType().GetMethod(name, Any).Invoke(o, args);
        }

        // Runs the action; the modal dialog of type dialogType it opens is handled by answer.
        static void WithDialog(string dialogType, Action<Form> answer, Action action)
        {
            // Set once, so answer runs only a single time even if the dialog is still visible at
            // the next tick.
            bool answered = false;
            // A Windows Forms timer ticks through the message loop, and the modal dialog opened by
            // action runs its own loop, so the ticks reach the dialog while action is still
            // blocked.
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                    if (form.GetType().Name == dialogType && form.Visible && !answered)
                    {
                        answered = true;
                        answer(form);
                        // Leaves the loop right after answering, so the enumeration of open forms
                        // does not go on after answer has closed one.
                        return;
                    }
            };
            timer.Start();
            action();
            timer.Stop();
            timer.Dispose();
            // Fails the test when action returned without the dialog ever being seen.
            Assert.True(answered);
        }

        static void Select(TreeView tree, string text)
        {
            tree.SelectedNode = Find(tree.Nodes, text);
        }

        /// <summary>
        /// Depth-first search in tree order; the first node with this text wins, and null means
        /// none, which leaves Select with no selection.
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
        /// Matches the (object, TreeNode) signature, so it can be bound as a do-nothing handler of
        /// evTvAfterSelection.
        /// </summary>
        static void Ignore(object sender, TreeNode node) { }

        // A LocationSelector over Berlin (shipped, short name BER, corrected by 15 min) and
        // Munich (own, short name MU, corrected by 30 min), both in a +1 h zone.
        static UserControl NewSelector(LocationDb db, Form host)
        {
            Type type = typeof(OptionDialog).Assembly.GetType("PrilaZo.OptionsComp01.LocationSelection.LocationSelector");
            // The second argument allows a non-public parameterless constructor.
            UserControl selector = (UserControl)Activator.CreateInstance(type, true);
            host.Controls.Add(selector);
            host.Show();
            EventInfo ev = type.GetEvent("evTvAfterSelection");
            ev.AddEventHandler(selector, Delegate.CreateDelegate(ev.EventHandlerType, typeof(OptionsTests).GetMethod("Ignore", BindingFlags.Static | BindingFlags.NonPublic)));
            // Every IDataDoc member asked during Init or later returns its type's default.
            IDataDoc ddoc = (IDataDoc)new Defaults(typeof(IDataDoc)).GetTransparentProxy();
            // Init gets null first, then the database the test inspects, then the document that
            // answers with defaults.
            Call(selector, "Init", null, db, ddoc);
            return selector;
        }

        static LocationDb NewDb()
        {
            TZoneCollection zones = new TZoneCollection();
            zones.Add(new TZone("CET", "W. Europe", null, TimeSpan.FromHours(1)));
            TimeTable table = new TimeTable();
            // The third argument is read back as OwnDefinedLocation and the fourth as
            // TimeCorrectionOffset.
            table.Add(new TimeTableKey("Europe", "Germany", "Berlin"), new TimeTableValue("BER", "CET", false, TimeSpan.FromMinutes(15)));
            table.Add(new TimeTableKey("Europe", "Germany", "Munich"), new TimeTableValue("MU", "CET", true, TimeSpan.FromMinutes(30)));
            return new LocationDb(zones, table);
        }

        static void EnterName(Form nameForm, string name)
        {
            ((NameForm)nameForm).EnteredName = name;
            // Clicking the accept button runs the form's own checks, tested at the end of this
            // class, instead of setting DialogResult directly.
            nameForm.AcceptButton.PerformClick();
        }

        /// <summary>
        /// The zone is always expected to be CET, since NewDb defines no other.
        /// </summary>
        static void AssertValue(TimeTableValue value, string shortName, bool own, int correctionMinutes)
        {
            Assert.NotNull(value);
            Assert.Equal(shortName, value.ShortLocationName);
            Assert.Equal("CET", value.TZoneName);
            Assert.Equal(own, value.OwnDefinedLocation);
            Assert.Equal(TimeSpan.FromMinutes(correctionMinutes), value.TimeCorrectionOffset);
        }

        [Fact]
        public void OwnPlacesAreCopiedRenamedAndDeleted()
        {
            LocationDb db = NewDb();
            TimeTable table = db.TimeTable;
            using (Form host = new Form())
            {
                UserControl selector = NewSelector(db, host);
                TreeView tree = (TreeView)Field(selector, "tvLocation");

                // A copy of a shipped place: its zone and correction, own, no short name.
                Select(tree, "Berlin");
                // AddLocation copies the selected place; the new key keeps Berlin's region and
                // country.
                WithDialog("NameForm", f => EnterName(f, "Potsdam"), () => Call(selector, "AddLocation", host));
                AssertValue(table[new TimeTableKey("Europe", "Germany", "Potsdam")], "", true, 15);

                // A rename keeps own and correction, drops the short name and the old key.
                Select(tree, "Munich");
                WithDialog("NameForm", f => EnterName(f, "Augsburg"), () => Call(selector, "miRenameLocation_Click", null, EventArgs.Empty));
                Assert.Null(table[new TimeTableKey("Europe", "Germany", "Munich")]);
                AssertValue(table[new TimeTableKey("Europe", "Germany", "Augsburg")], "", true, 30);

                // Only own places can be deleted.
                Select(tree, "Berlin");
                Call(selector, "miDeleteLocation_Click", null, EventArgs.Empty);
                Assert.NotNull(table[new TimeTableKey("Europe", "Germany", "Berlin")]);
                Select(tree, "Augsburg");
                Call(selector, "miDeleteLocation_Click", null, EventArgs.Empty);
                Assert.Null(table[new TimeTableKey("Europe", "Germany", "Augsburg")]);
                // Deleting also removes the place's node from the tree.
                Assert.Null(Find(tree.Nodes, "Augsburg"));
            }
        }

        [Fact]
        public void TimeCorrectionStoresCorrectedMinusZoneOffset()
        {
            LocationDb db = NewDb();
            using (Form host = new Form())
            {
                UserControl selector = NewSelector(db, host);
                Select((TreeView)Field(selector, "tvLocation"), "Berlin");
                // Filled in by the dialog callback with the hours the dialog showed before the
                // change.
                decimal shown = 0;
                WithDialog("TimeCorrectionDlg", dlg =>
                {
                    // The dialog works in decimal hours: the zone offset plus the correction.
                    NumericUpDown hours = (NumericUpDown)Field(dlg, "nupUtcHours");
                    shown = hours.Value;
                    hours.Value = 1.75m;
                    ((Button)Field(dlg, "btnOk")).PerformClick();
                }, () => Call(selector, "miTimeCorrection_Click", null, EventArgs.Empty));
                // Zone +1 h with 15 min correction shows 1.25; 1.75 stores 45 min.
                Assert.Equal(1.25m, shown);
                // Only the correction changes; the short name BER and the shipped flag stay.
                AssertValue(db.TimeTable[new TimeTableKey("Europe", "Germany", "Berlin")], "BER", false, 45);
            }
        }

        [Fact]
        public void AlarmTimesConvertBetweenPlaceAndUser()
        {
            SingleClock clock = new SingleClock(true);
            ISingleClock singleClock = clock;
            // The clock's place is Tokyo at +9 h, with no daylight rule or correction.
            singleClock.LocationData = new LocationData("Asia", "Japan", "Tokyo", "", new TZone("JST", "Tokyo", null, TimeSpan.FromHours(9)), false, TimeSpan.Zero);
            using (AlarmDlg dlg = new AlarmDlg())
            {
                // Both fields are set by reflection, so the dialog is tested without its usual
                // setup.
                typeof(AlarmDlg).GetField("singleClock", Any).SetValue(dlg, singleClock);
                // The user's place is Berlin at +1 h, also without daylight.
                typeof(AlarmDlg).GetField("locationLocal", Any).SetValue(dlg, new LocationData("Europe", "Germany", "Berlin", "", new TZone("CET", "W. Europe", null, TimeSpan.FromHours(1)), false, TimeSpan.Zero));
                DateTime placeTime = new DateTime(2024, 1, 10, 18, 0, 0);
                // 18:00 in Tokyo is 09:00 UTC, which is 10:00 in Berlin; the reverse call must
                // give back 18:00.
                DateTime userTime = (DateTime)Call(dlg, "ToUserTime", placeTime);
                Assert.Equal(new DateTime(2024, 1, 10, 10, 0, 0), userTime);
                Assert.Equal(placeTime, Call(dlg, "ToLoctionTime", userTime));

                // UpdateGui reads the clock's current place on each call, so the place set below
                // shows on the next call.
                dlg.UpdateGui();
                // The place's offset minus the user's, 9 h − 1 h = 8 h, written with a sign, a
                // space and hh:mm.
                Assert.Equal("+ 08:00", ((Label)Field(dlg, "lblTimeDiff")).Text);
                singleClock.LocationData = new LocationData("America", "USA", "New York", "", new TZone("EST", "Eastern", null, TimeSpan.FromHours(-5)), false, TimeSpan.Zero);
                dlg.UpdateGui();
                // New York at −5 h against Berlin at +1 h gives −6 h.
                Assert.Equal("- 06:00", ((Label)Field(dlg, "lblTimeDiff")).Text);
            }
            // The clock outlives the dialog and is disposed after it.
            clock.Dispose();
        }

        [Fact]
        public void NameFormRefusesExistingEmptyAndTooLongNames()
        {
            // The names Paris and Rome already exist, so they are refused as duplicates.
            NameForm form = new NameForm(new string[] { "Paris", "Rome" });
            form.MaxLength = 5;
            // The form is shown without ShowDialog, so PerformClick returns at once and
            // DialogResult can be read.
            form.Show();
            try
            {
                // Refused in turn: an existing name, an empty one, and a six-character one over
                // the five-character limit.
                foreach (string refused in new string[] { "Paris", "", "Lyon01" })
                {
                    form.EnteredName = refused;
                    form.AcceptButton.PerformClick();
                    // None keeps the form open, so a refused name does not close it.
                    Assert.Equal(DialogResult.None, form.DialogResult);
                }
                // Lyon is new, not empty and four characters long, so it is accepted unchanged.
                form.EnteredName = "Lyon";
                form.AcceptButton.PerformClick();
                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal("Lyon", form.EnteredName);
            }
            finally
            {
                form.Dispose();
            }
        }
    }
}
