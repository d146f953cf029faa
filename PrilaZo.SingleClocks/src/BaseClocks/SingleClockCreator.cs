/*
 * Maps a clock kind to a new clock: main gives a SingleClock control, text a TextSingleClock,
 * anything else null.
 */
namespace PrilaZo.SingleClocks.BaseClocks
{
	using PrilaZo.Uni;
	using PrilaZo.InterfSc;

	public class SingleClockCreator
	{
		private SingleClockCreator()
		{
		}

		public static ISingleClock NewSingleClock(SingleClockTypes sct)
		{
			if(sct==SingleClockTypes.main)  return new SingleClock(true);
			else if(sct==SingleClockTypes.text)   return new TextSingleClock();
			else return null;
		}
	}
}
