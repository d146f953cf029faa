using System;

namespace PrilaZo.InterfSc
{
	/// <summary>
	/// Carries out the steps of the tour.
	/// </summary>
	public interface ITourActionManager
	{
		void NextStep(TourIds tourId);
		void CloseAll();
	}
}
