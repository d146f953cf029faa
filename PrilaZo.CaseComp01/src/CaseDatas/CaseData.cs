/*
 * Wraps a BaseCaseData and offers its values as an ICaseData, with an active rectangle and a
 * transparent color kept beside it. ConstructCaseData asks the descriptor for the data file of a
 * material and reads that file from the images folder through the restricting binder. It then
 * passes the result to the constructor, which calls SetSpecialVals right after storing it.
 */
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using PrilaZo.CaseDataSelComp01;
using PrilaZo.CaseComp01.Cases;

namespace PrilaZo.CaseComp01.CaseDatas
{
	/// <summary>
	/// CaseData containing all special values
	/// </summary>
	internal partial class CaseData: ICaseData{
		private BaseCaseData bcd;
		private Rectangle	activeRectangle;
		private Color		transparentColor;
		
		/// <summary>
		/// A null or empty file name gives a case with an empty Name and the default sizes of
		/// BaseCaseData; Case treats that empty Name as the picture-less mode.
		/// </summary>
		internal static CaseData ConstructCaseData(CaseDataDescriptor caseDataDescriptor, string materialName)
		{
			string caseDataFileName = caseDataDescriptor.GetBaseCaseDataFileName(materialName);
			if (caseDataFileName == null || caseDataFileName.Length == 0) {
				return new CaseData(new BaseCaseData(""));
			}
			// Read saved BaseCaseData
			BaseCaseData bcd;
			// The path is relative to the current working directory, and File.Open throws if the
			// file does not exist.
			Stream stream = File.Open("images\\" + caseDataFileName, FileMode.Open, FileAccess.Read);
			BinaryFormatter formatter = new BinaryFormatter();
			formatter.Binder = new BaseCaseDataDeserializationBinder();
			bcd = (BaseCaseData)(formatter.Deserialize(stream));
			stream.Close();
			return new CaseData(bcd);
		}
		
		internal CaseData(BaseCaseData bcd)
		{
			this.bcd		= bcd;
			SetSpecialVals();
		}
		
		private class SpecialVals{
			public Rectangle	activeRectangle;
			public Color		transparentColor;
		}
		
		#region ICaseData Members
		public string Name
		{
			get { return bcd.Name; }
		}
		public int TopHeight
		{
			get { return bcd.TopHeight; }
		}
		public int BottomHeight
		{
			get { return bcd.BottomHeight; }
		}
		public int LeftWidth
		{
			get { return bcd.LeftWidth; }
		}
		public int RightWidth
		{
			get { return bcd.RightWidth; }
		}
		public int TopStart
		{
			get { return bcd.TopStart; }
		}
		public int BottomStart
		{
			get { return bcd.BottomStart; }
		}
		public int LeftStart
		{
			get { return bcd.LeftStart; }
		}
		public int RightStart
		{
			get { return bcd.RightStart; }
		}
		public Rectangle ActiveRectangle 
		{
			get { return activeRectangle; }
		}		
		public Color TransparentColor 
		{
			get { return transparentColor; }
		}
		#endregion
	}
}
