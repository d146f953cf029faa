/*
 * A WinForms control with four sliders for brightness, contrast, gamma and saturation, kept in
 * step with a Doc. Init must run first: it stores the Doc, reinitializes the clocks adapter of its
 * ScDoc, then copies the Doc's values onto the sliders and labels. After that, each user scroll
 * turns the slider's integer position into a float by dividing by 100. It shows that float with
 * two decimals and writes it back to the Doc.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PrilaZo.InterfVd;

namespace PrilaZo.Designer
{
	/// <summary>
	/// Summary description for ColorPanel.
	/// </summary>
	internal class ColorPanelUser : System.Windows.Forms.UserControl {
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TrackBar trbBrightness;
		private System.Windows.Forms.TrackBar trbContrast;
		private System.Windows.Forms.TrackBar trbGamma;
		private System.Windows.Forms.Label lblContrast;
		private System.Windows.Forms.Label lblBrightness;
		private System.Windows.Forms.Label lblGamma;
		private System.Windows.Forms.Label lblSaturation;
		private System.Windows.Forms.TrackBar trbSaturation;
		private System.Windows.Forms.Label label11;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private IVisualData visualDataMain;
		private IVisualData visualDatasSc;

		/// <summary>
		/// Null until Init runs; UpdateGui and every scroll handler dereference it.
		/// </summary>
		private Doc doc;


		// ---------------------------------------------------------
		// Constructor
		// ---------------------------------------------------------
		internal ColorPanelUser() {
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {			
			if( disposing && components != null ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.trbBrightness = new System.Windows.Forms.TrackBar();
			this.lblContrast = new System.Windows.Forms.Label();
			this.trbContrast = new System.Windows.Forms.TrackBar();
			this.lblBrightness = new System.Windows.Forms.Label();
			this.trbGamma = new System.Windows.Forms.TrackBar();
			this.lblGamma = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.lblSaturation = new System.Windows.Forms.Label();
			this.trbSaturation = new System.Windows.Forms.TrackBar();
			this.label11 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.trbBrightness)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trbContrast)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trbGamma)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trbSaturation)).BeginInit();
			this.SuspendLayout();
			// 
			// trbBrightness
			// 
			this.trbBrightness.AutoSize = false;
			this.trbBrightness.Location = new System.Drawing.Point(80, 8);
			this.trbBrightness.Maximum = 100;
			this.trbBrightness.Minimum = -100;
			this.trbBrightness.Name = "trbBrightness";
			this.trbBrightness.Size = new System.Drawing.Size(144, 16);
			this.trbBrightness.TabIndex = 33;
			this.trbBrightness.TickFrequency = 10;
			this.trbBrightness.Scroll += new System.EventHandler(this.trbBrightness_Scroll);
			// 
			// lblContrast
			// 
			this.lblContrast.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblContrast.Location = new System.Drawing.Point(232, 32);
			this.lblContrast.Name = "lblContrast";
			this.lblContrast.Size = new System.Drawing.Size(40, 16);
			this.lblContrast.TabIndex = 45;
			this.lblContrast.Text = "1.0";
			// 
			// trbContrast
			// 
			this.trbContrast.AutoSize = false;
			this.trbContrast.Location = new System.Drawing.Point(80, 32);
			this.trbContrast.Maximum = 100;
			this.trbContrast.Minimum = -100;
			this.trbContrast.Name = "trbContrast";
			this.trbContrast.Size = new System.Drawing.Size(144, 16);
			this.trbContrast.TabIndex = 34;
			this.trbContrast.TickFrequency = 10;
			this.trbContrast.Scroll += new System.EventHandler(this.trbContrast_Scroll);
			// 
			// lblBrightness
			// 
			this.lblBrightness.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblBrightness.Location = new System.Drawing.Point(232, 8);
			this.lblBrightness.Name = "lblBrightness";
			this.lblBrightness.Size = new System.Drawing.Size(40, 16);
			this.lblBrightness.TabIndex = 50;
			this.lblBrightness.Text = "0";
			// 
			// trbGamma
			// 
			this.trbGamma.AutoSize = false;
			this.trbGamma.Location = new System.Drawing.Point(80, 56);
			this.trbGamma.Maximum = 400;
			this.trbGamma.Minimum = -100;
			this.trbGamma.Name = "trbGamma";
			this.trbGamma.Size = new System.Drawing.Size(144, 16);
			this.trbGamma.TabIndex = 35;
			this.trbGamma.TickFrequency = 30;
			this.trbGamma.Scroll += new System.EventHandler(this.trbGamma_Scroll);
			// 
			// lblGamma
			// 
			this.lblGamma.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblGamma.Location = new System.Drawing.Point(232, 56);
			this.lblGamma.Name = "lblGamma";
			this.lblGamma.Size = new System.Drawing.Size(40, 16);
			this.lblGamma.TabIndex = 44;
			this.lblGamma.Text = "0";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(72, 23);
			this.label1.TabIndex = 51;
			this.label1.Text = "Brightness:";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 32);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(72, 23);
			this.label2.TabIndex = 51;
			this.label2.Text = "Contrast:";
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(8, 56);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(72, 23);
			this.label9.TabIndex = 51;
			this.label9.Text = "Gamma:";
			// 
			// lblSaturation
			// 
			this.lblSaturation.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblSaturation.Location = new System.Drawing.Point(232, 80);
			this.lblSaturation.Name = "lblSaturation";
			this.lblSaturation.Size = new System.Drawing.Size(40, 16);
			this.lblSaturation.TabIndex = 53;
			this.lblSaturation.Text = "0";
			// 
			// trbSaturation
			// 
			this.trbSaturation.AutoSize = false;
			this.trbSaturation.Location = new System.Drawing.Point(80, 80);
			this.trbSaturation.Maximum = 200;
			this.trbSaturation.Minimum = -100;
			this.trbSaturation.Name = "trbSaturation";
			this.trbSaturation.Size = new System.Drawing.Size(144, 16);
			this.trbSaturation.TabIndex = 52;
			this.trbSaturation.TickFrequency = 25;
			this.trbSaturation.Scroll += new System.EventHandler(this.trbSaturation_Scroll);
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(8, 80);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(64, 16);
			this.label11.TabIndex = 54;
			this.label11.Text = "Saturation:";
			// 
			// ColorPanelUser
			// 
			this.Controls.Add(this.lblSaturation);
			this.Controls.Add(this.trbSaturation);
			this.Controls.Add(this.label11);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.trbBrightness);
			this.Controls.Add(this.lblContrast);
			this.Controls.Add(this.trbContrast);
			this.Controls.Add(this.lblBrightness);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.trbGamma);
			this.Controls.Add(this.lblGamma);
			this.Name = "ColorPanelUser";
			this.Size = new System.Drawing.Size(288, 104);
			((System.ComponentModel.ISupportInitialize)(this.trbBrightness)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trbContrast)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trbGamma)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trbSaturation)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		// ------------------------------------------------------------------------------
		// Methods to load and save Updates to clock's GUI, e.g. from opening an external FXS file
		// ------------------------------------------------------------------------------

		internal void Init(Doc doc) {
			this.doc = doc;
			doc.ScDoc.ReInitSingleClocksAdapter();
			UpdateGui();
		}

		internal void UpdateGui() {

			// Doc values are scaled by 100 to slider units, e.g. 0.257 becomes 25 because the cast
			// truncates. A scaled value outside the slider's Minimum..Maximum makes the Value
			// setter throw ArgumentOutOfRangeException. Setting Value in code does not raise
			// Scroll, so this does not loop back into the Doc.
			this.trbBrightness.Value = (int)(doc.Brightness * 100);
			this.lblBrightness.Text = doc.Brightness.ToString("#0.00");

			this.trbContrast.Value = (int)(doc.Contrast * 100);
			this.lblContrast.Text = doc.Contrast.ToString("#0.00");

			// Gamma allows -1.00 to 4.00, wider than brightness and contrast at -1.00 to 1.00.
			this.trbGamma.Value = (int)(doc.Gamma * 100);
			this.lblGamma.Text = doc.Gamma.ToString("#0.00");

			// Saturation allows -1.00 to 2.00.
			this.trbSaturation.Value = (int)(doc.Saturation * 100);
			this.lblSaturation.Text = doc.Saturation.ToString("#0.00");
		}

		internal void SetVisualDatas(IVisualData vdMain, IVisualData vdsSc) {
			visualDataMain = vdMain;
			visualDatasSc = vdsSc;
		}
	

		// ------------------------------------------------------------------------------
		// Events for Updates on Gui
		// ------------------------------------------------------------------------------

		private void trbBrightness_Scroll(object sender, System.EventArgs e) {
			// Example: slider at -35 gives -0.35, shown as "-0.35"; at 0 the format still prints
			// "0.00".
			float f = ((float)this.trbBrightness.Value) / 100.0f;
			this.lblBrightness.Text = f.ToString("#0.00");
			doc.Brightness = f;
		}

		private void trbContrast_Scroll(object sender, System.EventArgs e) {
			float f = ((float)this.trbContrast.Value) / 100.0f;
			this.lblContrast.Text = f.ToString("#0.00");
			doc.Contrast = f;
		}

		private void trbGamma_Scroll(object sender, System.EventArgs e) {
			float f = ((float)this.trbGamma.Value) / 100.0f; 
			this.lblGamma.Text = f.ToString("#0.00");
			doc.Gamma = f;
		}

		private void trbSaturation_Scroll(object sender, System.EventArgs e) {
			float f = ((float)this.trbSaturation.Value) / 100.0f;
			this.lblSaturation.Text = f.ToString("#0.00");
			doc.Saturation = f;
		}
	}
}
