/*
 * Owns the whole clock face: it creates the AnaScaler and ClockFace, builds the four current parts
 * from default keys, and hands them to the background and foreground layers. Each key setter
 * follows the same order: store the key, dispose the old part, create a new one by reflection,
 * then call SetParts on its layer with both of that layer's current parts, which re-adds them and
 * raises the layer's changed event. GetData and SetData copy the four keys and the minute-point
 * flag to and from a serializable ClockFaceManagerData.
 */
namespace PrilaZo.ClockFacesComp.ClockFaces
{
	/// <summary>
	/// Summary description for ClockFaceManager.
	/// </summary>
	internal class ClockFaceManager : IClockFaceManager
	{
		private AnaScaler anaScaler;
		private ClockFace clockFace;

		private CFragment currentFragment;
		private Numbers   currentNumbers;
		private CMainPointers   currentMainPointers;
		private Pointer   currentSecondPointer;

		/// <summary>
		/// These defaults are separate objects from the keys listed by ClockFaceDefinitions, though
		/// their names and class names match entries there.
		/// </summary>
		private PartSelectionKey   currentFragmentKey      = new PartSelectionKey("Deco Non" , "CFragmentXNon"  );
		private PartSelectionKey   currentNumbersKey       = new PartSelectionKey("Clock Face 02", "NumbersX02"      );
		private PartSelectionKey   currentMainPointersKey  = new PartSelectionKey("Main Pointers 02" , "CMainPointerX02"   );
		private PartSelectionKey   currentSecondPointerKey = new PartSelectionKey("Second Pointer 01"    , "SecondPointerX01"   );


		public ClockFaceManager()
		{
			anaScaler = new AnaScaler();
			// The scaler must exist first, since the face and both of its layers keep a reference
			// to it.
			clockFace = new ClockFace(anaScaler);

			// Create initialize parts
			currentFragment = (CFragment)currentFragmentKey.CreatePart();
			currentNumbers		= (Numbers)currentNumbersKey.CreatePart();
			currentMainPointers = (CMainPointers)currentMainPointersKey.CreatePart();
			currentSecondPointer = (Pointer)currentSecondPointerKey.CreatePart();

			((ClockFaceBackground)clockFace.Background).SetParts(currentNumbers, currentFragment);
			((ClockFaceForeground)clockFace.Foreground).SetParts(currentMainPointers, currentSecondPointer);
		}


		//////////////////////////////////////////////
		//
		// public switching properties
		//
		public IPartSelectionKey FragmentKey
		{
			get { return currentFragmentKey; }
			set
			{
				// Any IPartSelectionKey other than a PartSelectionKey fails this cast with
				// InvalidCastException; the same holds for the other three setters.
				currentFragmentKey = (PartSelectionKey)value;

				// DestroyOldCFragment and create new instance
				currentFragment.Dispose();
				// A new part is built even when the same key is assigned again.
				currentFragment = (CFragment)currentFragmentKey.CreatePart();

				((ClockFaceBackground)clockFace.Background).SetParts(currentNumbers, currentFragment);
			}
		}

		public IPartSelectionKey NumbersKey
		{
			get { return currentNumbersKey; }
			set
			{
				currentNumbersKey = (PartSelectionKey)value;

				// DestroyOldNumbers and create new instance
				currentNumbers.Dispose();
				currentNumbers = (Numbers)currentNumbersKey.CreatePart();

				((ClockFaceBackground)clockFace.Background).SetParts(currentNumbers, currentFragment);
			}
		}

		public IPartSelectionKey MainPointersKey
		{
			get { return currentMainPointersKey; }
			set
			{
				currentMainPointersKey = (PartSelectionKey)value;

				// DestroyOldMainPointers and create new instance
				currentMainPointers.Dispose();
				currentMainPointers = (CMainPointers)currentMainPointersKey.CreatePart();

				((ClockFaceForeground)clockFace.Foreground).SetParts(currentMainPointers, currentSecondPointer);
			}
		}

		public IPartSelectionKey SecondPointerKey
		{
			get { return currentSecondPointerKey; }
			set
			{
				currentSecondPointerKey = (PartSelectionKey)value;

				// DestroyOldSecondPointer and create new instance
				currentSecondPointer.Dispose();
				currentSecondPointer = (Pointer)currentSecondPointerKey.CreatePart();

				((ClockFaceForeground)clockFace.Foreground).SetParts(currentMainPointers, currentSecondPointer);
			}
		}

		//////////////////////////////////////////////
		//
		// public readonly properties
		//
		public IClockFace ClockFace { get { return clockFace; } }
		public IAnaScaler AnaScaler { get { return anaScaler; } }


		//////////////////////////////////////////////
		//
		// public methods
		//
		public IClockFaceDefinitions LoadClockFaceDefinitions()
		{
			// A new definitions object with fresh keys is built on every call.
			return new ClockFaceDefinitions();
		}

		public void  Dispose()
		{
			clockFace.Dispose();
			// Disposed after the face, because the face was built around it and this manager is
			// its owner.
			anaScaler.Dispose();
		}

		
		//////////////////////////////////////////////
		//
		// Getter / Setter of member data
		//
		public void GetData(out ClockFaceManagerData d)
		{
			d = new ClockFaceManagerData();
			d.currentFragmentKey		= currentFragmentKey;
			d.currentNumbersKey			= currentNumbersKey;
			d.currentMainPointersKey	= currentMainPointersKey;
			d.currentSecondPointerKey	= currentSecondPointerKey;
			// Read through the background, so the stored flag matches what the background
			// currently shows.
			d.showMinutes				= clockFace.Background.ShowMinutePoints;
		}

		public void SetData(ClockFaceManagerData d)
		{
			// Goes through the property setters, so every part is recreated and each layer's
			// changed event fires, even for keys equal to the current ones.
			this.FragmentKey		= (PartSelectionKey) d.currentFragmentKey;
			this.NumbersKey			= (PartSelectionKey) d.currentNumbersKey;
			this.MainPointersKey	= (PartSelectionKey) d.currentMainPointersKey;
			this.SecondPointerKey	= (PartSelectionKey) d.currentSecondPointerKey;
			// The background forwards this flag to its current Numbers part, which is the one just
			// created by the NumbersKey setter.
			this.clockFace.Background.ShowMinutePoints = d.showMinutes;
		}
	}
}
