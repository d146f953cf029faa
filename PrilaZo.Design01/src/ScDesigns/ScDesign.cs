/*
 * Models a clock skin as serializable data: CombindClockSkins bundles one MainDesign01, a list of
 * ScDesign01 designs and a position number. Each ScDesign01 owns six visual-data objects for the
 * clock and its text parts, copied on construction so the caller's objects stay independent.
 * ScDesignCollection is a typed shell over one ArrayList, and every member forwards to that inner
 * list. CombindClockSkins and ScDesign01 write their fields under fixed string keys and read them
 * back in protected constructors, so a key renamed in one place must be renamed in the other.
 * SkinDescr is a plain descriptor that sorts by position.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;

using PrilaZo.Design01.VisualDatas;
using PrilaZo.ColorSystem;

namespace PrilaZo.Design01.ScDesigns
{
	/// <summary>
	/// Serialized through GetObjectData and the protected constructor below, so only mainDesign,
	/// scDesigns and position reach the stream; any field added later needs a key in both places.
	/// </summary>
	[Serializable]
	public class CombindClockSkins : ISerializable
	{
		/// <summary>
		/// Null until assigned through MainDesign or restored by deserialization.
		/// </summary>
		private MainDesign01 			mainDesign		= null;
		private ScDesignCollection		scDesigns		= null;
		private Version					version			= new Version(1, 0);
		private int						position		= 0;

		public CombindClockSkins()
		{
			// Starts with an empty collection, so ScDesigns is not null after this constructor
			// unless a caller later sets it to null.
			this.scDesigns				= new ScDesignCollection();
		}

		public MainDesign01 MainDesign
		{
			get { 				return this.mainDesign; 					}
			set {		this.mainDesign				= value;				}
		}
		
		public ScDesignCollection ScDesigns
		{
			get { 				return this.scDesigns; 						}
			set {		this.scDesigns				= value;				}
		}

		public int Position
		{
			get { 				return this.position; 						}
			set {		this.position				= value;				}
		}
		/// <summary>
		/// Writes the nested objects as whole object graphs; the formatter serializes MainDesign01
		/// and ScDesignCollection by their own rules, so every object reachable from them must be
		/// of a serializable type.
		/// </summary>
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context) 
		{
			info.AddValue("mainDesign", this.mainDesign);
			info.AddValue("scDesigns", this.scDesigns);
			info.AddValue("position", this.position);
		}
		/// <summary>
		/// Called by the formatter when restoring; the keys and types read here mirror
		/// GetObjectData, and a key missing from the stream makes SerializationInfo throw
		/// SerializationException.
		/// </summary>
		protected CombindClockSkins(SerializationInfo info, StreamingContext context)
		{
			this.mainDesign				= (MainDesign01)info.GetValue("mainDesign", typeof(MainDesign01)); 
			this.scDesigns				= (ScDesignCollection)info.GetValue("scDesigns", typeof(ScDesignCollection));
			this.position				= info.GetInt32("position"); 
		}
	}


	/// <summary>
	/// Only marked Serializable, so the formatter stores every field, including whatever object
	/// sits in visualData; that object's runtime type therefore has to be serializable as well.
	/// </summary>
	[Serializable]
	public class MainDesign01
	{
		private string						skinName						= null;
		private PrilaZo.InterfVd.IVisualData		visualData; 
		
		private int							caseDataDecriptorIndex			= -1;
		private int							caseDataMatrialIndex			= -1;
		
		private Size						closeButtonDist;
		private bool						closeButtonOnBorder;

		private float						baseScale						= 1f;
		private int							cornerWidth						= 0;
		
		/// <summary>
		/// Takes every field from its arguments, so the field initializers above are always
		/// overwritten here; visualData is stored by reference, not copied, so later changes to
		/// that object show through VisualData.
		/// </summary>
		public MainDesign01(string skinName,
							PrilaZo.InterfVd.IVisualData	visualData,
							int caseDataDecriptorIndex, int caseDataMatrialIndex,
							float baseScale, int cornerWidth, 
							Size closeButtonDist, bool closeButtonOnBorder)
		{
			this.skinName						= skinName;
			this.visualData						= visualData;
			

			this.caseDataDecriptorIndex			= caseDataDecriptorIndex;
			this.caseDataMatrialIndex			= caseDataMatrialIndex;

			this.baseScale						= baseScale;
			this.cornerWidth					= cornerWidth;

			this.closeButtonDist				= closeButtonDist;
			this.closeButtonOnBorder			= closeButtonOnBorder;

		}

		/// <summary>
		/// Forwards to the stored visual data's Reset; throws NullReferenceException when
		/// visualData is null.
		/// </summary>
		public void ResetVisualData()
		{
			this.visualData.Reset();
		}


		public PrilaZo.InterfVd.IVisualData		VisualData
		{
			get { return this.visualData; }
			set	{ this.visualData = value; }
		}
		
		public int		CaseDataDecriptorIndex
		{
			get { return caseDataDecriptorIndex; }
			set	{ caseDataDecriptorIndex = value; }
		}
		
		public int		CaseDataMatrialIndex
		{
			get { return caseDataMatrialIndex; }
			set	{ caseDataMatrialIndex = value; }
		}
		
		public float	BaseScale
		{
			get { return baseScale; }
			set	{ baseScale = value; }
		}
		public int		CornerWidth
		{
			get { return cornerWidth; }
			set	{ cornerWidth = value; }
		}

		public string SkinName
		{
			get		{ return this.skinName;}
			set		{ this.skinName = value;}
		}
		public Size CloseButtonDist
		{
			get { return this.closeButtonDist;}
			set { this.closeButtonDist = value;}
		}
		
		public bool CloseButtonOnBorder
		{
			get { return this.closeButtonOnBorder;}
			set { this.closeButtonOnBorder = value;}
		}
		
	}

	/// <summary>
	/// Groups six visual-data objects, one ColorManiVisualData, four TextVisualData and one
	/// ColorVisualData, each exposed through a getter only, so callers can change their contents
	/// but not swap the instances.
	/// </summary>
	[Serializable]
	public class ScDesign01 : ISerializable, IDeserializationCallback
	{
		private string						name							= null;

		private ColorManiVisualData			clockVd;
		private TextVisualData				digiVd;
		private TextVisualData				dateVd;
		private TextVisualData				cityVd;
		private TextVisualData				amPmVd;
		private ColorVisualData				anaVd;

		/// <summary>
		/// Each argument goes through its type's copy constructor, so this design holds its own
		/// instances and later edits to the arguments don't reach it. A null argument fails inside
		/// the copy constructor, which reads fields of its source, and the copies start with no
		/// evUpdateGui listeners.
		/// </summary>
		public ScDesign01(ColorManiVisualData clockVd, 
						TextVisualData digiVd, 
						TextVisualData dateVd, 
						TextVisualData cityVd, 
						TextVisualData amPmVd, 
						ColorVisualData anaVd)
		{
			this.clockVd					= new ColorManiVisualData(clockVd);
			this.digiVd						= new TextVisualData(digiVd);
			this.dateVd						= new TextVisualData(dateVd);
			this.cityVd						= new TextVisualData(cityVd);
			this.amPmVd						= new TextVisualData(amPmVd);
			this.anaVd						= new ColorVisualData(anaVd);

		}
		/// <summary>
		/// Restores each part's defaults through its virtual Reset, e.g. each text part goes back
		/// to Arial, Regular, a black and a red color and no border.
		/// </summary>
		public void Reset()
		{
			clockVd.Reset();
			digiVd.Reset();
			dateVd.Reset();
			cityVd.Reset();
			amPmVd.Reset();
			anaVd.Reset();
		}
		public ColorManiVisualData ClockVd
		{
			get { return this.clockVd; }
		}
		
		public TextVisualData DigiVd
		{
			get { return this.digiVd; }
		}
		
		public TextVisualData DateVd
		{
			get { return this.dateVd; }
		}
		
		public TextVisualData CityVd
		{
			get { return this.cityVd; }
		}
		
		public TextVisualData AmPmVd
		{
			get { return this.amPmVd; }
		}
		
		public ColorVisualData AnaVd
		{
			get { return this.anaVd; }
		}
		
		public string Name
		{
			get { return name; }
			set { name = value; }
		}
		public void OnDeserialization(object sender)
		{
		}
		/// <summary>
		/// Each key written here is read back under the same name and type in the protected
		/// constructor below; the nested visual-data objects write their own fields through their
		/// own GetObjectData.
		/// </summary>
		public void GetObjectData(SerializationInfo info, StreamingContext context) 
		{
			info.AddValue("name", this.name);
			
			info.AddValue("clockVd", this.clockVd);
			info.AddValue("digiVd", this.digiVd);
			info.AddValue("dateVd", this.dateVd);
			info.AddValue("cityVd", this.cityVd);
			info.AddValue("amPmVd", this.amPmVd);
			info.AddValue("anaVd",  this.anaVd);
		}
		/// <summary>
		/// Restores the fields directly instead of going through the public constructor, so no
		/// copies are made, and the restored visual-data objects come back without any event
		/// listeners.
		/// </summary>
		protected ScDesign01(SerializationInfo info, StreamingContext context)
		{
			this.name						= info.GetString("name"); 

			this.clockVd					= (ColorManiVisualData)info.GetValue("clockVd", typeof(ColorManiVisualData)); 
			this.digiVd						= (TextVisualData)info.GetValue("digiVd", typeof(TextVisualData)); 
			this.dateVd						= (TextVisualData)info.GetValue("dateVd", typeof(TextVisualData)); 
			this.cityVd						= (TextVisualData)info.GetValue("cityVd", typeof(TextVisualData)); 
			this.amPmVd						= (TextVisualData)info.GetValue("amPmVd", typeof(TextVisualData)); 
		
			this.anaVd						= (ColorVisualData)info.GetValue("anaVd", typeof(ColorVisualData)); 
		}

	}
    /// <summary>
    /// The ScDesign01-typed members and the explicit IList members all forward to one ArrayList, so
    /// capacity, growth, ordering and the exceptions thrown are those of ArrayList; being
    /// Serializable, the inner list is stored along with the collection.
    /// </summary>
    [Serializable]
    public class ScDesignCollection : System.Collections.IList, System.Collections.ICollection, System.Collections.IEnumerable, System.ICloneable
    {
        /// <summary>
        /// Replaced wholesale by the static factories, GetRange and Clone, which build an empty
        /// instance and then swap in a different list.
        /// </summary>
        System.Collections.ArrayList _innerList;

        public ScDesignCollection()
        {
            _innerList = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Copies the references from c in c's enumeration order; the ScDesign01 objects themselves
        /// are shared, not duplicated.
        /// </summary>
        public ScDesignCollection(System.Collections.ICollection c)
        {
            _innerList = new System.Collections.ArrayList(c);
        }

        public ScDesignCollection(int capacity)
        {
            _innerList = new System.Collections.ArrayList(capacity);
        }

        public System.Int32 Capacity 
        {
            get { return _innerList.Capacity; }
            set { _innerList.Capacity = value; }
        }
        public virtual System.Int32 Count { get { return _innerList.Count; } }
        public System.Boolean IsFixedSize { get { return _innerList.IsFixedSize; } }
        public System.Boolean IsReadOnly { get { return _innerList.IsReadOnly; } }
        public System.Boolean IsSynchronized { get { return _innerList.IsSynchronized; } }
        /// <summary>
        /// The getter casts, so an item of another type stored through the untyped IList members
        /// makes it throw InvalidCastException.
        /// </summary>
        public virtual ScDesign01 this[System.Int32 index] 
        {
            get { return (ScDesign01)_innerList[index]; }
            set { _innerList[index] = value; }
        }
        public System.Object SyncRoot { get { return _innerList.SyncRoot; } }

        /// <summary>
        /// Wraps list instead of copying it, so changes made through either the returned collection
        /// or list are visible in both.
        /// </summary>
        public static ScDesignCollection Adapter(System.Collections.IList list)
        {
            ScDesignCollection tr = new ScDesignCollection();
            tr._innerList = System.Collections.ArrayList.Adapter(list);
            return tr;
        }

        public virtual System.Int32 Add(ScDesign01 value) { return _innerList.Add(value); }
        public virtual void AddRange(System.Collections.ICollection c) { _innerList.AddRange(c); }
        /// <summary>
        /// The list must already be sorted in the same order; without a comparer, ArrayList falls
        /// back to the default comparer, which needs the items to be comparable.
        /// </summary>
        public virtual System.Int32 BinarySearch(ScDesign01 value) { return _innerList.BinarySearch(value); }
        public virtual System.Int32 BinarySearch(ScDesign01 value, System.Collections.IComparer comparer) { return _innerList.BinarySearch(value, comparer); }
        public virtual System.Int32 BinarySearch(System.Int32 index, System.Int32 count, ScDesign01 value, System.Collections.IComparer comparer) { return _innerList.BinarySearch(index, count, value, comparer); }
        public virtual void Clear() { _innerList.Clear(); }
        /// <summary>
        /// Shallow: the new collection gets its own ArrayList, but both lists point to the same
        /// ScDesign01 objects, so editing a design through one shows in the other.
        /// </summary>
        public virtual System.Object Clone() 
        {
            ScDesignCollection tr = new ScDesignCollection();
            tr._innerList = (System.Collections.ArrayList)_innerList.Clone();
            return tr;
        }
        public virtual System.Boolean Contains(ScDesign01 item) { return _innerList.Contains(item); }
        public virtual void CopyTo(System.Array array, System.Int32 arrayIndex) { _innerList.CopyTo(array, arrayIndex); }
        public virtual void CopyTo(System.Array array) { _innerList.CopyTo(array); }
        public virtual void CopyTo(System.Int32 index, System.Array array, System.Int32 arrayIndex, System.Int32 count) { _innerList.CopyTo(index, array, arrayIndex, count); }
        /// <summary>
        /// The result shares list's storage; elements can be replaced, but Add, Insert and Remove
        /// throw NotSupportedException.
        /// </summary>
        public static ScDesignCollection FixedSize(ScDesignCollection list) 
        {
            ScDesignCollection tr = new ScDesignCollection();
            tr._innerList = System.Collections.ArrayList.FixedSize(list._innerList);
            return tr;
        }
        public static System.Collections.IList FixedSize(System.Collections.IList list) { return System.Collections.ArrayList.FixedSize(list); }
        public virtual System.Collections.IEnumerator GetEnumerator() { return _innerList.GetEnumerator(); }
        public virtual System.Collections.IEnumerator GetEnumerator(System.Int32 index, System.Int32 count) { return _innerList.GetEnumerator(index, count); }
        /// <summary>
        /// ArrayList.GetRange returns a view, not a copy: edits through the result change the
        /// source, and adding to or removing from the source makes the view unusable.
        /// </summary>
        public virtual ScDesignCollection GetRange(System.Int32 index, System.Int32 count) 
        {
            ScDesignCollection tr = new ScDesignCollection();
            tr._innerList = _innerList.GetRange(index, count);
            return tr;
        }
        public virtual System.Int32 IndexOf(ScDesign01 value) { return _innerList.IndexOf(value); }
        public virtual System.Int32 IndexOf(ScDesign01 value, System.Int32 startIndex) { return _innerList.IndexOf(value, startIndex); }
        public virtual System.Int32 IndexOf(ScDesign01 value, System.Int32 startIndex, System.Int32 count) { return _innerList.IndexOf(value, startIndex, count); }
        public virtual void Insert(System.Int32 index, ScDesign01 value) { _innerList.Insert(index, value); }
        public virtual void InsertRange(System.Int32 index, System.Collections.ICollection c) { _innerList.InsertRange(index, c); }
        public virtual System.Int32 LastIndexOf(ScDesign01 value) { return _innerList.LastIndexOf(value); }
        public virtual System.Int32 LastIndexOf(ScDesign01 value, System.Int32 startIndex) { return _innerList.LastIndexOf(value, startIndex); }
        public virtual System.Int32 LastIndexOf(ScDesign01 value, System.Int32 startIndex, System.Int32 count) { return _innerList.LastIndexOf(value, startIndex, count); }
        /// <summary>
        /// Read-only view over the same storage; changes made to the source still show, while
        /// writes through the view throw NotSupportedException.
        /// </summary>
        public static ScDesignCollection ReadOnly(ScDesignCollection list) 
        {
            ScDesignCollection tr = new ScDesignCollection();
            tr._innerList = System.Collections.ArrayList.ReadOnly(list._innerList);
            return tr;
        }
        public static System.Collections.IList ReadOnly(System.Collections.IList list) { return System.Collections.ArrayList.ReadOnly(list); }
        public virtual void Remove(ScDesign01 obj) { _innerList.Remove(obj); }
        public virtual void RemoveAt(System.Int32 index) { _innerList.RemoveAt(index); }
        public virtual void RemoveRange(System.Int32 index, System.Int32 count) { _innerList.RemoveRange(index, count); }
        /// <summary>
        /// Fills the list with count references to one and the same value, e.g. Repeat(d, 3) gives
        /// three slots that all point to d.
        /// </summary>
        public static ScDesignCollection Repeat(ScDesign01 value, System.Int32 count) 
        {
            ScDesignCollection tr = new ScDesignCollection();
            tr._innerList = System.Collections.ArrayList.Repeat(value, count);
            return tr;
        }
        public virtual void Reverse() { _innerList.Reverse(); }
        public virtual void Reverse(System.Int32 index, System.Int32 count) { _innerList.Reverse(index, count); }
        public virtual void SetRange(System.Int32 index, System.Collections.ICollection c) { _innerList.SetRange(index, c); }
        public virtual void Sort() { _innerList.Sort(); }
        public virtual void Sort(System.Collections.IComparer comparer) { _innerList.Sort(comparer); }
        public virtual void Sort(System.Int32 index, System.Int32 count, System.Collections.IComparer comparer) { _innerList.Sort(index, count, comparer); }
        /// <summary>
        /// The wrapper locks on the shared list's SyncRoot for each call; enumerating it still
        /// needs an outer lock.
        /// </summary>
        public static ScDesignCollection Synchronized(ScDesignCollection list) 
        {
            ScDesignCollection tr = new ScDesignCollection();
            tr._innerList = System.Collections.ArrayList.Synchronized(list._innerList);
            return tr;
        }
        public static System.Collections.IList Synchronized(System.Collections.IList list) { return System.Collections.ArrayList.Synchronized(list); }
        public virtual System.Object[] ToArray() { return _innerList.ToArray(); }
        public virtual System.Array ToArray(System.Type type) { return _innerList.ToArray(type); }
        public virtual void TrimToSize() { _innerList.TrimToSize(); }

        /// <summary>
        /// The following methods and properties are explicit implementations of the
        /// required methods for the <see cref="System.Collections.IList"/> interface.
        /// </summary>		
        System.Int32 System.Collections.IList.Add(System.Object value) { return _innerList.Add(value); }
        /// <summary>
        /// Like the explicit Add, these untyped members accept any object without checking that it
        /// is a ScDesign01.
        /// </summary>
        System.Boolean System.Collections.IList.Contains(System.Object item) { return _innerList.Contains(item); }
        System.Int32 System.Collections.IList.IndexOf(System.Object value) { return _innerList.IndexOf(value); }
        void System.Collections.IList.Insert(System.Int32 index, System.Object value) { _innerList.Insert(index, value); }
        void System.Collections.IList.Remove(System.Object obj) { _innerList.Remove(obj); }
        System.Object System.Collections.IList.this[System.Int32 index] 
        {
            get { return _innerList[index]; }
            set { _innerList[index] = value; }
        }
    }


	/// <summary>
	/// Not serializable and unchangeable after construction; ToString returns the name, so anything
	/// that formats a descriptor with ToString shows the name.
	/// </summary>
	public class SkinDescr : IComparable
	{
		private string 						name;
		private string						path;
		private int							position;
		
		public SkinDescr(string name, string path, int position)
		{
			this.name						= name;
			this.path						= path;
			this.position					= position;
		}

		public string Name
		{
			get { return this.name; 		}
		}
		public string Path
		{
			get { return this.path; 		}
		}
		public int Position
		{
			get { return this.position; 		}
		}

		public override string ToString()
		{
			return this.name;
		}

		/// <summary>
		/// Orders by position alone: positions 3 and 1 give 3.CompareTo(1) = 1, so the descriptor
		/// at position 1 sorts first, and equal positions compare as 0 whatever the names. An
		/// argument of another type throws InvalidCastException, and null throws
		/// NullReferenceException.
		/// </summary>
		public int CompareTo(object obj)
		{
			SkinDescr sd					= (SkinDescr)obj;
			return this.position.CompareTo(sd.position);
		}
	}
}
