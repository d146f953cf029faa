/*
 * Holds the visual data objects of one clock (the frame, city, digital time, date, am/pm and
 * analog parts), builds them in the constructor and lays out their rectangles in DoScale. The
 * scale manager supplies the base sizes and positions, and the clock face manager supplies the
 * background, foreground and analog scaler shared with these objects. Init must run once after
 * construction: it initialises each part with sample text and then performs the first layout, and
 * every later evScaled from the scale manager repeats DoScale. Change events from the parts and
 * from the clock face are relayed outward with this manager as sender, and Dispose unhooks these
 * handlers before disposing the owned objects.
 */
using System;
using PrilaZo.SingleClocks.BaseClocks.VisualDatas;
using PrilaZo.Design01.ScDesigns;
using PrilaZo.Uni;
using PrilaZo.Uni02;
using System.Windows.Forms;
using System.Drawing;
using PrilaZo.ColorSystem;
using DelUpdateGui = PrilaZo.ColorSystem.ColorManipulator.DelUpdateGui;
using PrilaZo.InterfVd;
using PrilaZo.InterfSc;
using PrilaZo.ClockFacesComp.ClockFaces;

namespace PrilaZo.SingleClocks
{
   /// <summary>
   /// Diese Klasse liefert den Zugriff auf alle VisualDatas eines Clocks.
   /// 
   /// Der gesamte Clock, mit seinen Subkomponenten:
   /// Analog, Digital, Datum, City, AmPm.
   /// </summary>
   internal class VisualDataManager : IVisualDataManager
   {
       #region fields
       /// <summary>
       /// The six visual data objects are owned by this manager, and each one's evUpdateGui is
       /// wired to visualData_evUpdateGui in the constructor and unwired in Dispose.
       /// </summary>
       protected ClockVisualData  clockVisualData;
       protected CityVisualData   cityVisualData;
       protected DigiVisualData   digiVisualData;
       protected DateVisualData   dateVisualData;
       protected AmPmVisualData   amPmVisualData;
       protected AnaVisualData    anaVisualData;	
		/// <summary>
		/// Kept here and also pushed into clockVisualData by the MiddleBitmapData setter, so both
		/// stay the same.
		/// </summary>
		private MiddleBitmapData middleBitmapData;
		private ScaleManager scaleManager;
		private IClockFaceManager clockFaceManager;

       /// <summary>
       /// Passed to the text parts when they are constructed and again in Init.
       /// </summary>
       private Control ctrl;
       #endregion fields
       #region ctor
       /// <summary>
       /// The auto flag is stored and handed to the ScaleManager; TimeScale, DateScale and
       /// CityScale are separate manual factors that this flag does not touch.
       /// </summary>
       internal VisualDataManager(Control ctrl, bool auto)
       {
          this.ctrl = ctrl;
			this.auto = auto;
			scaleManager = new ScaleManager(auto);
			// Any rescale by the scale manager recomputes all bounds through DoScale, which then
			// raises evScaled.
			scaleManager.evScaled += new EventHandler(scaleManager_evScaled);

			clockFaceManager = ClockFaceManagerCreator.Create();
			// Clock face changes are not handled here; the two handlers only re-raise them as this
			// manager's evBackgroundChanged and evForegroundChanged.
			clockFaceManager.ClockFace.Background.evBackgroundChanged += new EventHandler(Background_evBackgroundChanged);
			clockFaceManager.ClockFace.Foreground.evForegroundChanged  += new EventHandler(Foreground_evForegroundChanged);

          // Alle erzeugen.
          clockVisualData = new ClockVisualData();
          clockVisualData.SetBmColorMani(new ColorManipulator());
			// The clock face background goes to the frame data and the foreground to the analog
			// data; SetDesign applies both again after loading design data.
			clockVisualData.SetClockFaceBackground(clockFaceManager.ClockFace.Background);
          clockVisualData.evUpdateGui += new DelUpdateGui(visualData_evUpdateGui);

          cityVisualData = new CityVisualData(ctrl);
          cityVisualData.evUpdateGui += new DelUpdateGui(visualData_evUpdateGui);

          amPmVisualData = new AmPmVisualData(ctrl);
          amPmVisualData.evUpdateGui += new DelUpdateGui(visualData_evUpdateGui);

          digiVisualData = new DigiVisualData(ctrl);
          digiVisualData.evUpdateGui += new DelUpdateGui(visualData_evUpdateGui);
          
          dateVisualData = new DateVisualData(ctrl);
          dateVisualData.evUpdateGui += new DelUpdateGui(visualData_evUpdateGui);

          anaVisualData = new AnaVisualData();
			 anaVisualData.SetClockFaceForeground(clockFaceManager.ClockFace.Foreground);
          anaVisualData.evUpdateGui += new DelUpdateGui(visualData_evUpdateGui);
			 // Colour changes on the analog part are copied into the clock face by
			 // anaVisualData_evColorsChanged.
			 anaVisualData.evColorsChanged += new EventHandler(anaVisualData_evColorsChanged);
		 }

       #endregion //Ctor
       #region implements IVisualDataManager
       public void Init()
       {
          // Sample strings used only to initialise the text parts; the displayed text is not set
          // here.
          string cityText = "New York City";
          string digiText = "12:13:24 am";
          string dateText = "MMM 12 / 24 / 04";
          string ampmText = "am";

          clockVisualData.Init();
          cityVisualData.Init(ctrl, cityText);
          digiVisualData.Init(ctrl, digiText);
          dateVisualData.Init(ctrl, dateText);
          amPmVisualData.Init(ctrl, ampmText);
			 anaVisualData.Init();

			 // Without this call no part has bounds until the scale manager first raises evScaled.
			 DoScale();
       }

		 bool auto = false;
		 public bool Auto
		 {
			 get { return auto; }
		 }
		 
		 public ScaleManager ScaleManager
		 {
			 get { return scaleManager; }
		 }

		 float timeScale = 1.0f;
       /// <summary>
       /// The scale setters only store the factor and raise evSimpleUpdateGui; the new factor
       /// reaches the Bounds heights only on the next DoScale.
       /// </summary>
       public float TimeScale
       {
          get { return timeScale; }
          set
          {
             // Das hier ist immer manuell. Ausserdem kann es nur den Timeclock skalieren.
             timeScale = value;
				 if ( simpleUpdateGui != null )
					simpleUpdateGui(this, EventArgs.Empty);
          }
       }
		 float dateScale = 1.0f;
		 public float DateScale
		 {
			 get { return dateScale; }
			 set
			 {
				 dateScale = value;

				 if ( simpleUpdateGui != null )
					simpleUpdateGui(this, EventArgs.Empty);
			 }
		 }
		 float cityScale = 1.0f;
		 public float CityScale
		 {
			 get { return cityScale; }
			 set
			 {
				 cityScale = value;

				 if ( simpleUpdateGui != null )
					simpleUpdateGui(this, EventArgs.Empty);
			 }
		 }

       /// <summary>
       /// Unlike the scale setters, this raises evUpdateGui, the same event the parts raise.
       /// </summary>
       public MiddleBitmapData MiddleBitmapData
       {
          get { return middleBitmapData; }
          set
          {
             middleBitmapData = value;
             clockVisualData.MiddleBitmapData = value;
				 if ( updateGui != null)
					updateGui();
          }
       }

       /// <summary>
       /// These IVisualData getters and the ...Intern getters below return the same objects, typed
       /// as the interface or as the concrete class.
       /// </summary>
       public IVisualData ClockVisualData
       {
          get { return clockVisualData; }
       }

       public IVisualData CityVisualData
       {
          get { return cityVisualData; }
       }

       public IVisualData DigiVisualData
       {
          get { return digiVisualData; }
       }

       public IVisualData DateVisualData
       {
          get { return dateVisualData; }
       }

       public IVisualData AmPmVisualData
       {
          get { return amPmVisualData; }
       }

       public IVisualData AnaVisualData
       {
          get { return anaVisualData; }
       }

       public ClockVisualData ClockVisualDataIntern
       {
          get { return clockVisualData; }
       }

       public CityVisualData CityVisualDataIntern
       {
          get { return cityVisualData; }
       }

       public DigiVisualData DigiVisualDataIntern
       {
          get { return digiVisualData; }
       }

       public DateVisualData DateVisualDataIntern 
       {
          get { return dateVisualData; }
       }

       public AmPmVisualData AmPmVisualDataIntern
       {
          get { return amPmVisualData; }
       }
       public IClockFaceManager ClockFaceManager
       {
			 get { return clockFaceManager; }
       }

       public AnaVisualData AnaVisualDataIntern
       {
          get { return anaVisualData; }
       }

       /// <summary>
       /// Hands the six live visual data objects to the ScDesign01 constructor.
       /// </summary>
       public ScDesign01 GetDesign()
       {
          return new ScDesign01(
             clockVisualData,
             digiVisualData,
             dateVisualData,
             cityVisualData,
             amPmVisualData,
             anaVisualData);
       }

       public void SetDesign(ScDesign01 scd)
       {
          // Each part takes its data from the matching part of the design.
          clockVisualData.SetData(scd.ClockVd);
			 clockVisualData.SetClockFaceBackground(clockFaceManager.ClockFace.Background);
          digiVisualData.SetData(scd.DigiVd);	
          dateVisualData.SetData(scd.DateVd);
          cityVisualData.SetData(scd.CityVd);
          amPmVisualData.SetData(scd.AmPmVd);
          anaVisualData.SetData(scd.AnaVd);
			 anaVisualData.SetClockFaceForeground(clockFaceManager.ClockFace.Foreground);

			 // Hier wird bekannt gemacht, dass sich die Daten
			 // geaendert haben: es ist aber gleichzeitig auch ein Image-Paint-
			 // ereigniss (Aenderung des Designs). Deshalb ist dieser Aufruf
			 // zwingend erforderlich, weil man natuerlich auch die neuen
			 // Images reinpainten will.
				if ( updateGui != null )
					updateGui();
       }

       /// <summary>
       /// Rounds the sizes from the scale manager and centres the analog circle horizontally. Then
       /// it stacks the digital, date and city areas below the analog area, using their positions.
       /// topDistHeight is half of the leftover height: with clockHeight 300, anaFullHeight 150,
       /// cityPos 80 and a field height of 40, (300 - 270) / 2 = 15.
       /// </summary>
       public void DoScale()
       {
          // Bounds
          int clockWidth = scaleManager.RealClockWidth;
          int clockHeight = scaleManager.RealClockHeight;

			 float digiHeightFull = scaleManager.DigiFieldHeightFull;
			 float dateHeightFull = digiHeightFull;
			 float cityHeightFull  = digiHeightFull; 

			 float digiPos = scaleManager.DigiPos;
			 float datePos = scaleManager.DatePos;
			 float cityPos = scaleManager.CityPos;

			 float anaFullHeight = scaleManager.AnaFullHeight;
			 // The analog area is a circle, so its width is taken from AnaHeight as well.
			 float anaWidth = scaleManager.AnaHeight; // ! Egal. es ist nur ein Kreis...
			 float anaHeight = scaleManager.AnaHeight;  // ! Ein Kreis
			 float anaTopDistHeight = scaleManager.AnaTopDistHeight;

			 // Math.Round on a double rounds halves to even, so 2.5 becomes 2 and 3.5 becomes 4.
			 anaWidth = (float)Math.Round(anaWidth);
			 anaHeight = (float)Math.Round(anaHeight);
			 anaFullHeight = (float)Math.Round( anaFullHeight);
			 digiPos = (float)Math.Round( digiPos );
			 datePos = (float)Math.Round( datePos );
			 cityPos = (float)Math.Round( cityPos );

			 // Alle anderen Hoehen
			 float deltaClockHeights = anaFullHeight + cityPos + cityHeightFull;
       	 float topDistHeight = (clockHeight - deltaClockHeights) / 2;

          // When the analog height rounds to 0, the analog and am/pm bounds keep their previous
          // values.
          if  ( anaFullHeight != 0 )
          {
				 PointF pt = new PointF((float)Math.Round((clockWidth - anaWidth) / 2), 
					 (float)Math.Round(topDistHeight + anaTopDistHeight));

             anaVisualData.Bounds = new RectangleF(pt, new SizeF(anaWidth, anaHeight));

				 // AnaBounds must be set first, because the am/pm rectangle is read back from the
				 // same scaler on the next line.
				 clockFaceManager.AnaScaler.AnaBounds = anaVisualData.Bounds;

             amPmVisualData.Bounds = clockFaceManager.AnaScaler.AmPmBounds;

			 }


			 // Dies muss unabhaengig von den Scales sein, deshalb
			 // kann der roundwert nicht einmalig angewendet werden.
			 int intClockWidth = clockWidth;
			 // The logical Bounds of each text area extend one clock width past both sides: for
			 // clockWidth 200, x is -200 and the width is 600.
			 int xWidthDigi = 2 * intClockWidth;

			 // Die Drawing Areas muessen gross genug sein, weil
			 // sonst einige Buchstaben (bei handgesetzten Labels (Ctrl.Resize() etc)) abgeschnitten werden.
			 // !Dieser Effekt kann aber schon einmal ausgeloest werden, obwohl die Werte nutzlos sind
			 // Deshalb wird entweder direkt, durch Ctrl.Resize gezeichnet, aber nicht gmessen, 
			 // oder indirekt(durch einen Interlock und verzoegertem Aufruf implizit) klappt es mit obwiegend gesetztem MinWidth.
			 int xdiscDigi = 4 * clockWidth / 100;
			 int xdisWidthDigi = 2 * xdiscDigi;

			 float digiHeightRounded = (float)Math.Round(digiHeightFull) / 1.0f;
			 digiVisualData.BoundsDrawing = new RectangleF(new PointF(-xdiscDigi, topDistHeight + anaFullHeight + digiPos),
				 new SizeF(clockWidth + xdisWidthDigi, digiHeightRounded));
			 // Height is the field height times timeScale, rounded: 1.0 * 40 gives 40.
			 digiVisualData.Bounds = new RectangleF(new PointF(-intClockWidth, anaFullHeight + digiPos),
				 new SizeF(clockWidth + xWidthDigi, (float)Math.Round(timeScale * digiHeightFull)));

          //Date	
			 float dateHeightRounded = (float)Math.Round(digiHeightFull);
			 dateVisualData.BoundsDrawing = new RectangleF(new PointF(-xdiscDigi, topDistHeight + anaFullHeight + datePos),
				 new SizeF(clockWidth + xdisWidthDigi, dateHeightRounded));
			 dateVisualData.Bounds = new RectangleF(new PointF(-intClockWidth, anaFullHeight + datePos),
				 new SizeF(clockWidth + xWidthDigi, (float)Math.Round((dateScale - 0.26f) * dateHeightFull)));

          // City
			 float cityHeightRounded = (float)Math.Round(cityHeightFull);

			 cityVisualData.BoundsDrawing = new RectangleF(new PointF(-xdiscDigi,
				 topDistHeight + anaFullHeight + cityPos),
				 new SizeF(clockWidth + xdisWidthDigi, cityHeightRounded));
			 cityVisualData.Bounds = new RectangleF(new PointF(-intClockWidth, anaFullHeight + cityPos),
				 new SizeF(clockWidth + xWidthDigi, (float)Math.Round((cityScale - 0.07) * cityHeightFull)));

			 // Raised after all bounds are assigned, so subscribers see a complete layout.
			 if ( scaled != null )
				scaled(this, EventArgs.Empty );
       }

       /// <summary>
       /// Handlers are removed with new delegate instances; this works because delegates compare
       /// equal when their target and method match. The handlers are unhooked before the objects
       /// they are attached to are disposed.
       /// </summary>
       public void Dispose()
       {
			 clockFaceManager.ClockFace.Background.evBackgroundChanged -= new EventHandler(Background_evBackgroundChanged);
			 clockFaceManager.ClockFace.Foreground.evForegroundChanged  -= new EventHandler(Foreground_evForegroundChanged);

          clockVisualData.evUpdateGui    -= new DelUpdateGui(visualData_evUpdateGui);
          cityVisualData.evUpdateGui     -= new DelUpdateGui(visualData_evUpdateGui);
          digiVisualData.evUpdateGui     -= new DelUpdateGui(visualData_evUpdateGui);
          dateVisualData.evUpdateGui     -= new DelUpdateGui(visualData_evUpdateGui);
          amPmVisualData.evUpdateGui     -= new DelUpdateGui(visualData_evUpdateGui);
          anaVisualData.evUpdateGui      -= new DelUpdateGui(visualData_evUpdateGui);
			 anaVisualData.evColorsChanged  -= new EventHandler(anaVisualData_evColorsChanged);
			
			 clockFaceManager.Dispose();
          clockVisualData.Dispose();
          cityVisualData.Dispose();
          digiVisualData.Dispose();
          dateVisualData.Dispose();
          amPmVisualData.Dispose();
          anaVisualData.Dispose();
       }
		 

		private event EventHandler simpleUpdateGui;
		/// <summary>
		/// evSimpleUpdateGui is raised only by the three scale setters, with this manager as
		/// sender.
		/// </summary>
		public event EventHandler evSimpleUpdateGui
		{ add { simpleUpdateGui += value; }
			remove { simpleUpdateGui -= value; }
		}

		/// <summary>
		/// Any part requesting a repaint is forwarded unchanged to evUpdateGui subscribers.
		/// </summary>
		protected void visualData_evUpdateGui()
		{
			if ( updateGui != null )
				updateGui();
		}

		private DelUpdateGui updateGui;
       public event DelUpdateGui evUpdateGui
       { add { updateGui = (DelUpdateGui) Delegate.Combine(updateGui, value); }
			remove { updateGui = (DelUpdateGui) Delegate.Remove(updateGui, value); }
       }

		/// <summary>
		/// Recomputes the layout each time the scale manager reports a change.
		/// </summary>
		private void scaleManager_evScaled(object sender, EventArgs e)
		{
			DoScale();
		}

		private event EventHandler scaled;
		public event EventHandler evScaled
		{
			add { scaled += value; }
			remove { scaled -= value; }
		}

		private EventHandler backgroundChanged;
		/// <summary>
		/// Re-raises the clock face background change with this manager as sender and empty
		/// arguments.
		/// </summary>
		void Background_evBackgroundChanged(object sender, EventArgs e)
		{
			if ( backgroundChanged != null )
				backgroundChanged(this, EventArgs.Empty);
		}
		public event EventHandler evBackgroundChanged
		{
			add { backgroundChanged += value; }
			remove { backgroundChanged -= value; }
		}
		
		private EventHandler foregroundChanged;
		/// <summary>
		/// Re-raises the clock face foreground change in the same way.
		/// </summary>
		void Foreground_evForegroundChanged(object sender, EventArgs e)
		{
			if ( foregroundChanged != null )
				foregroundChanged(this, EventArgs.Empty);
		}
		public event EventHandler evForegroundChanged
		{
			add { foregroundChanged += value; }
			remove { foregroundChanged -= value; }
		}

		#endregion

		/// <summary>
		/// The analog ForeColor goes to both foreground and background, while SecondForeColor goes
		/// only to the foreground.
		/// </summary>
		private void anaVisualData_evColorsChanged(object sender, EventArgs e)
		{
			clockFaceManager.ClockFace.Foreground.ForeColor	 = anaVisualData.ForeColor;
			clockFaceManager.ClockFace.Foreground.SecondForeColor	 = anaVisualData.SecondForeColor;
			clockFaceManager.ClockFace.Background.ForeColor	 = anaVisualData.ForeColor;
		}
	}
}
