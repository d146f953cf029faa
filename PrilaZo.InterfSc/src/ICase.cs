using System;
using PrilaZo.InterfVd;

namespace PrilaZo.InterfSc
{
	/// <summary>
	/// The frame of a graphic clock.
	/// </summary>
	public interface ICase
	{
		IScaler Scaler { get; }
		bool ShowFrame { set; }
		IVisualData VisualData { get; }
	}
}
