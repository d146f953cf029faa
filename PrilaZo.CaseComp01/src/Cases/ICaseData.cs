using System.Drawing;
namespace PrilaZo.CaseComp01.Cases
{
	/// <summary>
	/// Summary description for ICaseData.
	/// </summary>
	public interface ICaseData {
		/// <summary>
		/// Rectangle and colour the case gives to other parts of the clock.
		/// </summary>
		Rectangle ActiveRectangle { get; }
		/// <summary>
		/// Colour painted into the cut-off corners.
		/// </summary>
		Color TransparentColor { get; }
	}
}
