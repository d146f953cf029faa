using System;
using System.Drawing;
using System.Drawing.Imaging;
using PrilaZo.ColorSystem;

namespace PrilaZo.InterfVd
{
	/// <summary>
	/// What a combined clock needs to paint its case background.
	/// </summary>
	public interface IVisualDataIntern
	{
		Brush BackgroundBrush { get; }
		ImageAttributes ImageAttributes { get; }
		ColorManipulator BmColorMani { get; }
	}
}
