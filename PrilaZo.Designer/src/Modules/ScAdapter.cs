using PrilaZo.InterfVd;
using PrilaZo.InterfSc;
using PrilaZo.Design01.ScDesigns;
using PrilaZo.Design01.VisualDatas;

namespace PrilaZo.Designer.Modules
{
	/// <summary>
	/// This class bridges between the Scanner and the Designer. 
	/// The class knows/sees both worlds.
	/// </summary>
	internal class ScAdapter {
		private IVisualData scClockVisualData;
		private IVisualData scDigiVisualData;
		private IVisualData scDateVisualData;
		private IVisualData scCityVisualData;
		private IVisualData scAmPmVisualData;
		private IVisualData scAnaVisualData;

		private IMain main;
		private ICombinedClock combinedClock;

		private ScSubDoc doc;

		/// <summary>
		/// Constructor is using the scanner main and the sub document as parameters
		/// </summary>
		/// <param name="main">the Scanner main</param>
		/// <param name="doc">the sub document</param>
		internal ScAdapter(IMain main, ScSubDoc doc) {
			this.doc = doc;

			this.main = main;
			// combinedClock has to be assigned before SetVisualDataFromClock, which reads its
			// VisualDataManager.
			this.combinedClock = main.CombinedClock;
			SetVisualDataFromClock();
		}

		/// <summary>
		/// with this we can read the VisualData that are used by 
		/// the scanner classes.
		/// </summary>
		private void SetVisualDataFromClock() {
			// The fields keep the instances handed out by the manager. SetDesign later writes into
			// these same objects through SetData instead of replacing them.
			scClockVisualData = combinedClock.VisualDataManager.ClockVisualData;
			scDigiVisualData = combinedClock.VisualDataManager.DigiVisualData;
			scDateVisualData = combinedClock.VisualDataManager.DateVisualData;
			scDateVisualData = combinedClock.VisualDataManager.DateVisualData;
			scCityVisualData = combinedClock.VisualDataManager.CityVisualData;
			scAmPmVisualData = combinedClock.VisualDataManager.AmPmVisualData;
			scAnaVisualData = combinedClock.VisualDataManager.AnaVisualData;
		}

		/// <summary>
		/// gets all design data und stores it in a coherent outfit to be used 
		/// in BCD
		/// </summary>
		/// <returns>the design as ScDesign01 for use later in BCD</returns>
		internal ScDesign01 GetDesign() {
			
			// Each cast throws InvalidCastException unless the runtime type matches. The clock
			// part must be a ColorManiVisualData, the digital, date, city and AM/PM parts
			// TextVisualData, and the hands a ColorVisualData.
			return new ScDesign01((ColorManiVisualData)scClockVisualData,
				(TextVisualData) scDigiVisualData,
				(TextVisualData) scDateVisualData,
				(TextVisualData) scCityVisualData,
				(TextVisualData) scAmPmVisualData, 
				(ColorVisualData) scAnaVisualData
			);
		}

		/// <summary>
		/// is used to set the design in the ScAdapter, prior to transfering it to the
		/// ScDesign in BCD.
		/// </summary>
		/// <param name="scd"></param>
		internal void SetDesign(ScDesign01 scd) {

			// Each part of scd is copied into its matching field via SetData, so the properties
			// below keep returning the same instances after a design is loaded.
			scClockVisualData.SetData(scd.ClockVd);
			scDigiVisualData.SetData(scd.DigiVd);
			scDateVisualData.SetData(scd.DateVd);
			scCityVisualData.SetData(scd.CityVd);
			scAmPmVisualData.SetData(scd.AmPmVd);
			scAnaVisualData.SetData(scd.AnaVd);
		}

		#region Properties

		internal IVisualData ScClockVisualData {
			get  {
				return scClockVisualData;
			}
		}

		internal IVisualData ScDigiVisualData {
			get  {
				return scDigiVisualData;
			}
		}

		internal IVisualData ScDateVisualData {
			get  {
				return scDateVisualData;
			}
		}

		internal IVisualData ScCityVisualData {
			get  {
				return scCityVisualData;
			}
		}

		internal IVisualData ScAmPmVisualData {
			get  {
				return scAmPmVisualData;
			}
		}

		internal IVisualData ScAnaVisualData {
			get  {
				return scAnaVisualData;
			}
		}
		#endregion Properties
	}
}
