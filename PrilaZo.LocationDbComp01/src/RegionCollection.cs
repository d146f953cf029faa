/*
 * Provides a string list over a private ArrayList, with typed members for strings and the
 * object-based IList members kept behind explicit interface implementation. Every member hands its
 * call to _innerList, so ArrayList decides indexes, growth and exceptions. Adapter, FixedSize,
 * ReadOnly and Synchronized return instances whose list wraps the source's storage instead of
 * copying it, while Clone, Repeat and the constructors create new storage.
 */
using System;
using System.Collections;
namespace PrilaZo.LocationDbComp01 {
	[Serializable()]
	public class RegionCollection : IList , ICollection , IEnumerable , ICloneable
	{
		#region Wrapper_Code
		/// <summary>
		/// The sole field and so the only serialized state; the factories and Clone overwrite the
		/// list the default constructor created.
		/// </summary>
		private ArrayList _innerList;

		public static RegionCollection Adapter(IList list)
		{
			RegionCollection _collection = new RegionCollection();
			_collection._innerList = ArrayList.Adapter(list);
			return _collection;
		}
		/// <summary>
		/// The returned index equals Count before the call, e.g. 0 for the first region added.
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
		/// Needs the list already sorted by the same ordering; a missing value gives a negative
		/// number whose complement is its insertion point, so "B" in {"A","C"} gives -2.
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
		/// The new object has its own ArrayList, so later additions or removals on either side are
		/// not seen by the other.
		/// </summary>
		public virtual object Clone()
		{
			RegionCollection _collection = new RegionCollection();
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
		/// Wraps the source's ArrayList: assignments through the indexer reach both, but any call
		/// that changes the size throws NotSupportedException.
		/// </summary>
		public static RegionCollection FixedSize(RegionCollection list)
		{
			RegionCollection _collection = new RegionCollection();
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
		/// Returns a view over positions index to index+count-1 of this list; changing this list's
		/// size later leaves the view unusable.
		/// </summary>
		public virtual RegionCollection GetRange(int index,int count)
		{
			RegionCollection _collection = new RegionCollection();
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
		/// The getter casts to string, so anything else stored through the explicit IList members
		/// throws InvalidCastException here.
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
		/// The wrapper sees later changes made to the source but refuses any change made through
		/// itself.
		/// </summary>
		public static RegionCollection ReadOnly(RegionCollection list)
		{
			RegionCollection _collection = new RegionCollection();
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
		public static RegionCollection Repeat(string value,int count)
		{
			RegionCollection _collection = new RegionCollection();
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
		/// Locking on the source's SyncRoot applies only to calls through the returned instance.
		/// </summary>
		public static RegionCollection Synchronized(RegionCollection list)
		{
			RegionCollection _collection = new RegionCollection();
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
		/// <summary>
		/// Accepts any object, so values put in through IList bypass the string typing of the
		/// public members.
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
		public RegionCollection()
		{
			_innerList = new ArrayList();
		}
		public RegionCollection(ICollection c)
		{
			_innerList = new ArrayList(c);
		}
		/// <summary>
		/// Capacity only presizes storage; Count still starts at 0.
		/// </summary>
		public RegionCollection(int capacity)
		{
			_innerList = new ArrayList(capacity);
		}
		#endregion
	}//class
}//namespace
