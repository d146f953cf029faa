/*
 * Keeps LocationData items in a private ArrayList and forwards the list operations to it. It adds
 * lookups by the region, country and location key, plus a swap of two items. Clone, GetRange,
 * Adapter and the static wrappers build a new collection around a different inner ArrayList, so
 * the result may share items or storage with its source. Only Find, FindObj and ExchangeItems
 * match by key. Contains, IndexOf and Remove use ArrayList equality, which for LocationData (no
 * Equals override) means the same reference.
 */
using System;
using System.Collections;
using System.ComponentModel;

namespace PrilaZo.TZones
{
    [Serializable]
    public class LocationDataCollection : IList, ICloneable
    {
        /// <summary>
        /// All items live here; Adapter, FixedSize, ReadOnly, Synchronized, GetRange and Clone
        /// replace it with another ArrayList or a wrapper.
        /// </summary>
        private ArrayList _innerList;

        //----------------------------------------------------
        #region // CONSTRUCTORS
        public LocationDataCollection()
        {
            _innerList = new ArrayList();
        }

        public LocationDataCollection(ICollection c)
        {
            // Copies the element references of c into a new list; the LocationData objects
            // themselves are shared.
            _innerList = new ArrayList(c);
        }

        public LocationDataCollection(int capacity)
        {
            _innerList = new ArrayList(capacity);
        }
        #endregion////--------------------------------------

        /// <summary>
        /// Returns the index of the first item whose Region, Country and Location equal those of
        /// locData, or -1; ShortLocationName, zone and offset play no part.
        /// </summary>
        public int Find(LocationData locData)
        {
            int index=0;
            foreach(LocationData ld in this)
            {
                if(ld.Region==locData.Region && ld.Country==locData.Country && ld.Location==locData.Location)
                    return index;
                
                index += 1;
            }
            
            return -1;
        }
        
        /// <summary>
        /// Same key match as Find(LocationData), with the three strings passed separately; strings
        /// compare by value.
        /// </summary>
        public int Find(string region, string country, string location)
        {
            int index=0;
            foreach(LocationData ld in this)
            {
                if(ld.Region==region && ld.Country==country && ld.Location==location)
                    return index;
                
                index += 1;
            }
            
            return -1;
        }
        
        public LocationData FindObj(string region, string country, string location)
        {
            int i=Find(region, country, location);
            // Null means no item has that key.
            if(i==-1) return null;
            else return this[i];
        }
        
        /// <summary>
        /// Swaps the positions of the items keyed like lda01 and lda02, writing the passed objects
        /// into those slots.
        /// </summary>
        public void ExchangeItems(LocationData lda01, LocationData lda02)
        {
            int i01=Find(lda01);
            int i02=Find(lda02);
            
            // Equal indexes cover both arguments sharing a key and both being absent; in either
            // case nothing changes and nothing is thrown.
            if(i01==i02) return;
            
            if(i01==-1 || i02==-1)
                throw new ApplicationException("LocationDataCollection : ExChangeItems() : An item does not exist in the collection");
            
            // Remove-then-insert at one index leaves all other indexes unchanged. E.g. i01 0 and
            // i02 3: lda02 goes to 0 while its old entry stays at 3, and the next two steps
            // replace that entry with lda01.
            RemoveAt(i01);
            Insert(i01, lda02);
            
            RemoveAt(i02);
            Insert(i02, lda01);
        }

        /// <summary>
        /// Removes each given item by reference; an item not in the list is skipped silently.
        /// </summary>
        public void RemoveDatas(LocationData[] locDatas)
        {
            if(locDatas.Length==0) return;

            // Compares only the array length with Count, before anything is removed.
            if(locDatas.Length>Count)
                throw new ApplicationException("LocationDataCollection::RemoveDatas : There are more Items to remove then exist");

            foreach(LocationData ld in locDatas)
                Remove(ld);
        }

        #region // PROPERTIES
        /// <summary>
        /// Setting a value below Count throws ArgumentOutOfRangeException, as ArrayList does.
        /// </summary>
        public int Capacity
        {
            get
            {
                return _innerList.Capacity;
            }
            set
            {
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
        
        public virtual LocationData this[int index]
        {
            get
            {
                // The cast throws InvalidCastException if a non-LocationData object was stored
                // through the IList members.
                return (LocationData)_innerList[index];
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
        /// <summary>
        /// Wraps any IList without copying, so changes through either side show in both.
        /// </summary>
        public static LocationDataCollection Adapter(IList list)
        {
            LocationDataCollection tmp = new LocationDataCollection ();
            tmp._innerList = ArrayList.Adapter(list);
            return tmp;
        }
        #endregion ////----------------------------------------

        #region // METHODS
        public virtual int Add(LocationData value)
        {

            return _innerList.Add(value);
        }
        
        public virtual void AddRange(ICollection c)
        {

            _innerList.AddRange(c);
        }
        
        public virtual int BinarySearch(LocationData value)
        {
            // Without a comparer the items must implement IComparable, which LocationData does
            // not; the list must be sorted by the same comparer used for the search.
            return _innerList.BinarySearch(value);
        }
        
        public virtual int BinarySearch(LocationData value, IComparer comparer)
        {
            return _innerList.BinarySearch(value, comparer);
        }
        
        public virtual int BinarySearch(int index, int count, LocationData value, IComparer comparer)
        {
            return _innerList.BinarySearch(index, count, value, comparer);
        }
        
        public virtual void Clear()
        {
            _innerList.Clear();
        }
        
        /// <summary>
        /// Shallow copy: a new inner list holding the same LocationData references; use
        /// LocationData.Copy per item for independent objects.
        /// </summary>
        public virtual object Clone()
        {
            LocationDataCollection tmp = new LocationDataCollection ();
            tmp._innerList = (ArrayList)_innerList.Clone();
            return tmp;
        }
        
        public virtual bool Contains(LocationData item)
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
        /// Shares the source's items; Add, Insert and Remove throw NotSupportedException, while
        /// replacing an item through the indexer still works.
        /// </summary>
        public static LocationDataCollection FixedSize(LocationDataCollection list)
        {
            LocationDataCollection tmp = new LocationDataCollection ();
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
        
        /// <summary>
        /// ArrayList.GetRange returns a view, so edits through the result change this list;
        /// structural changes to this list make the view throw InvalidOperationException.
        /// </summary>
        public virtual LocationDataCollection GetRange(int index, int count)
        {
            LocationDataCollection tmp = new LocationDataCollection ();
            tmp._innerList = _innerList.GetRange(index, count);
            return tmp;
        }
        
        public virtual int IndexOf(LocationData value)
        {
            return _innerList.IndexOf(value);
        }
        
        public virtual int IndexOf(LocationData value, int startIndex)
        {
            return _innerList.IndexOf(value, startIndex);
        }
        
        public virtual int IndexOf(LocationData value, int startIndex, int count)
        {
            return _innerList.IndexOf(value, startIndex, count);
        }
        
        public virtual void Insert(int index, LocationData value)
        {
            _innerList.Insert(index, value);
        }
        
        public virtual void InsertRange(int index, ICollection c)
        {

            _innerList.InsertRange(index, c);
        }

        public virtual int LastIndexOf(LocationData value)
        {
            return _innerList.LastIndexOf(value);
        }
        
        public virtual int LastIndexOf(LocationData value, int startIndex)
        {
            return _innerList.LastIndexOf(value, startIndex);
        }
        
        public virtual int LastIndexOf(LocationData value, int startIndex, int count)
        {
            return _innerList.LastIndexOf(value, startIndex, count);
        }
        
        /// <summary>
        /// A live read-only view: every change throws NotSupportedException, but changes made to
        /// the source still show.
        /// </summary>
        public static LocationDataCollection ReadOnly(LocationDataCollection list)
        {

            LocationDataCollection tmp = new LocationDataCollection ();
            tmp._innerList = ArrayList.ReadOnly(list._innerList);
            return tmp;
        }
        
        public static IList ReadOnly(IList list)
        {
            return ArrayList.ReadOnly(list);
        }
        
        public virtual void Remove(LocationData obj)
        {
            // Removes only the first reference-equal item; does nothing when none is found.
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
        /// Fills the collection with the same LocationData reference count times.
        /// </summary>
        public static LocationDataCollection Repeat(LocationData value, int count)
        {
            LocationDataCollection tmp = new LocationDataCollection ();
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
            // Needs a comparer for more than one item, for the same reason as BinarySearch without
            // one.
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
        /// Each single call locks the shared SyncRoot; enumerating still needs the caller to lock
        /// SyncRoot.
        /// </summary>
        public static LocationDataCollection Synchronized(LocationDataCollection list)
        {
            LocationDataCollection tmp = new LocationDataCollection();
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
        /// The IList members take any object without a type check; the typed indexer and the
        /// foreach loops in Find then fail on such items.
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
