/*
 * Wraps an ArrayList to give a list of strings with typed Add, Contains, IndexOf, Insert, Remove
 * and indexer members, while the object-based IList members stay reachable through explicit
 * interface implementation. Each instance member forwards to the private _innerList, so behaviour,
 * index rules and exceptions are those of ArrayList. Adapter, FixedSize, ReadOnly and Synchronized
 * build an instance with the default constructor and then swap its list for an ArrayList wrapper,
 * so the result shares storage with its source, whereas Clone, Repeat and the constructors create
 * new storage.
 */
using System;
using System.Collections;

namespace PrilaZo.LocationDbComp01
{
	[Serializable()]
	public class CountryCollection : IList , ICollection , IEnumerable , ICloneable
	{
		#region Wrapper_Code
		/// <summary>
		/// The only field, and so the only state serialized; the static factories, Clone and
		/// GetRange replace it rather than fill it.
		/// </summary>
		private ArrayList _innerList;

		/// <summary>
		/// The result views the given IList instead of copying it, so items added through either
		/// one are seen by both.
		/// </summary>
		public static CountryCollection Adapter(IList list)
		{
			CountryCollection _collection = new CountryCollection();
			_collection._innerList = ArrayList.Adapter(list);
			return _collection;
		}
		/// <summary>
		/// Returns the index the string was stored at, which is the Count before the call; on a
		/// list of three items it returns 3.
		/// </summary>
		public virtual int Add(string value)
		{
			return _innerList.Add(value);
		}
		public virtual void AddRange(ICollection c)
		{
			_innerList.AddRange(c);
		}
		/// <summary>
		/// Only meaningful on a list sorted with the same ordering; a missing value gives the
		/// bitwise complement of its insertion point, so searching "B" in {"A","C"} returns ~1,
		/// that is -2.
		/// </summary>
		public virtual int BinarySearch(string value)
		{
			return _innerList.BinarySearch(value);
		}
		public virtual int BinarySearch(string value,IComparer comparer)
		{
			return _innerList.BinarySearch(value,comparer);
		}
		public virtual int BinarySearch(int index,int count,string value,IComparer comparer)
		{
			return _innerList.BinarySearch(index,count,value,comparer);
		}
		/// <summary>
		/// ArrayList rejects a value below Count with ArgumentOutOfRangeException.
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
		public virtual void Clear()
		{
			_innerList.Clear();
		}
		/// <summary>
		/// The copy gets its own ArrayList, so adding or removing in one collection is not seen by
		/// the other.
		/// </summary>
		public virtual object Clone()
		{
			CountryCollection _collection = new CountryCollection();
			_collection._innerList = (ArrayList)_innerList.Clone();
			return _collection;
		}
		public virtual bool Contains(string item)
		{
			return _innerList.Contains(item);
		}
		public virtual void CopyTo(Array array,int arrayIndex)
		{
			_innerList.CopyTo(array,arrayIndex);
		}
		public virtual void CopyTo(Array array)
		{
			_innerList.CopyTo(array);
		}
		public virtual void CopyTo(int index,Array array,int arrayIndex,int count)
		{
			_innerList.CopyTo(index,array,arrayIndex,count);
		}
		public virtual int Count
		{
			get
			{
				return _innerList.Count;
			}
		}
		/// <summary>
		/// The result wraps the source's storage: values assigned through the indexer reach both,
		/// but Add, Insert and Remove on it throw NotSupportedException.
		/// </summary>
		public static CountryCollection FixedSize(CountryCollection list)
		{
			CountryCollection _collection = new CountryCollection();
			_collection._innerList = ArrayList.FixedSize(list._innerList);
			return _collection;
		}
		public static IList FixedSize(IList list)
		{
			return ArrayList.FixedSize(list);
		}
		public virtual IEnumerator GetEnumerator()
		{
			return _innerList.GetEnumerator();
		}
		public virtual IEnumerator GetEnumerator(int index,int count)
		{
			return _innerList.GetEnumerator(index,count);
		}
		/// <summary>
		/// The returned collection is a view on that range of this list, not a copy; changing this
		/// list's size afterwards makes the view unusable.
		/// </summary>
		public virtual CountryCollection GetRange(int index,int count)
		{
			CountryCollection _collection = new CountryCollection();
			_collection._innerList = _innerList.GetRange(index,count);
			return _collection;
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
		/// <summary>
		/// The getter casts to string, so an element of another type stored through the IList
		/// members throws InvalidCastException here.
		/// </summary>
		public virtual string this[int index]
		{
			get
			{
				return (string)_innerList[index];
			}
			set
			{
				_innerList[index] = value;
			}
		}
		public virtual int IndexOf(string value)
		{
			return _innerList.IndexOf(value);
		}
		public virtual int IndexOf(string value,int startIndex)
		{
			return _innerList.IndexOf(value,startIndex);
		}
		public virtual int IndexOf(string value,int startIndex,int count)
		{
			return _innerList.IndexOf(value,startIndex,count);
		}
		public virtual void Insert(int index,string value)
		{
			_innerList.Insert(index,value);
		}
		public virtual void InsertRange(int index,ICollection c)
		{
			_innerList.InsertRange(index,c);
		}
		public virtual int LastIndexOf(string value)
		{
			return _innerList.LastIndexOf(value);
		}
		public virtual int LastIndexOf(string value,int startIndex)
		{
			return _innerList.LastIndexOf(value,startIndex);
		}
		public virtual int LastIndexOf(string value,int startIndex,int count)
		{
			return _innerList.LastIndexOf(value,startIndex,count);
		}
		/// <summary>
		/// Like FixedSize, the result wraps the source list; it shows later changes made through
		/// the source but refuses any change made through itself.
		/// </summary>
		public static CountryCollection ReadOnly(CountryCollection list)
		{
			CountryCollection _collection = new CountryCollection();
			_collection._innerList = ArrayList.ReadOnly(list._innerList);
			return _collection;
		}
		public static IList ReadOnly(IList list)
		{
			return ArrayList.ReadOnly(list);
		}
		public virtual void Remove(string obj)
		{
			_innerList.Remove(obj);
		}
		public virtual void RemoveAt(int index)
		{
			_innerList.RemoveAt(index);
		}
		public virtual void RemoveRange(int index,int count)
		{
			_innerList.RemoveRange(index,count);
		}
		/// <summary>
		/// Fills a new list with count references to the one value; count 3 with "X" gives
		/// {"X","X","X"}.
		/// </summary>
		public static CountryCollection Repeat(string value,int count)
		{
			CountryCollection _collection = new CountryCollection();
			_collection._innerList = ArrayList.Repeat(value,count);
			return _collection;
		}
		public virtual void Reverse()
		{
			_innerList.Reverse();
		}
		public virtual void Reverse(int index,int count)
		{
			_innerList.Reverse(index,count);
		}
		public virtual void SetRange(int index,ICollection c)
		{
			_innerList.SetRange(index,c);
		}
		/// <summary>
		/// Uses the default comparer, so the order follows each string's culture-sensitive
		/// CompareTo.
		/// </summary>
		public virtual void Sort()
		{
			_innerList.Sort();
		}
		public virtual void Sort(IComparer comparer)
		{
			_innerList.Sort(comparer);
		}
		public virtual void Sort(int index,int count,IComparer comparer)
		{
			_innerList.Sort(index,count,comparer);
		}
		/// <summary>
		/// Only calls made through the returned instance lock on the source's SyncRoot; the source
		/// itself stays unsynchronized.
		/// </summary>
		public static CountryCollection Synchronized(CountryCollection list)
		{
			CountryCollection _collection = new CountryCollection();
			_collection._innerList = ArrayList.Synchronized(list._innerList);
			return _collection;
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
		/// <summary>
		/// These explicit members accept any object, so code using the collection as an IList can
		/// store non-strings that the typed members then fail to read.
		/// </summary>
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
		void System.Collections.IList.Insert(int index,object value)
		{
			_innerList.Insert(index,value);
		}
		void System.Collections.IList.Remove(object obj)
		{
			_innerList.Remove(obj);
		}
		public object SyncRoot
		{
			get
			{
				return _innerList.SyncRoot;
			}
		}
		public CountryCollection()
		{
			_innerList = new ArrayList();
		}
		public CountryCollection(ICollection c)
		{
			_innerList = new ArrayList(c);
		}
		public CountryCollection(int capacity)
		{
			_innerList = new ArrayList(capacity);
		}
		#endregion
	} //class
}//Namespace
