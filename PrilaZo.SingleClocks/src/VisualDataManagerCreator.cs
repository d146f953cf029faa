/*
 * Returns a new VisualDataManager as IVisualDataManager, passing the control and auto flag through
 * unchanged. The private constructor prevents instances.
 */
namespace PrilaZo.SingleClocks
{
	using System.Windows.Forms;

	using PrilaZo.Uni;
	using PrilaZo.InterfSc;
	using PrilaZo.InterfVd;
	using PrilaZo.Design01.ScDesigns;
	using PrilaZo.SingleClocks.BaseClocks;

	public class VisualDataManagerCreator
	{
		private VisualDataManagerCreator(){}

		public static IVisualDataManager Create(Control ctrl, bool auto)
		{
			return new VisualDataManager( ctrl,  auto);
		}
	}
}
