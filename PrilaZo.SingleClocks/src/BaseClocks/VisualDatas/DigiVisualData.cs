/*
 * Carries the text styling for a clock's digital time. Font, brush, drawing bounds and string
 * format are inherited from TextVisualData2. Draw writes the given time text with them in a single
 * DrawString call.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;


using System.Runtime.Serialization;
using System.Runtime.CompilerServices;

using PrilaZo.Design01.VisualDatas;
using PrilaZo.Uni;
using PrilaZo.InterfVd;
using PrilaZo.ClockFacesComp.ClockFaces;

namespace PrilaZo.SingleClocks.BaseClocks.VisualDatas {

	[Serializable]
	internal class DigiVisualData: TextVisualData2, ISerializable {
		/// <summary>
		/// The control is passed to the base, which builds the text resources against it.
		/// </summary>
		internal DigiVisualData(Control ctrl): base(ctrl) {}
		internal DigiVisualData(Control ctrl, TextVisualData tv): base(ctrl, tv) {}

		// -----------------------------------------
		internal void SetData(TextVisualData tv) { base.SetData(tv);									}
		/// <summary>
		/// Any IVisualData that is not a TextVisualData makes the cast throw an
		/// InvalidCastException.
		/// </summary>
		public override void SetData(IVisualData vd) { SetData((TextVisualData)vd);					}

		public override void Reset() { base.Reset();													}

		// -----------------------------------------
		internal void Draw(Graphics g, string textTime) { g.DrawString(textTime, font, foreBrush, boundsDrawing, strFormat); }

		// Interface Serialization -----------------------------------------------
		public override void GetObjectData(SerializationInfo info, StreamingContext context) { base.GetObjectData(info, context); }
		/// <summary>
		/// Only the base data is restored.
		/// </summary>
		protected DigiVisualData(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}
}
