/*
 * Builds a borderless pop-up panel of trackbars, check boxes, radio buttons and a numeric box that
 * edits the settings of an IDataDoc handed in through Init. Nothing is refreshed when Init runs;
 * each time the form becomes visible, OnVisibleChanged copies the current ddoc values into the
 * controls and then raises evVisibleChanged. User actions then reach the Scroll, CheckedChanged
 * and ValueChanged handlers, which convert the control value and assign it to ddoc at once. The
 * panel hides itself on load and whenever the pointer leaves its client area, and OnPaint draws
 * its frame because it has no window border.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using PrilaZo.InterfSc;


namespace PrilaZo.OptionsComp01.CornerForm
{
	/// <summary>
	/// Borderless pop-up options panel that writes every control change straight into the shared
	/// IDataDoc.
	/// </summary>
	public class CornerForm : System.Windows.Forms.Form
	{
        /// <summary>
        /// Null until Init runs, and no handler checks it, so Init must come before the form is
        /// shown or any control is touched.
        /// </summary>
        private IDataDoc ddoc;

        #region Components
        private System.Windows.Forms.TrackBar trbScale;
        private System.Windows.Forms.NumericUpDown npdClocksInLine;
        private System.Windows.Forms.Label lblScale;
        private System.Windows.Forms.Label lblScalLabel;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TrackBar trbFrameSize;
        private System.Windows.Forms.Label lblFrameSize;
        private System.Windows.Forms.TrackBar trbOpacity;
        private System.Windows.Forms.Label lblOpacity;
        private System.Windows.Forms.Label lblOpacityLable;
        private System.Windows.Forms.GroupBox grbboxClockType;
        private System.Windows.Forms.RadioButton rdbClockTypeDigital;
        private System.Windows.Forms.RadioButton rdbClockTypeAnalog;
        private System.Windows.Forms.RadioButton rdbClockTypeAnaDigi;
        private System.Windows.Forms.CheckBox chkbTopMost;
        private System.Windows.Forms.CheckBox chkbMaxOpacityWithMouse;
        private System.Windows.Forms.Label lblShowClocksEveryLineLable;
        /// <summary>
        /// The brush gives the frame its ActiveCaption colour, and borderPen strokes the frame 8
        /// pixels wide in OnPaint.
        /// </summary>
        private System.Drawing.Brush borderBrush;
        private System.Windows.Forms.CheckBox chkbShowDate;
        private System.Windows.Forms.Label lblAnaScale;
        private System.Windows.Forms.Label lblAnaScaleLbl;
        private System.Windows.Forms.TrackBar trbAnaScale;
        private System.Drawing.Pen borderPen;
        private System.ComponentModel.Container components = null;
        #endregion

        private int clockCount = 1;


        /// <summary>
        /// The brush and pen are built before the controls, so they already exist when the first
        /// paint happens.
        /// </summary>
        public CornerForm()
        {
            borderBrush = new SolidBrush (SystemColors.ActiveCaption);
            borderPen = new Pen(borderBrush, 8);
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // Managed objects are released only on an explicit Dispose; on the finalizer path only
            // the base class runs.
            if(disposing)
            {
                // borderPen is not disposed here, only the brush it was built from.
                borderBrush.Dispose();
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// The trackbar Minimum and Maximum set here fix the ranges that OnVisibleChanged must stay
        /// inside and that the Scroll handlers turn into hundredths. Each handler is attached after
        /// its control's initial Checked or Value is set, so those initial values never reach ddoc.
        /// </summary>
        private void InitializeComponent()
        {
            this.trbScale = new System.Windows.Forms.TrackBar();
            this.npdClocksInLine = new System.Windows.Forms.NumericUpDown();
            this.lblScale = new System.Windows.Forms.Label();
            this.lblScalLabel = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.trbFrameSize = new System.Windows.Forms.TrackBar();
            this.lblFrameSize = new System.Windows.Forms.Label();
            this.trbOpacity = new System.Windows.Forms.TrackBar();
            this.lblOpacity = new System.Windows.Forms.Label();
            this.lblOpacityLable = new System.Windows.Forms.Label();
            this.grbboxClockType = new System.Windows.Forms.GroupBox();
            this.rdbClockTypeAnalog = new System.Windows.Forms.RadioButton();
            this.rdbClockTypeDigital = new System.Windows.Forms.RadioButton();
            this.rdbClockTypeAnaDigi = new System.Windows.Forms.RadioButton();
            this.chkbTopMost = new System.Windows.Forms.CheckBox();
            this.chkbMaxOpacityWithMouse = new System.Windows.Forms.CheckBox();
            this.lblShowClocksEveryLineLable = new System.Windows.Forms.Label();
            this.chkbShowDate = new System.Windows.Forms.CheckBox();
            this.lblAnaScale = new System.Windows.Forms.Label();
            this.lblAnaScaleLbl = new System.Windows.Forms.Label();
            this.trbAnaScale = new System.Windows.Forms.TrackBar();
            ((System.ComponentModel.ISupportInitialize)(this.trbScale)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.npdClocksInLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trbFrameSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trbOpacity)).BeginInit();
            this.grbboxClockType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trbAnaScale)).BeginInit();
            this.SuspendLayout();
            // 
            // trbScale
            // 
            this.trbScale.AutoSize = false;
            this.trbScale.Location = new System.Drawing.Point(48, 8);
            this.trbScale.Maximum = 1000;
            this.trbScale.Minimum = 50;
            this.trbScale.Name = "trbScale";
            this.trbScale.Size = new System.Drawing.Size(239, 16);
            this.trbScale.TabIndex = 16;
            this.trbScale.TickFrequency = 30;
            this.trbScale.Value = 100;
            this.trbScale.MouseEnter += new System.EventHandler(this.trbScale_MouseEnter);
            this.trbScale.Scroll += new System.EventHandler(this.trbScale_Scroll);
            // 
            // npdClocksInLine
            // 
            this.npdClocksInLine.Location = new System.Drawing.Point(88, 156);
            this.npdClocksInLine.Maximum = new decimal(new int[] {
                                                                     50,
                                                                     0,
                                                                     0,
                                                                     0});
            this.npdClocksInLine.Minimum = new decimal(new int[] {
                                                                     1,
                                                                     0,
                                                                     0,
                                                                     0});
            this.npdClocksInLine.Name = "npdClocksInLine";
            this.npdClocksInLine.ReadOnly = true;
            this.npdClocksInLine.Size = new System.Drawing.Size(48, 20);
            this.npdClocksInLine.TabIndex = 41;
            this.npdClocksInLine.Value = new decimal(new int[] {
                                                                   3,
                                                                   0,
                                                                   0,
                                                                   0});
            this.npdClocksInLine.ValueChanged += new System.EventHandler(this.npdClocksInLine_ValueChanged);
            // 
            // lblScale
            // 
            this.lblScale.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblScale.Location = new System.Drawing.Point(286, 8);
            this.lblScale.Name = "lblScale";
            this.lblScale.Size = new System.Drawing.Size(32, 16);
            this.lblScale.TabIndex = 42;
            // 
            // lblScalLabel
            // 
            this.lblScalLabel.Location = new System.Drawing.Point(10, 8);
            this.lblScalLabel.Name = "lblScalLabel";
            this.lblScalLabel.Size = new System.Drawing.Size(40, 23);
            this.lblScalLabel.TabIndex = 43;
            this.lblScalLabel.Text = "Scale:";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(10, 20);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(40, 24);
            this.label3.TabIndex = 46;
            this.label3.Text = "Frame Size";
            // 
            // trbFrameSize
            // 
            this.trbFrameSize.AutoSize = false;
            this.trbFrameSize.Location = new System.Drawing.Point(48, 28);
            this.trbFrameSize.Maximum = 200;
            this.trbFrameSize.Minimum = 2;
            this.trbFrameSize.Name = "trbFrameSize";
            this.trbFrameSize.Size = new System.Drawing.Size(239, 16);
            this.trbFrameSize.TabIndex = 44;
            this.trbFrameSize.TickFrequency = 10;
            this.trbFrameSize.Value = 100;
            this.trbFrameSize.Scroll += new System.EventHandler(this.trbFrameSize_Scroll);
            // 
            // lblFrameSize
            // 
            this.lblFrameSize.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblFrameSize.Location = new System.Drawing.Point(286, 28);
            this.lblFrameSize.Name = "lblFrameSize";
            this.lblFrameSize.Size = new System.Drawing.Size(32, 16);
            this.lblFrameSize.TabIndex = 45;
            // 
            // trbOpacity
            // 
            this.trbOpacity.AutoSize = false;
            this.trbOpacity.Location = new System.Drawing.Point(48, 48);
            this.trbOpacity.Maximum = 100;
            this.trbOpacity.Minimum = 2;
            this.trbOpacity.Name = "trbOpacity";
            this.trbOpacity.Size = new System.Drawing.Size(239, 16);
            this.trbOpacity.TabIndex = 47;
            this.trbOpacity.TickFrequency = 5;
            this.trbOpacity.Value = 100;
            this.trbOpacity.MouseEnter += new System.EventHandler(this.trbOpacity_MouseEnter);
            this.trbOpacity.MouseLeave += new System.EventHandler(this.trbOpacity_MouseLeave);
            this.trbOpacity.Scroll += new System.EventHandler(this.trbOpacity_Scroll);
            // 
            // lblOpacity
            // 
            this.lblOpacity.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblOpacity.Location = new System.Drawing.Point(286, 48);
            this.lblOpacity.Name = "lblOpacity";
            this.lblOpacity.Size = new System.Drawing.Size(32, 16);
            this.lblOpacity.TabIndex = 48;
            // 
            // lblOpacityLable
            // 
            this.lblOpacityLable.Location = new System.Drawing.Point(10, 48);
            this.lblOpacityLable.Name = "lblOpacityLable";
            this.lblOpacityLable.Size = new System.Drawing.Size(48, 23);
            this.lblOpacityLable.TabIndex = 49;
            this.lblOpacityLable.Text = "Opacity:";
            // 
            // grbboxClockType
            // 
            this.grbboxClockType.Controls.Add(this.rdbClockTypeAnaDigi);
            this.grbboxClockType.Controls.Add(this.rdbClockTypeAnalog);
            this.grbboxClockType.Controls.Add(this.rdbClockTypeDigital);
            this.grbboxClockType.Location = new System.Drawing.Point(8, 72);
            this.grbboxClockType.Name = "grbboxClockType";
            this.grbboxClockType.Size = new System.Drawing.Size(112, 80);
            this.grbboxClockType.TabIndex = 50;
            this.grbboxClockType.TabStop = false;
            this.grbboxClockType.Text = "Clock Type";
            // 
            // rdbClockTypeAnalog
            // 
            this.rdbClockTypeAnalog.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rdbClockTypeAnalog.Location = new System.Drawing.Point(16, 34);
            this.rdbClockTypeAnalog.Name = "rdbClockTypeAnalog";
            this.rdbClockTypeAnalog.Size = new System.Drawing.Size(72, 24);
            this.rdbClockTypeAnalog.TabIndex = 0;
            this.rdbClockTypeAnalog.Text = "Analog";
            this.rdbClockTypeAnalog.CheckedChanged += new System.EventHandler(this.rdbClockTypeAnalog_CheckedChanged);
            // 
            // rdbClockTypeDigital
            // 
            this.rdbClockTypeDigital.Checked = true;
            this.rdbClockTypeDigital.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rdbClockTypeDigital.Location = new System.Drawing.Point(16, 16);
            this.rdbClockTypeDigital.Name = "rdbClockTypeDigital";
            this.rdbClockTypeDigital.Size = new System.Drawing.Size(64, 24);
            this.rdbClockTypeDigital.TabIndex = 0;
            this.rdbClockTypeDigital.TabStop = true;
            this.rdbClockTypeDigital.Text = "Digital";
            this.rdbClockTypeDigital.CheckedChanged += new System.EventHandler(this.rdbClockTypeDigital_CheckedChanged);
            // 
            // rdbClockTypeAnaDigi
            // 
            this.rdbClockTypeAnaDigi.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rdbClockTypeAnaDigi.Location = new System.Drawing.Point(16, 52);
            this.rdbClockTypeAnaDigi.Name = "rdbClockTypeAnaDigi";
            this.rdbClockTypeAnaDigi.Size = new System.Drawing.Size(88, 24);
            this.rdbClockTypeAnaDigi.TabIndex = 0;
            this.rdbClockTypeAnaDigi.Text = "Analog Digital";
            this.rdbClockTypeAnaDigi.CheckedChanged += new System.EventHandler(this.rdbClockTypeAnaDigi_CheckedChanged);
            // 
            // chkbTopMost
            // 
            this.chkbTopMost.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkbTopMost.Location = new System.Drawing.Point(152, 96);
            this.chkbTopMost.Name = "chkbTopMost";
            this.chkbTopMost.TabIndex = 51;
            this.chkbTopMost.Text = "Allways on Top";
            this.chkbTopMost.CheckedChanged += new System.EventHandler(this.chkbTopMost_CheckedChanged);
            // 
            // chkbMaxOpacityWithMouse
            // 
            this.chkbMaxOpacityWithMouse.Checked = true;
            this.chkbMaxOpacityWithMouse.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkbMaxOpacityWithMouse.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkbMaxOpacityWithMouse.Location = new System.Drawing.Point(152, 120);
            this.chkbMaxOpacityWithMouse.Name = "chkbMaxOpacityWithMouse";
            this.chkbMaxOpacityWithMouse.Size = new System.Drawing.Size(168, 24);
            this.chkbMaxOpacityWithMouse.TabIndex = 52;
            this.chkbMaxOpacityWithMouse.Text = "100% Opacity     with Mouse";
            this.chkbMaxOpacityWithMouse.CheckedChanged += new System.EventHandler(this.chkbMaxOpacityWithMouse_CheckedChanged);
            // 
            // lblShowClocksEveryLineLable
            // 
            this.lblShowClocksEveryLineLable.Location = new System.Drawing.Point(8, 156);
            this.lblShowClocksEveryLineLable.Name = "lblShowClocksEveryLineLable";
            this.lblShowClocksEveryLineLable.Size = new System.Drawing.Size(80, 23);
            this.lblShowClocksEveryLineLable.TabIndex = 53;
            this.lblShowClocksEveryLineLable.Text = "Clocks in Line:";
            // 
            // chkbShowDate
            // 
            this.chkbShowDate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkbShowDate.Location = new System.Drawing.Point(152, 144);
            this.chkbShowDate.Name = "chkbShowDate";
            this.chkbShowDate.TabIndex = 55;
            this.chkbShowDate.Text = "Show Date";
            this.chkbShowDate.CheckedChanged += new System.EventHandler(this.chkbShowDate_CheckedChanged);
            // 
            // lblAnaScale
            // 
            this.lblAnaScale.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblAnaScale.Location = new System.Drawing.Point(286, 72);
            this.lblAnaScale.Name = "lblAnaScale";
            this.lblAnaScale.Size = new System.Drawing.Size(32, 16);
            this.lblAnaScale.TabIndex = 57;
            // 
            // lblAnaScaleLbl
            // 
            this.lblAnaScaleLbl.Location = new System.Drawing.Point(136, 64);
            this.lblAnaScaleLbl.Name = "lblAnaScaleLbl";
            this.lblAnaScaleLbl.Size = new System.Drawing.Size(32, 32);
            this.lblAnaScaleLbl.TabIndex = 58;
            this.lblAnaScaleLbl.Text = "Ana Size";
            // 
            // trbAnaScale
            // 
            this.trbAnaScale.AutoSize = false;
            this.trbAnaScale.Location = new System.Drawing.Point(168, 72);
            this.trbAnaScale.Maximum = 140;
            this.trbAnaScale.Minimum = 40;
            this.trbAnaScale.Name = "trbAnaScale";
            this.trbAnaScale.Size = new System.Drawing.Size(120, 16);
            this.trbAnaScale.TabIndex = 56;
            this.trbAnaScale.TickFrequency = 13;
            this.trbAnaScale.Value = 40;
            this.trbAnaScale.Scroll += new System.EventHandler(this.trbAnaScale_Scroll);
            // 
            // CornerForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(328, 184);
            this.Controls.Add(this.lblAnaScale);
            this.Controls.Add(this.trbAnaScale);
            this.Controls.Add(this.lblAnaScaleLbl);
            this.Controls.Add(this.chkbShowDate);
            this.Controls.Add(this.lblOpacity);
            this.Controls.Add(this.lblFrameSize);
            this.Controls.Add(this.npdClocksInLine);
            this.Controls.Add(this.lblShowClocksEveryLineLable);
            this.Controls.Add(this.chkbTopMost);
            this.Controls.Add(this.chkbMaxOpacityWithMouse);
            this.Controls.Add(this.grbboxClockType);
            this.Controls.Add(this.trbOpacity);
            this.Controls.Add(this.lblOpacityLable);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.trbFrameSize);
            this.Controls.Add(this.lblScalLabel);
            this.Controls.Add(this.lblScale);
            this.Controls.Add(this.trbScale);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "CornerForm";
            this.ShowInTaskbar = false;
            this.Text = "CornerForm";
            ((System.ComponentModel.ISupportInitialize)(this.trbScale)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.npdClocksInLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trbFrameSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trbOpacity)).EndInit();
            this.grbboxClockType.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trbAnaScale)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        protected override void OnLoad(System.EventArgs e)
        {
            // Hiding here raises OnVisibleChanged with Visible false, which skips the control
            // refresh and only notifies evVisibleChanged subscribers.
            base.OnLoad (e);
            // The panel starts hidden and is shown on demand, which also avoids reading ddoc
            // before Init has run.
            this.Visible = false;
        }
        

        /// <summary>
        /// Only stores the reference; the controls pick up the values the next time the panel
        /// becomes visible.
        /// </summary>
        public void Init(IDataDoc ddoc)
        {
            this.ddoc   = ddoc;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave (e);

            // MouseLeave also fires when the pointer moves onto a child control, so the panel
            // hides only once the pointer is really outside its client area.
            Point pnt = Control.MousePosition;
            // MousePosition is in screen coordinates, so it is converted before the test against
            // ClientRectangle, whose origin is (0,0).
            pnt = this.PointToClient (pnt);

            if (! this.ClientRectangle.Contains(pnt))
                this.Visible = false;
        }

        /// <summary>
        /// Holds the combined subscribers; it stays null while nobody has subscribed, which is why
        /// the raise site checks it.
        /// </summary>
        private EventHandler visibleChangedHandlers = null;
        /// <summary>
        /// Custom accessors keep their own delegate and are synchronized so that adding and
        /// removing handlers are serialized.
        /// </summary>
        public event EventHandler evVisibleChanged
        {
            // A Synchronized instance method locks on the form object itself for the duration of
            // the add or remove.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {visibleChangedHandlers += value;}
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {visibleChangedHandlers -= value;}
        }

        /// <summary>
        /// Write-only; the stored count is not read anywhere in this class.
        /// </summary>
        public int ClockCount
        {
            set
            {
                clockCount = value;
            }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged (e);

            if(this.Visible)
            {
                // Setting Value in code does not raise Scroll, so loading the stored values here
                // never writes them back to ddoc; ddoc must be set through Init before the form is
                // first shown.
                this.trbScale.Value = (int)(ddoc.Scale * 100);
                // The trackbar accepts 50 to 1000, so ddoc.Scale must lie between 0.5 and 10, or
                // setting Value throws. The "##.##" format drops a leading zero, so a Scale of
                // 0.75 is shown as ".75".
                this.lblScale.Text  = ddoc.Scale.ToString("##.##");
                  
                // Frame scale is clamped to the trackbar minimum of 2, so a stored FrameScale
                // below 0.02 still loads instead of making the trackbar throw on an out-of-range
                // Value.
                this.trbFrameSize.Value  = Math.Max(2, (int)(ddoc.FrameScale * 100));
                this.lblFrameSize.Text   = ddoc.FrameScale.ToString("##.##");

                // The cast truncates: an AnaScale of 1.239 becomes 123. The value must lie between
                // 0.4 and 1.4 to fit the trackbar's 40 to 140 range.
                this.trbAnaScale.Value   = (int)(ddoc.AnaScale * 100);
                this.lblAnaScale.Text    = ddoc.AnaScale.ToString("##.##");

                // Opacity is stored as a whole percentage and must be between 2 and 100; no
                // clamping is done, unlike FrameScale.
                this.trbOpacity.Value   = ddoc.Opacity;
                this.lblOpacity.Text    = ddoc.Opacity.ToString("##");

                // These assignments raise CheckedChanged only when the state actually changes, and
                // the handlers then write the same value back to ddoc.
                this.chkbTopMost.Checked    = ddoc.TopMost;
                this.chkbMaxOpacityWithMouse.Checked = ddoc.MaxOpacityWithMouse;

                // Setting a radio button's Checked raises CheckedChanged, which writes the same
                // ClockType back to ddoc; a ClockType not listed here leaves the previous
                // selection as it was.
                switch(ddoc.ClockType){
                    case Uni.ClockType.Digital:
                        this.rdbClockTypeDigital.Checked = true;
                        break;
                    case Uni.ClockType.Analog:
                        this.rdbClockTypeAnalog.Checked = true;
                        break;
                    case Uni.ClockType.AnalogDigital:
                        this.rdbClockTypeAnaDigi.Checked = true;
                        break;
                }

                // Only Big shows as checked.
                if(ddoc.DateSize == Uni.DateSize.Big)
                    this.chkbShowDate.Checked = true;
                else
                    this.chkbShowDate.Checked = false;
                
                // ddoc.ClocksInLine must lie within 1 to 50, or the NumericUpDown throws; the
                // ValueChanged handler then writes the value back only if it differs.
                this.npdClocksInLine.Value = (decimal)ddoc.ClocksInLine;
            }


            // Subscribers get notified on both show and hide, after the controls have been
            // refreshed.
            if(visibleChangedHandlers != null) visibleChangedHandlers(this, System.EventArgs.Empty);
        }


        /// <summary>
        /// Scroll is raised only by user input such as dragging or arrow keys, so every call here
        /// is a real edit.
        /// </summary>
        private void trbScale_Scroll(object sender, System.EventArgs e)
        {
            // Trackbar values are hundredths: a Value of 150 gives a Scale of 1.5, shown as "1.5".
            float val = trbScale.Value / 100.0f;
            lblScale.Text = val.ToString("##.##");
            ddoc.Scale  = val;
        }

        /// <summary>
        /// Also raised when OnVisibleChanged loads a different count. ReadOnly blocks typing but
        /// not the spin arrows, so user changes stay within 1 to 50 and cast to int without loss.
        /// </summary>
        private void npdClocksInLine_ValueChanged(object sender, System.EventArgs e)
        {
            ddoc.ClocksInLine = (int)this.npdClocksInLine.Value;
        }

        private void trbScale_MouseEnter(object sender, EventArgs e)
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // The base call raises Paint first, so the frame is drawn on top of anything Paint
            // subscribers draw.
            base.OnPaint (e);
            Graphics g = e.Graphics;
            // With an 8-pixel pen centred on the client rectangle, only the inner half of the
            // stroke shows, which draws the border of the borderless form.
            g.DrawRectangle(borderPen, this.ClientRectangle);
        }

        private void trbFrameSize_Scroll(object sender, System.EventArgs e)
        {
            // Same hundredths mapping: the 2 to 200 range gives a FrameScale of 0.02 to 2.0.
            float val = trbFrameSize.Value / 100.0f;
            lblFrameSize.Text = val.ToString("##.##");
            ddoc.FrameScale  = val;
        }

        private void trbOpacity_Scroll(object sender, System.EventArgs e)
        {
            // Opacity is kept as a whole percentage from 2 to 100, so it is never fully
            // transparent.
            int val = trbOpacity.Value;
            // "##" prints whole numbers without padding: 5 shows as "5" and 100 as "100".
            lblOpacity.Text = val.ToString("##");
            ddoc.Opacity  = val;
        }

        /// <summary>
        /// The three radio buttons share grbboxClockType, so checking one unchecks the other two
        /// and raises CheckedChanged on both the old and the new button.
        /// </summary>
        private void rdbClockTypeDigital_CheckedChanged(object sender, System.EventArgs e)
        {
            // Each radio button raises CheckedChanged both when checked and when unchecked; only
            // the newly checked one writes to ddoc.
            if(rdbClockTypeDigital.Checked)
                ddoc.ClockType = Uni.ClockType.Digital;
        }

        private void rdbClockTypeAnalog_CheckedChanged(object sender, System.EventArgs e)
        {
            if(rdbClockTypeAnalog.Checked)
                ddoc.ClockType = Uni.ClockType.Analog;
        }

        private void rdbClockTypeAnaDigi_CheckedChanged(object sender, System.EventArgs e)
        {
            if(rdbClockTypeAnaDigi.Checked)
                ddoc.ClockType = Uni.ClockType.AnalogDigital;
        }

        private void chkbTopMost_CheckedChanged(object sender, System.EventArgs e)
        {
            // Only the setting in ddoc changes; this form's own TopMost is left as it is.
            ddoc.TopMost  = chkbTopMost.Checked;
        }

        private void chkbMaxOpacityWithMouse_CheckedChanged(object sender, System.EventArgs e)
        {
            ddoc.MaxOpacityWithMouse  = this.chkbMaxOpacityWithMouse.Checked;
        }


        // This event stuff is needed to avoid, that MouseWheel event of slider gets called
        // insted ot the NumUpDown - varable 
        public EventHandler  evCtrlMouseEnter = null;
        /// <summary>
        /// These are public delegate fields rather than events, so an owner can replace or clear
        /// them by plain assignment. They are null until assigned, and the raise sites check for
        /// that.
        /// </summary>
        public EventHandler  evCtrlMouseLeave = null;

        private void trbOpacity_MouseEnter(object sender, System.EventArgs e)
        {
            // trbOpacity is passed as the sender so the receiver can tell which control the
            // pointer entered.
            if(evCtrlMouseEnter != null) evCtrlMouseEnter(trbOpacity, EventArgs.Empty);
        }

        private void trbOpacity_MouseLeave(object sender, System.EventArgs e)
        {
            if(evCtrlMouseLeave != null) evCtrlMouseLeave(trbOpacity, EventArgs.Empty);
        }

        private void chkbShowDate_CheckedChanged(object sender, System.EventArgs e)
        {
            // Only two date modes come out of this panel; when loading, any other stored DateSize
            // shows as unchecked.
            if(chkbShowDate.Checked)
                ddoc.DateSize = Uni.DateSize.Big;
            else
                ddoc.DateSize = Uni.DateSize.None;
        }

        private void trbAnaScale_Scroll(object sender, System.EventArgs e)
        {
            // The 40 to 140 range gives an AnaScale of 0.4 to 1.4.
            float val = trbAnaScale.Value / 100.0f;
            // An AnaScale below 1 is shown without its leading zero, for example 0.4 as ".4".
            lblAnaScale.Text = val.ToString("##.##");
            ddoc.AnaScale  = val;
        }
	}
}
