/*
 * Holds the drawing resources for one text area of a clock: brush, string format and font, plus
 * the bounds they draw into. The font size is fitted to the bounds by measuring a reference string
 * at 10 pt bold once the control has a window handle, then scaling 10 pt by the ratio of bounds to
 * measured size. Every setter that changes colour, font family or style rebuilds the matching
 * resource and calls UpdateGui. The object owns its brush, format and font and releases them in
 * Dispose.
 */
#region using
using System;
using System.Runtime.Serialization;

using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using Uni = PrilaZo.Uni;
using Vd = PrilaZo.Design01.VisualDatas;
using Uni02 = PrilaZo.Uni02;

using InterfVd = PrilaZo.InterfVd;
#endregion using

namespace PrilaZo.SingleClocks.BaseClocks.VisualDatas 
{
    [Serializable]
    internal class TextVisualData2 : Vd.TextVisualData, ISerializable
    {
        #region variables
        #endregion variables

        #region variables (protected)
        /// <summary>
        /// Replaced by every SetFont call, which disposes the previous font first.
        /// </summary>
        protected Font font;
        protected StringFormat strFormat;
        protected Brush foreBrush;
        /// <summary>
        /// Area the font is fitted to and text is drawn in; BoundsDrawing is stored separately and
        /// not used for sizing.
        /// </summary>
        protected RectangleF bounds;
        protected RectangleF boundsDrawing;
        private Control ctrl;
        /// <summary>
        /// Text measured to fit the font; set by Init.
        /// </summary>
        protected string refStr;
        /// <summary>
        /// Size of refStr at 10 pt bold. A zero size means it has not been measured yet, so SetFont
        /// measures it lazily.
        /// </summary>
        private SizeF refFontSize;
        #endregion variables (protected)

        #region constructors/destructors
        /// <summary>
        /// The font starts at the 10 pt reference size; SetFont fits it once the control has a
        /// handle.
        /// </summary>
        internal TextVisualData2(Control ctrl)
        {
            this.ctrl = ctrl;
            foreBrush = new SolidBrush(foreColor);
            strFormat = new StringFormat();
            font = new Font(fontFamilyName, 10, fontStyle);
        }

        internal TextVisualData2(Control ctrl, Vd.TextVisualData tv)
            : base(tv)
        {
            this.ctrl = ctrl;
            foreBrush = new SolidBrush(foreColor);
            strFormat = new StringFormat();
            font = new Font(fontFamilyName, 10, fontStyle);
        }

        /// <summary>
        /// The control is not stored; Init must give it again before the font is fitted.
        /// </summary>
        protected TextVisualData2(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            foreBrush = new SolidBrush(foreColor);
            strFormat = new StringFormat();
            font = new Font(fontFamilyName, 10, fontStyle);
        }

        internal void SetData(Vd.TextVisualData tv)
        {
            // Base copies the data; then the brush and font are rebuilt, because colour and family
            // may have changed.
            base.SetData(tv);
            foreBrush.Dispose();
            foreBrush = new SolidBrush(foreColor);
            SetFontRefData();
            SetFont();
        }

        public override void SetData(InterfVd.IVisualData vd)
        {
            SetData((Vd.TextVisualData)vd);
        }

        public override void Reset()
        {
            // After the base restores defaults, the brush and font are rebuilt and the GUI is told
            // to refresh.
            base.Reset();
            foreBrush.Dispose();
            foreBrush = new SolidBrush(foreColor);
            SetFontRefData();
            SetFont();
            UpdateGui();
        }

        internal void Init(Control ctrl, string refStr)
        {
            // The format must be set before SetFontRefData, because the measurement uses
            // strFormat; before Init the format allows wrapping and uses near alignment.
            strFormat.FormatFlags = StringFormatFlags.NoWrap;
            strFormat.Alignment = StringAlignment.Center;
            strFormat.LineAlignment = StringAlignment.Center;

            this.ctrl = ctrl;
            this.refStr = refStr;
            if (foreBrush != null)
                foreBrush.Dispose();
            
            foreBrush = new SolidBrush(foreColor);
            SetFontRefData();
            SetFont();
        }
        
        public override void Dispose()
        {
            base.Dispose();
            foreBrush.Dispose();
            strFormat.Dispose();
            font.Dispose();
        }
        #endregion constructors/destructors

        #region methods
        #endregion methods

        #region properties
        internal RectangleF Bounds
        {
            set
            {
                // A new area refits the font immediately.
                bounds = value;
                SetFont();
            }
            get { return bounds; }
        }

        internal RectangleF BoundsDrawing
        {
            set
            {
                boundsDrawing = value;
            }
            get { return boundsDrawing; }
        }

        public override Color ForeColor { set 
        { 
            base.ForeColor = value; 
            foreBrush.Dispose();
            foreBrush = new SolidBrush(value);
            UpdateGui();
        } }
        internal Brush ForeBrush { get { return foreBrush; } }

        public override string FontFamilyName
        {
            set
            {
                base.FontFamilyName = value;
                SetFontRefData();
                SetFont();
                UpdateGui();
            }
        }

        internal Font Font { get { return font; } }

        public override FontStyle FontStyle
        {
            set
            {
                base.FontStyle = value;
                SetFont();
                UpdateGui();
            }
        }
        #endregion properties

        #region events
        #endregion events

        #region eventhandler
        #endregion eventhandler

        #region eventconsumation
        #endregion eventconsumation
   
        #region privMethods

        internal void SetFontRefData()
        {
            // Without a window handle nothing can be measured, and refFontSize keeps its previous
            // value.
            if (ctrl.IsHandleCreated == false) return;

            Debug.Print(ctrl.IsHandleCreated.ToString());
            Graphics g = ctrl.CreateGraphics();
            Debug.Print(ctrl.IsHandleCreated.ToString());
            // The reference is always measured in bold, whatever fontStyle is, with a layout width
            // of 1000.
            Font refF = new Font(fontFamilyName, 10, FontStyle.Bold);
            refFontSize = g.MeasureString(refStr, refF, 1000, strFormat);
            refF.Dispose();
            g.Dispose();
        }

        private void SetFont()
        {
            // Measures on first use if Init ran before the handle existed; with no handle yet, the
            // old font stays.
            if (refFontSize == new SizeF(0.0f, 0.0f))
            {
                if (ctrl.IsHandleCreated == false) return;
                SetFontRefData();
            }

            // Scales 10 pt by the tighter of the two ratios. For example, a 40×15 reference and
            // 60×20 bounds give 13.3 by height and 15 by width, so 13.3 pt.
            float sizeByHeight = 10.0f * this.bounds.Height / this.refFontSize.Height;
            float sizeByWidth = 10.0f * this.bounds.Width / this.refFontSize.Width;
            float size = Math.Min(sizeByHeight, sizeByWidth);
            // The 1 pt floor keeps the Font constructor from failing on empty bounds, which would
            // give a size of 0.
            size = Math.Max(size, 1.0f);

            if (font != null) font.Dispose();
            // The fitted size uses the current fontStyle, not the bold style used for measuring.
            font = new Font(fontFamilyName, size, fontStyle);       
        }
        #endregion methods

        #region Serializer
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }
        #endregion Serializer

        #region Observer

        #endregion Observer

        #region nested classes/structs/interfs/delegates/enums
        #endregion nested classes/structs/interfs/delegates/enums
    } // class 

}
