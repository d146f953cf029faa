/*
 * Supplies the text for each step of a guided tour through the clock's display modes, using a
 * single wizard pane that is created once and reused. A caller passes a step id to Next, which
 * overwrites the pane's three label lines with that step's wording and returns the same pane
 * object. GetFirstPane fills an introductory text the same way. Because each call changes and
 * returns the shared instance, any reference from an earlier call shows the newest text rather
 * than its own.
 */
using PrilaZo.InterfSc;

namespace PrilaZo.TourWizardComp01
{
   /// <summary>
   /// Maps tour step ids to label text on one shared pane. It holds no record of the current step,
   /// so the caller decides the order of steps.
   /// </summary>
   public class TourWizManager
   {
      /// <summary>
      /// The only pane this manager owns. It is created in the constructor and returned by every
      /// successful call, never replaced.
      /// </summary>
      TourWiz01 tw;

      public TourWizManager ()
      {
         // The pane is built here so Next and GetFirstPane can write its labels without a null
         // check.
         tw = new TourWiz01 ();
      }

      /// <summary>
      /// Returns the shared pane after loading the text for tourId, or null when tourId matches no
      /// case. A null result is the caller's only sign of an unknown step.
      /// </summary>
      internal TourWizBase Next (
         TourIds tourId
         )
      {
         // Each case sets all three labels before returning, so no line from an earlier step
         // lingers. Assigning an empty string blanks that line, as at Start, where only two lines
         // of text show.
         switch (tourId)
         {
            case TourIds.Start:
               tw.lblText01.Text = "Here the tour starts.";
               tw.lblText02.Text = "You will see many features of the clock.";
               tw.lblText03.Text = "";
               return tw;

            case TourIds.GraphicClockOpensCentered:
               tw.lblText01.Text = "The clock with 4 single clocks";
               tw.lblText02.Text = "Design in gold metallic.";
               tw.lblText03.Text = "";
               return tw;

            case TourIds.GraphicClockBigger:
               tw.lblText01.Text = "Here you see the clock larger.";
               tw.lblText02.Text = "It can be as large as your screen.";
               tw.lblText03.Text = "";
               return tw;

            // Uses all three lines. Longer messages are split across the labels by hand, since
            // each label gets a fixed string.
            case TourIds.GraphicClocksinLine2AndSmall:
               tw.lblText01.Text = "And here the clock in smaller.";
               tw.lblText02.Text = "You can set it as small as you want.";
               tw.lblText03.Text = "The limit is the readability of the clock.";
               return tw;

            case TourIds.GraphicClockFrameSmall:
               tw.lblText01.Text = "The clock as a column.";
               tw.lblText02.Text = "";
               tw.lblText03.Text = "";
               return tw;

            case TourIds.GraphicClockinLine10:
               tw.lblText01.Text = "The clock as a row.";
               tw.lblText02.Text = "";
               tw.lblText03.Text = "";
               return tw;

            case TourIds.GraphicClockAnaSmall:
               tw.lblText01.Text = "Smaller analog-clock";
               tw.lblText02.Text = "";
               tw.lblText03.Text = "";
               return tw;

            // Another case whose sentence continues from lblText02 into lblText03.
            case TourIds.GraphicClockAna8:
               tw.lblText01.Text = "And again - the analog clock smaller.";
               tw.lblText02.Text = "You can set the analog clock to any";
               tw.lblText03.Text = "suitable size.";
               return tw;
                  
            case TourIds.GraphicClockToSpreads:
               tw.lblText01.Text = "Here as digital clock";
               tw.lblText02.Text = "";
               tw.lblText03.Text = "";
               return tw;

            case TourIds.GraphicClockToComLight:
               tw.lblText01.Text = "The clock with another design";
               tw.lblText02.Text = "Blue metallic";
               tw.lblText03.Text = "";
               return tw;

            case TourIds.GraphicClockToComLightCityBlack:
               tw.lblText01.Text = "The same design.";
               tw.lblText02.Text = "But the single clocks darker.";
               tw.lblText03.Text = "";
               return tw;

            case TourIds.GraphicClockToComLightCityBlue:
               tw.lblText01.Text = "Individual colors for the parts.";
               tw.lblText02.Text = "Here the location name in blue.";
               tw.lblText03.Text = "";
               return tw;

            case TourIds.GraphicClockToIntrinsic:
               tw.lblText01.Text = "Just another design.";
               tw.lblText02.Text = "Plastic Gold";
               tw.lblText03.Text = "";
               return tw;

            case TourIds.GraphicClockDesignDigi1:
               tw.lblText01.Text = "Another design.";
               tw.lblText02.Text = "Here another case in metallic gold.";
               tw.lblText03.Text = "";
               return tw;

            case TourIds.GraphicClockDesignDigi2:
               tw.lblText01.Text = "The same design.";
               tw.lblText02.Text = "But here as small digital clock.";
               tw.lblText03.Text = "";
               return tw;

            case TourIds.GraphicClockDesignDigi3:
               tw.lblText01.Text = "Here you see a clockface with decoration";
               tw.lblText02.Text = "With simple hand form.";
               tw.lblText03.Text = "";
               return tw;

            case TourIds.GraphicClockDesignDigi4:
               tw.lblText01.Text = "The same, but another hand form";
               tw.lblText02.Text = "";
               tw.lblText03.Text = "";
               return tw;

            case TourIds.GraphicClockDesignDigi5:
               tw.lblText01.Text = "And with a further hand form.";
               tw.lblText02.Text = "";
               tw.lblText03.Text = "";
               return tw;

            case TourIds.GraphicClockDesignLed:
               tw.lblText01.Text = "12 single clocks.";
               tw.lblText02.Text = "Metallic silver design with decoration";
               tw.lblText03.Text = "Location name color blue.";
               return tw;

            case TourIds.ListClockDesign:
               tw.lblText01.Text = "Here you see the list clock";
               tw.lblText02.Text = "You can see a large";
               tw.lblText03.Text = "number of locations simultanously.";
               return tw;

            case TourIds.ListClockDesignStd:
               tw.lblText01.Text = "The list clock again.";
               tw.lblText02.Text = "Here you can see many details";
               tw.lblText03.Text = "for each location.";
               return tw;

            case TourIds.ListClockDesignB:
               tw.lblText01.Text = "The list clock";
               tw.lblText02.Text = "in other colors.";
               tw.lblText03.Text = "";
               return tw;

            case TourIds.ListClockDesignFont:
               tw.lblText01.Text = "The list clock larger.";
               tw.lblText02.Text = "You can set the list clock";
               tw.lblText03.Text = "as large as your screen.";
               return tw;

            // The closing step of the switch.
            case TourIds.End:
               tw.lblText01.Text = "This is the end";
               tw.lblText02.Text = "of the tour.";
               tw.lblText03.Text = "";
               tw.lblText03.Text = "Enjoy it!";
               return tw;
         }
         // Reached only for ids without a case. The pane's labels are left unchanged here.
         return null;
      }

      /// <summary>
      /// Loads an introductory text onto the same pane that Next uses and returns it.
      /// </summary>
      internal TourWizBase GetFirstPane ()
      {
         // Only the first two labels are set, so lblText03 keeps whatever an earlier Next call put
         // there. For example, after the GraphicClockAna8 step it would still read "suitable
         // size." On a fresh manager it keeps the pane's initial text.
         tw.lblText01.Text = "See the main features of the clock.";
         tw.lblText02.Text = "Now go trough the tour step by step.";
         return tw;
      }
   }
}
