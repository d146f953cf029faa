/*
 * Turns scale settings into the heights and offsets of a clock's analog face, digital field, date
 * field and city field, and into the overall clock size. DoScale is the only entry point: it
 * computes fractions of a height unit, lets CalcPartFac pick the share used by the clock type and
 * date size, multiplies every fraction by the height unit, then has the nested ClockDataCls
 * compute width and height. Callers read results through the properties, and evScaled subscribers
 * are notified once all values are set.
 */
using System;
using System.Runtime.CompilerServices;
using PrilaZo.Uni;

namespace PrilaZo.Uni02 {
  public class ScaleManager {
    /// <summary>
    /// Starts at 100 and is replaced only when DoScale receives a nonzero width.
    /// </summary>
    private float unscaledWidth  = c_unscaledWidth;
    private bool autoScale = false;

    private int realClockWidth = 1;
    private int realClockHeight = 1;
    public ScaleManager( bool autoScale) {
      this.autoScale = autoScale;
      // Created here so ClockData is never null, even before the first DoScale, when all its sizes
      // are still 1.
      clockData = new ClockDataCls();
    }

    public bool AutoScale => autoScale;

    /// <summary>
    /// Holds the values exposed through IClockData; outside code sees only the interface, and Scale
    /// is what changes them.
    /// </summary>
    class ClockDataCls : IClockData {
      public float wf = 1;
      public float clockWidth = 1;
      public float clockHeight = 1;
      public float distanceX = 1;
      public float distanceY = 1;
      public ClockDataCls() {
      }
      public float ClockWidth => clockWidth;
      public float ClockHeight => clockHeight;
      public float DistanceX => distanceX;
      public float DistanceY => distanceY;
      /// <summary>
      /// Width is the unscaled width times its factor, while height also divides by 0.8: width 100,
      /// height factor 1 and partialFac 1 give 100 * 1 / 0.8 = 125. Both spacings become 2 on every
      /// call.
      /// </summary>
      public void Scale (float clockWidthScale, float clockHeightScale, float partialFac, float unscaledWidthParam) {
        clockWidth = unscaledWidthParam * clockWidthScale;
        clockHeight = clockHeightScale * unscaledWidthParam * partialFac / c_widthToHeightFac;
        distanceX = 2;
        distanceY = 2;
      }      
    }

    const float c_unscaledWidth = 100f;
    /// <summary>
    /// Evaluates to 0.8; dividing a width by it gives the height unit used throughout.
    /// </summary>
    const float c_widthToHeightFac = 80f / c_unscaledWidth;

    const float c_normAnaFac = 0.58f;
    const float c_normAnaTopDistFac = 0.063f;
    const float c_normAnaBottomDistFacA = 0.063f;
    const float c_normAnaBottomDistFac = 0.01575f;

    private float anaScale;
    private float normAnaFac;
    private float normAnaTopDistFac;
    private float normAnaBottomDistFac;
    private float normAnaFullFac;
    private float normNonAnaFac;
    private float normDigiFieldFac;
    private float normDateFieldFac;
    private float normCityFieldFac;
    private float normTextHeightCorrFac;
    private float normDigiPosFac;
    private float normDatePosFac;
    private float normCityPosFac;
    private float anaHeight;
    private float anaTopDistHeight;
    private float anaBottomDistHeight;
    private float anaFullHeight;
    private float nonAnaHeight;
    private float digiFieldHeight;
    private float dateFieldHeigt;
    private float cityFieldHeight;
    private float textHeightCorr;
    private float digiPos;
    private float datePos;
    private float cityPos;    
    private float partialFac;
    private ClockDataCls clockData;

    const float c_digiFieldFac = 0.33333f;
    const float c_dateFieldFac = 0.33333f;
    const float c_cityFieldFac = 0.33333f;

    const float c_textHeightCorrFac = 0.039f;
    const float c_digiPosFac = 0.02f;
    const float c_datePosFac = 0.275f + 0.005f;
    const float c_cityPosFac = 0.575f + 0.005f;

    /// <summary>
    /// Sets partialFac, the share of the height unit the chosen layout fills, and the position
    /// fractions of its fields. A fraction not assigned in a branch keeps the value an earlier call
    /// left, and a clock type matching no case changes nothing. It reads the norm fractions, so
    /// DoScale must set them first.
    /// </summary>
    private void CalcPartFac(ClockType clockType, DateSize dateSize) {
      switch (clockType) {
          case ClockType.AnalogDigital:
              switch (dateSize) {
                  // Without a date, the date field's share is left out and 8% of the non-analog
                  // share is added instead.
                  case DateSize.None:
                      partialFac = normAnaFullFac + normDigiFieldFac + normCityFieldFac + normNonAnaFac * 0.08f;
                      normDigiPosFac = normNonAnaFac * c_digiPosFac;
                      normCityPosFac = normNonAnaFac * 0.32999998f;
                      break;

                  default:
                      partialFac = normAnaFullFac + normNonAnaFac;
                      normDigiPosFac = normNonAnaFac * c_digiPosFac;
                      normDatePosFac = normNonAnaFac * c_datePosFac;
                      normCityPosFac = normNonAnaFac * c_cityPosFac;
                      break;
              }

              break;

          case ClockType.Analog:
              switch (dateSize) {
                  case DateSize.None:
                      partialFac = normAnaFullFac + normCityFieldFac + normNonAnaFac * 0.08f;
                      normCityPosFac = normNonAnaFac * -2.9802322e-08f;
                      break;

                  default:
                      partialFac = normAnaFullFac + normDateFieldFac + normCityFieldFac;
                      normDatePosFac = normNonAnaFac * -0.050000012f;
                      normCityPosFac = normNonAnaFac * 0.24999997f;
                      break;
              }

              break;

          case ClockType.Digital:
              switch (dateSize) {
                  case DateSize.None:
                      partialFac = normDigiFieldFac + normCityFieldFac + normNonAnaFac * 0.08f;
                      normDigiPosFac = normNonAnaFac * c_digiPosFac;
                      normCityPosFac = normNonAnaFac * 0.32999998f;
                      break;

                  default:
                      partialFac = normDigiFieldFac + normDateFieldFac + normCityFieldFac;
                      normDigiPosFac = normNonAnaFac * c_digiPosFac;
                      normDatePosFac = normNonAnaFac * c_datePosFac;
                      normCityPosFac = normNonAnaFac * c_cityPosFac;
                      break;
              }

              break;
      }
    }

    /// <summary>
    /// anaScale sizes the face, scale multiplies every height, and an unscaledWidthParam of 0 keeps
    /// the previous width.
    /// </summary>
    public void DoScale( float anaScale, float clockWidthScale, float clockHeightScale, ClockType clockType, DateSize dateSize, float scale, float unscaledWidthParam) {
      this.anaScale = anaScale;
      if (unscaledWidthParam != 0)
        unscaledWidth  = unscaledWidthParam;

      // The non-analog share comes from the face at nominal size, not from anaScale: 0.58 + 0.58 *
      // 0.063 + 0.58 * 0.01575 = 0.625675, leaving 0.374325.
      float x = c_normAnaFac;
      float topDistFac =        x * c_normAnaTopDistFac;
      float bottomDistFac =       x * c_normAnaBottomDistFac;
      float ret = topDistFac + x + bottomDistFac;
      normNonAnaFac = 1f - ret;
      // anaScale 1.1 gives 1.0 * 0.58 = 0.58, so face and gaps again total 0.625675 and, with the
      // non-analog share, exactly 1; anaScale 0.1 shrinks the face to zero.
      normAnaFac = (( this.anaScale - 0.1f)) * c_normAnaFac;
      normAnaTopDistFac = normAnaFac * c_normAnaTopDistFac;
      normAnaBottomDistFac = normAnaFac * c_normAnaBottomDistFac;
      normAnaFullFac = normAnaTopDistFac + normAnaFac + normAnaBottomDistFac;

      normDigiFieldFac = c_digiFieldFac * normNonAnaFac;
      normDateFieldFac = c_dateFieldFac * normNonAnaFac;
      normCityFieldFac = c_cityFieldFac * normNonAnaFac;

      normTextHeightCorrFac = normNonAnaFac * c_textHeightCorrFac;
      CalcPartFac(clockType, dateSize);

      // With width 100 and scale 1 the unit is 100 * 1 / 0.8 = 125, so a 0.58 face is 72.5 high.
      float heightUnit  = unscaledWidth * scale / c_widthToHeightFac; 
      anaHeight = normAnaFac * heightUnit;
      anaTopDistHeight = normAnaTopDistFac * heightUnit;
      anaBottomDistHeight = normAnaBottomDistFac * heightUnit;
      anaFullHeight = normAnaFullFac * heightUnit;

      nonAnaHeight = normNonAnaFac * heightUnit;
      digiFieldHeight = normDigiFieldFac * heightUnit;
      dateFieldHeigt = normDateFieldFac * heightUnit;
      cityFieldHeight = normCityFieldFac * heightUnit;
      textHeightCorr = normTextHeightCorrFac * heightUnit;
      digiPos = normDigiPosFac * heightUnit;
      datePos = normDatePosFac * heightUnit;
      cityPos = normCityPosFac * heightUnit;
      // Overrides the face height computed above so a digital clock reserves no room for it; the
      // other analog heights stay filled.
      if (clockType == ClockType.Digital) 
        anaFullHeight = 0;

      // Passes the stored width, not the parameter, so a zero parameter reuses the earlier width.
      clockData.Scale( clockWidthScale, clockHeightScale, partialFac, unscaledWidth);
      // The clock sizes above contain no scale, so here they are multiplied by scale and 0.9882,
      // then truncated toward zero by the int cast.
      realClockWidth = (int)(scale * clockData.ClockWidth * 0.9882f);
      realClockHeight = (int) (scale * clockData.ClockHeight * 0.9882f);
      // Raised last, so handlers read the complete set of new values.
      if (scaledHandler != null) 
        scaledHandler( this, EventArgs.Empty);
    }

    public float AnaHeight => anaHeight;

    public float AnaTopDistHeight => anaTopDistHeight;

    public float AnaBottomDistHeight => anaBottomDistHeight;

    public float AnaFullHeight => anaFullHeight;

    public float NonAnaHeight => nonAnaHeight;

    public float DigiFieldHeight => digiFieldHeight;
     /// <summary>
     /// Each Full variant adds the same text correction, 3.9% of the non-analog height, to its
     /// field height.
     /// </summary>
     public float DigiFieldHeightFull => digiFieldHeight + textHeightCorr;

    public float DateFieldHeight => dateFieldHeigt;
      public float DateFieldHeightFull => dateFieldHeigt + textHeightCorr;

    public float CityFieldHeight => cityFieldHeight;
    public float CityFieldHeightFull => cityFieldHeight + textHeightCorr;
    public float TextHeightCorr => textHeightCorr;

    public float DigiPos => digiPos;

    public float DatePos => datePos;

    public float CityPos => cityPos;

    public IClockData ClockData => clockData;

    public int RealClockWidth => realClockWidth;

    public int RealClockHeight => realClockHeight;
    

    EventHandler scaledHandler;
    /// <summary>
    /// The synchronized accessors lock on this instance, so concurrent adds and removes do not lose
    /// handlers.
    /// </summary>
    public event EventHandler evScaled {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add {
        scaledHandler += value;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      remove {
        scaledHandler -= value;
      }
    }
  }
}
