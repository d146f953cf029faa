using System;

namespace PrilaZo.InterfSc
{
	/// <summary>
	/// Size factors of a clock case.
	/// </summary>
	public interface IScaler
	{
		double BaseScale { get; set; }
		int CornerWidth { get; set; }
		double FrameScaleFactor { get; set; }
		double ScaleFactor { get; set; }
	}
}
