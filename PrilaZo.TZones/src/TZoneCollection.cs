/*
 * Keeps TZone items in a private ArrayList and passes each typed or IList call on to it unchanged.
 * Cloning, ranges and the static wrappers create a new TZoneCollection around another ArrayList,
 * which may share storage with the source. Lookups such as Contains, IndexOf and Remove use
 * ArrayList equality, and TZone has no Equals override, so they find only the identical instance.
 */
using System;
using System.Collections;
using System.ComponentModel;

namespace PrilaZo.TZones
{
    [Serializable]
    public class TZoneCollection : IList, ICloneable
    {
        /// <summary>
        /// Sole storage; Adapter, FixedSize, ReadOnly, Synchronized, GetRange and Clone point it at
        /// another ArrayList or a wrapper.
        /// </summary>
        private ArrayList _innerList;

        //----------------------------------------------------
        #region // CONSTRUCTORS
        public TZoneCollection()
        {
            _innerList = new ArrayList();
        }

        public TZoneCollection(ICollection c)
        {
            // The new list holds the same TZone references as c.
            _innerList = new ArrayList(c);
        }

        public TZoneCollection(int capacity)
        {
            _innerList = new ArrayList(capacity);
        }
        #endregion////--------------------------------------
        #region // PROPERTIES
        public int Capacity
        {
            get
            {
                return _innerList.Capacity;
            }
            set
            {
                // A capacity smaller than Count makes ArrayList throw ArgumentOutOfRangeException.
                _innerList.Capacity = value;
            }
        }
        
        public virtual int Count
        {
            get
            {
                return _innerList.Count;
            }
        }
        
        public bool IsFixedSize
        {
            get
            {
                return _innerList.IsFixedSize;
            }
        }
        
        public bool IsReadOnly
        {
            get
            {
                return _innerList.IsReadOnly;
            }
        }
        
        public bool IsSynchronized
        {
            get
            {
                return _innerList.IsSynchronized;
            }
        }
        
        public virtual TZone this[int index]
        {
            get
            {
                // Throws InvalidCastException when a non-TZone object was put in through the IList
                // members.
                return (TZone)_innerList[index];
            }
            set
            {
                _innerList[index] = value;
            }
        }
        
        public object SyncRoot
        {
            get
            {
                return _innerList.SyncRoot;
            }
        }
        #endregion ////----------------------------------------

        #region // STATIC METHODS
        public static TZoneCollection Adapter(IList list)
        {
            TZoneCollection tmp = new TZoneCollection ();
            // Builds no copy; the collection reads and writes straight through list.
            tmp._innerList = ArrayList.Adapter(list);
            return tmp;
        }
        #endregion ////----------------------------------------

        #region // METHODS
        public virtual int Add(TZone value)
        {

            return _innerList.Add(value);
        }
        
        public virtual void AddRange(ICollection c)
        {

            _innerList.AddRange(c);
        }
        
        public virtual int BinarySearch(TZone value)
        {
            // The default comparer needs IComparable items, and TZone has none, so pass a
            // comparer, and search only a list sorted with that same comparer.
            return _innerList.BinarySearch(value);
        }
        
        public virtual int BinarySearch(TZone value, IComparer comparer)
        {
            return _innerList.BinarySearch(value, comparer);
        }
        
        public virtual int BinarySearch(int index, int count, TZone value, IComparer comparer)
        {
            return _innerList.BinarySearch(index, count, value, comparer);
        }
        
        public virtual void Clear()
        {
            _innerList.Clear();
        }
        
        public virtual object Clone()
        {
            TZoneCollection tmp = new TZoneCollection ();
            // Shallow: the new list refers to the same TZone objects; TZone.Copy gives independent
            // ones.
            tmp._innerList = (ArrayList)_innerList.Clone();
            return tmp;
        }
        
        public virtual bool Contains(TZone item)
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
        
        public static TZoneCollection FixedSize(TZoneCollection list)
        {
            TZoneCollection tmp = new TZoneCollection ();
            // Same items as the source; adding or removing throws NotSupportedException, replacing
            // through the indexer is still allowed.
            tmp._innerList = ArrayList.FixedSize(list._innerList);
            return tmp;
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
        
        public virtual TZoneCollection GetRange(int index, int count)
        {
            TZoneCollection tmp = new TZoneCollection ();
            // A view over this list, not a copy; structural changes to this list afterwards make
            // it throw InvalidOperationException.
            tmp._innerList = _innerList.GetRange(index, count);
            return tmp;
        }
        
        public virtual int IndexOf(TZone value)
        {
            return _innerList.IndexOf(value);
        }
        
        public virtual int IndexOf(TZone value, int startIndex)
        {
            return _innerList.IndexOf(value, startIndex);
        }
        
        public virtual int IndexOf(TZone value, int startIndex, int count)
        {
            return _innerList.IndexOf(value, startIndex, count);
        }
        
        public virtual void Insert(int index, TZone value)
        {
            _innerList.Insert(index, value);
        }
        
        public virtual void InsertRange(int index, ICollection c)
        {

            _innerList.InsertRange(index, c);
        }

        public virtual int LastIndexOf(TZone value)
        {
            return _innerList.LastIndexOf(value);
        }
        
        public virtual int LastIndexOf(TZone value, int startIndex)
        {
            return _innerList.LastIndexOf(value, startIndex);
        }
        
        public virtual int LastIndexOf(TZone value, int startIndex, int count)
        {
            return _innerList.LastIndexOf(value, startIndex, count);
        }
        
        public static TZoneCollection ReadOnly(TZoneCollection list)
        {

            TZoneCollection tmp = new TZoneCollection ();
            // Rejects every change with NotSupportedException while still showing later changes
            // made through the source.
            tmp._innerList = ArrayList.ReadOnly(list._innerList);
            return tmp;
        }
        
        public static IList ReadOnly(IList list)
        {
            return ArrayList.ReadOnly(list);
        }
        
        public virtual void Remove(TZone obj)
        {
            // Only the first reference-equal TZone is removed; if none is found, nothing happens.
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
        
        public static TZoneCollection Repeat(TZone value, int count)
        {
            TZoneCollection tmp = new TZoneCollection ();
            // Every slot holds the same TZone reference.
            tmp._innerList = ArrayList.Repeat(value, count);
            return tmp;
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
        
        public virtual void Sort()
        {
            // With more than one item this needs a comparer, as TZone has no IComparable.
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
        
        public static TZoneCollection Synchronized(TZoneCollection list)
        {
            TZoneCollection tmp = new TZoneCollection();
            // Single calls lock SyncRoot; callers must lock SyncRoot themselves while enumerating.
            tmp._innerList = ArrayList.Synchronized(list._innerList);
            return tmp;
        }
        
        public static IList Synchronized(IList list)
        {
            return ArrayList.Synchronized(list);
        }
        
        public virtual object[] ToArray()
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
        #endregion ////----------------------------------------

        #region // EXPLICIT INTERFACE IMPLEMENTATION
        /// <summary>
        /// Stores any object without a type check, so later typed reads can fail.
        /// </summary>
        int IList.Add(object value)
        {

            return _innerList.Add(value);
        }
        
        bool IList.Contains(object item)
        {

            return _innerList.Contains(item);
        }
        
        int IList.IndexOf(object value)
        {

            return _innerList.IndexOf(value);
        }
        
        void IList.Insert(int index, object value)
        {

            _innerList.Insert(index, value);
        }
        
        void IList.Remove(object obj)
        {

            _innerList.Remove(obj);
        }
        
        object IList.this[int index]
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
        #endregion ////----------------------------------------
    }
}
