/*
 * Presents a ScManager01 as an IBindingList: row i is the GridData of the manager's i-th clock,
 * read from the manager on each access, so the list keeps no rows of its own. Manager events
 * become ListChanged notifications: ItemAdded or ItemDeleted per index for small batches, a single
 * Reset for large ones, and ItemChanged for exchanges, for invalidated clocks and for every row on
 * each tick. Editing, sorting and searching members throw NotSupportedException. BeginUpdate and
 * EndUpdate silence notifications and end with one Reset.
 */
using System;
using System.Collections;
using System.ComponentModel;
using PrilaZo.InterfSc;
using PrilaZo.TZones;
using PrilaZo.ScMan01;
using System.Windows.Forms;

namespace PrilaZo.ListClock.grid01
{
	public class GridList : IBindingList, IList, ICollection, IEnumerable
	{
		/// <summary>
		/// Never null once the constructor has run.
		/// </summary>
		private ScManager01 scManager;
		private ListChangedEventHandler listChangedEvent;
		public event ListChangedEventHandler ListChanged
		{
			add   {listChangedEvent += value;}
			remove{listChangedEvent -= value;}
		}
		/// <summary>
		/// One Reset instance, index -1, is reused for every reset notification.
		/// </summary>
		ListChangedEventArgs resetEvent = new ListChangedEventArgs(ListChangedType.Reset, -1);
		/// <summary>
		/// While true, notifications are dropped rather than queued; EndUpdate's Reset stands for
		/// all of them.
		/// </summary>
		private bool inUpdate = false;

		public GridList(ScManager01 scManager)
		{
			// A null manager gets a fresh ScManager01, so Count and the indexer always have a
			// collection to read.
			if(scManager == null)
				this.scManager = new ScManager01();
			else
				this.scManager = scManager;
			this.scManager.evAddClocks += new ScManager01.DelAddClocks(scManager_evAddClocks);
			this.scManager.evRemoveClocks += new ScManager01.DelRemoveClocks(scManager_evRemoveClocks);
			this.scManager.evExchangeClocks += new ScManager01.DelExchangeClocks(scManager_evExchangeClocks);
			this.scManager.evClockInvalidate += new ScManager01.DelClockInvalidate(scManager_evClockInvalidate);
			this.scManager.evTimeChanged += new ScManager01.DelTimeChanged(scManager_evTimeChanged);
		}

		/// <summary>
		/// Updates do not nest: two BeginUpdate calls followed by one EndUpdate already resume
		/// notifications.
		/// </summary>
		public void BeginUpdate()
		{
			inUpdate = true;
		}
		public void EndUpdate()
		{
			inUpdate = false;
			this.OnListChanged(resetEvent);
		}

		/// <summary>
		/// Each read fetches the clock's GridData from the manager.
		/// </summary>
		public IGridData this[int index] 
		{
			get 
			{
				// An index out of range fails in the collection.
				return scManager[index].GridData; 
			}
			set 
			{ 
				throw new NotSupportedException();
			}
		}

		protected virtual void OnListChanged(ListChangedEventArgs ev)
		{
			if(listChangedEvent != null && !inUpdate)
				listChangedEvent(this, ev);
		}

		public int Count
		{
			get
			{
				if(this.scManager == null)
					return 0;
				return scManager.Count;
			}
		}
		
		
		object IList.this[int index] 
		{
			get 
			{
				return this[index]; 
			}
			set 
			{ 
				throw new NotSupportedException();
			}
		}
		private void scManager_evAddClocks(Control[] ctrls, int[] inds)
		{
			// Fewer than 11 controls raise one ItemAdded per index, so 10 give ten events; 11 or
			// more give a single Reset. The test counts ctrls while the loop walks inds.
			if(ctrls.Length < 11)
			{
				for(int i = 0; i < inds.Length; ++i)
					OnListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, inds[i]));
			}
			else
				OnListChanged(resetEvent);
		}

		private void scManager_evRemoveClocks(Control[] ctrls, int[] inds)
		{
			// More than five indices give one Reset: five removals raise five ItemDeleted events,
			// six raise a single Reset. The indices are reported in the order given.
			if(inds.Length > 5)
				OnListChanged(resetEvent);
			else
			{
				foreach (int ind in inds)
					OnListChanged(new ListChangedEventArgs(ListChangedType.ItemDeleted, ind));
            }
        }

		private void scManager_evExchangeClocks(Control c01, Control c02, int ind01, int ind02)
		{
			// Both positions are reported; equal indices report the same row twice.
			OnListChanged(new ListChangedEventArgs(ListChangedType.ItemChanged, ind01));
			OnListChanged(new ListChangedEventArgs(ListChangedType.ItemChanged, ind02));
        }

		private void scManager_evClockInvalidate(int index)
		{
			OnListChanged(new ListChangedEventArgs(ListChangedType.ItemChanged, index));
		}

		private void scManager_evTimeChanged(TickType tickType)
		{
			
			// The tick type is not used: n clocks give n ItemChanged events on every tick.
			for(int i = 0; i < scManager.Count; ++i)
			{
				OnListChanged(new ListChangedEventArgs(ListChangedType.ItemChanged, i));
			}
        }

		public int Add(IGridData value)
		{
			throw new NotSupportedException();
		}

		public void Insert(int index, IGridData value) 
		{
			throw new NotSupportedException();
        }

		public IGridData AddNew()
		{
			throw new NotSupportedException();
        }
		
		public void Remove(IGridData value) 
		{
			throw new NotSupportedException();
		}

		protected void RemoveAt(int index) 
		{
			throw new NotSupportedException();
		}

		bool IBindingList.AllowEdit
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// AllowNew and AllowRemove both false tell a bound grid to show no new-row line and offer
		/// no row deletion.
		/// </summary>
		bool IBindingList.AllowNew
		{
			get
			{
				return false;
            }
        }

		bool IBindingList.AllowRemove
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Makes the binding listen to ListChanged instead of polling the list.
		/// </summary>
		bool IBindingList.SupportsChangeNotification
		{
			get
			{
				return true;
			}
		}

		bool IBindingList.SupportsSearching
		{
			get
			{
				return false;
			}
		}

		bool IBindingList.SupportsSorting
		{
			get
			{
				return false;

			}
		}

		object IBindingList.AddNew()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// SupportsSorting is false, so a binding has no reason to read these sort members, which
		/// throw.
		/// </summary>
		bool IBindingList.IsSorted
		{
			get
			{
				throw new NotSupportedException();
			}
		}

		ListSortDirection IBindingList.SortDirection
		{
			get
			{
				throw new NotSupportedException();
			}
		}

		PropertyDescriptor IBindingList.SortProperty
		{
			get
			{
				throw new NotSupportedException();
			}
		}

		void IBindingList.AddIndex(PropertyDescriptor property)
		{
			throw new NotSupportedException();
		}

		void IBindingList.ApplySort(PropertyDescriptor property, ListSortDirection direction)
		{
			throw new NotSupportedException();
		}

		int IBindingList.Find(PropertyDescriptor property, Object key) 
		{
			throw new NotSupportedException();
		}

		void IBindingList.RemoveIndex(PropertyDescriptor property)
		{
			throw new NotSupportedException();
		}

		void IBindingList.RemoveSort()
		{
			throw new NotSupportedException();
        }
		
		public void CopyTo(Array array, int index) 
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Synchronization members forward to the manager, so a lock on SyncRoot locks the
		/// manager's collection.
		/// </summary>
		public bool IsSynchronized
		{
			get { return scManager.IsSynchronized; }
		}

		public object SyncRoot 
		{
			get { return scManager.SyncRoot; }
		}

		/// <summary>
		/// Mono's data binding reads the first row to learn the row type, so the rows can be
		/// enumerated.
		/// </summary>
		public IEnumerator GetEnumerator() 
		{
			// Takes a snapshot when called: changes to the manager after this point do not show in
			// the enumeration, and an empty manager gives an empty enumerator.
			IGridData[] rows = new IGridData[Count];
			for(int i = 0; i < rows.Length; ++i)
				rows[i] = this[i];
			return rows.GetEnumerator();
		}

		public int Add(object value) 
		{
			throw new NotSupportedException();
		}

		public void Clear() 
		{
			throw new NotSupportedException();
		}

		public bool Contains(object value) 
		{
			throw new NotSupportedException();
		}

		public int IndexOf(object value) 
		{
			throw new NotSupportedException();
		}

		public void Insert(int index, object value) 
		{
			throw new NotSupportedException();
		}

		public bool IsFixedSize 
		{
			get { throw new NotSupportedException(); }
		}

		public bool IsReadOnly
		{
			get { throw new NotSupportedException(); }
		}

		public void Remove(object value) 
		{
			throw new NotSupportedException();
		}

		void IList.RemoveAt(int index) 
		{
			throw new NotSupportedException();
		}


	}
}
