using System;
using System.Collections;
using System.Runtime.Serialization;
using PrilaZo.LocationDbComp01;

namespace PrilaZo.LocationDbComp01 {

	/// <summary>
	/// Strongly typed hashtable that maps TimeTableKey objects to TimeTableValue objects.
	/// 
	/// Implementation details: 
	/// The TimeTable class is a friendly front-end of the System.Collections.Hashtable
	/// class. It hosts an instance of a private Hashtable subclass that makes the
	/// protected members of Hashtable accessible to the TimeTable class.
	/// </summary>
	[Serializable]
	public class TimeTable : IDictionary, ICollection, IEnumerable, ISerializable, IDeserializationCallback, ICloneable {
		/// <summary>
		/// Every public member delegates here, so replacing this instance swaps out all state,
		/// including the hash and comparer settings.
		/// </summary>
		private HashtableX _innerCollection;

		public TimeTable() { _innerCollection = new HashtableX(); }
		public TimeTable(IDictionary d) { _innerCollection = new HashtableX(d); }
		public TimeTable(int capacity) { _innerCollection = new HashtableX(capacity); }
		public TimeTable(IDictionary d, float loadFactor) { _innerCollection = new HashtableX(d, loadFactor); }
		public TimeTable(IHashCodeProvider hcp, IComparer comparer) { _innerCollection = new HashtableX(hcp, comparer); }
		public TimeTable(int capacity, float loadFactor) { _innerCollection = new HashtableX(capacity, loadFactor); }
		/// <summary>
		/// Deserialization hands the stream data to the inner Hashtable, whose contents are only
		/// usable after OnDeserialization has run.
		/// </summary>
		protected TimeTable(SerializationInfo info, StreamingContext context) { _innerCollection = new HashtableX(info, context); }
		public TimeTable(IDictionary d, IHashCodeProvider hcp, IComparer comparer) { _innerCollection = new HashtableX(d, hcp, comparer); }
		public TimeTable(int capacity, IHashCodeProvider hcp, IComparer comparer) { _innerCollection = new HashtableX(capacity, hcp, comparer); }
		public TimeTable(IDictionary d, float loadFactor, IHashCodeProvider hcp, IComparer comparer) { _innerCollection = new HashtableX(d, loadFactor, hcp, comparer); }
		public TimeTable(int capacity, float loadFactor, IHashCodeProvider hcp, IComparer comparer) { _innerCollection = new HashtableX(capacity, loadFactor, hcp, comparer); }

		public virtual int Count { get { return _innerCollection.Count; } }
		public virtual bool IsFixedSize { get { return _innerCollection.IsFixedSize; } }
		public virtual bool IsReadOnly { get { return _innerCollection.IsReadOnly; } }
		public virtual bool IsSynchronized { get { return _innerCollection.IsSynchronized; } }

		public virtual TimeTableValue this[TimeTableKey key] {
			// A missing key yields null, since the Hashtable indexer returns null and the cast of
			// null succeeds.
			get { return (TimeTableValue)_innerCollection[key]; }
			// Setting an existing key replaces its value; setting a new key adds it, unlike Add,
			// which throws on a duplicate.
			set { _innerCollection[key] = value; }
		}

		public virtual ICollection Keys { get { return _innerCollection.Keys; } }
		public virtual object SyncRoot { get { return _innerCollection.SyncRoot; } }
		public virtual ICollection Values { get { return _innerCollection.Values; } }

		/// <summary>
		/// Exposes the base Hashtable's comparer; changing it while entries exist can make them
		/// unreachable because they stay in buckets placed under the old rule.
		/// </summary>
		protected IComparer comparer {
			get { return _innerCollection.comparer; }
			set { _innerCollection.comparer = value; }
		}

		protected IHashCodeProvider hcp {
			get { return _innerCollection.hcp; }
			set { _innerCollection.hcp = value; }
		}

		/// <summary>
		/// Throws ArgumentException if an equal key (same region, country and location) is already
		/// present.
		/// </summary>
		public virtual void Add(TimeTableKey key, TimeTableValue value) { _innerCollection.Add(key, value); }
		public virtual void Clear() { _innerCollection.Clear(); }

		public virtual object Clone() {
			TimeTable clone = new TimeTable();
			// Copying through the IDictionary constructor gives the clone default hash and
			// comparer settings and a fresh capacity, not those of the source; keys and values are
			// shared references, not copies.
			clone._innerCollection = new HashtableX(_innerCollection);
			return clone;
		}

		/// <summary>
		/// Same test as ContainsKey; both exist to match the Hashtable surface.
		/// </summary>
		public virtual bool Contains(TimeTableKey key) { return _innerCollection.Contains(key); }
		public virtual bool ContainsKey(TimeTableKey key) { return _innerCollection.ContainsKey(key); }
		public virtual bool ContainsValue(TimeTableValue value) { return _innerCollection.ContainsValue(value); }
		public virtual void CopyTo(Array array, int arrayIndex) { _innerCollection.CopyTo(array, arrayIndex); }
		public virtual IDictionaryEnumerator GetEnumerator() { return _innerCollection.GetEnumerator(); }
		/// <summary>
		/// Serialization writes the inner Hashtable's data directly, so the stream holds the same
		/// fields a plain Hashtable would write.
		/// </summary>
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context) { _innerCollection.GetObjectData(info, context); }
		IEnumerator IEnumerable.GetEnumerator() { return ((IEnumerable)_innerCollection).GetEnumerator(); }
		/// <summary>
		/// Until this runs after deserialization the inner table has not rebuilt its buckets, so
		/// lookups made earlier will not find entries.
		/// </summary>
		public virtual void OnDeserialization(object sender) { _innerCollection.OnDeserialization(sender); }
		public virtual void Remove(TimeTableKey key) { _innerCollection.Remove(key); }

		public static TimeTable Synchronized(TimeTable table) {
			TimeTable synchronizedTable = new TimeTable();
			// The wrapper is a HashtableX that shares the source's entries and locks on its SyncRoot.
			synchronizedTable._innerCollection = new SyncHashtableX(table._innerCollection);
			return synchronizedTable;
		}

		/// <summary>
		/// Delegates to the inner table, so overriding this in a subclass does not affect how the
		/// inner table hashes keys.
		/// </summary>
		protected virtual int GetHash(TimeTableKey key) { return _innerCollection.GetHash(key); }
		protected virtual bool KeyEquals(TimeTableKey item, TimeTableKey key) { return _innerCollection.KeyEquals(item, key); }

		/// <summary>
		/// The untyped IDictionary members accept any object, so entries whose types are not
		/// TimeTableKey and TimeTableValue can get in this way and make the typed indexer and the
		/// listing properties throw on a cast.
		/// </summary>
		void IDictionary.Add(object key, object value) { _innerCollection.Add(key, value); }
		bool IDictionary.Contains(object key) { return _innerCollection.Contains(key); }
		void IDictionary.Remove(object key) { _innerCollection.Remove(key); }
		object IDictionary.this[object key] {
			get { return _innerCollection[key]; }
			set { _innerCollection[key] = value; }
		}

		/// <summary>
		/// Distinct regions of all keys
		/// </summary>
		public RegionCollection Regions {
			get {
				RegionCollection regions = new RegionCollection();
				// Keys come back in hash order, so region order is not stable across inserts or
				// rebuilds; IndexOf makes this quadratic in the number of keys.
				foreach (TimeTableKey key in Keys)
					if (-1 == regions.IndexOf(key.Region))
						regions.Add(key.Region);
				return regions;
			}
		}

		/// <summary>
		/// Distinct regions, each with the distinct countries belonging to it
		/// </summary>
		public RegionCountriesCollection RegionsCountries {
			get {
				RegionCountriesCollection regionsCountries = new RegionCountriesCollection();
				// Rescans all keys once per region, so cost is regions times keys; an empty table
				// gives an empty collection.
				foreach (string region in Regions) {
					RegionCountries regionCountries = new RegionCountries(region);
					foreach (TimeTableKey key in Keys)
						if (key.Region == region && -1 == regionCountries.Countries.IndexOf(key.Country))
							regionCountries.Countries.Add(key.Country);
					regionsCountries.Add(regionCountries);
				}
				return regionsCountries;
			}
		}

		/// <summary>
		/// Locations of the given region and country
		/// </summary>
		public string[] Locations(string region, string country) {
			// Returns an empty array, never null, when nothing matches; matching uses ordinal
			// string equality, so case differences do not match.
			ArrayList locations = new ArrayList();
			foreach (TimeTableKey key in Keys)
				if (key.Region == region && key.Country == country)
					locations.Add(key.Location);
			// The array is sized to the exact match count so CopyTo fills it completely.
			string[] result = new string[locations.Count];
			locations.CopyTo(result);
			return result;
		}

		/// <summary>
		/// Subclass of System.Collections.Hashtable that makes the protected members
		/// of the base class (comparer, hcp, GetHash, KeyEquals) accessible to the
		/// hosting TimeTable class.
		/// </summary>
		private class HashtableX: Hashtable {
			//
			// Summary:
			//     Initializes a new, empty instance of the System.Collections.Hashtable class
			//     that is thread safe, has the default initial capacity, has the default load
			//     factor, uses the default hash code provider, and uses the default comparer.
			public HashtableX() {}
			//
			// Summary:
			//     Initializes a new instance of the System.Collections.Hashtable class by copying
			//     the elements from the specified dictionary to a new Hashtable object that
			//     is thread safe, has the same initial capacity as the number of elements copied,
			//     has the default load factor, uses the default hash code provider, and uses
			//     the default comparer.
			public HashtableX(IDictionary d) : base(d) {}
			//
			// Summary:
			//     Initializes a new, empty instance of the System.Collections.Hashtable class
			//     that is thread safe, has the specified initial capacity, has the default load
			//     factor, uses the default hash code provider, and uses the default comparer.
			//
			// Parameters:
			//   capacity:
			//     The approximate number of elements that the System.Collections.Hashtable object
			//     can initially contain.
			public HashtableX(int capacity) : base(capacity) {}
			//
			// Summary:
			//     Initializes a new instance of the System.Collections.Hashtable class by copying
			//     the elements from the specified dictionary to a new Hashtable object that
			//     is thread safe, has the same initial capacity as the number of elements copied,
			//     has the specified load factor, uses the default hash code provider, and uses
			//     the default comparer.
			//
			// Parameters:
			//   d:
			//     The System.Collections.IDictionary object to copy to a new System.Collections.Hashtable
			//     object.
			//
			//   loadFactor:
			//     A number in System.Single between 0.1 and 1.0 that is the load factor. This
			//     number is multiplied by the default value that provides the best performance
			//     for systems that use the System.Single.GetHashCode implementation for each
			//     element.
			//
			// Exceptions:
			//   T:System.ArgumentNullException:
			//     d is null.
			//
			//   T:System.ArgumentOutOfRangeException:
			//     of loadFactor is less than 0.1. -or-loadFactor is greater than 1.0.
			public HashtableX(IDictionary d, float loadFactor) : base(d, loadFactor) {}
			//
			// Summary:
			//     Initializes a new, empty instance of the System.Collections.Hashtable class
			//     that is thread safe, has the specified initial capacity and load factor, and
			//     uses the specified hash code provider and the specified comparer.
			//
			// Parameters:
			//   hcp:
			//     The System.Collections.IHashCodeProvider object that supplies the hash codes
			//     for all keys in the System.Collections.Hashtable. -or-null to use the hash
			//     code provider, which is each key's implementation of System.Object.GetHashCode()
			//     .
			//
			//   comparer:
			//     The System.Collections.IComparer object that determines whether two keys are
			//     equal. -or-null to use the comparer, which is each key's implementation of
			//     System.Object.Equals(System.Object).
			public HashtableX(IHashCodeProvider hcp, IComparer comparer) : base(hcp, comparer) {}
			//
			// Summary:
			//     Initializes a new, empty instance of the System.Collections.Hashtable class
			//     that is thread safe, has the specified initial capacity, has the specified
			//     load factor, uses the default hash code provider, and uses the default comparer.
			//
			// Parameters:
			//   capacity:
			//     The approximate number of elements that the System.Collections.Hashtable object
			//     can initially contain.
			//
			//   loadFactor:
			//     A number in System.Single between 0.1 and 1.0 that is the load factor. This
			//     number is multiplied by the default value that provides the best performance
			//     for systems that use the System.Single.GetHashCode implementation for each
			//     element.
			//
			// Exceptions:
			//   T:System.ArgumentOutOfRangeException:
			//     of loadFactor is less than 0.1. -or-loadFactor is greater than 1.0.
			public HashtableX(int capacity, float loadFactor) : base(capacity, loadFactor) {}
			//
			// Summary:
			//     Initializes a new, empty instance of the System.Collections.Hashtable class
			//     that is serializable using the specified SerializationInfo and
			//     StreamingContext objects.
			public HashtableX(SerializationInfo info, StreamingContext context) : base(info, context) {}
			//
			// Summary:
			//     Initializes a new instance of the System.Collections.Hashtable class by copying
			//     the elements from the specified dictionary to a new Hashtable object that
			//     is thread safe, has the same initial capacity as the number of elements copied,
			//     has the default load factor, and uses the specified hash code provider and
			//     comparer.
			//
			// Parameters:
			//   d:
			//     The System.Collections.IDictionary object to copy to a new System.Collections.Hashtable
			//     object.
			//
			//   hcp:
			//     The System.Collections.IHashCodeProvider object that supplies the hash codes
			//     for all keys in the System.Collections.Hashtable. -or-null to use the hash
			//     code provider, which is each key's implementation of System.Object.GetHashCode()
			//     .
			//
			//   comparer:
			//     The System.Collections.IComparer object that determines whether two keys are
			//     equal. -or-null to use the comparer, which is each key's implementation of
			//     System.Object.Equals(System.Object).
			//
			// Exceptions:
			//   T:System.ArgumentNullException:
			//     d is null.
			public HashtableX(IDictionary d, IHashCodeProvider hcp, IComparer comparer) : base(d, hcp, comparer) {}
			//
			// Summary:
			//     Initializes a new, empty instance of the System.Collections.Hashtable class
			//     that is thread safe, has the specified initial capacity, has the default load
			//     factor, and uses the specified hash code provider and the specified comparer.
			//
			// Parameters:
			//   capacity:
			//     The approximate number of elements that the System.Collections.Hashtable object
			//     can initially contain.
			//
			//   hcp:
			//     The System.Collections.IHashCodeProvider object that supplies the hash codes
			//     for all keys in the System.Collections.Hashtable. -or-null to use the hash
			//     code provider, which is each key's implementation of System.Object.GetHashCode()
			//     .
			//
			//   comparer:
			//     The System.Collections.IComparer object that determines whether two keys are
			//     equal. -or-null to use the comparer, which is each key's implementation of
			//     System.Object.Equals(System.Object).
			//
			// Exceptions:
			//   T:System.ArgumentOutOfRangeException:
			//     capacity is less than zero.
			public HashtableX(int capacity, IHashCodeProvider hcp, IComparer comparer) : base(capacity, hcp, comparer) {}
			//
			// Summary:
			//     Initializes a new instance of the System.Collections.Hashtable class by copying
			//     the elements from the specified dictionary to a new Hashtable object that
			//     is thread safe, has the same initial capacity as the number of elements copied,
			//     has the specified load factor, and uses the specified hash code provider and
			//     comparer.
			//
			// Parameters:
			//   d:
			//     The System.Collections.IDictionary object to copy to a new System.Collections.Hashtable
			//     object.
			//
			//   loadFactor:
			//     A number in System.Single between 0.1 and 1.0 that is the load factor. This
			//     number is multiplied by the default value that provides the best performance
			//     for systems that use the System.Single.GetHashCode implementation for each
			//     element.
			//
			//   hcp:
			//     The System.Collections.IHashCodeProvider object that supplies the hash codes
			//     for all keys in the System.Collections.Hashtable. -or-null to use the hash
			//     code provider, which is each key's implementation of System.Object.GetHashCode()
			//     .
			//
			//   comparer:
			//     The System.Collections.IComparer object that determines whether two keys are
			//     equal. -or-null to use the comparer, which is each key's implementation of
			//     System.Object.Equals(System.Object).
			//
			// Exceptions:
			//   T:System.ArgumentNullException:
			//     d is null.
			//
			//   T:System.ArgumentOutOfRangeException:
			//     loadFactor is less than 0.1. -or-loadFactor is greater than 1.0.
			public HashtableX(IDictionary d, float loadFactor, IHashCodeProvider hcp, IComparer comparer) : base(d, loadFactor, hcp, comparer) {}
			//
			// Summary:
			//     Initializes a new, empty instance of the System.Collections.Hashtable class
			//     that is thread safe, has the specified initial capacity and load factor, and
			//     uses the specified hash code provider and the specified comparer.
			//
			// Parameters:
			//   capacity:
			//     The approximate number of elements that the System.Collections.Hashtable object
			//     can initially contain.
			//
			//   loadFactor:
			//     A number in System.Single between 0.1 and 1.0 that is the load factor. This
			//     number is multiplied by the default value that provides the best performance
			//     for systems that use the System.Single.GetHashCode implementation for each
			//     element.
			//
			//   hcp:
			//     The System.Collections.IHashCodeProvider object that supplies the hash codes
			//     for all keys in the System.Collections.Hashtable. -or-null to use the hash
			//     code provider, which is each key's implementation of System.Object.GetHashCode()
			//     .
			//
			//   comparer:
			//     The System.Collections.IComparer object that determines whether two keys are
			//     equal. -or-null to use the comparer, which is each key's implementation of
			//     System.Object.Equals(System.Object).
			//
			// Exceptions:
			//   T:System.ArgumentOutOfRangeException:
			//     capacity is less than zero. -or-loadFactor is less than 0.1. -or-loadFactor
			//     is greater than 1.0.
			public HashtableX(int capacity, float loadFactor, IHashCodeProvider hcp, IComparer comparer) : base(capacity, loadFactor, hcp, comparer) {}

			/// <summary>
			/// The new modifier hides the protected base member with a public one of the same name
			/// so the outer class can reach it.
			/// </summary>
			public new virtual IComparer comparer {
				get { return base.comparer; }
				set { base.comparer = value; }
			}

			public new virtual IHashCodeProvider hcp {
				get { return base.hcp; }
				set { base.hcp = value; }
			}

			//
			// Summary:
			//     Returns the hash code for the specified key.
			//
			// Parameters:
			//   key:
			//     The System.Object for which a hash code is to be returned.
			//
			// Returns:
			//     The hash code for key.
			public new virtual int GetHash(object key) { return base.GetHash(key); }

			//
			// Summary:
			//     Compares a specific System.Object with a specific key in the System.Collections.Hashtable.
			//
			// Parameters:
			//   item:
			//     The System.Object to compare with key.
			//
			//   key:
			//     The key in the System.Collections.Hashtable to compare with item.
			//
			// Returns:
			//     true if item and key are equal; otherwise, false.
			public new virtual bool KeyEquals(object item, object key) { return base.KeyEquals(item, key); }
		}

		/// <summary>
		/// HashtableX that forwards every member to a hosted HashtableX, locking on its SyncRoot.
		/// </summary>
		private class SyncHashtableX : HashtableX, IEnumerable {
			private HashtableX _table;
			public SyncHashtableX(HashtableX table) { _table = table; }
			public override int Count { get { return _table.Count; } }
			public override bool IsFixedSize { get { return _table.IsFixedSize; } }
			public override bool IsReadOnly { get { return _table.IsReadOnly; } }
			public override bool IsSynchronized { get { return true; } }
			public override object SyncRoot { get { return _table.SyncRoot; } }
			public override ICollection Keys { get { lock (_table.SyncRoot) return _table.Keys; } }
			public override ICollection Values { get { lock (_table.SyncRoot) return _table.Values; } }
			public override object this[object key] {
				get { return _table[key]; }
				set { lock (_table.SyncRoot) _table[key] = value; }
			}
			public override IComparer comparer {
				get { return _table.comparer; }
				set { lock (_table.SyncRoot) _table.comparer = value; }
			}
			public override IHashCodeProvider hcp {
				get { return _table.hcp; }
				set { lock (_table.SyncRoot) _table.hcp = value; }
			}
			public override void Add(object key, object value) { lock (_table.SyncRoot) _table.Add(key, value); }
			public override void Clear() { lock (_table.SyncRoot) _table.Clear(); }
			public override object Clone() { lock (_table.SyncRoot) return _table.Clone(); }
			public override bool Contains(object key) { return _table.Contains(key); }
			public override bool ContainsKey(object key) { return _table.ContainsKey(key); }
			public override bool ContainsValue(object value) { lock (_table.SyncRoot) return _table.ContainsValue(value); }
			public override void CopyTo(Array array, int arrayIndex) { lock (_table.SyncRoot) _table.CopyTo(array, arrayIndex); }
			public override IDictionaryEnumerator GetEnumerator() { return _table.GetEnumerator(); }
			IEnumerator IEnumerable.GetEnumerator() { return ((IEnumerable)_table).GetEnumerator(); }
			public override void Remove(object key) { lock (_table.SyncRoot) _table.Remove(key); }
			public override void GetObjectData(SerializationInfo info, StreamingContext context) { lock (_table.SyncRoot) _table.GetObjectData(info, context); }
			public override void OnDeserialization(object sender) { _table.OnDeserialization(sender); }
			public override int GetHash(object key) { return _table.GetHash(key); }
			public override bool KeyEquals(object item, object key) { return _table.KeyEquals(item, key); }
		}
	}
}
