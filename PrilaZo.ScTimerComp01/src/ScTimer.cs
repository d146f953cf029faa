using System;
using System.Collections;
using PrilaZo.Interf02;

namespace PrilaZo.ScTimerComp01
{
	/// <summary>
	/// ICollection facade over TimerTimes that exposes entries as ITimerTime. Serializing it stores
	/// every entry with its persisted fields and drops the runtime flags.
	/// </summary>
	[Serializable]
	public class ScTimer : System.Collections.ICollection, IScTimer
	{
		TimerTimes times;

		public ScTimer()
		{
			times = new TimerTimes();
		}

		/// <summary>
		/// Appends the entry at the end of the list. The returned object is the same instance held
		/// in the list, so changes made through it change the stored entry. The new entry is off
		/// until On is set.
		/// </summary>
		public ITimerTime AddTime(DateTime dt, TimerTimeTypes timeType, string remark)
		{
			TimerTime tt = new TimerTime(dt, timeType, remark);
			times.Add(tt);
			return tt;
		}

		/// <summary>
		/// The argument must be a TimerTime, and any other ITimerTime implementation throws
		/// InvalidCastException. TimerTime does not override Equals here, so only that same
		/// instance is removed. Null or an entry not in the list removes nothing.
		/// </summary>
		public void RemoveTime(ITimerTime tt)
		{
			times.Remove((TimerTime)tt);
		}

		/// <summary>
		/// Read-only indexed access. An index outside 0 to Count - 1 throws
		/// ArgumentOutOfRangeException. Entries come in insertion order unless the list has been
		/// reordered.
		/// </summary>
		public ITimerTime this[int index]
		{
			get
			{
				return times[index];
			}
		}
		public void Clear()
		{
			times.Clear();
		}
		public bool IsSynchronized
		{
			get { return times.IsSynchronized; }
		}

		public void CopyTo(Array array, int index)
		{
			times.CopyTo(array, index);
		}

		/// <summary>
		/// The list does no locking of its own. Code that shares it across threads should lock on
		/// this object, including while enumerating.
		/// </summary>
		public object SyncRoot
		{
			get { return times.SyncRoot; }
		}

		public int Count
		{
			get { return times.Count; }
		}

		/// <summary>
		/// Adding or removing entries during enumeration makes the enumerator throw
		/// InvalidOperationException on its next step.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return times.GetEnumerator();
		}

	}

	/// <summary>
	/// One alarm or timer entry. DateTime, TimeType, Remark, On and Sound are persisted.
	/// TempBlocked, AlarmTriggered and Raised exist only while the process runs.
	/// </summary>
	[Serializable]
	public class TimerTime : ITimerTime
	{
		DateTime dt;
		TimerTimeTypes timeType;
		string remark;
		/// <summary>
		/// A new entry starts inactive with sound enabled. Both fields are serialized, so a
		/// restored entry keeps the values it was saved with, not these defaults.
		/// </summary>
		bool on = false;
		bool sound = true;
		/// <summary>
		/// The three runtime flags are NonSerialized, so a deserialized entry always has them
		/// false, whatever they were when it was saved.
		/// </summary>
		[NonSerialized]
		bool tempBlocked = false;
		[NonSerialized]
		bool alarmTriggered = false;
		[NonSerialized]
		bool raised = false;

		public TimerTime( DateTime dt, TimerTimeTypes timeType, string remark)
		{
			this.dt = dt;
			this.timeType = timeType;
			this.remark = remark;
		}

		public DateTime DateTime
		{
			get
			{
				return dt;
			}
			set
			{
				dt = value;
			}
		}

		public string Remark
		{
			get
			{
				return remark;
			}
			set
			{
				remark = value;
			}
		}

		public TimerTimeTypes TimeType
		{
			get
			{
				return timeType;
			}
			set
			{
				timeType = value;
			}
		}

		public bool On
		{
			get
			{
				return on;
			}
			set
			{
				on = value;
			}
		}
		public bool Sound
		{
			get
			{
				return sound;
			}
			set
			{
				sound = value;
			}
		}

		public bool AlarmTriggered
		{
			get
			{
				return alarmTriggered;
			}
			set
			{
				alarmTriggered = value;
			}
		}

		/// <summary>
		/// Reset point for an alarm. Setting it to false on a SingleTime entry also clears On, so the
		/// entry stays off until it is switched on again. Other entry types keep their On state,
		/// and setting it to true never touches On.
		/// </summary>
		public bool Raised
		{
			get
			{
				return raised;
			}
			set
			{
				raised = value;
				// The check reads the field just written, so it runs on every false assignment,
				// even when Raised was already false. Assigning false to a SingleTime entry that has
				// just been switched on turns it off again.
				if (raised == false)
					if (timeType == TimerTimeTypes.SingleTime)
						on = false;
			}
		}

		public bool TempBlocked
		{
			get { return tempBlocked; }
			set { tempBlocked = value; }
		}

	}

	/// <summary>
	/// A strongly-typed collection of TimerTime objects.
	/// </summary>
	[Serializable]
	public class TimerTimes : System.Collections.IList, System.ICloneable
	{
		/// <summary>
		/// Every member delegates to this list. The static wrappers replace it with an ArrayList
		/// wrapper, so their result shares storage with the source rather than holding a copy.
		/// </summary>
		private System.Collections.ArrayList _innerList;

		/// <summary>
		/// Initializes a new instance of the TimerTimes class.
		/// </summary>
		public TimerTimes()
		{
			_innerList = new System.Collections.ArrayList();
		}

		/// <summary>
		/// Initializes a new instance of the TimerTimes class
		/// that contains elements copied from the specified collection.
		/// </summary>
		/// <param name="c">The collection whose elements are copied to the new collection.</param>
		public TimerTimes(System.Collections.ICollection c)
		{
			// Copies the references from c, so the entries themselves are shared with c.
			_innerList = new System.Collections.ArrayList(c);
		}

		/// <summary>
		/// Initializes a new instance of the TimerTimes class
		/// that has the specified initial capacity.
		/// </summary>
		/// <param name="capacity">
		/// The number of elements that the new TimerTimes is initially capable of storing.
		/// </param>
		public TimerTimes(int capacity)
		{
			_innerList = new System.Collections.ArrayList(capacity);
		}

		/// <summary>
		/// Gets or sets the number of elements that the TimerTimes can contain.
		/// </summary>
		public int Capacity
		{
			get
			{
				return _innerList.Capacity;
			}
			// A value below Count throws ArgumentOutOfRangeException.
			set
			{
				_innerList.Capacity = value;
			}
		}

		/// <summary>
		/// Gets the number of elements actually contained in the TimerTimes.
		/// </summary>
		public virtual int Count
		{
			get
			{
				return _innerList.Count;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the TimerTimes has a fixed size.
		/// </summary>
		public bool IsFixedSize
		{
			get
			{
				return _innerList.IsFixedSize;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the TimerTimes is read-only.
		/// </summary>
		public bool IsReadOnly
		{
			get
			{
				return _innerList.IsReadOnly;
			}
		}

		/// <summary>
		/// Gets a value indicating whether access to the collection is synchronized (thread-safe).
		/// </summary>
		public bool IsSynchronized
		{
			get
			{
				return _innerList.IsSynchronized;
			}
		}

		/// <summary>
		/// Gets or sets the TimerTime at the specified index.
		/// </summary>
		public virtual TimerTime this[int index]
		{
			// Elements added through the untyped IList members are not type-checked, so this cast
			// throws InvalidCastException for any element that is not a TimerTime.
			get
			{
				return ((TimerTime)(_innerList[index]));
			}
			set
			{
				_innerList[index] = value;
			}
		}

		/// <summary>
		/// Gets an object that can be used to synchronize access to the collection.
		/// </summary>
		public object SyncRoot
		{
			get
			{
				return _innerList.SyncRoot;
			}
		}

		/// <summary>
		/// Creates a TimerTimes wrapper for a specific TimerTimes.
		/// </summary>
		/// <param name="list">The TimerTimes to wrap.</param>
		/// <returns>The TimerTimes wrapper around the TimerTimes.</returns>
		public static TimerTimes Adapter(System.Collections.IList list)
		{
			// No elements are copied. Reads and writes go straight through to list.
			TimerTimes _temp = new TimerTimes();
			_temp._innerList = System.Collections.ArrayList.Adapter(list);
			return _temp;
		}

		/// <summary>
		/// Adds a TimerTime to the end of the TimerTimes.
		/// </summary>
		/// <param name="value">The TimerTime to be added to the end of the TimerTimes.</param>
		/// <returns>The index at which the value has been added.</returns>
		public virtual int Add(TimerTime value)
		{
			// The returned index equals Count before the call. For example, adding to a list of 2
			// entries returns 2.
			return _innerList.Add(value);
		}

		/// <summary>
		/// Adds the elements of a collection to the end of the TimerTimes.
		/// </summary>
		/// <param name="c">
		/// The collection whose elements should be added to the end of the TimerTimes.
		/// </param>
		public virtual void AddRange(System.Collections.ICollection c)
		{
			_innerList.AddRange(c);
		}

		/// <summary>
		/// Searches the entire sorted TimerTimes for a TimerTime using the specified
		/// comparer and returns the zero-based index of the element.
		/// </summary>
		/// <param name="value">
		/// The TimerTime to locate. The value can be null.
		/// </param>
		/// <returns>
		/// The zero-based index of value in the sorted TimerTimes,
		/// if value is found; otherwise, a negative number, which is the bitwise
		/// complement of the index of the next element that is larger than value or,
		/// if there is no larger element, the bitwise complement of Count.
		/// </returns>
		public virtual int BinarySearch(TimerTime value)
		{
			// The list must already be sorted in the order this search uses, or the result has no
			// meaning. Without a comparer, each element must implement IComparable.
			return _innerList.BinarySearch(value);
		}

		/// <summary>
		/// Searches the entire sorted TimerTimes for a TimerTime using the specified
		/// comparer and returns the zero-based index of the element.
		/// </summary>
		/// <param name="value">
		/// The TimerTime to locate. The value can be null.
		/// </param>
		/// <param name="comparer">
		/// The System.Collections.IComparer implementation to use when comparing
		/// elements.
		///  - or - 
		/// A null reference to use the System.IComparable implementation of each
		/// element.
		/// </param>
		/// <returns>
		/// The zero-based index of value in the sorted TimerTimes,
		/// if value is found; otherwise, a negative number, which is the bitwise
		/// complement of the index of the next element that is larger than value or,
		/// if there is no larger element, the bitwise complement of Count.
		/// </returns>
		public virtual int BinarySearch(TimerTime value, System.Collections.IComparer comparer)
		{
			return _innerList.BinarySearch(value, comparer);
		}

		/// <summary>
		/// Searches a range of elements in the sorted TimerTimes for an element
		/// using the specified comparer and returns the zero-based index of the
		/// element.
		/// </summary>
		/// <param name="index">
		/// The zero-based starting index of the range to search.
		/// </param>
		/// <param name="count">
		/// The length of the range to search.
		/// </param>
		/// <param name="value">
		/// The TimerTime to locate. The value can be null.
		/// </param>
		/// <param name="comparer">
		/// The System.Collections.IComparer implementation to use when comparing
		/// elements, or a null reference to use the System.IComparable implementation
		/// of each element.
		/// </param>
		/// <returns>
		/// The zero-based index of value in the sorted TimerTimes,
		///  if value is found; otherwise, a negative number, which is the bitwise
		/// complement of the index of the next element that is larger than value or,
		/// if there is no larger element, the bitwise complement of Count.
		/// </returns>
		public virtual int BinarySearch(int index, int count, TimerTime value, System.Collections.IComparer comparer)
		{
			return _innerList.BinarySearch(index, count, value, comparer);
		}

		/// <summary>
		/// Removes all elements from the TimerTimes.
		/// </summary>
		public virtual void Clear()
		{
			_innerList.Clear();
		}

		/// <summary>
		/// Creates a shallow copy of the TimerTimes.
		/// </summary>
		/// <returns>A shallow copy of the TimerTimes.</returns>
		public virtual object Clone()
		{
			// Entries are shared, not copied. Switching On for an entry in the clone also switches
			// it in the source, but adding or removing in one list leaves the other unchanged.
			TimerTimes _temp = new TimerTimes();
			_temp._innerList = ((System.Collections.ArrayList)(_innerList.Clone()));
			return _temp;
		}

		/// <summary>
		/// Determines whether a TimerTime is in the TimerTimes.
		/// </summary>
		/// <param name="item">The TimerTime to locate in the TimerTimes.</param>
		/// <returns>
		/// true if item is found in the TimerTimes; otherwise, false.
		/// </returns>
		public virtual bool Contains(TimerTime item)
		{
			return _innerList.Contains(item);
		}

		/// <summary>
		/// Copies the entire TimerTimes to a one-dimensional
		/// array.
		/// </summary>
		/// <param name="array">The one-dimensional array to copy to.</param>
		/// <param name="arrayIndex">The zero-based relative index in array at which copying begins.</param>
		public virtual void CopyTo(System.Array array, int arrayIndex)
		{
			// Throws ArgumentException when Count is larger than array.Length - arrayIndex. For
			// example, Length 5, arrayIndex 3 and Count 3 throws.
			_innerList.CopyTo(array, arrayIndex);
		}

		/// <summary>
		/// Copies the entire TimerTimes to a one-dimensional
		/// array.
		/// </summary>
		/// <param name="array">The one-dimensional array to copy to.</param>
		public virtual void CopyTo(System.Array array)
		{
			_innerList.CopyTo(array);
		}

		/// <summary>
		/// Copies a range of elements from the TimerTimes to a
		/// one-dimensional array.
		/// </summary>
		/// <param name="index">The zero-based index in the source TimerTimes at which copying begins.</param>
		/// <param name="array">The one-dimensional array that is the destination of the elements copied from TimerTimes.</param>
		/// <param name="arrayIndex">The zero-based relative index in array at which copying begins.</param>
		/// <param name="count">The number of elements to copy.</param>
		public virtual void CopyTo(int index, System.Array array, int arrayIndex, int count)
		{
			_innerList.CopyTo(index, array, arrayIndex, count);
		}

		/// <summary>
		/// Creates a fixed-size wrapper around a specific TimerTimes.
		/// </summary>
		/// <param name="list">The TimerTimes to wrap.</param>
		/// <returns>
		/// A fixed-size wrapper around the original TimerTimes.
		/// </returns>
		public static TimerTimes FixedSize(TimerTimes list)
		{
			TimerTimes _temp = new TimerTimes();
			// Add, Insert and Remove through the wrapper throw NotSupportedException. Replacing an
			// element is allowed and shows in the source.
			_temp._innerList = System.Collections.ArrayList.FixedSize(list._innerList);
			return _temp;
		}

		/// <summary>
		/// Creates a fixed-size wrapper around an IList reference.
		/// </summary>
		/// <param name="list">The IList to wrap.</param>
		/// <returns>
		/// A fixed-size wrapper around the original IList reference.
		/// </returns>
		public static System.Collections.IList FixedSize(System.Collections.IList list)
		{
			return System.Collections.ArrayList.FixedSize(list);
		}

		/// <summary>
		/// Returns an enumerator that can iterate through the TimerTimes.
		/// </summary>
		/// <returns>
		/// An enumerator for the entire TimerTimes.
		/// </returns>
		public virtual System.Collections.IEnumerator GetEnumerator()
		{
			return _innerList.GetEnumerator();
		}

		/// <summary>
		/// Returns an enumerator that can iterate through the specified range
		/// of the TimerTimes.
		/// </summary>
		/// <param name="index">
		/// The zero-based starting index of the TimerTimes section that the
		/// enumerator should refer to.
		/// </param>
		/// <param name="count">
		/// The number of elements in the TimerTimes section that the enumerator
		/// should refer to.
		/// </param>
		/// <returns> 
		/// An enumerator for the specified range of the TimerTimes.
		/// </returns>
		public virtual System.Collections.IEnumerator GetEnumerator(int index, int count)
		{
			return _innerList.GetEnumerator(index, count);
		}

		/// <summary>
		/// Returns a TimerTimes that represents a subset of the elements in the source
		/// TimerTimes.
		/// </summary>
		/// <param name="index">
		/// The zero-based index in the source TimerTimes at which the range
		/// starts.
		/// </param>
		/// <param name="count">
		/// The number of elements in the range.
		/// </param>
		/// <returns>
		/// A TimerTimes that represents a subset of the elements in the source
		/// TimerTimes.
		/// </returns>
		public virtual TimerTimes GetRange(int index, int count)
		{
			TimerTimes _temp = new TimerTimes();
			// The range is a view onto this list, not a copy. After this list is added to or
			// removed from, using the view throws InvalidOperationException.
			_temp._innerList = _innerList.GetRange(index, count);
			return _temp;
		}

		/// <summary>
		/// Searches for the specified TimerTime and returns the zero-based index of
		/// the first occurrence within the entire TimerTimes.
		/// </summary>
		/// <param name="value">
		/// The TimerTime to locate in the TimerTimes. The value can
		/// be null.
		/// </param>
		/// <returns>
		/// The zero-based index of the first occurrence of value within the entire
		/// TimerTimes, if found; otherwise, -1.
		/// </returns>
		public virtual int IndexOf(TimerTime value)
		{
			return _innerList.IndexOf(value);
		}

		/// <summary>
		/// Searches for the specified TimerTime and returns the zero-based index of
		/// the first occurrence within the range of elements in the TimerTimes
		/// that extends from the specified index to the last element.
		/// </summary>
		/// <param name="value">The TimerTime to locate in the TimerTimes.</param>
		/// <param name="startIndex">
		/// The zero-based starting index of the search.
		/// </param>
		/// <returns>
		/// The zero-based index of the first occurrence of value within the range of
		/// elements in the TimerTimes that extends from startIndex to the last element,
		/// if found; otherwise, -1.
		/// </returns>
		public virtual int IndexOf(TimerTime value, int startIndex)
		{
			return _innerList.IndexOf(value, startIndex);
		}

		/// <summary>
		/// Searches for the specified TimerTime and returns the zero-based index of the first occurrence within the range of elements in the TimerTimes that starts at the specified index and contains
		/// the specified number of elements.
		/// </summary>
		/// <param name="value">
		/// The TimerTime to locate in the TimerTimes. The value can be null.
		/// </param>
		/// <param name="startIndex">
		/// The zero-based starting index of the search.
		/// </param>
		/// <param name="count">
		/// The number of elements in the section to search.
		/// </param>
		/// <returns>
		/// The zero-based index of the first occurrence of value within the range of elements in the TimerTimes that starts at startIndex and contains count number
		/// of elements, if found; otherwise, -1.
		/// </returns>
		public virtual int IndexOf(TimerTime value, int startIndex, int count)
		{
			return _innerList.IndexOf(value, startIndex, count);
		}

		/// <summary>
		/// Inserts an element into the TimerTimes at the specified index.
		/// </summary>
		/// <param name="index">
		/// The zero-based index at which value should be inserted.
		/// </param>
		/// <param name="value">The TimerTime to insert.</param>
		public virtual void Insert(int index, TimerTime value)
		{
			_innerList.Insert(index, value);
		}

		/// <summary>
		/// Inserts the elements of a collection into the TimerTimes at the specified index.
		/// </summary>
		/// <param name="index">
		/// The zero-based index at which the new elements should be inserted.
		/// </param>
		/// <param name="c">
		/// The collection whose elements should be inserted into the TimerTimes.
		/// </param>
		public virtual void InsertRange(int index, System.Collections.ICollection c)
		{
			_innerList.InsertRange(index, c);
		}

		/// <summary>
		/// Returns the zero-based index of the last occurrence of a TimerTime
		/// in the TimerTimes.
		/// </summary>
		/// <param name="value">
		/// The TimerTime to locate in the TimerTimes. The value can be
		/// null.
		/// </param>
		/// <returns>
		/// The zero-based index of the last occurrence of value within the entire
		/// TimerTimes, if found; otherwise, -1.
		/// </returns>
		public virtual int LastIndexOf(TimerTime value)
		{
			return _innerList.LastIndexOf(value);
		}

		/// <summary>
		/// Returns the zero-based index of the last occurrence of a TimerTime
		/// in the TimerTimes within the range of elements that extends from
		/// the first element to the specified index.
		/// </summary>
		/// <param name="value">
		/// The TimerTime to locate in the TimerTimes. The value can be
		/// null.
		/// </param>
		/// <param name="startIndex">
		/// The zero-based starting index of the backward search.
		/// </param>
		/// <returns>
		/// The zero-based index of the last occurrence of value within the range
		/// of elements in the TimerTimes that extends from the first element to startIndex,
		/// if found; otherwise, -1.
		/// </returns>
		public virtual int LastIndexOf(TimerTime value, int startIndex)
		{
			return _innerList.LastIndexOf(value, startIndex);
		}

		/// <summary>
		/// Returns the zero-based index of the last occurrence of a TimerTime
		/// in the range of elements in the TimerTimes that contains the specified
		/// number of elements and ends at the specified index.
		/// </summary>
		/// <param name="value">
		/// The TimerTime to locate in the TimerTimes. The value can be
		/// null.
		/// </param>
		/// <param name="startIndex">
		/// The zero-based starting index of the backward search.
		/// </param>
		/// <param name="count">
		/// The number of elements in the section to search.
		/// </param>
		/// <returns>
		/// The zero-based index of the last occurrence of value within the range of
		/// elements in the TimerTimes that contains count number of elements
		/// and ends at startIndex, if found; otherwise, -1.
		/// </returns>
		public virtual int LastIndexOf(TimerTime value, int startIndex, int count)
		{
			return _innerList.LastIndexOf(value, startIndex, count);
		}

		/// <summary>
		/// Creates a wrapper around a specific TimerTimes.
		/// </summary>
		/// <param name="list">The TimerTimes to wrap.</param>
		/// <returns>
		/// The TimerTimes wrapper around the TimerTimes.
		/// </returns>
		public static TimerTimes ReadOnly(TimerTimes list)
		{
			TimerTimes _temp = new TimerTimes();
			// Any change made through the wrapper throws NotSupportedException, but changes made
			// directly to the source still show through it.
			_temp._innerList = System.Collections.ArrayList.ReadOnly(list._innerList);
			return _temp;
		}

		/// <summary>
		/// Creates a wrapper around an IList reference.
		/// </summary>
		/// <param name="list">The IList to wrap.</param>
		/// <returns>
		/// A read-only wrapper around the original IList reference.
		/// </returns>
		public static System.Collections.IList ReadOnly(System.Collections.IList list)
		{
			return System.Collections.ArrayList.ReadOnly(list);
		}

		/// <summary>
		/// Removes the first occurrence of a specific TimerTime from the TimerTimes.
		/// </summary>
		/// <param name="obj">The TimerTime to remove from the TimerTimes. </param>
		public virtual void Remove(TimerTime obj)
		{
			// Removes only the first match, found with Equals. A missing value leaves the list
			// unchanged.
			_innerList.Remove(obj);
		}

		/// <summary>
		/// Removes the element at the specified index of the TimerTimes.
		/// </summary>
		/// <param name="index">The zero-based index of the element to remove.</param>
		public virtual void RemoveAt(int index)
		{
			_innerList.RemoveAt(index);
		}

		/// <summary>
		/// Removes a range of elements from the TimerTimes.
		/// </summary>
		/// <param name="index">
		/// The zero-based starting index of the range of elements to remove.
		/// </param>
		/// <param name="count">
		/// The number of elements to remove.
		/// </param>
		public virtual void RemoveRange(int index, int count)
		{
			_innerList.RemoveRange(index, count);
		}

		/// <summary>
		/// Creates an TimerTimes with at least the specified number
		/// of elements and all elements set to the specified value.
		/// </summary>
		/// <param name="value">The TimerTime to copy to each element.</param>
		/// <param name="count">
		/// The number of elements to initialize.
		/// </param>
		public static TimerTimes Repeat(TimerTime value, int count)
		{
			TimerTimes _temp = new TimerTimes();
			// Every slot holds the same TimerTime instance. With count 3, switching On for one
			// element switches all three. A negative count throws ArgumentOutOfRangeException.
			_temp._innerList = System.Collections.ArrayList.Repeat(value, count);
			return _temp;
		}

		/// <summary>
		/// Reverses the order of the elements in the entire
		/// TimerTimes.
		/// </summary>
		public virtual void Reverse()
		{
			_innerList.Reverse();
		}

		/// <summary>
		/// Reverses the order of the elements in the specified range of the
		/// TimerTimes.
		/// </summary>
		public virtual void Reverse(int index, int count)
		{
			_innerList.Reverse(index, count);
		}

		/// <summary>
		/// Copies the elements of a collection over a range of elements in the TimerTimes.
		/// </summary>
		/// <param name="index">
		/// The zero-based starting index of the range of elements in the TimerTimes
		/// to copy elements from c to.
		/// </param>
		/// <param name="c">
		/// The collection whose elements should be copied over a range of elements
		/// in the TimerTimes.
		/// </param>
		public virtual void SetRange(int index, System.Collections.ICollection c)
		{
			_innerList.SetRange(index, c);
		}

		/// <summary>
		/// Sorts the elements in the entire TimerTimes.
		/// </summary>
		public virtual void Sort()
		{
			// Without a comparer, each element must implement IComparable, or
			// InvalidOperationException is thrown as soon as two elements are compared.
			_innerList.Sort();
		}

		/// <summary>
		/// Sorts the elements in the entire TimerTimes using the specified comparer.
		/// </summary>
		/// <param name="comparer">
		/// The System.Collections.IComparer implementation to use when comparing
		/// elements.
		/// -or- 
		/// A null reference to use the System.IComparable implementation
		/// of each element.
		/// </param>
		public virtual void Sort(System.Collections.IComparer comparer)
		{
			_innerList.Sort(comparer);
		}

		/// <summary>
		/// Sorts the elements in a range of elements in TimerTimes using the
		/// specified comparer.
		/// </summary>
		/// <param name="index">
		/// The zero-based starting index of the range to sort.
		/// </param>
		/// <param name="count">
		/// The length of the range to sort.
		/// </param>
		/// <param name="comparer">
		/// The System.Collections.IComparer implementation to use when comparing
		/// elements, or a null reference to use the System.IComparable implementation
		/// of each element.
		/// </param>
		public virtual void Sort(int index, int count, System.Collections.IComparer comparer)
		{
			_innerList.Sort(index, count, comparer);
		}

		/// <summary>
		/// Creates a synchronized (thread-safe) wrapper around a specific TimerTimes.
		/// </summary>
		/// <param name="list">The TimerTimes to synchronize.</param>
		/// <returns>A synchronized (thread-safe) wrapper around the TimerTimes.</returns>
		public static TimerTimes Synchronized(TimerTimes list)
		{
			TimerTimes _temp = new TimerTimes();
			// Each single call is locked, but enumerating or a check-then-act sequence still needs
			// a lock on SyncRoot.
			_temp._innerList = System.Collections.ArrayList.Synchronized(list._innerList);
			return _temp;
		}

		/// <summary>
		/// Creates a synchronized (thread-safe) wrapper around an IList.
		/// </summary>
		/// <param name="list">The IList reference to synchronize.</param>
		/// <returns>A synchronized (thread-safe) wrapper around the original IList reference.</returns>
		public static System.Collections.IList Synchronized(System.Collections.IList list)
		{
			return System.Collections.ArrayList.Synchronized(list);
		}

		/// <summary>
		/// Copies the TimerTimes elements to a new array.
		/// </summary>
		/// <returns>
		/// An array containing copies of the elements of the TimerTimes.
		/// </returns>
		public virtual object[] ToArray()
		{
			// Returns object[]. Pass typeof(TimerTime) to the other overload to get a typed array.
			// Either array holds the same entry instances as the list.
			return _innerList.ToArray();
		}

		/// <summary>
		/// Copies the TimerTimes elements to a new array of the specified element type.
		/// </summary>
		/// <param name="type">The element Type of the destination array to create and copy elements to.</param>
		/// <returns>
		/// An array of the specified element type containing copies of the elements of the TimerTimes.
		/// </returns>
		public virtual System.Array ToArray(System.Type type)
		{
			return _innerList.ToArray(type);
		}

		/// <summary>
		/// Sets the capacity to the actual number of elements in the TimerTimes.
		/// </summary>
		public virtual void TrimToSize()
		{
			_innerList.TrimToSize();
		}

		/// <summary>
		/// Accepts any object, including null and values that are not TimerTime. The typed indexer
		/// later assumes every element is a TimerTime.
		/// </summary>
		int System.Collections.IList.Add(object value)
		{
			return _innerList.Add(value);
		}

		bool System.Collections.IList.Contains(object item)
		{
			return _innerList.Contains(item);
		}

		int System.Collections.IList.IndexOf(object value)
		{
			return _innerList.IndexOf(value);
		}

		void System.Collections.IList.Insert(int index, object value)
		{
			_innerList.Insert(index, value);
		}

		void System.Collections.IList.Remove(object obj)
		{
			_innerList.Remove(obj);
		}

		/// <summary>
		/// Untyped access. The setter stores any object without a type check.
		/// </summary>
		object System.Collections.IList.this[int index]
		{
			get
			{
				return _innerList[index];
			}
			set
			{
				_innerList[index] = value;
			}
		}
	}


}
