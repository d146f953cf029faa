using System;
using System.Runtime.Serialization;

using PrilaZo.Uni;
using PrilaZo.InterfSc;
using PrilaZo.Sound01;
using PrilaZo.LocationDbComp01.LocationMenu;

namespace PrilaZo.WorldClockMain
{
	/// <summary>
	/// Settings of the whole application, shared by every clock window. Saved whole with
	/// MainForm.MainData in opdata_M.axp; a first start gets the values set here.
	/// </summary>
	[Serializable]
	public class MainDoc : IMainDoc, IDeserializationCallback
	{
		#region Constructors
		public MainDoc()
		{
			showInTrayBarX = showInTrayBar;
		}
		#endregion

		#region Properties
		public ClockModels ClockModel
		{
			get
			{
				return clockModel;
			}
			set
			{
				clockModel = value;
			}
		}

		/// <summary>
		/// The option as the user last set it. It takes effect at the next start (ShowInTrayBarX).
		/// </summary>
		public bool ShowInTrayBar
		{
			get
			{
				return showInTrayBar;
			}
			set
			{
				showInTrayBar = value;
			}
		}

		/// <summary>
		/// The tray setting in force since the program started: the clocks are hidden to the tray
		/// instead of minimized, and are not shown in the taskbar.
		/// </summary>
		public bool ShowInTrayBarX
		{
			get
			{
				return showInTrayBarX;
			}
		}

		/// <summary>
		/// Seconds a tray click shows the clocks for.
		/// </summary>
		public int ShowClockTempTime
		{
			get
			{
				return showClockTempTime;
			}
			set
			{
				showClockTempTime = value;
			}
		}

		public bool AutoStart
		{
			get
			{
				return autoStart;
			}
			set
			{
				autoStart = value;
				MainForm.SetAutoStart(value);
			}
		}

		public DateFormat LocationSelectorDateFormat
		{
			get
			{
				return locationSelectorDateFormat;
			}
			set
			{
				locationSelectorDateFormat = value;
			}
		}

		public bool LocationSelector24Hours
		{
			get
			{
				return locationSelector24Hours;
			}
			set
			{
				locationSelector24Hours = value;
			}
		}

		public bool TimeZoneCorrection24Hours
		{
			get
			{
				return timeZoneCorrection24Hours;
			}
			set
			{
				timeZoneCorrection24Hours = value;
			}
		}

		public SoundDescriptor SoundDescriptor
		{
			get
			{
				return soundDescriptor;
			}
		}

		public LocationMenuManager LocationMenuManager
		{
			get
			{
				return locationMenuManager;
			}
		}
		#endregion

		/// <summary>
		/// A loaded document puts its stored tray option in force, as a new one does.
		/// </summary>
		public void OnDeserialization(object sender)
		{
			showInTrayBarX = showInTrayBar;
		}

		#region private variables
		ClockModels clockModel = ClockModels.GraphicMode;
		bool showInTrayBar = true;
		[NonSerialized]
		bool showInTrayBarX;
		int showClockTempTime = 3;
		bool autoStart = false;
		DateFormat locationSelectorDateFormat = DateFormat.International;
		bool locationSelector24Hours = false;
		bool timeZoneCorrection24Hours = false;
		SoundDescriptor soundDescriptor = new SoundDescriptor();
		LocationMenuManager locationMenuManager = new LocationMenuManager();
		#endregion
	}
}
