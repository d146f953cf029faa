namespace PrilaZo.TourWizardComp01
{
   /// <summary>
   /// The tour page with three caption lines. TourWizManager writes the lines for each step.
   /// </summary>
   public class TourWiz01 : TourWizBase
   {
      internal System.Windows.Forms.Label lblText01;
      internal System.Windows.Forms.Label lblText02;
      internal System.Windows.Forms.Label lblText03;
      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.Container components = null;

      public TourWiz01 ()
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

      #region Component Designer generated code
      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent ()
      {
         this.lblText01 = new System.Windows.Forms.Label ();
         this.lblText02 = new System.Windows.Forms.Label ();
         this.lblText03 = new System.Windows.Forms.Label ();
         this.SuspendLayout ();
         // 
         // lblText01
         // 
         this.lblText01.Font = new System.Drawing.Font ("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
         this.lblText01.Location = new System.Drawing.Point (8, 8);
         this.lblText01.Name = "lblText01";
         this.lblText01.Size = new System.Drawing.Size (320, 24);
         this.lblText01.TabIndex = 0;
         // 
         // lblText02
         // 
         this.lblText02.Font = new System.Drawing.Font ("Microsoft Sans Serif", 9.75F);
         this.lblText02.Location = new System.Drawing.Point (8, 36);
         this.lblText02.Name = "lblText02";
         this.lblText02.Size = new System.Drawing.Size (320, 24);
         this.lblText02.TabIndex = 1;
         // 
         // lblText03
         // 
         this.lblText03.Font = new System.Drawing.Font ("Microsoft Sans Serif", 9.75F);
         this.lblText03.Location = new System.Drawing.Point (8, 64);
         this.lblText03.Name = "lblText03";
         this.lblText03.Size = new System.Drawing.Size (320, 24);
         this.lblText03.TabIndex = 2;
         // 
         // TourWiz01
         // 
         this.Controls.Add (this.lblText01);
         this.Controls.Add (this.lblText02);
         this.Controls.Add (this.lblText03);
         this.Name = "TourWiz01";
         this.Size = new System.Drawing.Size (336, 96);
         this.ResumeLayout (false);
      }
      #endregion
   }
}
