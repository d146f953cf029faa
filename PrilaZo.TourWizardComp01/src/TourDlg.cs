using System;
using PrilaZo.InterfSc;

namespace PrilaZo.TourWizardComp01
{
   /// <summary>
   /// The tour window. Each click on Next shows the page of the next step and lets the action
   /// manager perform that step on the demo clocks, from Start to End.
   /// </summary>
   public class TourDlg : System.Windows.Forms.Form
   {
      private System.Windows.Forms.Panel pnlPage;
      private System.Windows.Forms.Button btnNext;
      private System.Windows.Forms.Button btnClose;
      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.Container components = null;

      TourWizManager tourWizManager;
      ITourActionManager tourActionManager;
      IMainForm mainForm;
      /// <summary>
      /// The step the next click on Next performs.
      /// </summary>
      TourIds tourId = TourIds.Start;
      bool graphicClockWasOpened;
      bool listClockWasOpened;

      public TourDlg ()
      {
         InitializeComponent ();
      }

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose (bool disposing)
      {
         if (disposing)
         {
            if (components != null)
            {
               components.Dispose ();
            }
         }
         base.Dispose (disposing);
      }

      #region Windows Form Designer generated code
      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent ()
      {
         this.pnlPage = new System.Windows.Forms.Panel ();
         this.btnNext = new System.Windows.Forms.Button ();
         this.btnClose = new System.Windows.Forms.Button ();
         this.SuspendLayout ();
         // 
         // pnlPage
         // 
         this.pnlPage.Location = new System.Drawing.Point (8, 8);
         this.pnlPage.Name = "pnlPage";
         this.pnlPage.Size = new System.Drawing.Size (336, 96);
         this.pnlPage.TabIndex = 0;
         // 
         // btnNext
         // 
         this.btnNext.Location = new System.Drawing.Point (184, 112);
         this.btnNext.Name = "btnNext";
         this.btnNext.Size = new System.Drawing.Size (75, 23);
         this.btnNext.TabIndex = 1;
         this.btnNext.Text = "Next >";
         this.btnNext.Click += new System.EventHandler (this.btnNext_Click);
         // 
         // btnClose
         // 
         this.btnClose.Location = new System.Drawing.Point (268, 112);
         this.btnClose.Name = "btnClose";
         this.btnClose.Size = new System.Drawing.Size (75, 23);
         this.btnClose.TabIndex = 2;
         this.btnClose.Text = "Close";
         this.btnClose.Click += new System.EventHandler (this.btnClose_Click);
         // 
         // TourDlg
         // 
         this.AutoScaleBaseSize = new System.Drawing.Size (5, 13);
         this.ClientSize = new System.Drawing.Size (352, 144);
         this.Controls.Add (this.pnlPage);
         this.Controls.Add (this.btnNext);
         this.Controls.Add (this.btnClose);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "TourDlg";
         this.ShowInTaskbar = false;
         this.Text = "Tour";
         this.ResumeLayout (false);
      }
      #endregion

      /// <summary>
      /// Shows the opening page. The clocks are left alone until the first click on Next.
      /// userRestricted is true for the tour that opens by itself with the first graphic clock
      /// and false from the menu; the tour runs the same either way.
      /// </summary>
      public void Init (
         ITourActionManager tourActionManager,
         IMainForm mainForm,
         bool userRestricted
         )
      {
         this.tourActionManager = tourActionManager;
         this.mainForm = mainForm;
         tourWizManager = new TourWizManager ();
         ShowPage (tourWizManager.GetFirstPane ());
      }

      void ShowPage (
         TourWizBase page
         )
      {
         if (!pnlPage.Controls.Contains (page))
         {
            pnlPage.Controls.Clear ();
            pnlPage.Controls.Add (page);
         }
      }

      /// <summary>
      /// The tour opens its own clocks, and a clock of a kind that is already open does not
      /// open again, so the first step closes the user's clocks; OnClosed reopens them. After
      /// End there is no further step.
      /// </summary>
      private void btnNext_Click (object sender, EventArgs e)
      {
         if (tourId == TourIds.Start)
         {
            graphicClockWasOpened = mainForm.ExistGraphicClock;
            listClockWasOpened = mainForm.ExistListClock;
            mainForm.CloseGraphicClock ();
            mainForm.CloseListClock (true);
         }

         ShowPage (tourWizManager.Next (tourId));
         tourActionManager.NextStep (tourId);
         // A demo clock without its preset file opens at the default place and may cover Next.
         BringToFront ();

         if (tourId == TourIds.End)
            btnNext.Enabled = false;
         else
            tourId++;
      }

      private void btnClose_Click (object sender, EventArgs e)
      {
         Close ();
      }

      /// <summary>
      /// Closes the tour's clocks and forms and brings back the user's clocks the tour closed.
      /// </summary>
      protected override void OnClosed (EventArgs e)
      {
         base.OnClosed (e);

         // The start and end forms are owned by this window; Mono leaves owned forms open when
         // their owner closes.
         foreach (System.Windows.Forms.Form form in OwnedForms)
            form.Close ();
         tourActionManager.CloseAll ();
         if (graphicClockWasOpened)
            mainForm.ShowGraphicClock ();
         if (listClockWasOpened)
            mainForm.ShowListClock (true);

         if (evClosed != null)
            evClosed (this, EventArgs.Empty);
      }

      public event EventHandler evClosed;
   }
}
