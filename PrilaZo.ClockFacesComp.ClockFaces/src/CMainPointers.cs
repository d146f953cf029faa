using System.Drawing;
using System.Drawing.Drawing2D;

namespace PrilaZo.ClockFacesComp.ClockFaces
{
	/// <summary>
	/// Stellt die Zeiger eines NS anaClock dar.
	/// 
	/// </summary>
	internal abstract class CMainPointers : Part
	{
		#region Fields
		//alle Zeiger initialisieren
		protected Pointer hourPointer = null;
		protected Pointer minutePointer = null;
		protected MiddlePoint middlePoint = null;
		#endregion

		#region Constructors
		/// <summary>
		/// Subclasses must assign all three parts in their constructors. Dispose and ForeColor use
		/// them without null checks.
		/// </summary>
		internal CMainPointers() {}
		#endregion
		
		#region Overrides
		internal override void Dispose()
		{
			base.Dispose();
			
			hourPointer.Dispose();
			minutePointer.Dispose();
			middlePoint.Dispose();
		}
		
		internal override Color ForeColor {
			get { return base.ForeColor; }
			set {
				// This runs the subclass MakeResources(true) first, which disposes the old pens
				// and hands new ones to the parts. Only then are the parts themselves recoloured.
				base.ForeColor = value;
				
				hourPointer.ForeColor = value;
				minutePointer.ForeColor = value;
				middlePoint.ForeColor = value;
			}//set
		}
		#region DoPaint
		/// <summary>
		/// 
		/// </summary>
		/// <param name="g">Grafikobjekt</param>
		/// <param name="anaScaler">hourscaled, minutesscaled, secondesscaled, Skalierungen</param>
		internal override void DoPaint(Graphics g, AnaScaler anaScaler, float hoursScaled, float minutesScaled, float secondesScaled)
		{	
			//erst den StundenPointer zeichnen
			this.DrawHourPointer(g, anaScaler, hoursScaled);
			// Each draw method sets its own transform, and the reset keeps one rotation from
			// reaching the next part. The middle point is drawn last so it lies on top of both
			// hands.
			g.ResetTransform();
			
			//dann den MinutenPointer zeichnen
			this.DrawMinutePointer(g, anaScaler, minutesScaled);
			g.ResetTransform();
			
			//und zum Schluss den MiddlePoint malen. Der haut alles wieder zu
			this.DrawMiddlePoint(g, anaScaler);
			g.ResetTransform();
		}
		#endregion
		
		#endregion
		
		#region Virtuals
		
		#region DrawPointers
		protected virtual void DrawHourPointer(Graphics g, AnaScaler anaScaler, float hoursScaled)
		{
			Matrix matrix = anaScaler.BaseScaleMatrix.Clone();
			// The clone keeps BaseScaleMatrix unrotated. Rotate prepends, so the turn happens in
			// local units before scaling. Example: 0 gives -90°, 180 gives 0°, and 720 gives 270°,
			// one full turn on.
			matrix.Rotate(hoursScaled/2f - 90); //drehen!
			//malen
			g.Transform = matrix;
			hourPointer.DoPaint(g);
			matrix.Dispose();
		}//protected DrawHourPointer

		protected virtual void DrawMinutePointer(Graphics g, AnaScaler anaScaler, float minutesScaled)
		{
			Matrix matrix = anaScaler.BaseScaleMatrix.Clone();
			matrix.Rotate(minutesScaled/2f - 90); //drehen!
			//malen
			g.Transform = matrix;
			minutePointer.DoPaint(g);
			matrix.Dispose();
		}//protected DrawMinutePointer

		protected virtual void DrawMiddlePoint(Graphics g, AnaScaler anaScaler)
		{
			Matrix matrix = anaScaler.BaseScaleMatrix.Clone();
			//malen
			g.Transform = matrix;
			middlePoint.DoPaint(g);
			matrix.Dispose();

		}//protected DrawMiddlePoint

		#endregion
		
		#endregion
	}
}
