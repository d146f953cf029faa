/*
 * Exposes one clock's display settings through IScProperties by forwarding every property read and
 * write to a SingleClockBase01 instance. It keeps no setting of its own, so whatever that clock
 * stores is what callers see.
 */
using System.Windows.Forms;

using PrilaZo.Uni;
using PrilaZo.SingleClocks.BaseClocks.VisualDatas;
using PrilaZo.InterfSc;

namespace PrilaZo.SingleClocks.BaseClocks {
	public class ScProproperties: IScProperties {
		/// <summary>
		/// Target of every forwarded property. If it is null, any property access throws a
		/// NullReferenceException.
		/// </summary>
		private SingleClockBase01 sc;

		internal ScProproperties(SingleClockBase01 sc) {
			this.sc= sc;
		}
		/// <summary>
		/// Rebinds the wrapper to another clock, so later reads and writes reach that clock without
		/// creating a new wrapper.
		/// </summary>
		internal void SetSc(SingleClockBase01 sc) { this.sc= sc;	}


		// IScProperties -------------------
		public bool ShowMarkerBorder { get { return sc.ShowMarkerBorder; } set { sc.ShowMarkerBorder= value; } }
		public bool Clock24 { get { return sc.Clock24; } set { sc.Clock24= value; } }
		public bool ShowSecondsDigi { get { return sc.ShowSecondsDigi; } set { sc.ShowSecondsDigi= value; } }
		public bool ShowSecondsAna { get { return sc.ShowSecondsAna; } set { sc.ShowSecondsAna= value; } }

		public string ClockName { get { return sc.ClockName; } set { sc.ClockName= value; } }
		public bool ShowClockName { get { return sc.ShowClockName; } set { sc.ShowClockName= value; } }

		public PrilaZo.Uni.DateSize DateSize { get { return sc.DateSize; } set { sc.DateSize= value; } }
		public PrilaZo.Uni.DateFormat DateFormat { get { return sc.DateFormat; } set { sc.DateFormat= value; } }
		public bool ShowDayOfWeek { get { return sc.ShowDayOfWeek; } set { sc.ShowDayOfWeek= value; } }

		public string OwnLocationName { get { return sc.OwnLocationName; } set { sc.OwnLocationName= value; } }

	}
}
