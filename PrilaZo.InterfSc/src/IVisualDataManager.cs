using System;
using PrilaZo.Uni;
using PrilaZo.Uni02;
using PrilaZo.InterfVd;
using PrilaZo.ClockFacesComp.ClockFaces;

namespace PrilaZo.InterfSc
{
	/// <summary>
	/// The visual parts of the clocks of one clock window: face, time, date, city, am/pm, hands.
	/// </summary>
	public interface IVisualDataManager
	{
		void Init();
		void DoScale();
		void Dispose();

		ScaleManager ScaleManager { get; }
		float TimeScale { get; set; }
		float DateScale { get; set; }
		float CityScale { get; set; }
		MiddleBitmapData MiddleBitmapData { get; set; }

		IVisualData ClockVisualData { get; }
		IVisualData CityVisualData { get; }
		IVisualData DigiVisualData { get; }
		IVisualData DateVisualData { get; }
		IVisualData AmPmVisualData { get; }
		IVisualData AnaVisualData { get; }
		IClockFaceManager ClockFaceManager { get; }
	}
}
