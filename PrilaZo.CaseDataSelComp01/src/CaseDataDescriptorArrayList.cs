/*
 * Wraps an ArrayList so CaseDataDescriptor items are read and written through typed members, while
 * the class also serves as a plain IList and as ICaseDataDescriptors. Nearly every member forwards
 * straight to _innerList, so ArrayList's rules on index ranges, exceptions and null elements apply
 * unchanged. The static factories, Clone and GetRange build a new wrapper and swap its inner list
 * for a wrapped, viewed or copied ArrayList, so several wrappers may share one store. The name
 * indexer is the one member with its own logic.
 */
using System; 
using System.Collections;

namespace  PrilaZo.CaseDataSelComp01
{
	[Serializable()]
        internal class CaseDataDescriptorArrayList : IList, ICloneable, ICaseDataDescriptors
    {
        /// <summary>
        /// Single backing store; wrappers made by Adapter, FixedSize, ReadOnly, Synchronized and
        /// GetRange point this at a wrapper or view rather than a list of their own.
        /// </summary>
        private ArrayList _innerList;

        public CaseDataDescriptorArrayList()
        {
            _innerList = new ArrayList();
        }

        /// <summary>
        /// Copies the elements of c in enumeration order without checking their type.
        /// </summary>
        public CaseDataDescriptorArrayList(ICollection c)
        {
            _innerList = new ArrayList(c);
        }

        public CaseDataDescriptorArrayList(int capacity)
        {
            _innerList = new ArrayList(capacity);
        }

        /// <summary>
        /// Setting a value below Count throws ArgumentOutOfRangeException from ArrayList.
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
            get { return _innerList.IsFixedSize; ; }
        }

        public bool IsReadOnly
        {
            get { return _innerList.IsReadOnly; ; }
        }

        public bool IsSynchronized
        {
            get { return _innerList.IsSynchronized; ; }
        }

        public virtual CaseDataDescriptor this[int index]
        {
            // The cast throws InvalidCastException if a non-descriptor reached the list through
            // the untyped IList members.
            get { return (CaseDataDescriptor)_innerList[index]; }
            set { _innerList[index] = value; }
        }

        /// <summary>
        /// Linear scan that returns the first descriptor whose Name equals name by ordinal,
        /// case-sensitive comparison, or null when none matches; with the built catalogue,
        /// this["Simple"] returns the fourth entry.
        /// </summary>
        public virtual CaseDataDescriptor this[string name]
        {
            get
            {
				foreach (CaseDataDescriptor p in this)
					if (p.Name == name)
						return p;
				return null;
            }
        }

        public object SyncRoot
        {
            get { return _innerList.SyncRoot; ; }
        }

        /// <summary>
        /// The result wraps list instead of copying it, so changes made through either one are seen
        /// by the other.
        /// </summary>
        public static CaseDataDescriptorArrayList Adapter(IList list)
        {
            CaseDataDescriptorArrayList sal = new CaseDataDescriptorArrayList();
            sal._innerList = ArrayList.Adapter(list);
            return sal;
        }

        /// <summary>
        /// Returns the index of the new item, which equals Count before the call; duplicates and
        /// null are accepted.
        /// </summary>
        public virtual int Add(CaseDataDescriptor value)
        {
            return _innerList.Add(value);
        }

        public virtual void AddRange(ICollection c)
        {
            _innerList.AddRange(c);
        }

        /// <summary>
        /// Gives a meaningful answer only when the list is sorted by the same ordering; without a
        /// comparer each compared element must implement IComparable, and a miss returns the
        /// bitwise complement of the insertion point.
        /// </summary>
        public virtual int BinarySearch(CaseDataDescriptor value)
        {
            return _innerList.BinarySearch(value);
        }

        public virtual int BinarySearch(CaseDataDescriptor value,
          IComparer comparer)
        {
            return _innerList.BinarySearch(value, comparer);
        }

        public virtual int BinarySearch(int index, int count, CaseDataDescriptor value,
           IComparer comparer)
        {
            return _innerList.BinarySearch(index, count, value, comparer);
        }

        public virtual void Clear()
        {
            _innerList.Clear();
        }

        /// <summary>
        /// Shallow copy: the new list has its own storage but holds the same descriptor objects.
        /// </summary>
        public virtual object Clone()
        {
            CaseDataDescriptorArrayList sal = new CaseDataDescriptorArrayList();
            sal._innerList = (ArrayList)_innerList.Clone();
            return sal;
        }

        public virtual bool Contains(CaseDataDescriptor item)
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

        public virtual void CopyTo(int index, Array array, int arrayIndex,
          int count)
        {
            _innerList.CopyTo(index, array, arrayIndex, count);
        }

        /// <summary>
        /// Shares the storage of list, so replacing an element shows in both, while adding or
        /// removing through the result throws NotSupportedException.
        /// </summary>
        public static CaseDataDescriptorArrayList FixedSize(CaseDataDescriptorArrayList list)
        {
            CaseDataDescriptorArrayList sal = new CaseDataDescriptorArrayList();
            sal._innerList = ArrayList.FixedSize(list._innerList);
            return sal;
        }

        /// <summary>
        /// Untyped counterpart that returns a plain IList wrapper without this class's typed
        /// members.
        /// </summary>
        public static IList FixedSize(IList list)
        {
            return (ArrayList.FixedSize(list));
        }

        /// <summary>
        /// The enumerator throws InvalidOperationException on its next move once the list has been
        /// changed.
        /// </summary>
        public virtual IEnumerator GetEnumerator()
        {
            return _innerList.GetEnumerator();
        }

        public virtual IEnumerator GetEnumerator(int index, int count)
        {
            return _innerList.GetEnumerator(index, count);
        }

        /// <summary>
        /// ArrayList.GetRange returns a view, not a copy: writes through the result reach this
        /// list, and structural changes to this list make the view unusable.
        /// </summary>
        public virtual CaseDataDescriptorArrayList GetRange(int index,
          int count)
        {
            CaseDataDescriptorArrayList sal = new CaseDataDescriptorArrayList();
            sal._innerList = _innerList.GetRange(index, count);
            return sal;
        }

        /// <summary>
        /// Matches by Equals; CaseDataDescriptor does not override it, so only the same object
        /// instance is found, not one with an equal name.
        /// </summary>
        public virtual int IndexOf(CaseDataDescriptor value)
        {
            return _innerList.IndexOf(value);
        }

        public virtual int IndexOf(CaseDataDescriptor value, int startIndex)
        {
            return _innerList.IndexOf(value, startIndex);
        }

        public virtual int IndexOf(CaseDataDescriptor value,
          int startIndex, int count)
        {
            return _innerList.IndexOf(value, startIndex, count);
        }

        public virtual void Insert(int index, CaseDataDescriptor value)
        {
            _innerList.Insert(index, value);
        }

        public virtual void InsertRange(int index, ICollection c)
        {
            _innerList.InsertRange(index, c);
        }

        public virtual int LastIndexOf(CaseDataDescriptor value)
        {
            return _innerList.LastIndexOf(value);
        }

        public virtual int LastIndexOf(CaseDataDescriptor value,
          int startIndex)
        {
            return _innerList.LastIndexOf(value, startIndex);
        }

        public virtual int LastIndexOf(CaseDataDescriptor value,
          int startIndex, int count)
        {
            return _innerList.LastIndexOf(value, startIndex, count);
        }

        /// <summary>
        /// Blocks changes through the result only; the source list stays writable and its changes
        /// show through the wrapper.
        /// </summary>
        public static CaseDataDescriptorArrayList ReadOnly(CaseDataDescriptorArrayList list)
        {
            CaseDataDescriptorArrayList sal = new CaseDataDescriptorArrayList();
            sal._innerList = ArrayList.ReadOnly(list._innerList);
            return sal;
        }

        public static IList ReadOnly(IList list)
        {
            return (ArrayList.ReadOnly(list));
        }

        public virtual void Remove(CaseDataDescriptor obj)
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
        /// Fills count slots with the same descriptor reference; a negative count throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static CaseDataDescriptorArrayList Repeat(CaseDataDescriptor value, int count)
        {
            CaseDataDescriptorArrayList sal = new CaseDataDescriptorArrayList();
            sal._innerList = ArrayList.Repeat(value, count);
            return sal;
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
        /// Each single call locks SyncRoot, but enumerating still needs an explicit lock on
        /// SyncRoot to stay consistent.
        /// </summary>
        public static CaseDataDescriptorArrayList Synchronized(CaseDataDescriptorArrayList list)
        {
            CaseDataDescriptorArrayList sal = new CaseDataDescriptorArrayList();
            sal._innerList = ArrayList.Synchronized(list._innerList);
            return sal;
        }

        public static IList Synchronized(IList list)
        {
            return (ArrayList.Synchronized(list));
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

        /// <summary>
        /// The untyped members accept any object, so values added here or through the object
        /// indexer may later fail the cast in the typed indexer.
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
            get { return _innerList[index]; }
            set { _innerList[index] = value; }
        }
    }
}
