/*
 * Adapts a ScManager01 to the IScManager interface by delegation: every property and method except
 * the name indexer forwards straight to the wrapped manager, so all state lives there and this
 * class keeps only the reference. The name indexer is the one member with its own logic, walking
 * the manager's enumerator and comparing each clock's ScProp.ClockName. The collection members
 * (Count, CopyTo, SyncRoot, IsSynchronized, GetEnumerator) also forward, so enumeration and
 * copying reflect the manager's current contents.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using PrilaZo.Uni;
using PrilaZo.TZones;
using PrilaZo.InterfSc;
using PrilaZo.SingleClocks;
using PrilaZo.ScMan01;

namespace PrilaZo.ScMan01
{
	public class IScManagerImplem : IScManager
	{
		/// <summary>
		/// The wrapped manager, assigned only in the constructor, so every forwarding member
		/// reaches the same instance.
		/// </summary>
		private ScManager01 scManager;

		/// <summary>
		/// There is no null check, so a null manager surfaces as a NullReferenceException on the
		/// first member used.
		/// </summary>
		public IScManagerImplem(ScManager01 scManager)
		{
			this.scManager = scManager;
		}

		#region interface IScManager
		
		public ClockType CurrentClockType {
			get {return scManager.CurrentClockType;}
			set {scManager.CurrentClockType = value;}
		}

		public bool ShowClockName {
			get {return scManager.ShowClockName;}
			set {scManager.ShowClockName = value;}
		}
		
		public bool UseBackgroundPic {
			get {return scManager.UseBackgroundPic;}
			set {scManager.UseBackgroundPic = value;}
		}

		public DateSize DateSize {
			get {return scManager.DateSize;}
			set {scManager.DateSize = value;}
		}

		public DateFormat DateFormat {
			get {return scManager.DateFormat;}
			set {scManager.DateFormat = value;}
		}
		public bool ShowDayOfWeek {
			get {return scManager.ShowDayOfWeek;}
			set {scManager.ShowDayOfWeek = value;}
		}
		
		public void Clear() {scManager.Clear();}

		public void UpdateAddedClocks(ISingleClock[] scs, int[] inds) 
		{scManager.UpdateAddedClocks(scs, inds);}
		
		/// <summary>
		/// The new clock's position comes back through the out parameter exactly as the manager
		/// sets it, and noUpdateEvent passes through unchanged.
		/// </summary>
		public ISingleClock AddClock(string clockName, SingleClockTypes singleClockType, 
			bool noUpdateEvent, out int index) 
		{return scManager.AddClock(clockName, singleClockType, noUpdateEvent, out index);}

		public ISingleClock AddClock(string clockName, SingleClockTypes singleClockType) 
		{return scManager.AddClock(clockName, singleClockType);}
		
		public void RemoveClocks(string[] clockNames) {scManager.RemoveClocks(clockNames);}
		
		public void RenameClock(string clockNameOld, string clockNameNew) 
		{scManager.RenameClock(clockNameOld, clockNameNew);}

		public void ExchangeClocks(string clockName01, string clockName02) {scManager.ExchangeClocks(clockName01, clockName02);}

		public ISingleClock this[int index] {get {return scManager[index];}}

		public ISingleClock this[string clockName] {
			get {
				// Linear search by exact, case-sensitive name. The first match wins, and null
				// means no clock has that name.
				foreach (ISingleClock c in scManager)
					if (c.ScProp.ClockName == clockName) return c;
				return null;
			}
		}
		
		public bool IsSynchronized {get {return scManager.IsSynchronized;}}	
		
		public int Count {get {return scManager.Count;}}
		
		public void CopyTo(Array array, int index) {scManager.CopyTo(array, index);}
	
		public Object SyncRoot {get {return scManager.SyncRoot;}}			
		
		public IEnumerator GetEnumerator() {return scManager.GetEnumerator();}
		
		#endregion interface IScManager
	}
}
