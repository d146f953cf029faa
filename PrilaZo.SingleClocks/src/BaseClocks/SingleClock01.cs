/*
 * Base for drawable clocks. It holds the six visual-data objects that subclasses draw with, the
 * background settings, and a cached background bitmap. DoPaint either paints a filled background
 * with colour filters, border and dial, or, when a middle bitmap exists, crops the matching part
 * of it into graphicsBackgroundBm once and reuses that bitmap until the size changes.
 * InvalidateTotal drops the cache so the next paint rebuilds it; the manager's update event
 * triggers that and then forwards to evUpateGui subscribers. Subclasses call base.DoPaint first
 * and draw their own content on top.
 */
#region using

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

using Uni = PrilaZo.Uni;
using ColorSystem = PrilaZo.ColorSystem;
using VisualDatas = PrilaZo.SingleClocks.BaseClocks.VisualDatas;
#endregion using

namespace PrilaZo.SingleClocks.BaseClocks
{
    internal class SingleClock01 : SingleClockBase01
    {
        #region variables
        /// <summary>
        /// Parent colour filter. When UseParentFilter is set, it is painted before the clock's own
        /// filter, so the clock's filter lies on top.
        /// </summary>
        private ColorSystem.ColorManipulator mainBmColorMani;
        /// <summary>
        /// Read by subclasses such as AnaClock to fill their areas with marker colours when no
        /// background picture is used.
        /// </summary>
        private bool useBackgroundMarking = false;
        private bool useBackgroundPic;
        #endregion variables
        #region variables protected


        #region VisualDatas

        protected VisualDatas.ClockVisualData clockVisualData;
        protected VisualDatas.CityVisualData cityVisualData;
        protected VisualDatas.DigiVisualData digiVisualData;
        protected VisualDatas.DateVisualData dateVisualData;
        protected VisualDatas.AmPmVisualData amPmVisualData;
        protected VisualDatas.AnaVisualData anaVisualData;
        #endregion VisualDatas
        #endregion variables protected

        #region variables private
        /// <summary>
        /// Cached composite of the cropped middle bitmap, filters, border and dial. This class owns
        /// it and disposes it on rebuild, on InvalidateTotal and on Dispose.
        /// </summary>
        private Bitmap graphicsBackgroundBm;
        /// <summary>
        /// Middle bitmap size when the cache was built. It is compared on every paint, and a
        /// difference forces a rebuild.
        /// </summary>
        private Size refSize;
        #endregion variables private

        #region delegates
        /// <summary>
        /// Subscribers added through evUpateGui; it is called after the cache has been dropped.
        /// </summary>
        private ColorSystem.ColorManipulator.DelUpdateGui updateGuiHandler;
        #endregion delegates

        #region constructors/destructors
        internal SingleClock01(Control ctrl)
            : base(ctrl)
        {
        }

        /// <summary>
        /// Takes over the state of sc01A, including its control and background settings, so the
        /// clock type can change without losing anything.
        /// </summary>
        internal SingleClock01(SingleClock01 sc01A)
            : base(sc01A)
        {
            ctrl = sc01A.ctrl;
            mainBmColorMani = sc01A.mainBmColorMani;
            useBackgroundMarking = sc01A.useBackgroundMarking;
            useBackgroundPic = sc01A.useBackgroundPic;
            // Points the visual-data fields at the manager's objects, or sets them all to null
            // when there is no manager.
            SetVisualDataExplicit();
        }

        internal void Init()
        {
            // Delegates to BaseInit, which is not called by either constructor.
            BaseInit();
        }

        /// <summary>
        /// Releases the cached background bitmap as well as whatever the base releases.
        /// </summary>
        internal override void Dispose(bool isCopy)
        {
            base.Dispose(isCopy);
            if (graphicsBackgroundBm != null)
                graphicsBackgroundBm.Dispose();
        }      
        #endregion constructors/destructors

        #region methods
        /// <summary>
        /// Subclasses run this first and then add their own invalidation regions.
        /// </summary>
        internal override void InvalidateTime(object thisObj)
        {
            BaseInvalidateTime(thisObj);
        }     

        internal override void InvalidateLocation(object thisObj)
        {
            BaseInvalidateLocation(thisObj);
        }
        #endregion methods

        #region properties
        internal ColorSystem.ColorManipulator MainBmColorMani
        {
            set { mainBmColorMani = value; }
            get { return mainBmColorMani; }
        }
        internal override Uni.DateSize DateSize
        {
            set
            {
                base.DateSize = value;
            }
            get { return dateSize; }
        }

        internal override Uni.DateFormat DateFormat
        {
            set
            {
                base.DateFormat = value;
            }
            get { return dateFormat; }
        }

        internal bool UseBackgroundPic
        {
            set { useBackgroundPic = value; }
            get { return useBackgroundPic; }
        }

        internal bool UseBackgroundMarking
        {
            set { useBackgroundMarking = value; }
            get { return useBackgroundMarking; }
        }
        #endregion properties

        #region events
        internal event ColorSystem.ColorManipulator.DelUpdateGui evUpateGui
        {
            // Synchronized accessors lock on the instance while the handler list changes, so
            // concurrent subscriptions do not lose each other.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { updateGuiHandler += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { updateGuiHandler -= value; }
        }
        #endregion events
        #region eventhandler
        #endregion eventhandler

        #region eventconsumation
        #endregion eventconsumation

        #region overrides
        /// <summary>
        /// Unless noUpdate is set, the cached background is disposed and set to null, so the next
        /// DoPaint rebuilds it from the current middle bitmap. While noUpdate is set, the old cache
        /// stays.
        /// </summary>
        public override void InvalidateTotal()
        {
            BaseInvalidateTotal();

            if (noUpdate == false)
            {
                if (graphicsBackgroundBm != null)
                    graphicsBackgroundBm.Dispose();

                graphicsBackgroundBm = null;
            }
        }

        internal virtual void DoPaint(Graphics g, Size clientSize, Point location, int width, int height)
        {
            if (useBackgroundPic == true)
            {
                // With the background picture on, a missing clock visual data or filter ends the
                // paint before anything, even the dial, is drawn.
                if (clockVisualData == null) return;
                if (clockVisualData.BmColorMani == null) return;
                VisualDatas.ClockVisualData matV = clockVisualData;
                // No middle bitmap: each paint draws directly, filling the whole client area, then
                // the parent filter, the own filter, the border and the dial.
                if (matV.MiddleBitmapData == null)
                {
                    g.FillRectangle(matV.BackgroundBrush, 0, 0, clientSize.Width, clientSize.Height);

                    Rectangle rectAll = new Rectangle(0, 0, width, height);
                    Color col;
                    Brush br;
                    // Filters are translucent fills. For example, a parent alpha of 64 and an own
                    // alpha of 128 stack, with the clock's own colour drawn last.
                    if (matV.UseParentFilter == true && mainBmColorMani != null)
                    {
                        col = Color.FromArgb(mainBmColorMani.FilterAlpha, mainBmColorMani.FilterColor);
                        br = new SolidBrush(col);
                        g.FillRectangle(br, rectAll);
                        br.Dispose();
                    }

                    col = Color.FromArgb(matV.BmColorMani.FilterAlpha, matV.BmColorMani.FilterColor);
                    br = new SolidBrush(col);
                    g.FillRectangle(br, rectAll);
                    br.Dispose();

                    if (matV.BorderStyle != ButtonBorderStyle.None)
                    {
                        Rectangle rect = rectAll;
                        ControlPaint.DrawBorder(g, rect, matV.BorderColor, matV.BorderStyle);
                    }


                    // The caller's smoothing mode is saved and restored, so the Graphics leaves
                    // this call as it arrived.
                    SmoothingMode sm = g.SmoothingMode;
                    g.SmoothingMode = SmoothingMode.HighQuality;

                    matV.ClockFaceBackground.DoPaint(g);

                    g.SmoothingMode = sm;
                }
                #region setup background bitmap
                else
                {
                    int backgroundWidth = visualDataManager.MiddleBitmapData.BitmapMiddle.Width - 1;
                    int backgroundHeight = visualDataManager.MiddleBitmapData.BitmapMiddle.Height - 1;
                    // backgroundSize equals the middle bitmap's size; only this size, not width
                    // and height, decides reuse.
                    Size backgroundSize = new Size(backgroundWidth + 1, backgroundHeight + 1);

                    // The cache is rebuilt only when it is absent or the middle bitmap's size
                    // changed; otherwise the else branch just blits it.
                    if (graphicsBackgroundBm == null || backgroundSize != refSize)
                    {
                        #region get needed variables
                        Rectangle rectActive = visualDataManager.MiddleBitmapData.CombinedClockActiveRect;

                        Bitmap workingBitmap = visualDataManager.MiddleBitmapData.BitmapMiddle;
                        int x = location.X;
                        int y = location.Y;
                        #endregion get needed variables

                        #region create or dispose bitmaps
                        if (workingBitmap != null)
                        {
                            if (graphicsBackgroundBm != null)
                                graphicsBackgroundBm.Dispose();

                            // The cache has no alpha channel and is sized to the clock's width and
                            // height, matching the crop below.
                            graphicsBackgroundBm = new Bitmap(width, height, PixelFormat.Format24bppRgb);
                            Graphics graphicsBackgroundBmGr = Graphics.FromImage(graphicsBackgroundBm);

                            ImageAttributes iAtrib = new ImageAttributes();

                            Bitmap clonedPic;
                            // The crop starts at the clock location offset by the active rect's
                            // left and top insets. It must lie inside workingBitmap, or Clone throws.
                            clonedPic = workingBitmap.Clone(new Rectangle(x + rectActive.X, y + rectActive.Y, width, height), workingBitmap.PixelFormat);
                            // The crop is drawn through the clock's ImageAttributes, so its colour
                            // adjustment is baked into the cache once, not applied every paint.
                            graphicsBackgroundBmGr.DrawImage(clonedPic, new Rectangle(0, 0, clonedPic.Width, clonedPic.Height),
                                0, 0, clonedPic.Width, clonedPic.Height, GraphicsUnit.Pixel, matV.ImageAttributes);
                            clonedPic.Dispose();

                            // Recording the size here lets later paints take the reuse branch.
                            refSize = backgroundSize;

                            Rectangle rectAll = new Rectangle(0, 0, width, height);
                            Color col;
                            Brush br;

                            // Filters are applied in the same order as in the plain path, but into
                            // the cache, so they cost nothing on later paints.
                            if (matV.UseParentFilter == true && mainBmColorMani != null)
                            {
                                col = Color.FromArgb(mainBmColorMani.FilterAlpha, mainBmColorMani.FilterColor);
                                br = new SolidBrush(col);
                                graphicsBackgroundBmGr.FillRectangle(br, rectAll);
                                br.Dispose();
                            }

                            col = Color.FromArgb(matV.BmColorMani.FilterAlpha, matV.BmColorMani.FilterColor);
                            br = new SolidBrush(col);
                            graphicsBackgroundBmGr.FillRectangle(br, rectAll);
                            br.Dispose();


                            // The border is drawn on the control's client rectangle on both the
                            // screen and the cache, so reused paints still show it.
                            if (matV.BorderStyle != ButtonBorderStyle.None)
                            {
                                Rectangle rect = ctrl.ClientRectangle;
                                ControlPaint.DrawBorder(g, rect, matV.BorderColor, matV.BorderStyle);
                                ControlPaint.DrawBorder(graphicsBackgroundBmGr, rect, matV.BorderColor, matV.BorderStyle);
                            }


                            // The dial is baked into the cache for every clock type except
                            // Digital.
                            if (clockType != Uni.ClockType.Digital)
                            {
                                graphicsBackgroundBmGr.SmoothingMode = SmoothingMode.HighQuality;
                                matV.ClockFaceBackground.DoPaint(graphicsBackgroundBmGr);
                            }

                            graphicsBackgroundBmGr.Dispose();
                            // The freshly built cache is shown at the origin of the control's
                            // Graphics.
                            g.DrawImage(graphicsBackgroundBm, 0, 0);
                        }
                        #endregion create or dispose bitmaps
                    }
                    else
                    {
                        #region get needed variables
                        Rectangle rectActive = visualDataManager.MiddleBitmapData.CombinedClockActiveRect;

                        Bitmap workingBitmap = visualDataManager.MiddleBitmapData.BitmapMiddle;
                        int x = location.X;
                        int y = location.Y;
                        #endregion get needed variables

                        // Reuse path: only the cached bitmap is drawn.
                        g.DrawImage(graphicsBackgroundBm, 0, 0);
                    }
                }
                #endregion setup background bitmap
            }

            // The face is drawn live for every clock type except Digital, whether or not a background
            // picture is used.
            if (clockVisualData == null) return;
            if (clockType != Uni.ClockType.Digital)
            {
                SmoothingMode smoothingMode = g.SmoothingMode;
                g.SmoothingMode = SmoothingMode.HighQuality;
                clockVisualData.ClockFaceBackground.DoPaint(g);
                g.SmoothingMode = smoothingMode;
            }
        }

        /// <summary>
        /// The cache is dropped before subscribers are notified, so any repaint they trigger
        /// rebuilds the background with the new data.
        /// </summary>
        protected override void visualDataManager_evUpdateGui()
        {
            InvalidateTotal();
            if (updateGuiHandler != null)
                updateGuiHandler();
        }
        /// <summary>
        /// Empty hook run when the visual data manager reports scaling; subclasses override it.
        /// </summary>
        internal virtual void DoScale()
        {
        }

        /// <summary>
        /// Copies references, not objects: the fields share the manager's visual data, so changes
        /// made through the manager show up here.
        /// </summary>
        protected override void SetVisualDataExplicit()
        {
            if (visualDataManager != null)
            {
                clockVisualData = visualDataManager.ClockVisualDataIntern;
                cityVisualData = visualDataManager.CityVisualDataIntern;
                amPmVisualData = visualDataManager.AmPmVisualDataIntern;
                digiVisualData = visualDataManager.DigiVisualDataIntern;
                dateVisualData = visualDataManager.DateVisualDataIntern;
                anaVisualData = visualDataManager.AnaVisualDataIntern;
            }
            else
            {
                clockVisualData = null;
                cityVisualData = null;
                amPmVisualData = null;
                digiVisualData = null;
                dateVisualData = null;
                anaVisualData = null;
            }
        }

        /// <summary>
        /// Turns the manager's scaled event into the virtual DoScale call.
        /// </summary>
        protected override void visualDataManager_evScaled(object sender, EventArgs e)
        {
            DoScale();
        }
        #endregion overrides
    }
}
