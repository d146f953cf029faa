/*
 * A string counterpart of the descriptor list: an ArrayList wrapper offering typed string members,
 * the untyped IList members and the getter-only ICaseDataMaterialStrings view. Members forward to
 * _innerList, and the factory methods, Clone and GetRange replace the new wrapper's inner list, so
 * wrappers can share storage. A descriptor keeps its material names here, and each name's position
 * picks the matching file name in its second list.
 */
using System; 
using System.Collections;

namespace  PrilaZo.CaseDataSelComp01
{
	[Serializable()]
	internal class CaseDataStringArrayList : IList, ICloneable, ICaseDataMaterialStrings
	{
		/// <summary>
		/// Backing store; it may be a wrapper or view created by ArrayList when set by a factory
		/// method or GetRange.
		/// </summary>
		ArrayList _innerList;
		public CaseDataStringArrayList() 
		{
			_innerList = new ArrayList();
		}
		public CaseDataStringArrayList(ICollection c) 
		{
			_innerList = new ArrayList( c );
		}
		public CaseDataStringArrayList(int capacity)
		{
			_innerList = new ArrayList( capacity );
		}

		public int Capacity
		{
			get{ return _innerList.Capacity; }
			set{ _innerList.Capacity = value; }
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

		public virtual string this[int index]
		{
			// Throws InvalidCastException if a non-string entered through the untyped IList
			// members.
			get{ return (string)_innerList[index]; }
			set{ _innerList[index] = value; }
		}
		public object SyncRoot
		{
			get { return _innerList.SyncRoot; ; }
		}

		/// <summary>
		/// Wraps list rather than copying it; edits through either are visible in both.
		/// </summary>
		public static CaseDataStringArrayList Adapter(IList list)
		{
			CaseDataStringArrayList sal = new CaseDataStringArrayList();
			sal._innerList = ArrayList.Adapter(list);
			return sal;
		}

		/// <summary>
		/// Returns the new index; in a descriptor this index is what links a material name to its
		/// file name, so names must be added in step with the file list.
		/// </summary>
		public virtual int Add(string value)
		{
			return _innerList.Add(value);
		}

		public virtual void AddRange( ICollection c)
		{
			_innerList.AddRange(c);
		}

		/// <summary>
		/// Needs the list sorted in the same order; strings compare culture-sensitively by default,
		/// and a miss returns the complement of the insertion point.
		/// </summary>
		public virtual int BinarySearch(string value)
		{
			return _innerList.BinarySearch(value);
		}	

		public virtual int BinarySearch(string value, IComparer comparer)
		{
			return _innerList.BinarySearch( value, comparer);
		}

		public virtual int BinarySearch(int index, int count, string value, 
			IComparer comparer)
		{
			return _innerList.BinarySearch( index, count, value, comparer);
		}

		public virtual void Clear()
		{
			_innerList.Clear();
		}	
		/// <summary>
		/// Shallow copy of references; strings are immutable, so the copy behaves independently.
		/// </summary>
		public virtual object Clone()
		{
			CaseDataStringArrayList sal = new CaseDataStringArrayList();
			sal._innerList = (ArrayList)_innerList.Clone();
			return sal;
		}

		public virtual bool Contains(string item)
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
			_innerList.CopyTo( index, array, arrayIndex, count);
		}

		public static CaseDataStringArrayList FixedSize( CaseDataStringArrayList list)
		{
			CaseDataStringArrayList sal = new CaseDataStringArrayList();
			sal._innerList = ArrayList.FixedSize(list._innerList);
			return sal;
		}

		public static IList FixedSize(IList list)
		{
			return (  ArrayList.FixedSize(list));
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
		/// Returns a view over this list, not a copy.
		/// </summary>
		public virtual CaseDataStringArrayList GetRange(int index, 
			int count)
		{
			CaseDataStringArrayList sal = new CaseDataStringArrayList();
			sal._innerList =_innerList.GetRange( index, count);
			return sal;
		}

		/// <summary>
		/// Uses string equality, so matching is by content, case-sensitive, first hit wins: for
		/// descriptor "Clo1 Ca1 CaseData 01", IndexOf("Plastic Clo1 Ca1 Cd1") gives 1 and
		/// GetBaseCaseDataFileName returns "case01Plastic.pd1"; the double space in "Alu  Clo1 Ca1
		/// Cd1" must be matched exactly.
		/// </summary>
		public virtual int IndexOf(string value)
		{
			return _innerList.IndexOf(value);
		}

		public virtual int IndexOf(string value, int startIndex)
		{
			return _innerList.IndexOf(value, startIndex);
		}

		public virtual int IndexOf(string value, int startIndex, int count)
		{
			return _innerList.IndexOf(value, startIndex, count);
		}

		/// <summary>
		/// Inserting here without a matching insert in the descriptor's file list would shift the
		/// name-to-file pairing.
		/// </summary>
		public virtual void Insert(int index, string value)
		{
			_innerList.Insert(index, value);
		}

		public virtual void InsertRange(int index, ICollection c)
		{
			_innerList.InsertRange(index, c);
		}
	
		public virtual int LastIndexOf(string value)
		{
			return _innerList.LastIndexOf(value);
		}
		
		public virtual int LastIndexOf(string value,int startIndex)
		{
			return _innerList.LastIndexOf(value, startIndex);
		}

		public virtual int LastIndexOf( string value ,
			int startIndex, int count )
		{
			return _innerList.LastIndexOf( value, startIndex, count);
		}

		/// <summary>
		/// Read-only only through the result; the source list remains writable.
		/// </summary>
		public static CaseDataStringArrayList ReadOnly( CaseDataStringArrayList list)
		{
			CaseDataStringArrayList sal = new CaseDataStringArrayList();
			sal._innerList=  ArrayList.ReadOnly(list._innerList);
			return sal;
		}

		public static IList ReadOnly( IList list)
		{
			return (  ArrayList.ReadOnly(list));
		}

		/// <summary>
		/// Removes only the first matching entry and returns silently when none matches.
		/// </summary>
		public virtual void  Remove(string obj)
		{
			_innerList.Remove( obj);
		}

		public virtual void RemoveAt(int index)
		{
				
			_innerList.RemoveAt(index);
		}

		public virtual void RemoveRange(int index, int count)
		{
			_innerList.RemoveRange( index, count);
		}

		public static CaseDataStringArrayList Repeat( string value ,
			int count)
		{
			CaseDataStringArrayList sal = new CaseDataStringArrayList();
			sal._innerList = ArrayList.Repeat(value,count);
			return sal;
		}

		public virtual void Reverse()
		{
			_innerList.Reverse();
		}

		public virtual void Reverse( int index, int count)
		{
			_innerList.Reverse( index, count);
		}

		public virtual void SetRange( int index, ICollection c)
		{
			_innerList.SetRange( index, c);
		}

		public virtual void Sort() 
		{
			_innerList.Sort();
		}

		public virtual void Sort( IComparer comparer )
		{
			_innerList.Sort(comparer);
		}

		public virtual void Sort( int index, int count, IComparer comparer)
		{
			_innerList.Sort(index, count, comparer);
		}

		/// <summary>
		/// Locks each call on SyncRoot; enumeration still needs an explicit lock.
		/// </summary>
		public static CaseDataStringArrayList Synchronized( CaseDataStringArrayList list)
		{
			CaseDataStringArrayList sal = new CaseDataStringArrayList();
			sal._innerList = ArrayList.Synchronized(list._innerList);
			return sal;
		}

		public static IList Synchronized( IList list)
		{
			return ( ArrayList.Synchronized(list));
		}

		public virtual object[] ToArray() 
		{
			return _innerList.ToArray();
		}
		public virtual Array ToArray( Type type)
		{
			return _innerList.ToArray(type);
		}

		public virtual void TrimToSize()
		{
			_innerList.TrimToSize();
		}
		/// <summary>
		/// Untyped entry points accept any object, bypassing the string typing of Add and the
		/// indexer.
		/// </summary>
		int IList.Add(object value)
		{
			return _innerList.Add(value);
		}

		bool IList.Contains(object item)
		{
			return _innerList.Contains(item);
		}

		int IList.IndexOf(object value )
		{
			return _innerList.IndexOf(value);
		}

		void IList.Insert(int index, object value)
		{
			_innerList.Insert(index,value);
		}

		void IList.Remove(object obj)
		{
			_innerList.Remove(obj);
		}

		object IList.this[int index ]
		{
			get{ return _innerList[index]; }
			set{ _innerList[index] = value; }
		}

	}
}
