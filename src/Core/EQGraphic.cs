/*
 * Turns a module's EQ bands, high-pass and low-pass filters and computed frequency response into
 * drawable geometry, and paints it with System.Drawing. Layout comes from the shared
 * EQGraphicHelper instance, fetched on each use. InitNormal and the Update methods compute
 * positions and cache them in the point objects and the two curve arrays, which the Paint methods
 * only read. The curves follow module.freqResp, so each Update recomputes them from whatever that
 * holds at the time of the call. When a module has a secondary module, PaintForeground draws both
 * curves, with only the active one showing its points.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using GARDENIA.Common;
using GARDENIA.Core.DSP;

namespace GARDENIA.Core
{
    /// <summary>
    /// EQ chart of one module: its response curve, the EQ and filter points and the thumbnail
    /// curve, laid out by the current EQGraphicHelper. Normal data needs the helper, which exists
    /// once the EQ panel has a size; until then InitNormal leaves it empty.
    /// </summary>
    public class EQGraphic
    {
        /// <summary>
        /// A press within this distance of a point picks the point.
        /// </summary>
        public const float activeEQRadius = 8;
        private const float pointRadius = 5;
        private static readonly Font labelFont = new Font("Microsoft Sans Serif", 12, FontStyle.Regular, GraphicsUnit.Pixel);

        private readonly ModuleBase module;
        private PointF[] normalCurve;
        private PointF[] thumbnailCurve;

        public EQPoint[] eqPoints { get; private set; }
        public HPFPoint hpfPoint { get; private set; }
        public LPFPoint lpfPoint { get; private set; }

        /// <summary>
        /// The EQ points first (position = EQ index), then the HPF and LPF points.
        /// </summary>
        public EQGraphicPoint[] allPointList { get; private set; }

        public EQGraphic(ModuleBase module_)
        {
            module = module_;
        }

        public static float CalcDistance(PointF a, PointF b)
        {
            float dx = a.X - b.X;
            float dy = a.Y - b.Y;
            return (float)Math.Sqrt(dx * dx + dy * dy);
        }

        /// <summary>
        /// This is fetched anew on each call rather than cached, and it may be null. Each method
        /// that needs layout therefore copies it into a local and checks it first.
        /// </summary>
        private static EQGraphicHelper helper
        {
            get { return EQGraphicHelper.GetCurrInstance(); }
        }

        #region Init and update
        public void InitNormal()
        {
            EQGraphicHelper h = helper;
            // Without a helper the method returns before touching anything, so points and curves
            // from an earlier call, or null ones, stay as they were.
            if (h == null)
            {
                return;
            }

            List<EQGraphicPoint> points = new List<EQGraphicPoint>();
            eqPoints = null;
            if (module.eqGroup != null)
            {
                eqPoints = new EQPoint[module.eqGroup.eqBandCount];
                for (int i = 0; i < eqPoints.Length; i++)
                {
                    EQ eq = module.eqGroup.eqList[i];
                    // The point's position comes from the band's own settings through the helper.
                    // Its position in eqPoints equals its index in eqList, which UpdateEQ relies
                    // on when it looks a band up by eq.index.
                    eqPoints[i] = new EQPoint(eq, h.GetEQLocation(eq));
                }
                points.AddRange(eqPoints);
            }

            hpfPoint = module.hpf != null ? new HPFPoint(module.hpf, h.GetFilterLocation(module.hpf)) : null;
            if (hpfPoint != null)
            {
                points.Add(hpfPoint);
            }
            lpfPoint = module.lpf != null ? new LPFPoint(module.lpf, h.GetFilterLocation(module.lpf)) : null;
            if (lpfPoint != null)
            {
                points.Add(lpfPoint);
            }
            allPointList = points.ToArray();

            // There is one curve point per grid frequency, so normalCurve[i] pairs with
            // freqResp.amps[i] and with entry i of the helper's X table.
            normalCurve = new PointF[FreqResp.keyFreqList.Length];
            UpdateNormalRespFreqCurve();
        }

        /// <summary>
        /// Also sets up the secondary module's chart, which is drawn together with this one.
        /// </summary>
        public void InitSecondaryNormal()
        {
            InitNormal();
            if (module.secondaryModule != null)
            {
                module.secondaryModule.InitEQNormalGraphic();
            }
        }

        public void InitThumbnail()
        {
            // This uses only static helper members, so it does not depend on a current helper
            // instance being present.
            thumbnailCurve = EQGraphicHelper.InitThumbnailCurve();
            UpdateThumbnailCurve();
        }

        public void UpdateEQ(EQ eq)
        {
            EQGraphicHelper h = helper;
            // Only the changed band's point is moved. The bounds check skips a band whose index
            // lies beyond the points built by the last InitNormal, and the curves are refreshed
            // even when no point could be moved.
            if (h != null && eqPoints != null && eq.index < eqPoints.Length)
            {
                eqPoints[eq.index].center = h.GetEQLocation(eq);
            }
            UpdateFreqRespCurve();
        }

        /// <summary>
        /// Every band may have moved, so the points are laid out again.
        /// </summary>
        public void UpdateEQGroup()
        {
            InitNormal();
            UpdateThumbnailCurve();
        }

        public void UpdateXPF(XPFilterType xpFilterType)
        {
            EQGraphicHelper h = helper;
            if (h != null)
            {
                if (xpFilterType == XPFilterType.HighPass && hpfPoint != null)
                {
                    hpfPoint.center = h.GetFilterLocation(hpfPoint.filter);
                }
                else if (xpFilterType == XPFilterType.LowPass && lpfPoint != null)
                {
                    lpfPoint.center = h.GetFilterLocation(lpfPoint.filter);
                }
            }
            UpdateFreqRespCurve();
        }

        public void UpdateFreqRespCurve()
        {
            UpdateNormalRespFreqCurve();
            UpdateThumbnailCurve();
        }

        public void UpdateNormalRespFreqCurve()
        {
            EQGraphicHelper h = helper;
            if (h == null || normalCurve == null)
            {
                return;
            }
            // Kept just outside the chart so the clipped curve runs along the edge.
            float top = h.eqRect.Top - 1;
            float bottom = h.eqRect.Bottom + 1;
            for (int i = 0; i < normalCurve.Length; i++)
            {
                // A module without a computed response draws a flat 0 dB line. A gain far above
                // the chart maps above eqRect.Top and is clamped to Top - 1.
                double amp = module.freqResp != null ? module.freqResp.amps[i] : 0;
                normalCurve[i] = new PointF(h.freqrespFreq2XTable[i], Utils.ConstrainValue(h.Gain2PanelY(amp), top, bottom));
            }
        }

        private void UpdateThumbnailCurve()
        {
            if (thumbnailCurve != null && module.freqResp != null)
            {
                // Both a curve from InitThumbnail and a response are needed; otherwise the call
                // does nothing.
                EQGraphicHelper.UpdateRespFreqThumbnailCurve(thumbnailCurve, module.freqResp.amps);
            }
        }
        #endregion

        #region Paint
        public void PaintNormal(Graphics g)
        {
            PaintNormalBackground(g);
            PaintForeground(g);
        }

        /// <summary>
        /// Grid, labels and, while it is on, the real-time analyser.
        /// </summary>
        public void PaintNormalBackground(Graphics g)
        {
            EQGraphicHelper h = helper;
            if (h != null)
            {
                h.PaintBackground(g);
            }
        }

        public void PaintNormalFreqRespInactiveCurve(Graphics g)
        {
            // Alpha 96 of 255 and a 1 px pen set the inactive curve apart from the active one,
            // which PaintActive draws at full opacity with a 2 px pen.
            PaintCurve(g, Color.FromArgb(96, module.themeColor), 1f);
        }

        /// <summary>
        /// Curve and points of this module, or of its secondary module when that one is active; the
        /// other one's curve is drawn dimmed.
        /// </summary>
        public void PaintForeground(Graphics g)
        {
            EQGraphic active = this;
            // This applies only when the secondary module has its own chart. The two curves swap
            // between dimmed and active according to isSecondaryModuleActivated, and the dimmed
            // one is drawn first so the active one lies on top.
            if (module.secondaryModule != null && module.secondaryModule.eqGraphic != null)
            {
                if (module.isSecondaryModuleActivated)
                {
                    PaintNormalFreqRespInactiveCurve(g);
                    active = module.secondaryModule.eqGraphic;
                }
                else
                {
                    module.secondaryModule.eqGraphic.PaintNormalFreqRespInactiveCurve(g);
                }
            }
            active.PaintActive(g);
        }

        public void PaintThumbnail(Graphics g)
        {
            if (thumbnailCurve == null)
            {
                return;
            }
            // Saving and restoring the graphics state keeps the clip and antialiasing set here
            // from affecting the caller's later drawing.
            GraphicsState state = g.Save();
            g.SetClip(EQGraphicHelper.ThumbnailClipRect);
            g.SmoothingMode = SmoothingMode.AntiAlias;
            using (Pen pen = new Pen(module.themeColor, 1.5f))
            {
                g.DrawLines(pen, thumbnailCurve);
            }
            g.Restore(state);
        }

        private void PaintCurve(Graphics g, Color color, float width)
        {
            EQGraphicHelper h = helper;
            if (h == null || normalCurve == null)
            {
                return;
            }
            GraphicsState state = g.Save();
            g.SetClip(h.eqRect);
            g.SmoothingMode = SmoothingMode.AntiAlias;
            using (Pen pen = new Pen(color, width))
            {
                g.DrawLines(pen, normalCurve);
            }
            g.Restore(state);
        }

        private void PaintActive(Graphics g)
        {
            EQGraphicHelper h = helper;
            if (h == null || allPointList == null)
            {
                return;
            }
            // The bypass overlay is painted before the curve and points, so they are drawn over
            // it.
            if (module.eqGroup != null && module.eqGroup.isBypass)
            {
                h.PaintEQPass(g);
            }
            PaintCurve(g, module.themeColor, 2f);

            EQGraphicPoint activePoint = null;
            string activeLabel = null;
            // The active point is the one matching module.activeItem. If the current band index
            // has no point, nothing is filled and no label is drawn.
            if (module.activeItem == ActiveItem.EQ && eqPoints != null && module.eqGroup.currEQIndex < eqPoints.Length)
            {
                activePoint = eqPoints[module.eqGroup.currEQIndex];
                activeLabel = module.eqGroup.currEQ.label;
            }
            else if (module.activeItem == ActiveItem.HPF && hpfPoint != null)
            {
                activePoint = hpfPoint;
                activeLabel = hpfPoint.filter.label;
            }
            else if (module.activeItem == ActiveItem.LPF && lpfPoint != null)
            {
                activePoint = lpfPoint;
                activeLabel = lpfPoint.filter.label;
            }

            GraphicsState state = g.Save();
            g.SmoothingMode = SmoothingMode.AntiAlias;
            using (Pen pen = new Pen(module.themeColor, 1.5f))
            using (Brush brush = new SolidBrush(module.themeColor))
            {
                foreach (EQGraphicPoint point in allPointList)
                {
                    // Each point is drawn in a square of side 2 * pointRadius (10 px) centred on
                    // its position.
                    RectangleF rect = new RectangleF(point.center.X - pointRadius, point.center.Y - pointRadius, pointRadius * 2, pointRadius * 2);
                    // The active point is filled. Of the others, EQ points are drawn as circle
                    // outlines and filter points as square outlines.
                    if (point == activePoint)
                    {
                        g.FillEllipse(brush, rect);
                    }
                    else if (point.type == EQPointType.EQ)
                    {
                        g.DrawEllipse(pen, rect);
                    }
                    else
                    {
                        g.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
                    }
                }
                if (activePoint != null)
                {
                    // The label's top-left corner sits 10 px to the right of and below the active
                    // point's centre.
                    g.DrawString(activeLabel, labelFont, brush, activePoint.center.X + pointRadius * 2, activePoint.center.Y + pointRadius * 2);
                }
            }
            g.Restore(state);
        }
        #endregion
    }
}
