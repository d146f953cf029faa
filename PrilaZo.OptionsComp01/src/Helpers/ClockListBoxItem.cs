/*
 * Wraps a clock for list display, showing its name and location text while the Clock property
 * returns the wrapped clock.
 */
using PrilaZo.InterfSc;

namespace PrilaZo.OptionsComp01.Helpers
{
	/// <summary>This is the Elem for the choose clock list
	/// </summary>
	internal class ClockListBoxItem
	{
        private ISingleClock singleClock;

        public ClockListBoxItem(ISingleClock sc)
        {
            singleClock = sc;
        }

        public override string ToString()
        {
            // For example, a clock named Alpha at location Home shows as Alpha (Home).
            return singleClock.ScProp.ClockName + " (" + singleClock.LocationData.Location + ")";
        }

        public ISingleClock Clock
        {
            get { return  singleClock;}
        }

	}
}
