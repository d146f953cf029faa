namespace PrilaZo.TourWizardComp01
{
   /// <summary>
   /// A page of the tour. TourDlg shows whatever page TourWizManager hands it.
   /// </summary>
   public class TourWizBase : System.Windows.Forms.UserControl
   {
   }
}
