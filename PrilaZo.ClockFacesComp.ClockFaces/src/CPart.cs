using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace PrilaZo.ClockFacesComp.ClockFaces
{
	#region Abstraktion
	/// <summary>
	/// Ein immer verwendbares Part. 
	/// </summary>
	public abstract class Part
	{
		#region Fields
		/// <summary>
		/// This is the colour until ForeColor is set. Derived constructors build their first
		/// resources and their children's colour from it.
		/// </summary>
		protected Color foreColor = Color.Black;
		#endregion

		#region Constructors
		internal Part() {}
		#endregion
		
		#region Overrides
		/// <summary>
		/// The base has nothing to free. Overrides call it first and then release their own pens
		/// and brushes.
		/// </summary>
		internal virtual void Dispose()
		{
			//nothing to do
		}
		#endregion
		
		#region Properties
		internal virtual Color ForeColor { // not protected, because it is set from CMainPointers & CFragment
			get { return foreColor; }
			set {
				// The colour is stored before MakeResources so the new resources use it. Every set
				// disposes and rebuilds, even for an unchanged colour. The first resources must
				// therefore already exist, which is why constructors call MakeResources(false)
				// before any ForeColor set can reach this part.
				foreColor = value;
				//MakeResources abhhängig von Dispose(1) oder new(0)
				MakeResources(true);
			}
		}

		#endregion

		#region Virtuals
		#region DoPaint
		internal abstract void DoPaint(Graphics g, AnaScaler anaScaler, float hoursScaled, float minutesScaled, float secondesScaled);
		#endregion

		#region Methods
		/// <summary>Resourcen für das Zeichnen vorfertigen bzw. entsorgen</summary>
		protected abstract void MakeResources(bool dispose);
		#endregion

		#endregion
	}//public abstract class Part
	#endregion
	#region PartCollection
	/// <summary>
	/// Ein Part, das aus Parts besteht.
	/// </summary>
	[Serializable]
	public class PartCollection : Part, System.Collections.IList, System.Collections.ICollection, System.Collections.IEnumerable, System.ICloneable
	{
		#region Constructors

		/// <summary>
		/// Standardkonstruktor.
		/// </summary>
		public PartCollection()
		{
			_innerList = new System.Collections.ArrayList();
		}

		/// <summary>
		/// Kopierkonstruktor.
		/// </summary>
		public PartCollection(System.Collections.ICollection c)
		{
			//Erstelle eine neue Arrayliste.
			_innerList = new System.Collections.ArrayList(c);
		}

		/// <summary>
		/// Konstruktor, der das Anlegen einer PartCollection mit einer bestimmten Kapazität
		/// erlaubt.
		/// </summary>
		public PartCollection(int capacity)
		{
			_innerList = new System.Collections.ArrayList(capacity);
		}

		#endregion
		#region Overrides
		internal override void Dispose()
		{	
			base.Dispose();
			// Every element is cast to Part, so a non-Part added through IList.Add makes this
			// throw. A Part stored twice, for example via Repeat, is disposed twice.
			foreach (Part child in this) {
				child.Dispose();
			}
		}
		#region DoPaint
		/// <summary>
		/// A plain collection owns no pens or brushes, so ForeColor only stores the colour;
		/// CFragment forwards it to the children. DoPaint throws here, so a collection that gets
		/// drawn must be a subclass such as CFragment that overrides it.
		/// </summary>
		protected override void MakeResources(bool dispose)
		{
		}
		/// <summary>
		/// virtual nicht mehr nötig
		/// </summary>
		/// <param name="g">Grafikobjekt</param>
		/// <param name="anaScaler">Skalierungen</param>
		/// <param name="hoursScaled">aktuelle Stundeneinteilung für die Formel der hour</param>
		/// <param name="minutesScaled">aktuelle Minuteneinteilung für die Formel der minute</param>
		/// <param name="secondesScaled">aktuelle Sekundeneinteilung für die Formel der secondes</param>
		internal override void DoPaint(Graphics g, AnaScaler anaScaler, float hoursScaled, float minutesScaled, float secondesScaled)
		{
			// Das sollte niemals aufgerufen werden
			throw new System.ApplicationException ("ClockFaceManager.PartCollection::DoPaint in PartCollection not defined");

		}
		#endregion
		#endregion
		#region Properties
		/// <summary>
		/// Die Kapazität der PartCollection.
		/// </summary>
		public int Capacity 
		{
			get 
			{
				return _innerList.Capacity;
			}
			set 
			{
				// ArrayList rejects a capacity below Count with ArgumentOutOfRangeException.
				_innerList.Capacity = value;
			}
		}
		/// <summary>
		/// Ruft die Anzahl der PartObjekt in der PartCollection ab.
		/// </summary>
		public virtual int Count
		{
			get
			{
				return _innerList.Count;
			}
		}
		/// <summary>
		/// Frage ob prohiebiert ist
		/// </summary>
		public bool IsFixedSize 
		{

			get {
				return _innerList.IsFixedSize;
			}
		}
		/// <summary>Die Eigenschaft IsReadOnly...</summary>
		public bool IsReadOnly 
		{
			get {
				return _innerList.IsReadOnly;
			}
		}
		/// <summary>Die Eigenschaft IsSynchronized...</summary>
		public bool IsSynchronized 
		{
			get {
				return _innerList.IsSynchronized;
			}
		}
		/// <summary>
		/// Ruft das PartObjekt mit dem angegebenen Index ab oder legt es fest.
		/// </summary>
		public virtual Part this [int index] {
			get {
				// This throws InvalidCastException when the slot holds a non-Part added through
				// the IList members.
				return (Part)_innerList[index];
			}
			set {
				_innerList[index] = value;
			}
		}
		/// <summary>Die Eigenschaft SyncRoot...</summary>
		public object SyncRoot 
		{
			get {
				return _innerList.SyncRoot;
			}
		}
		#endregion
		#region Methods
		/// <summary>
		/// Liefert ein J...n.
		/// </summary>
		public static PartCollection Adapter(System.Collections.IList list)
		{
			PartCollection partCollection = new PartCollection();
			// Adapter wraps list without copying it. Changes through either side show in both, and
			// Dispose reaches the Parts held in list.
			partCollection._innerList = System.Collections.ArrayList.Adapter(list);
			return partCollection;
		}

		/// <summary>
		/// Fügt der PartCollection ein PartObjekt hinzu.
		/// </summary>
		public virtual int Add(Part value)
		{
			return _innerList.Add(value);
		}

		/// <summary>
		/// Fügt der PartCollection die PartObjekt-Elemente der angegebenen Auflistung hinzu.
		/// </summary>
		public virtual void AddRange(System.Collections.ICollection c)
		{
			_innerList.AddRange(c);
		}

		/// <summary>Die Methode BinarySearch...</summary>
		public virtual int BinarySearch(Part value)
		{
			return _innerList.BinarySearch(value);
		}

		/// <summary>Die Methode BinarySearch...</summary>
		public virtual int BinarySearch(Part value, System.Collections.IComparer comparer)
		{
			return _innerList.BinarySearch(value, comparer);
		}

		/// <summary>Die Methode BinarySearch...</summary>
		public virtual int BinarySearch(int index, int count, Part value, System.Collections.IComparer comparer)
		{
			return _innerList.BinarySearch(index, count, value, comparer);
		}

		/// <summary>Entfernt alle PartObjekt-Elemente aus der PartCollection.</summary>
		public virtual void Clear()
		{
			_innerList.Clear();
		}

		/// <summary>Erstellt eine flache Kopie der PartCollection.</summary>
		public virtual object Clone()
		{
			PartCollection partCollection = new PartCollection();
			// The copy is shallow: both collections hold the same Part instances, so disposing one
			// disposes the other's parts.
			partCollection._innerList = (System.Collections.ArrayList)_innerList.Clone();
			return partCollection;
		}

		/// <summary>Ermittelt, ob sich ein Element in der PartCollection befindet.</summary>
		public virtual bool Contains(Part item)
		{
			return _innerList.Contains(item);
		}

		/// <summary>Die Methode CopyTo...</summary>
		public virtual void CopyTo(System.Array array, int arrayIndex)
		{
			_innerList.CopyTo(array, arrayIndex);
		}

		/// <summary>Die Methode CopyTo...</summary>
		public virtual void CopyTo(System.Array array)
		{
			_innerList.CopyTo(array);
		}

		/// <summary>Die Methode CopyTo...</summary>
		public virtual void CopyTo(int index, System.Array array, int arrayIndex, int count)
		{
			_innerList.CopyTo(index, array, arrayIndex, count);
		}

		/// <summary>Liefert ein J...n.</summary>
		public static PartCollection FixedSize(PartCollection list)
		{
			PartCollection partCollection = new PartCollection();
			// The wrapper shares its elements with list. Only adding and removing are blocked;
			// setting an index still works.
			partCollection._innerList = System.Collections.ArrayList.FixedSize(list._innerList);
			return partCollection;
		}

		/// <summary>Liefert ein J...n.</summary>
		public static System.Collections.IList FixedSize(System.Collections.IList list)
		{
			return System.Collections.ArrayList.FixedSize(list);
		}

		/// <summary>Liefert ein J...n.</summary>
		public virtual System.Collections.IEnumerator GetEnumerator()
		{
			return _innerList.GetEnumerator();
		}

		/// <summary>Liefert ein J...n.</summary>
		public virtual System.Collections.IEnumerator GetEnumerator(int index, int count)
		{
			return _innerList.GetEnumerator(index, count);
		}

		/// <summary>Liefert ein J...n.</summary>
		public virtual PartCollection GetRange(int index, int count)
		{
			PartCollection partCollection = new PartCollection();
			// The result is a view, not a copy: it reads and writes the same elements. A
			// structural change to this collection makes further use of the range throw.
			partCollection._innerList = _innerList.GetRange(index, count);
			return partCollection;
		}

		/// <summary>Die Methode IndexOf...</summary>
		public virtual int IndexOf(Part value)
		{
			return _innerList.IndexOf(value);
		}

		/// <summary>Die Methode IndexOf...</summary>
		public virtual int IndexOf(Part value, int startIndex)
		{
			return _innerList.IndexOf(value, startIndex);
		}

		/// <summary>Die Methode IndexOf...</summary>
		public virtual int IndexOf(Part value, int startIndex, int count)
		{
			return _innerList.IndexOf(value, startIndex, count);
		}

		/// <summary>Die Methode Insert...</summary>
		public virtual void Insert(int index, Part value)
		{
			_innerList.Insert(index, value);
		}

		/// <summary>Die Methode InsertRange...</summary>
		public virtual void InsertRange(int index, System.Collections.ICollection c)
		{
			_innerList.InsertRange(index, c);
		}

		/// <summary>Die Methode LastIndexOf...</summary>
		public virtual int LastIndexOf(Part value)
		{
			return _innerList.LastIndexOf(value);
		}

		/// <summary>Die Methode LastIndexOf...</summary>
		public virtual int LastIndexOf(Part value, int startIndex)
		{
			return _innerList.LastIndexOf(value, startIndex);
		}

		/// <summary>Die Methode LastIndexOf...</summary>
		public virtual int LastIndexOf(Part value, int startIndex, int count)
		{
			return _innerList.LastIndexOf(value, startIndex, count);
		}

		/// <summary>Liefert ein J...n.</summary>
		public static PartCollection ReadOnly(PartCollection list)
		{
			PartCollection partCollection = new PartCollection();
			// This is a read-only view over the same list, so changes made through list still
			// show.
			partCollection._innerList = System.Collections.ArrayList.ReadOnly(list._innerList);
			return partCollection;
		}

		/// <summary>Liefert ein J...n.</summary>
		public static System.Collections.IList ReadOnly(System.Collections.IList list)
		{
			return System.Collections.ArrayList.ReadOnly(list);
		}

		/// <summary>Entfernt die erste Instanz des angegebenen Objekts aus der PartCollection.</summary>
		public virtual void Remove(Part obj)
		{
			_innerList.Remove(obj);
		}

		/// <summary>Die Methode RemoveAt...</summary>
		public virtual void RemoveAt(int index)
		{
			_innerList.RemoveAt(index);
		}

		/// <summary>Die Methode RemoveRange...</summary>
		public virtual void RemoveRange(int index, int count)
		{
			_innerList.RemoveRange(index, count);
		}

		/// <summary>Liefert ein J...n.</summary>
		public static PartCollection Repeat(Part value, int count)
		{
			PartCollection partCollection = new PartCollection();
			// The same Part instance fills every slot, so Dispose and ForeColor reach it count
			// times.
			partCollection._innerList = System.Collections.ArrayList.Repeat(value, count);
			return partCollection;
		}

		/// <summary>Die Methode Reverse...</summary>
		public virtual void Reverse()
		{
			_innerList.Reverse();
		}

		/// <summary>Die Methode Reverse...</summary>
		public virtual void Reverse(int index, int count)
		{
			_innerList.Reverse(index, count);
		}

		/// <summary>Ein Wert der Elemente der PartCollection legt fest.</summary>
		public virtual void SetRange(int index, System.Collections.ICollection c)
		{
			_innerList.SetRange(index, c);
		}

		/// <summary>Sortiert die Elemente in der gesamten PartCollection.</summary>
		public virtual void Sort()
		{
			// Without a comparer, each Part must implement IComparable, or ArrayList throws
			// InvalidOperationException.
			_innerList.Sort();
		}

		/// <summary>Sortiert die Elemente in der gesamten PartCollection mit einem Sortiervergleich.</summary>
		public virtual void Sort(System.Collections.IComparer comparer)
		{
			_innerList.Sort(comparer);
		}

		/// <summary>Sortiert die Elemente in einem Bereich der PartCollection mit einem Sortiervergleich.</summary>
		public virtual void Sort(int index, int count, System.Collections.IComparer comparer)
		{
			_innerList.Sort(index, count, comparer);
		}

		/// <summary>Liefert ein J...n.</summary>
		public static PartCollection Synchronized(PartCollection list)
		{
			PartCollection partCollection = new PartCollection();
			// Only calls through this wrapper take the lock. Other references to the list stay
			// unsynchronized.
			partCollection._innerList = System.Collections.ArrayList.Synchronized(list._innerList);
			return partCollection;
		}

		/// <summary>Liefert ein J...n.</summary>
		public static System.Collections.IList Synchronized(System.Collections.IList list)
		{
			return System.Collections.ArrayList.Synchronized(list);
		}

		/// <summary>Die Methode ToArray...</summary>
		public virtual object[] ToArray()
		{
			return _innerList.ToArray();
		}

		/// <summary>Die Methode ToArray...</summary>
		public virtual System.Array ToArray(System.Type type)
		{
			return _innerList.ToArray(type);
		}

		/// <summary>Die Methode TrimToSize...</summary>
		public virtual void TrimToSize()
		{
			_innerList.TrimToSize();
		}

		int System.Collections.IList.Add(object value)
		{
			// This accepts any object, unlike Add(Part). A non-Part added here later breaks the
			// casts in Dispose, ForeColor, the indexer and DoPaint.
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

		object System.Collections.IList.this[int index] {
			get {
				return _innerList[index];
			}
			set {
				_innerList[index] = value;
			}
		}
		#endregion
		#region Fields
		/// <summary>
		/// Every constructor sets this. The static factories replace the list that the default
		/// constructor created.
		/// </summary>
		private System.Collections.ArrayList _innerList;
		#endregion
	}
	#endregion
	#region  CFragment

	/// <summary>
	/// Stellt ein Fragment aus einem NS anaClock dar.
	/// 
	/// </summary>
	internal class CFragment : PartCollection
	{
		#region Constructor
		/// <summary>Standardkonstruktor</summary>
		public CFragment()
		{
		}
		#endregion		
		#region Overrides
		internal override Color ForeColor {
			get { return base.ForeColor; }
			set {
				// This rebuilds the fragment's own resources first through MakeResources(true),
				// then recolours each child, which rebuilds theirs.
				base.ForeColor = value;
				foreach (Part child in this) {
					child.ForeColor = value;
				}//for
			}//set
		}
		#region DoPaint
		/// <summary>
		/// 
		/// </summary>
		/// <param name="g">Grafikobjekt</param>
		/// <param name="anaScaler">hourscaled, minutesscaled, secondesscaled, Skalierungen</param>
		internal override void DoPaint(Graphics g, AnaScaler anaScaler, float hoursScaled, float minutesScaled, float secondesScaled)
		{
			Fragment child = null;
			Matrix matrix = null;
			// Children are drawn in list order, later ones on top. Each must be a Fragment or the
			// cast throws. An empty list draws nothing.
			foreach (Part child_Loopvariable in this) {
				child = (Fragment)child_Loopvariable;
				//Grundskalierung in die Matrix laden
				matrix = anaScaler.BaseScaleMatrix.Clone();
				//Die Grafik selbst soll mit der Grundskalierung gezeichnet werden.
				g.Transform = matrix;
				//jetzt kann gemalt werden:
				child.DoPaint(g);
				
				// Fragments are never rotated; each gets a fresh clone of the base scale. The
				// reset keeps one child's transform from reaching the next.
				matrix.Dispose();
				g.ResetTransform();
			}//foreach
		}
		#endregion
		#endregion
	}//internal class CFragment
	#endregion CFragment
}
