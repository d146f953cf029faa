/*
 * Keeps RegionCountries objects in a private ArrayList and offers typed list members for them,
 * with the object-based IList members implemented explicitly. Each member delegates to _innerList,
 * so indexes, growth and exceptions follow ArrayList. RegionCountries neither overrides Equals nor
 * implements IComparable, so lookups match by reference and ordering needs an IComparer. Adapter,
 * FixedSize, ReadOnly and Synchronized wrap existing storage; Clone copies the list but shares the
 * RegionCountries objects.
 */
using System;
using System.Collections;
namespace PrilaZo.LocationDbComp01 {
	[Serializable()]	
	public class RegionCountriesCollection : IList , ICollection , IEnumerable , ICloneable
	{

		#region Wrapper_Code
		/// <summary>
		/// The only field, replaced rather than filled by the static factories, Clone and GetRange.
		/// </summary>
		private ArrayList _innerList;

		public static RegionCountriesCollection Adapter(IList list)
		{
			RegionCountriesCollection _collection = new RegionCountriesCollection();
			_collection._innerList = ArrayList.Adapter(list);
			return _collection;
		}
		/// <summary>
		/// Returns the new item's index, the previous Count; adding the same object twice gives two
		/// entries.
		/// </summary>
		public virtual int Add(RegionCountries value)
		{
			return _innerList.Add(value);
		}
		public virtual void AddRange(ICollection c)
		{
			_innerList.AddRange(c);
		}
		/// <summary>
		/// The items implement no IComparable, so on a non-empty list this overload throws; the
		/// overloads taking an IComparer work once the list is sorted by that comparer.
		/// </summary>
		public virtual int BinarySearch(RegionCountries value)
		{
			return _innerList.BinarySearch(value);
		}
		public virtual int BinarySearch(RegionCountries value,IComparer comparer)
		{
			return _innerList.BinarySearch(value,comparer);
		}
		public virtual int BinarySearch(int index,int count,RegionCountries value,IComparer comparer)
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
		/// The new list holds the same RegionCountries objects, so a country added to one item's
		/// Countries shows up through both collections.
		/// </summary>
		public virtual object Clone()
		{
			RegionCountriesCollection _collection = new RegionCountriesCollection();
			_collection._innerList = (ArrayList)_innerList.Clone();
			return _collection;
		}
		/// <summary>
		/// Matches by reference: a different object with the same region name is not found.
		/// </summary>
		public virtual bool Contains(RegionCountries item)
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
		public static RegionCountriesCollection FixedSize(RegionCountriesCollection list)
		{
			RegionCountriesCollection _collection = new RegionCountriesCollection();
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
		/// A view on the original items, not a copy; resizing this list afterwards makes the view
		/// unusable.
		/// </summary>
		public virtual RegionCountriesCollection GetRange(int index,int count)
		{
			RegionCountriesCollection _collection = new RegionCountriesCollection();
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
		/// The getter casts, so any other object stored through IList throws InvalidCastException
		/// here.
		/// </summary>
		public virtual RegionCountries this[int index]
		{
			get
			{
				return (RegionCountries)_innerList[index];
			}
			set
			{
				_innerList[index] = value;
			}
		}
		/// <summary>
		/// Same reference match as Contains; returns -1 when the object is absent.
		/// </summary>
		public virtual int IndexOf(RegionCountries value)
		{
			return _innerList.IndexOf(value);
		}
		public virtual int IndexOf(RegionCountries value,int startIndex)
		{
			return _innerList.IndexOf(value,startIndex);
		}
		public virtual int IndexOf(RegionCountries value,int startIndex,int count)
		{
			return _innerList.IndexOf(value,startIndex,count);
		}
		public virtual void Insert(int index,RegionCountries value)
		{
			_innerList.Insert(index,value);
		}
		public virtual void InsertRange(int index,ICollection c)
		{
			_innerList.InsertRange(index,c);
		}
		public virtual int LastIndexOf(RegionCountries value)
		{
			return _innerList.LastIndexOf(value);
		}
		public virtual int LastIndexOf(RegionCountries value,int startIndex)
		{
			return _innerList.LastIndexOf(value,startIndex);
		}
		public virtual int LastIndexOf(RegionCountries value,int startIndex,int count)
		{
			return _innerList.LastIndexOf(value,startIndex,count);
		}
		public static RegionCountriesCollection ReadOnly(RegionCountriesCollection list)
		{
			RegionCountriesCollection _collection = new RegionCountriesCollection();
			_collection._innerList = ArrayList.ReadOnly(list._innerList);
			return _collection;
		}
		public static IList ReadOnly(IList list)
		{
			return ArrayList.ReadOnly(list);
		}
		/// <summary>
		/// Removes only the first occurrence of that exact object; an absent object leaves the list
		/// unchanged.
		/// </summary>
		public virtual void Remove(RegionCountries obj)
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
		/// All count entries are one and the same object, so changing one entry's Countries changes
		/// them all.
		/// </summary>
		public static RegionCountriesCollection Repeat(RegionCountries value,int count)
		{
			RegionCountriesCollection _collection = new RegionCountriesCollection();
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
		/// Needs comparisons the items cannot provide, so it throws once two or more items are
		/// present; Sort(IComparer) avoids that.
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
		public static RegionCountriesCollection Synchronized(RegionCountriesCollection list)
		{
			RegionCountriesCollection _collection = new RegionCountriesCollection();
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
		/// Accepts any object, so items of another type can enter through IList and then break the
		/// typed indexer.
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
		public RegionCountriesCollection()
		{
			_innerList = new ArrayList();
		}
		public RegionCountriesCollection(ICollection c)
		{
			_innerList = new ArrayList(c);
		}
		public RegionCountriesCollection(int capacity)
		{
			_innerList = new ArrayList(capacity);
		}
		#endregion
	}//class
}//Namespace
