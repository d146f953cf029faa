/*
 * Lists the selectable clock parts as pairs of a display name and a class name, grouped by part
 * kind, plus an array of whole-face presets that starts empty. A PartSelectionKey turns its class
 * name into a live Part by reflection, so each class name must match a type in the NSParts
 * namespace of this assembly. ClockFaceManager stores these keys, creates parts from them, and
 * casts any key it receives back to PartSelectionKey.
 */
using System;

namespace PrilaZo.ClockFacesComp.ClockFaces
{
	/// <summary>
	/// Summary description for ClockFaceDefinitions.
	/// </summary>
	internal class ClockFaceDefinitions : IClockFaceDefinitions
	{
		private IClockFaceSelectionKey[] clockFaces;

		/// <summary>
		/// Each ClockFaceDefinitions instance builds its own arrays and keys, and no Equals
		/// override exists, so keys from two instances, or the manager's default keys, are
		/// different objects even when their names match.
		/// </summary>
		private PartSelectionKey[] fragmentKeys = new PartSelectionKey[]{new PartSelectionKey("Deco Non"  , "CFragmentXNon"  ),
																		 new PartSelectionKey("Deco 01"  , "CFragmentX01"  ),
																		 new PartSelectionKey("Deco 02"  , "CFragmentX02"  ),
																		 new PartSelectionKey("Deco 02 A", "CFragmentX02A" ),
																		 new PartSelectionKey("Deco 03"  , "CFragmentX03"  ),
																		 new PartSelectionKey("Deco 03 A", "CFragmentX03A" ),
																		 new PartSelectionKey("Deco 04"  , "CFragmentX04"  ),
																		 new PartSelectionKey("Deco 04 A", "CFragmentX04A" ),
																		 new PartSelectionKey("Deco 05"  , "CFragmentX05"  ),
																		 new PartSelectionKey("Deco 05 A", "CFragmentX05A" )
																		 };
	
		private PartSelectionKey[] numbersKeys	 = new PartSelectionKey[]{new PartSelectionKey("Clock Face 01", "NumbersX01"      ),
																		  new PartSelectionKey("Clock Face 02", "NumbersX02"      ),
																		  new PartSelectionKey("Clock Face 03", "NumbersX03"      ),
																		  new PartSelectionKey("Clock Face 04", "NumbersX04"      ) };
	
		private PartSelectionKey[] mainPointersKeys = new PartSelectionKey[]{new PartSelectionKey("Main Pointers 01" , "CMainPointerX01"   ),
																			 new PartSelectionKey("Main Pointers 02" , "CMainPointerX02"   ),
																			 new PartSelectionKey("Main Pointers 03" , "CMainPointerX03"   ),
																			 new PartSelectionKey("Main Pointers 04" , "CMainPointerX04"   ),
																			 new PartSelectionKey("Main Pointers 05" , "CMainPointerX05"   )
																			 };
	
		private PartSelectionKey[] secondPointerKeys = new PartSelectionKey[]{new PartSelectionKey("Second Pointer 01"    , "SecondPointerX01"   ),
																			  new PartSelectionKey("Second Pointer 01 C"  , "SecondPointerX01C"  ),
																			  new PartSelectionKey("Second Pointer 02"    , "SecondPointerX02"   ),
																			  new PartSelectionKey("Second Pointer 02 C"  , "SecondPointerX02C"  ),
																			  new PartSelectionKey("Second Pointer 03"    , "SecondPointerX03"   ),
																			  new PartSelectionKey("Second Pointer 03 C"  , "SecondPointerX03C"  ),
																			  new PartSelectionKey("Second Pointer 04"    , "SecondPointerX04"   ),
																			  new PartSelectionKey("Second Pointer 04 C"  , "SecondPointerX04C"  ),
																			  new PartSelectionKey("Second Pointer 05"    , "SecondPointerX05"   ),
																			  new PartSelectionKey("Second Pointer 05 C"  , "SecondPointerX05C"  )
																			  };

		internal ClockFaceDefinitions()
		{
			// An empty array rather than null, so callers can enumerate ClockFaces without a null
			// check.
			clockFaces = new ClockFaceSelectionKey[0];
		}

		/// <summary>
		/// The PartSelectionKey array is returned as IPartSelectionKey[] through array covariance;
		/// the caller gets this same array, and storing any other IPartSelectionKey implementation
		/// into it throws ArrayTypeMismatchException.
		/// </summary>
		public IPartSelectionKey[] FragmentKeys
		{
			get { return fragmentKeys; }
		}

		public IPartSelectionKey[] NumbersKeys
		{
			get { return numbersKeys; }
		}

		public IPartSelectionKey[] MainPointerKeys
		{
			get { return mainPointersKeys; }
		}

		public IPartSelectionKey[] SecondPointerKeys
		{
			get { return secondPointerKeys; }
		}

		public IClockFaceSelectionKey[] ClockFaces
		{
			get { return clockFaces; }
		}
	}

	/******************************************************/

	internal class ClockFaceSelectionKey : IClockFaceSelectionKey
	{
		private string name;
		private IPartSelectionKey fragmentKey;
		private IPartSelectionKey numbersKey;
		private IPartSelectionKey mainPointersKey;
		private IPartSelectionKey secondPointerKey;

		/// <summary>
		/// Groups one key per part kind under a single display name; nothing is validated, so any
		/// of the keys may be null.
		/// </summary>
		public ClockFaceSelectionKey(string name, IPartSelectionKey fragmentKey, IPartSelectionKey numbersKey,
									 IPartSelectionKey mainPointersKey, IPartSelectionKey secondPointerKey)
		{
			this.name = name;
			this.fragmentKey = fragmentKey;
			this.numbersKey = numbersKey;
			this.mainPointersKey = mainPointersKey;
			this.secondPointerKey = secondPointerKey;
		}

		/// <summary>
		/// Returns the display name, so list controls show it directly.
		/// </summary>
		public override string ToString()	{ return name; }

		public IPartSelectionKey FragmentKey	 { get { return fragmentKey; } }
		public IPartSelectionKey NumbersKey		 { get { return numbersKey; } }		
		public IPartSelectionKey MainPointersKey { get { return mainPointersKey; } }	
		public IPartSelectionKey SecondPointerKey{ get { return secondPointerKey; } }	
	}

	/******************************************************/

	[Serializable()]
	internal class PartSelectionKey : IPartSelectionKey
	{
		/// <summary>
		/// Prepended to clsName to form the full type name, so "CFragmentX01" resolves to the
		/// CFragmentX01 class in the NSParts namespace.
		/// </summary>
		private const string typeNamePrefix = "PrilaZo.ClockFacesComp.ClockFaces.NSParts.";

		private string name;
		private string clsName;

		public PartSelectionKey(string name, string clsName)
		{
			this.name = name;
			this.clsName = clsName;
		}

		public override string ToString() { return name; }
		/// <summary>
		/// Each call creates a new part instance; ClockFaceManager disposes the previous part
		/// before it asks for a replacement.
		/// </summary>
		public Part CreatePart()
		{
			System.Runtime.Remoting.ObjectHandle handle;
			
			// Looks the type up in the executing assembly and runs its parameterless constructor;
			// an unknown class name throws TypeLoadException.
			handle = Activator.CreateInstance(System.Reflection.Assembly.GetExecutingAssembly().FullName, typeNamePrefix + clsName);

			// Unwrap yields the created object; the cast throws InvalidCastException if the type
			// is not a Part.
			return (Part) handle.Unwrap();
		}

		public string Name		{ get { return name; } }
	}
}
