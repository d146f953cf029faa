using System;
using System.Drawing;
using System.Windows.Forms;
using PrilaZo.ScMan01;
using PrilaZo.Uni;
using PrilaZo.Uni02;
using PrilaZo.InterfSc;

namespace PrilaZo.CombinedClocks
{
	/// <summary>
	/// Summary description for Layouter.
	/// </summary>
	public class Layouter
	{
		private int      clocksInLine	  = 3;
		private DateSize dateSize		  = DateSize.Big;
		private IClockData clockData;
		private int      clockCount		  = -1;
		private int      clocksInRow;
		private ClockType clockTyp		  = ClockType.Analog;

		private int	    [] clocksPerRow;
		private int			lineCount;

		private ScaleManager	scaleManager;
	
		private CombinedClock combinedClock;
		private ScManager01   scManager;



		public Layouter(CombinedClock combinedClock, ScManager01 scManager, ScaleManager scaleManager)
		{
			this.combinedClock = combinedClock;
			this.scManager     = scManager;
			this.scaleManager  = scaleManager;
		}

		private struct LayOutVals
		{
			public int columns;
			public int rows;

			public LayOutVals(int columns, int rows)
			{
				this.columns = columns;
				this.rows = rows;
			}
		}
	
	
		/// <summary>
		/// columns is the number of clocks per row and rows the number of rows. For example, 7
		/// clocks at 3 per row give columns 3 and rows 3.
		/// </summary>
		private LayOutVals CalcClockPlaces(int clockCount, int clocksInOneRow)
		{
			if (clockCount <= clocksInOneRow)
				return new LayOutVals(clockCount, 1);
			// Here are more clocks in the combined clock as one line can contain
			int fullRows = clockCount / clocksInOneRow;
			int rest = clockCount % clocksInOneRow;
			int rows = (rest == 0) ? fullRows : fullRows + 1;
			return new LayOutVals(clocksInOneRow, rows);
		}
		

		// Calculates array with clock count per line
		private int[] CalcClocksOfRows(int clockCount, int clocksInOneRow)
		{
			if (clockCount <= clocksInOneRow)
			{
				int [] retVal = new int[1];
				retVal[0] = clockCount;
				return retVal;
			}
			// Here are more clocks in the combined clock than one line can contain
			int fullRows = clockCount / clocksInOneRow;
			int rest = clockCount % clocksInOneRow;
			int rows = (rest == 0) ? fullRows : fullRows + 1;
			int [] retVals = new int[rows];
			for (int i = 0; i < rows - 1; i++)
				retVals[i] = clocksInOneRow;
			retVals[rows - 1] = (rest == 0) ? clocksInOneRow : rest;
			return retVals;
		}


		private IClockData DefineClocks()
		{
			scaleManager.DoScale(combinedClock.AnaScale, combinedClock.ClockWidth, combinedClock.ClockHeight, scManager.CurrentClockType, dateSize, combinedClock.ScaleClock, 0);
			return scaleManager.ClockData;
		}


		/// <summary>
		/// Also tells the owner the natural client size, so it can scale itself to fit.
		/// </summary>
		private void CalcClockGrid()
		{
			clockData = DefineClocks();
			clockCount   = scManager.Count;
			clocksPerRow    = CalcClocksOfRows(clockCount, clocksInLine);
			lineCount    = clocksPerRow.Length;
			clocksInRow  = CalcClockPlaces(clockCount, clocksInLine).columns;

			// Natural size of the grid: clocks plus one gap more than there are clocks. For
			// example, 3 clocks 100 wide with gaps of 10 give 3*100 + 4*10 = 340.
			float clientWidth  = clocksInRow * clockData.ClockWidth + (clocksInRow + 1) * clockData.DistanceX;
			float clientHeight = lineCount * clockData.ClockHeight + (lineCount + 1) * clockData.DistanceY;
			combinedClock.DoAutoScale(clientWidth, clientHeight);
		}

		public int ClocksInLine
		{
			get {return clocksInLine;}
			set {
				clocksInLine = value;
				DoLayoutClocks(combinedClock, true);
			}
		}

		internal DateSize DateSize
		{
			set	{ dateSize = value; }
		}


		internal void DoLayoutClocks(CombinedClock combinedClock)
		{
			DoLayoutClocks(combinedClock, false);
		}


		private void DoLayoutClocks(CombinedClock combinedClock, bool all)
		{
			// With no clocks there is nothing to place, and the cached count stays as it was.
			if (scManager == null || scManager.Count == 0) return;

			DefineClocks();

			// Calc on every layout, so that a new case or size also gives the new window size
			CalcClockGrid();

			LayoutClocksToRealSize();
		}
		
		


		// Either the client area is inflated to display a full clock or the clock size is reduced to full display the client area
		private void LayoutClocksToRealSize()
		{
			int clocksInRow  = CalcClockPlaces(clockCount,	 clocksInLine).columns;
			int clocksInCol  = CalcClockPlaces(clockCount,	 clocksInLine).rows;
			int clientWidth	 = combinedClock.ClientSize.Width;
			int clientHeight = combinedClock.ClientSize.Height;
			// The factor shrinks each clock slightly below its scaled size, so rounding cannot
			// make the row overflow the client area.
			int clockWidth	 = (int)(combinedClock.ScaleClock * clockData.ClockWidth * 0.9882f);
			int clockHeight	 = (int)(combinedClock.ScaleClock * clockData.ClockHeight * 0.9882f);
			foreach (Control ctrl in scManager)
				ctrl.Size = new System.Drawing.Size(clockWidth, clockHeight);
			
			int availableWidth	= clientWidth - clocksInRow * clockWidth;
			int availableHeight	= clientHeight - clocksInCol * clockHeight;
			// The same gap is used in both directions, the smaller of the two, so clocks stay
			// evenly spaced. If the clocks are larger than the client area, the gap turns negative
			// and the clocks overlap.
			int distX			= availableWidth / (clocksInRow + 1);
			int distY			= availableHeight / (clocksInCol + 1);
			int dist = Math.Min(distX, distY);
			int margin			= dist;
			//Lay them out in client coordinats on the ClockControl (Combined clock)
			combinedClock.SuspendLayout();
			for (int i=1; i<=lineCount; i++)
				for (int j=1; j<=clocksPerRow[i-1]; j++)
				{
					// The index is counted row by row, which assumes every full row holds
					// clocksInRow clocks.
					Control sc = scManager.GetAsControl((i-1)*clocksInRow + j-1);
					sc.Location = new System.Drawing.Point(j * dist + (j - 1) * clockWidth, i * margin + (i - 1) * clockHeight);
				}
			combinedClock.ResumeLayout();
		}
	}
}
