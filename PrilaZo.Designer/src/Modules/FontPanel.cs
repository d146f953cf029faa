/*
 * Lets the user pick a font family plus bold and italic flags for four text parts of a clock
 * (time, date, location and AM/PM), and writes each choice straight into the matching visual data
 * object. The constructor fills four combo boxes with a blank entry followed by the installed font
 * families. Init stores the document's ScDoc and calls UpdateGui, which copies the current names
 * and style bits into the controls. From then on, each control's change handler writes its value
 * back, so Init must run before any handler fires.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PrilaZo.Designer.Modules
{
    internal class FontPanel : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.GroupBox grpbFonts;
        private PrilaZo.Uni.SpecialCombo01 cbxTimeFont;
        private PrilaZo.Uni.SpecialCombo01 cbxAmFont;
        private PrilaZo.Uni.SpecialCombo01 cbxCityFont;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox chkbAmFontItalic;
        private System.Windows.Forms.CheckBox chkbCityFontItalic;
        private System.Windows.Forms.CheckBox chkbTimeFontItalic;
        private System.Windows.Forms.CheckBox chkbAmFontBold;
        private System.Windows.Forms.CheckBox chkbCityFontBold;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox chkbTimeFontBold;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private PrilaZo.Uni.SpecialCombo01 cbxDateFont;
        private System.Windows.Forms.CheckBox chkbDateItalic;
        private System.Windows.Forms.CheckBox chkbDateBold;

        /// <summary>
        /// Set only by Init and null until then; every change handler goes through it, so an event
        /// before Init would throw a NullReferenceException.
        /// </summary>
        private ScSubDoc doc;

        private System.ComponentModel.Container components = null;


        internal FontPanel()
        {
            InitializeComponent();

            // init Fonts
            this.cbxTimeFont.Items.Add("");
            // Index 0 of each list is a blank entry, which InitFonts selects when the document's
            // family name is not in the list.
            this.cbxDateFont.Items.Add("");
            this.cbxCityFont.Items.Add("");
            this.cbxAmFont.Items.Add("");

            // A family is listed only if it has a non-empty name and reports Regular, Bold and
            // Italic as available. Each name goes into all four lists, so their indices stay
            // aligned.
            foreach (FontFamily ff in FontFamily.Families)
            {
                if (ff == null) continue;
                if (ff.Name == null) continue;
                if (ff.Name.Length == 0) continue;
                if (!ff.IsStyleAvailable(FontStyle.Regular)) continue;
                if (!ff.IsStyleAvailable(FontStyle.Bold)) continue;
                if (!ff.IsStyleAvailable(FontStyle.Italic)) continue;
                this.cbxTimeFont.Items.Add(ff.Name);
                this.cbxDateFont.Items.Add(ff.Name);
                this.cbxCityFont.Items.Add(ff.Name);
                this.cbxAmFont.Items.Add(ff.Name);
            }
        }


		/// <summary>
		/// Disposes the designer container when managed resources are released, then lets the base
		/// control clean up.
		/// </summary>
		protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

		#region Vom Komponenten-Designer generierter Code
        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
			this.grpbFonts = new System.Windows.Forms.GroupBox();
			this.cbxTimeFont = new PrilaZo.Uni.SpecialCombo01();
			this.cbxAmFont = new PrilaZo.Uni.SpecialCombo01();
			this.cbxCityFont = new PrilaZo.Uni.SpecialCombo01();
			this.label5 = new System.Windows.Forms.Label();
			this.chkbAmFontItalic = new System.Windows.Forms.CheckBox();
			this.chkbCityFontItalic = new System.Windows.Forms.CheckBox();
			this.chkbTimeFontItalic = new System.Windows.Forms.CheckBox();
			this.chkbAmFontBold = new System.Windows.Forms.CheckBox();
			this.chkbCityFontBold = new System.Windows.Forms.CheckBox();
			this.label4 = new System.Windows.Forms.Label();
			this.chkbTimeFontBold = new System.Windows.Forms.CheckBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.cbxDateFont = new PrilaZo.Uni.SpecialCombo01();
			this.chkbDateItalic = new System.Windows.Forms.CheckBox();
			this.chkbDateBold = new System.Windows.Forms.CheckBox();
			this.grpbFonts.SuspendLayout();
			this.SuspendLayout();
			// 
            // grpbFonts
            // 
            this.grpbFonts.Controls.Add(this.cbxTimeFont);
            this.grpbFonts.Controls.Add(this.cbxAmFont);
            this.grpbFonts.Controls.Add(this.cbxCityFont);
            this.grpbFonts.Controls.Add(this.label5);
            this.grpbFonts.Controls.Add(this.chkbAmFontItalic);
            this.grpbFonts.Controls.Add(this.chkbCityFontItalic);
            this.grpbFonts.Controls.Add(this.chkbTimeFontItalic);
            this.grpbFonts.Controls.Add(this.chkbAmFontBold);
            this.grpbFonts.Controls.Add(this.chkbCityFontBold);
            this.grpbFonts.Controls.Add(this.label4);
            this.grpbFonts.Controls.Add(this.chkbTimeFontBold);
            this.grpbFonts.Controls.Add(this.label3);
            this.grpbFonts.Controls.Add(this.label1);
            this.grpbFonts.Controls.Add(this.cbxDateFont);
            this.grpbFonts.Controls.Add(this.chkbDateItalic);
            this.grpbFonts.Controls.Add(this.chkbDateBold);
            this.grpbFonts.Location = new System.Drawing.Point(8, 0);
            this.grpbFonts.Name = "grpbFonts";
            this.grpbFonts.Size = new System.Drawing.Size(304, 112);
            this.grpbFonts.TabIndex = 30;
            this.grpbFonts.TabStop = false;
            this.grpbFonts.Text = "Fonts";
            // 
            // cbxTimeFont
            // 
            this.cbxTimeFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxTimeFont.Location = new System.Drawing.Point(64, 12);
            this.cbxTimeFont.Name = "cbxTimeFont";
            this.cbxTimeFont.Size = new System.Drawing.Size(120, 21);
            this.cbxTimeFont.TabIndex = 26;
            this.cbxTimeFont.SelectedIndexChanged += new System.EventHandler(this.cbxTimeFont_SelectedIndexChanged);
            // 
            // cbxAmFont
            // 
            this.cbxAmFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxAmFont.Location = new System.Drawing.Point(64, 84);
            this.cbxAmFont.Name = "cbxAmFont";
            this.cbxAmFont.Size = new System.Drawing.Size(120, 21);
            this.cbxAmFont.TabIndex = 26;
            this.cbxAmFont.SelectedIndexChanged += new System.EventHandler(this.cbxAmFont_SelectedIndexChanged);
            // 
            // cbxCityFont
            // 
            this.cbxCityFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxCityFont.Location = new System.Drawing.Point(64, 36);
            this.cbxCityFont.Name = "cbxCityFont";
            this.cbxCityFont.Size = new System.Drawing.Size(120, 21);
            this.cbxCityFont.TabIndex = 26;
            this.cbxCityFont.SelectedIndexChanged += new System.EventHandler(this.cbxCityFont_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(8, 84);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(48, 23);
            this.label5.TabIndex = 27;
            this.label5.Text = "Am Pm:";
            // 
            // chkbAmFontItalic
            // 
            this.chkbAmFontItalic.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.chkbAmFontItalic.Location = new System.Drawing.Point(248, 84);
            this.chkbAmFontItalic.Name = "chkbAmFontItalic";
            this.chkbAmFontItalic.Size = new System.Drawing.Size(48, 24);
            this.chkbAmFontItalic.TabIndex = 28;
            this.chkbAmFontItalic.Text = "Italic";
            this.chkbAmFontItalic.CheckedChanged += new System.EventHandler(this.chkbAmFontItalic_CheckedChanged);
            // 
            // chkbCityFontItalic
            // 
            this.chkbCityFontItalic.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.chkbCityFontItalic.Location = new System.Drawing.Point(248, 36);
            this.chkbCityFontItalic.Name = "chkbCityFontItalic";
            this.chkbCityFontItalic.Size = new System.Drawing.Size(48, 24);
            this.chkbCityFontItalic.TabIndex = 28;
            this.chkbCityFontItalic.Text = "Italic";
            this.chkbCityFontItalic.CheckedChanged += new System.EventHandler(this.chkbCityFontItalic_CheckedChanged);
            // 
            // chkbTimeFontItalic
            // 
            this.chkbTimeFontItalic.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.chkbTimeFontItalic.Location = new System.Drawing.Point(248, 12);
            this.chkbTimeFontItalic.Name = "chkbTimeFontItalic";
            this.chkbTimeFontItalic.Size = new System.Drawing.Size(48, 24);
            this.chkbTimeFontItalic.TabIndex = 28;
            this.chkbTimeFontItalic.Text = "Italic";
            this.chkbTimeFontItalic.CheckedChanged += new System.EventHandler(this.chkbTimeFontItalic_CheckedChanged);
            // 
            // chkbAmFontBold
            // 
            this.chkbAmFontBold.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.chkbAmFontBold.Location = new System.Drawing.Point(192, 84);
            this.chkbAmFontBold.Name = "chkbAmFontBold";
            this.chkbAmFontBold.Size = new System.Drawing.Size(48, 24);
            this.chkbAmFontBold.TabIndex = 28;
            this.chkbAmFontBold.Text = "Bold";
            this.chkbAmFontBold.CheckedChanged += new System.EventHandler(this.chkbAmFontBold_CheckedChanged);
            // 
            // chkbCityFontBold
            // 
            this.chkbCityFontBold.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.chkbCityFontBold.Location = new System.Drawing.Point(192, 36);
            this.chkbCityFontBold.Name = "chkbCityFontBold";
            this.chkbCityFontBold.Size = new System.Drawing.Size(48, 24);
            this.chkbCityFontBold.TabIndex = 28;
            this.chkbCityFontBold.Text = "Bold";
            this.chkbCityFontBold.CheckedChanged += new System.EventHandler(this.chkbCityFontBold_CheckedChanged);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(8, 36);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(56, 23);
            this.label4.TabIndex = 27;
            this.label4.Text = "Location:";
            // 
            // chkbTimeFontBold
            // 
            this.chkbTimeFontBold.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.chkbTimeFontBold.Location = new System.Drawing.Point(192, 12);
            this.chkbTimeFontBold.Name = "chkbTimeFontBold";
            this.chkbTimeFontBold.Size = new System.Drawing.Size(48, 24);
            this.chkbTimeFontBold.TabIndex = 28;
            this.chkbTimeFontBold.Text = "Bold";
            this.chkbTimeFontBold.CheckedChanged += new System.EventHandler(this.chkbTimeFontBold_CheckedChanged);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(8, 15);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(40, 23);
            this.label3.TabIndex = 27;
            this.label3.Text = "Time:";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 60);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 23);
            this.label1.TabIndex = 27;
            this.label1.Text = "Date:";
            // 
            // cbxDateFont
            // 
            this.cbxDateFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxDateFont.Location = new System.Drawing.Point(64, 60);
            this.cbxDateFont.Name = "cbxDateFont";
            this.cbxDateFont.Size = new System.Drawing.Size(120, 21);
            this.cbxDateFont.TabIndex = 26;
            this.cbxDateFont.SelectedIndexChanged += new System.EventHandler(this.cbxDateFont_SelectedIndexChanged);
            // 
            // chkbDateItalic
            // 
            this.chkbDateItalic.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.chkbDateItalic.Location = new System.Drawing.Point(248, 60);
            this.chkbDateItalic.Name = "chkbDateItalic";
            this.chkbDateItalic.Size = new System.Drawing.Size(48, 24);
            this.chkbDateItalic.TabIndex = 28;
            this.chkbDateItalic.Text = "Italic";
            this.chkbDateItalic.CheckedChanged += new System.EventHandler(this.chkbDateItalic_CheckedChanged);
            // 
            // chkbDateBold
            // 
            this.chkbDateBold.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.chkbDateBold.Location = new System.Drawing.Point(192, 60);
            this.chkbDateBold.Name = "chkbDateBold";
            this.chkbDateBold.Size = new System.Drawing.Size(48, 24);
            this.chkbDateBold.TabIndex = 28;
            this.chkbDateBold.Text = "Bold";
            this.chkbDateBold.CheckedChanged += new System.EventHandler(this.chkbDateBold_CheckedChanged);
            // 
			// FontPanel
			// 
			this.Controls.Add(this.grpbFonts);
			this.Name = "FontPanel";
			this.Size = new System.Drawing.Size(320, 120);
			this.grpbFonts.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion


        /// <summary>
        /// Keeps only the ScDoc part of the given Doc, then loads its font settings into the
        /// controls; it must precede any user input.
        /// </summary>
        internal void Init(Doc doc)
        {
            this.doc = doc.ScDoc;
            UpdateGui();
        }


        internal void UpdateGui()
        {
            InitFonts();
        }

        /// <summary>
        /// Runs the same steps for time, date, location and AM/PM: look up the stored family,
        /// select it or fall back to the blank entry, then set the bold and italic boxes from the
        /// stored style bits. Setting SelectedIndex or Checked to a new value raises the change
        /// handlers, which write the shown value back. A stored family missing from the list is
        /// therefore replaced in the document by the blank entry's string.
        /// </summary>
        private void InitFonts()
        {
            // Fonts
            string s = doc.SingleClocks.ScDigiVisualData.FontFamilyName;
            // -1 means no item matches, e.g. a family that is not installed or was filtered out in
            // the constructor.
            int i = this.cbxTimeFont.FindStringExact(s);
            if (i != -1) this.cbxTimeFont.SelectedIndex = i;
            else this.cbxTimeFont.SelectedIndex = 0;

            // Tests one bit of the flags: with Bold|Italic (3), 3 & Bold (1) is 1, so Bold is
            // checked; 3 & Italic (2) is 2, so Italic is checked too.
            this.chkbTimeFontBold.Checked = ((doc.SingleClocks.ScDigiVisualData.FontStyle & FontStyle.Bold) == (FontStyle.Bold));
            this.chkbTimeFontItalic.Checked = ((doc.SingleClocks.ScDigiVisualData.FontStyle & FontStyle.Italic) == (FontStyle.Italic));


            s = doc.SingleClocks.ScDateVisualData.FontFamilyName;
            i = this.cbxDateFont.FindStringExact(s);
            if (i != -1) this.cbxDateFont.SelectedIndex = i;
            else this.cbxDateFont.SelectedIndex = 0;

            this.chkbDateBold.Checked = ((doc.SingleClocks.ScDateVisualData.FontStyle & FontStyle.Bold) == (FontStyle.Bold));
            this.chkbDateItalic.Checked = ((doc.SingleClocks.ScDateVisualData.FontStyle & FontStyle.Italic) == (FontStyle.Italic));


            s = doc.SingleClocks.ScCityVisualData.FontFamilyName;
            i = this.cbxCityFont.FindStringExact(s);
            if (i != -1) this.cbxCityFont.SelectedIndex = i;
            else this.cbxCityFont.SelectedIndex = 0;

            this.chkbCityFontBold.Checked = ((doc.SingleClocks.ScCityVisualData.FontStyle & FontStyle.Bold) == (FontStyle.Bold));
            this.chkbCityFontItalic.Checked = ((doc.SingleClocks.ScCityVisualData.FontStyle & FontStyle.Italic) == (FontStyle.Italic));


            s = doc.SingleClocks.ScAmPmVisualData.FontFamilyName;
            i = this.cbxAmFont.FindStringExact(s);
            if (i != -1) this.cbxAmFont.SelectedIndex = i;
            else this.cbxAmFont.SelectedIndex = 0;

            this.chkbAmFontBold.Checked = ((doc.SingleClocks.ScAmPmVisualData.FontStyle & FontStyle.Bold) == (FontStyle.Bold));
            this.chkbAmFontItalic.Checked = ((doc.SingleClocks.ScAmPmVisualData.FontStyle & FontStyle.Italic) == (FontStyle.Italic));
        }


        /// <summary>
        /// Writes the selected name into the time visual data; the other three handlers do the same
        /// for their parts.
        /// </summary>
        private void cbxTimeFont_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            string s = (string)this.cbxTimeFont.SelectedItem;
            doc.SingleClocks.ScDigiVisualData.FontFamilyName = s;
        }

        private void cbxDateFont_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            string s = (string)this.cbxDateFont.SelectedItem;
            doc.SingleClocks.ScDateVisualData.FontFamilyName = s;
        }

        private void cbxCityFont_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            string s = (string)this.cbxCityFont.SelectedItem;
            doc.SingleClocks.ScCityVisualData.FontFamilyName = s;
        }

        private void cbxAmFont_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            string s = (string)this.cbxAmFont.SelectedItem;
            doc.SingleClocks.ScAmPmVisualData.FontFamilyName = s;
        }


        /// <summary>
        /// Sets or clears only the Bold bit and keeps the others: from Italic (2), checking gives 2
        /// | 1 = 3, and unchecking from 3 gives 3 &amp; ~1 = 2. When InitFonts sets Checked, the
        /// bit already matches, so this write-back leaves the style unchanged. The other bold
        /// handlers repeat this for their parts.
        /// </summary>
        private void chkbTimeFontBold_CheckedChanged(object sender, System.EventArgs e)
        {
            PrilaZo.InterfVd.IVisualData vd = doc.SingleClocks.ScDigiVisualData;
            vd.FontStyle = (FontStyle)(this.chkbTimeFontBold.Checked
                ? ((int)vd.FontStyle | (int)FontStyle.Bold)
                : ((int)vd.FontStyle & ~(int)FontStyle.Bold));
        }

        private void chkbDateBold_CheckedChanged(object sender, System.EventArgs e)
        {
            PrilaZo.InterfVd.IVisualData vd = doc.SingleClocks.ScDateVisualData;
            vd.FontStyle = (FontStyle)(this.chkbDateBold.Checked
                ? ((int)vd.FontStyle | (int)FontStyle.Bold)
                : ((int)vd.FontStyle & ~(int)FontStyle.Bold));
        }

        private void chkbCityFontBold_CheckedChanged(object sender, System.EventArgs e)
        {
            PrilaZo.InterfVd.IVisualData vd = doc.SingleClocks.ScCityVisualData;
            vd.FontStyle = (FontStyle)(this.chkbCityFontBold.Checked
                ? ((int)vd.FontStyle | (int)FontStyle.Bold)
                : ((int)vd.FontStyle & ~(int)FontStyle.Bold));
        }

        private void chkbAmFontBold_CheckedChanged(object sender, System.EventArgs e)
        {
            PrilaZo.InterfVd.IVisualData vd = doc.SingleClocks.ScAmPmVisualData;
            vd.FontStyle = (FontStyle)(this.chkbAmFontBold.Checked
                ? ((int)vd.FontStyle | (int)FontStyle.Bold)
                : ((int)vd.FontStyle & ~(int)FontStyle.Bold));
        }


        /// <summary>
        /// Same as the bold handlers but on the Italic bit: from Bold (1), checking gives 1 | 2 =
        /// 3, and unchecking from 3 gives 3 &amp; ~2 = 1.
        /// </summary>
        private void chkbTimeFontItalic_CheckedChanged(object sender, System.EventArgs e)
        {
            PrilaZo.InterfVd.IVisualData vd = doc.SingleClocks.ScDigiVisualData;
            vd.FontStyle = (FontStyle)(this.chkbTimeFontItalic.Checked
                ? ((int)vd.FontStyle | (int)FontStyle.Italic)
                : ((int)vd.FontStyle & ~(int)FontStyle.Italic));
        }

        private void chkbDateItalic_CheckedChanged(object sender, System.EventArgs e)
        {
            PrilaZo.InterfVd.IVisualData vd = doc.SingleClocks.ScDateVisualData;
            vd.FontStyle = (FontStyle)(this.chkbDateItalic.Checked
                ? ((int)vd.FontStyle | (int)FontStyle.Italic)
                : ((int)vd.FontStyle & ~(int)FontStyle.Italic));
        }

        private void chkbCityFontItalic_CheckedChanged(object sender, System.EventArgs e)
        {
            PrilaZo.InterfVd.IVisualData vd = doc.SingleClocks.ScCityVisualData;
            vd.FontStyle = (FontStyle)(this.chkbCityFontItalic.Checked
                ? ((int)vd.FontStyle | (int)FontStyle.Italic)
                : ((int)vd.FontStyle & ~(int)FontStyle.Italic));
        }

        private void chkbAmFontItalic_CheckedChanged(object sender, System.EventArgs e)
        {
            PrilaZo.InterfVd.IVisualData vd = doc.SingleClocks.ScAmPmVisualData;
            vd.FontStyle = (FontStyle)(this.chkbAmFontItalic.Checked
                ? ((int)vd.FontStyle | (int)FontStyle.Italic)
                : ((int)vd.FontStyle & ~(int)FontStyle.Italic));
        }
    }
}
