/*
 * Provides a list of ISingleClock values that keeps them in a private ArrayList and forwards
 * nearly every operation to it, adding typed signatures for the public members. Static factories
 * such as Adapter, FixedSize, ReadOnly, Synchronized and Repeat, and the instance methods Clone
 * and GetRange, build an empty collection and then swap in an ArrayList produced by the matching
 * ArrayList call, so the result inherits that list's sharing and restrictions. The IList members
 * implemented explicitly take Object and pass it through with no type check.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PrilaZo.InterfSc;

namespace PrilaZo.ScMan01
{    
    [Serializable()]
    public class SingleClockCollection: IList, ICollection, IEnumerable, ICloneable
    {
        /// <summary>
        /// Holds all elements; the factories below replace it after construction, so it is not
        /// always a plain ArrayList but can be a wrapper or view over another list.
        /// </summary>
        private ArrayList _innerList;

        public SingleClockCollection()
        {
            _innerList = new ArrayList();
        }

        public SingleClockCollection(ICollection c)
        {
            _innerList = new ArrayList(c);
        }

        public SingleClockCollection(int capacity)
        {
            _innerList = new ArrayList(capacity);
        }

        /// <summary>
        /// Setting a capacity smaller than Count makes ArrayList throw ArgumentOutOfRangeException.
        /// </summary>
        public int Capacity
        {
            get { return _innerList.Capacity; }
            set { _innerList.Capacity = value; }
        }

        public virtual int Count
        {
            get { return _innerList.Count; }
        }

        public bool IsFixedSize
        {
            get { return _innerList.IsFixedSize; }
        }

        public bool IsReadOnly
        {
            get { return _innerList.IsReadOnly; }
        }

        public bool IsSynchronized
        {
            get { return _innerList.IsSynchronized; }
        }
        
        /// <summary>
        /// The getter casts each stored element, so an Object inserted through the explicit IList
        /// members that is not an ISingleClock throws InvalidCastException here.
        /// </summary>
        public virtual ISingleClock this[int index]
        {
            get { return (ISingleClock)_innerList[index]; }
            set { _innerList[index] = value; }
        }

        public Object SyncRoot
        {
            get { return _innerList.SyncRoot; }
        }

        /// <summary>
        /// Wraps an arbitrary IList without copying it: reads and writes, including Sort and
        /// Reverse, act directly on the given list.
        /// </summary>
        public static SingleClockCollection Adapter(IList list)
        {
            SingleClockCollection adapter = new SingleClockCollection();
            adapter._innerList = ArrayList.Adapter(list);
            return adapter;
        }

        public virtual int Add(ISingleClock value)
        {
            return _innerList.Add(value);
        }

        public virtual void AddRange(ICollection c)
        {
            _innerList.AddRange(c);
        }

        /// <summary>
        /// Without a comparer each element must implement IComparable, and the list must already be
        /// sorted for the result to mean anything; a miss returns the bitwise complement of the
        /// insertion point, for example ~2 when the value belongs at index 2.
        /// </summary>
        public virtual int BinarySearch(ISingleClock value)
        {
            return _innerList.BinarySearch(value);
        }

        public virtual int BinarySearch(ISingleClock value, IComparer comparer)
        {
            return _innerList.BinarySearch(value, comparer);
        }

        public virtual int BinarySearch(int index, int count, ISingleClock value, IComparer comparer)
        {
            return _innerList.BinarySearch(index, count, value, comparer);
        }

        public virtual void Clear()
        {
            _innerList.Clear();
        }

        /// <summary>
        /// Shallow copy: the new collection has its own ArrayList, but the ISingleClock objects are
        /// the same references as in this one.
        /// </summary>
        public virtual Object Clone()
        {
            SingleClockCollection clone = new SingleClockCollection();
            clone._innerList = (ArrayList)_innerList.Clone();
            return clone;
        }

        public virtual bool Contains(ISingleClock item)
        {
            return _innerList.Contains(item);
        }

        public virtual void CopyTo(Array array, int arrayIndex)
        {
            _innerList.CopyTo(array, arrayIndex);
        }

        public virtual void CopyTo(Array array)
        {
            _innerList.CopyTo(array);
        }

        public virtual void CopyTo(int index, Array array, int arrayIndex, int count)
        {
            _innerList.CopyTo(index, array, arrayIndex, count);
        }

        /// <summary>
        /// The result shares the elements of the given collection; replacing items is allowed,
        /// while Add, Insert and Remove throw NotSupportedException.
        /// </summary>
        public static SingleClockCollection FixedSize(SingleClockCollection list)
        {
            SingleClockCollection adapter = new SingleClockCollection();
            adapter._innerList = ArrayList.FixedSize(list._innerList);
            return adapter;
        }

        public static IList FixedSize(IList list)
        {
            return ArrayList.FixedSize(list);
        }

        public virtual IEnumerator GetEnumerator()
        {
            return _innerList.GetEnumerator();
        }

        public virtual IEnumerator GetEnumerator(int index, int count)
        {
            return _innerList.GetEnumerator(index, count);
        }

        /// <summary>
        /// Returns a view over a slice of this list rather than a copy, so writes through it reach
        /// this list, and changing this list's size afterwards invalidates the view.
        /// </summary>
        public virtual SingleClockCollection GetRange(int index, int count)
        {
            SingleClockCollection range = new SingleClockCollection();
            range._innerList = _innerList.GetRange(index, count);
            return range;
        }

        public virtual int IndexOf(ISingleClock value)
        {
            return _innerList.IndexOf(value);
        }

        public virtual int IndexOf(ISingleClock value, int startIndex)
        {
            return _innerList.IndexOf(value, startIndex);
        }

        public virtual int IndexOf(ISingleClock value, int startIndex, int count)
        {
            return _innerList.IndexOf(value, startIndex, count);
        }

        public virtual void Insert(int index, ISingleClock value)
        {
            _innerList.Insert(index, value);
        }

        public virtual void InsertRange(int index, ICollection c)
        {
            _innerList.InsertRange(index, c);
        }

        public virtual int LastIndexOf(ISingleClock value)
        {
            return _innerList.LastIndexOf(value);
        }

        public virtual int LastIndexOf(ISingleClock value, int startIndex)
        {
            return _innerList.LastIndexOf(value, startIndex);
        }

        public virtual int LastIndexOf(ISingleClock value, int startIndex, int count)
        {
            return _innerList.LastIndexOf(value, startIndex, count);
        }

        /// <summary>
        /// The returned collection reflects later changes to the source but throws
        /// NotSupportedException on any write through it.
        /// </summary>
        public static SingleClockCollection ReadOnly(SingleClockCollection list)
        {
            SingleClockCollection adapter = new SingleClockCollection();
            adapter._innerList = ArrayList.ReadOnly(list._innerList);
            return adapter;
        }

        public static IList ReadOnly(IList list)
        {
            return ArrayList.ReadOnly(list);
        }

        public virtual void Remove(ISingleClock obj)
        {
            _innerList.Remove(obj);
        }

        public virtual void RemoveAt(int index)
        {
            _innerList.RemoveAt(index);
        }

        public virtual void RemoveRange(int index, int count)
        {
            _innerList.RemoveRange(index, count);
        }

        /// <summary>
        /// Holds the same reference count times, for example Repeat(c, 3) gives [c, c, c]; a
        /// negative count throws ArgumentOutOfRangeException.
        /// </summary>
        public static SingleClockCollection Repeat(ISingleClock value, int count)
        {
            SingleClockCollection list = new SingleClockCollection();
            list._innerList = ArrayList.Repeat(value, count);
            return list;
        }

        public virtual void Reverse()
        {
            _innerList.Reverse();
        }

        public virtual void Reverse(int index, int count)
        {
            _innerList.Reverse(index, count);
        }

        public virtual void SetRange(int index, ICollection c)
        {
            _innerList.SetRange(index, c);
        }

        /// <summary>
        /// Uses each element's IComparable, so if the clocks don't implement it the ArrayList
        /// throws InvalidOperationException.
        /// </summary>
        public virtual void Sort()
        {
            _innerList.Sort();
        }

        public virtual void Sort(IComparer comparer)
        {
            _innerList.Sort(comparer);
        }

        public virtual void Sort(int index, int count, IComparer comparer)
        {
            _innerList.Sort(index, count, comparer);
        }

        /// <summary>
        /// Each call on the result locks the shared SyncRoot, but enumeration is not covered by
        /// that lock and needs an outer lock on SyncRoot.
        /// </summary>
        public static SingleClockCollection Synchronized(SingleClockCollection list)
        {
            SingleClockCollection adapter = new SingleClockCollection();
            adapter._innerList = ArrayList.Synchronized(list._innerList);
            return adapter;
        }

        public static IList Synchronized(IList list)
        {
            return ArrayList.Synchronized(list);
        }

        public virtual Object[] ToArray()
        {
            return _innerList.ToArray();
        }

        public virtual Array ToArray(Type type)
        {
            return _innerList.ToArray(type);
        }

        public virtual void TrimToSize()
        {
            _innerList.TrimToSize();
        }

        #region Explicit Interface Implementation of IList

        /// <summary>
        /// Reached only through an IList reference; the value is stored without checking that it is
        /// an ISingleClock.
        /// </summary>
        int IList.Add(Object value)
        {
            return _innerList.Add(value);
        }

        bool IList.Contains(Object item)
        {
            return _innerList.Contains(item);
        }

        int IList.IndexOf(Object value)
        {
            return _innerList.IndexOf(value);
        }

        void IList.Insert(int index, Object value)
        {
            _innerList.Insert(index, value);
        }

        void IList.Remove(Object obj)
        {
            _innerList.Remove(obj);
        }

        Object IList.this[int index]
        {
            get { return _innerList[index]; }
            set { _innerList[index] = value; }
        }
        #endregion
    }
}
