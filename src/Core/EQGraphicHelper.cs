/*
 * Converts EQ values (frequency, gain, spectrum amplitude, transfer amplitude and phase) to and
 * from pixel coordinates for a resizable EQ chart and for a fixed 86x42 thumbnail, and paints the
 * chart background. One instance is cached per client size. Its constructor derives the chart
 * rectangle from the paddings, then prebuilds the grid lines, axis outline, lookup tables and
 * labels that PaintBackground and the Get*Location methods read back. The static constructor works
 * out which FreqResp.keyFreqList indices each thumbnail column covers, and
 * UpdateRespFreqThumbnailCurve folds an amplitude array into two points per column.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using GARDENIA.Core.DSP;
using GARDENIA.RTA;
using GARDENIA.RTA.Core;

namespace GARDENIA.Core
{
    class EQGraphicHelper
    {
        /// <summary>
        /// The four paddings are subtracted from the client size to get the chart rectangle. A
        /// client narrower than 86 px or lower than 58 px therefore gives a negative chart width or
        /// height.
        /// </summary>
        const int PaddingLeft = 38; //左侧留白
        const int PaddingRight = 48;  //右侧留白
        const int PaddingTop = 38;    //顶部留白
        const int PaddingBottom = 20; //底部留白
        /// <summary>
        /// The chart spans 10 Hz at the left edge to 23600 Hz at the right, about 3.373 decades on
        /// the log axis. The inverse conversions use freqLowerLimit as the power base, so they only
        /// undo Log10 because this value is 10.
        /// </summary>
        const double freqLowerLimit = 10;  //eq图表中最小频率
        const double freqUpperLimit = 23600; //eq图表中最大频率
        const int gainSpace = 3; //eq图表中增益网格线的间隔
        /// <summary>
        /// The spectrum scale runs from 0 dB at the chart top to -150 dB at the bottom, with a
        /// label every 25 dB, which gives 7 labels.
        /// </summary>
        const int spMinAmp = -150;//频谱分析界面的图表中最小增益值
        const double spAmpRange = 0 - spMinAmp;//频谱分析界面的图表中最大增益和最小增益的差值
        const int spAmpSpace = 25;//频谱分析界面的图表中表示增益的标签之间的间隔
        /// <summary>
        /// The amplitude scale spans ±18 with labels every 6, and the phase scale spans ±180 with
        /// labels every 60. Each gives 7 labels, and they line up because both scales divide the
        /// height into six equal steps.
        /// </summary>
        const int tfMaxAmpResp = 18;//传递/频率响应界面的图表中最大幅度响应
        const int tfMinAmpResp = -18;//传递/频率响应界面的图表中最小幅度响应
        const double tfAmpRespRange = tfMaxAmpResp - tfMinAmpResp;//传递/频率响应界面的图表中最大幅度响应和最小幅度响应的差值
        const int tfAmpRespSpace = 6;//传递/频率响应界面的图表中表示幅度响应的标签之间的间隔
        const int tfMaxPhaseResp = 180;//传递/频率响应界面的图表中最大相位响应
        const int tfMinPhaseResp = -180;//传递/频率响应界面的图表中最小相位响应
        const double tfPhaseRespRange = tfMaxPhaseResp - tfMinPhaseResp;//传递/频率响应界面的图表中最大相位响应和最小相位响应的差值
        const int tfPhaseRespSpace = 60;//传递/频率响应界面的图表中表示相位响应的标签之间的间隔
        const int ThumbnailInterval = 1; //缩略图中每（几）列反应一个频点反应

        #region CONST VALUE N INSTANCES
        //为减少计算、节省资源、提高运行速度
        //可以预先算好几个持续不变的值直接引用

        //缩略图常数
        public const int ThumbnailWidth = 86;//缩略图宽度
        public const int ThumbnailHeight = 42;//缩略图高度
        const int ThumbnailPadding = 3;//缩略图的EQ曲线图与缩略图四周的留白
        const int ThumbnailEqWidth = ThumbnailWidth - ThumbnailPadding * 2;//缩略图中EQ曲线图的宽度
        /// <summary>
        /// After 3 px of padding on every side, the thumbnail drawing area is 80 by 36 pixels.
        /// </summary>
        const int ThumbnailEqHeight = ThumbnailHeight - ThumbnailPadding * 2;//缩略图中EQ曲线图的高度

        //缓存已有实例
        private static Dictionary<Size, EQGraphicHelper> graphicHelperMap = new Dictionary<Size, EQGraphicHelper>();
        /// <summary>
        /// Holds the size last passed to GetInstance. It stays Size.Empty until the first call.
        /// </summary>
        private static Size currSize = Size.Empty;

        //坐标换算常量
        private static readonly int gainLowerLimit = (int)DataUtils.minEQGain;  //eq图表中最小增益值
        private static readonly int gainUpperLimit = (int)DataUtils.maxEQGain; //eq图表中最大增益值
        /// <summary>
        /// gainRange is a double, so dividing a pixel height by it in the Y conversions gives a
        /// fractional scale rather than an integer quotient.
        /// </summary>
        private static readonly double gainRange = gainUpperLimit - gainLowerLimit; //eq图表中最大增益和最小增益的差值
        private static readonly double log10FreqLowerLimit = Math.Log10(freqLowerLimit); //eq图表中最小频率的以10位底的对数
        private static readonly double freqRange = Math.Log10(freqUpperLimit) - Math.Log10(freqLowerLimit);//eq图表中最大频率和最小频率以10为底的对数的差值
        public static readonly int ThumbnailGainLowerLimit = -24; //缩略图中最小增益值
        public static readonly int ThumbnailGainUpperLimit = 12;//缩略图中最大增益值
        public static readonly float ThumbnailGainRange = ThumbnailGainUpperLimit - ThumbnailGainLowerLimit;//缩略图中最大增益和最小增益的差值
        private static readonly Rectangle ThumbnailEqRect = new Rectangle(ThumbnailPadding, ThumbnailPadding, ThumbnailEqWidth, ThumbnailEqHeight);
        /// <summary>
        /// Extends 2 px beyond ThumbnailEqRect on each side, which gives (1, 1, 84, 40).
        /// </summary>
        public static readonly Rectangle ThumbnailClipRect = new Rectangle(ThumbnailPadding - 2, ThumbnailPadding - 2, ThumbnailEqWidth + 4, ThumbnailEqHeight + 4);
        private static readonly double yPixelToGainScale = tfAmpRespRange / gainRange; //缩略图中1个增益单位对应的y坐标
        /// <summary>
        /// Thumbnail pixels per frequency decade, 80 / 3.373 ≈ 23.7; ThumbnailPanelX2Freq divides
        /// by it.
        /// </summary>
        private static readonly double xPixelToFreqScale = ThumbnailEqWidth / freqRange;//缩略图中1个x单位对应的频率
        /// <summary>
        /// Holds one entry per thumbnail column: the first and last FreqResp.keyFreqList index that
        /// column summarizes. It is filled by the static constructor.
        /// </summary>
        private static readonly Interval<int>[] ThumbnailFreqIndex;
        private static readonly float ThumbnailZerodBLineY;
        /// <summary>
        /// The 0 dB y position as a fraction of the thumbnail height.
        /// </summary>
        public static readonly float zerodBPosition;//eq曲线0db处的y值

        //背景绘制常量
        private static double[] freqList1 = new[]{100.0, 1000, 10000};//eq图表中增益最大的垂直实线所对应的频率列表
        private static double[] freqList2 = new[]{20.0, 30, 40, 50, 60, 70, 80, 90, 200, 300, 400, 500, 600, 700, 800, 900, 2000, 3000, 4000, 5000, 6000, 7000, 8000, 9000, 20000};//eq图表中增益未最大的垂直虚线所对应的频率列表
        private static int[] labelFreq = new[]{20, 50, 100, 200, 500, 1000, 2000, 5000, 10000, 20000}; //eq图界面频率标签集合
        private static int[] labelGain = new[]{-24, -18, -12, -6, 0, 6, 12}; //eq图界面增益标签集合

        //杂项
        private static readonly string eqBypass = "Bypassed"; //eq旁通标字符串
        #endregion

        /// <summary>
        /// 获取当前实例
        /// </summary>
        /// <returns></returns>
        public static EQGraphicHelper GetCurrInstance()
        {
            // Returns null until GetInstance has been called at least once.
            if (!currSize.IsEmpty && graphicHelperMap.ContainsKey(currSize))
            {
                return graphicHelperMap[currSize];
            }
            return null;
        }

        /// <summary>
        /// 根据窗口尺寸获取图形辅助类实例
        /// </summary>
        /// <param name="size">宽高</param>
        /// <returns>图形辅助类实例</returns>
        public static EQGraphicHelper GetInstance(Size size)
        {
            // Both branches record the size, so the returned instance is also what GetCurrInstance
            // returns afterwards.
            if (graphicHelperMap.ContainsKey(size))
            {
                currSize = size;
                return graphicHelperMap[size];
            }
            currSize = size;
            graphicHelperMap[size] = new EQGraphicHelper(size);
            return graphicHelperMap[size];
        }


        /// <summary>
        /// 此类对象只能通过GetInstance创建
        /// </summary>
        /// <param name="clientSize_">窗口尺寸</param>
        private EQGraphicHelper(Size clientSize_)
        {
            clientSize = clientSize_;

            // Every conversion below depends on these dimensions, so they must be set before any
            // Init call.
            eqRectWidth = clientSize.Width - PaddingLeft - PaddingRight;
            eqRectHeight = clientSize.Height - PaddingTop - PaddingBottom;
            eqRect = new Rectangle(PaddingLeft, PaddingTop, eqRectWidth, eqRectHeight);

            // zerodBLineY must exist before InitGridLine, which places zerodBLine at this y. Field
            // initializers such as the fonts and colors run before this body, so InitLabel can use
            // them.
            zerodBLineY = Gain2PanelY(0);

            InitAxis();
            InitGridLine();
            InitTable();
            InitAxis();
            InitLabel();
        }

        #region 缩略图专有静态缓存
        static EQGraphicHelper()
        {
            // Static field initializers run first in textual order, so xPixelToFreqScale and
            // log10FreqLowerLimit are ready when ThumbnailPanelX2Freq is called here. Column i
            // covers x from i to i + ThumbnailInterval.
            Interval<float>[] intervals = new Interval<float>[ThumbnailEqWidth];//每个Interval对应1个反应点，将频率区间依频点分割，才可对应频率响应点
            //为方便分割频率区间，将EQ图表中每1像素作为1个Interval
            for (int i = 0; i < intervals.Length; i++)
            {
                intervals[i].start = i;
                intervals[i].end = intervals[i].start + ThumbnailInterval; //每n列反应一个频点反应
            }

            //上面的每1个按x方向对应像素点需要转换成对应的频率，再转换成对应的频率响应点索引
            ThumbnailFreqIndex = new Interval<int>[intervals.Length];
            for (int i = 0; i < ThumbnailFreqIndex.Length; i++)
            {
                // For example, column 0 starts at x = 0, which is 10^(0 + 1) = 10 Hz, and the last
                // column ends at x = 80, which is 23600 Hz.
                float startFreq = ThumbnailPanelX2Freq(intervals[i].start);
                float endFreq = ThumbnailPanelX2Freq(intervals[i].end);

                if (i == 0)
                {
                    ThumbnailFreqIndex[i].start = Freq2RespKeyFreqIndex(startFreq);
                }
                else
                {
                    // Starting each column one past the previous end makes the index ranges tile
                    // keyFreqList without overlap. If a column spans less than one key-frequency
                    // step, start can exceed end; the update loop then reads only amps[start] for
                    // that column.
                    ThumbnailFreqIndex[i].start = ThumbnailFreqIndex[i - 1].end + 1;//保证频率响应点索引连续
                }
                ThumbnailFreqIndex[i].end = Freq2RespKeyFreqIndex(endFreq);
            }

            //缩略图的0dB位置
            ThumbnailZerodBLineY = Gain2ThumbnailPanelY(0);
            // Dividing by the full thumbnail height, not the drawing-area height, gives a 0..1
            // position that includes the padding.
            zerodBPosition = ThumbnailZerodBLineY / ThumbnailHeight;
        }

        /// <summary>
        /// 初始化缩略图中的曲线点
        /// </summary>
        public static PointF[] InitThumbnailCurve()
        {
            // Gives two points per column, 160 in all. x = i/2 + 3 steps by half a pixel (3.0,
            // 3.5, 4.0, ...), so each column's pair sits side by side. Every y starts at 0 dB, so
            // a fresh curve draws flat.
            PointF[] curve = new PointF[ThumbnailFreqIndex.Length * 2];

            for (int i = 0; i < curve.Length; i++)
            {
                curve[i] = new PointF((float)i / 2 + ThumbnailPadding, ThumbnailZerodBLineY);
            }
            return curve;
        }

        /// <summary>
        /// 更新缩略图中的增益曲线
        /// </summary>
        /// <param name="curve">实例化的PointF对象集合</param>
        /// <param name="amps">eq在各频率响应点上的增益(注意频率响应点的频率划分为多个keyfreq)</param>
        public static void UpdateRespFreqThumbnailCurve(PointF[] curve, double[] amps)
        {
            // curve must come from InitThumbnailCurve, and amps must be indexed like
            // FreqResp.keyFreqList and cover every index in ThumbnailFreqIndex. Only Y values are
            // written.
            double min;
            double max;
            for (int i = 0; i < ThumbnailFreqIndex.Length; i++)
            {
                #region 每个REGION只更新对应一个点，此处旨在确定哪个点、yMin和yMax
                int start = ThumbnailFreqIndex[i].start;
                int end = ThumbnailFreqIndex[i].end;
                int indexYMin = start;
                int indexYMax = start;
                min = amps[start];
                max = amps[start];
                // The else-if is enough: one value cannot be both below the current minimum and
                // above the current maximum, because the minimum never exceeds the maximum.
                for (int j = start + 1; j <= end; j++)
                {
                    if (amps[j] < min)
                    {
                        min = amps[j];
                        indexYMin = j;
                    }
                    else if (amps[j] > max)
                    {
                        max = amps[j];
                        indexYMax = j;
                    }
                }
                #endregion
                #region 按先后顺序确定yMin和yMax位置
                // Both indices stay at start only when every value in the range equals
                // amps[start], so the pair is drawn level.
                if (indexYMin == indexYMax)
                {
                    curve[i * 2].Y = Gain2ThumbnailPanelY(amps[start]);
                    curve[i * 2 + 1].Y = curve[i * 2].Y;
                }
                else if (indexYMin < indexYMax)
                {
                    curve[i * 2].Y = Gain2ThumbnailPanelY(min);
                    curve[i * 2 + 1].Y = Gain2ThumbnailPanelY(max);
                }
                else
                {
                    curve[i * 2].Y = Gain2ThumbnailPanelY(max);
                    curve[i * 2 + 1].Y = Gain2ThumbnailPanelY(min);
                }
                #endregion
            }
        }
        #endregion

        #region Axis与Grid相关
        /// <summary>
        /// 初始化Axis
        /// </summary>
        private void InitAxis()
        {
            // The first corner is repeated at the end, so DrawLines closes the rectangle.
            axis = new PointF[]
                       {
                           new PointF(eqRect.Left, eqRect.Top),
                           new PointF(eqRect.Right, eqRect.Top),
                           new PointF(eqRect.Right, eqRect.Bottom),
                           new PointF(eqRect.Left, eqRect.Bottom),
                           new PointF(eqRect.Left, eqRect.Top)
                       };
        }


        /// <summary>
        /// 初始化网格线
        /// </summary>
        private void InitGridLine()
        {
            zerodBLine = new LineF(
                new PointF(eqRect.Left, zerodBLineY),
                new PointF(eqRect.Right, zerodBLineY)
                );

            List<LineF> hLineList1 = new List<LineF>(), hLineList2 = new List<LineF>();
            //水平增益网格线（0dB线单独绘制）
            for (int gainDiv3 = (gainUpperLimit - gainLowerLimit) / gainSpace, i = 1; i < gainDiv3; i++)
            {
                int gain = gainLowerLimit + i * gainSpace;
                double y = Gain2PanelY(gain);
                LineF line = new LineF(new PointF(eqRect.Left, (float)y), new PointF(eqRect.Right, (float)y));
                if (gain != 0)
                {
                    if (i % 2 == 0)
                    {
                        hLineList1.Add(line);
                    }
                    else
                    {
                        hLineList2.Add(line);
                    }
                }
            }
            hLine1s = hLineList1.ToArray();
            hLine2s = hLineList2.ToArray();

            List<LineF> vLineList1 = new List<LineF>(), vLineList2 = new List<LineF>();
            //最大三条垂直频率实线
            foreach (double freq1 in freqList1)
            {
                double x = Freq2PanelX(freq1);
                vLineList1.Add(new LineF(new PointF((float)x, eqRect.Top), new PointF((float)x, eqRect.Bottom)));
            }

            //虚线
            foreach (double freq1 in freqList2)
            {
                double x = Freq2PanelX(freq1);
                vLineList2.Add(new LineF(new PointF((float)x, eqRect.Top), new PointF((float)x, eqRect.Bottom)));
            }

            vLine1s = vLineList1.ToArray();
            vLine2s = vLineList2.ToArray();
        }
        #endregion

        #region 坐标转换表
        /// <summary>
        /// 初始化表格
        /// </summary>
        private void InitTable()
        {
            //初始化eq频点x坐标对应表
            eqFreq2XTable = new float[DataUtils.eqFreqList.Length];
            // Precomputing x for every discrete EQ frequency lets GetEQLocation index the table
            // instead of taking a logarithm on each call.
            for (int i = 0; i < eqFreq2XTable.Length; i++)
            {
                eqFreq2XTable[i] = Freq2PanelX(DataUtils.eqFreqList[i]);
            }

            //初始化滤波器截止频率x左边对应表,与eq坐标相同
            filter2XTable = new float[DataUtils.filterFreqList.Length];
            for (int i = 0; i < filter2XTable.Length; i++)
            {
                filter2XTable[i] = Freq2PanelX(DataUtils.filterFreqList[i]);
            }

            //初始化频率响应对应的关键点x左边对应表
            freqrespFreq2XTable = new float[FreqResp.keyFreqList.Length];
            for (int i = 0; i < freqrespFreq2XTable.Length; i++)
            {
                freqrespFreq2XTable[i] = Freq2PanelX(FreqResp.keyFreqList[i]);
            }

            //初始化eq增益y坐标对应表
            eqGain2YTable = new float[DataUtils.eqGainList.Length];
            for (int i = 0; i < eqGain2YTable.Length; i++)
            {
                eqGain2YTable[i] = Gain2PanelY(DataUtils.eqGainList[i]);
            }
        }
        #endregion

        #region 坐标轴标签
        /// <summary>
        /// 初始化标签
        /// </summary>
        private void InitLabel()
        {
            freqLabels = new List<Label>();
            foreach (int freq in labelFreq)
            {
                // BottomCenter hangs each frequency label below the chart bottom, centered on its
                // grid x. CenterLeft makes each gain label end at the left edge, vertically
                // centered on its grid y.
                freqLabels.Add(new Label(DataUtils.Freq2String(freq), AxisLabelFont, AxisLabelColor,
                    new PointF(Freq2PanelX(freq), eqRect.Bottom),
                    Alignment.BottomCenter)
                );
            }

            gainLabels = new List<Label>();
            foreach (int gain in labelGain)
            {
                gainLabels.Add(new Label(DataUtils.Gain2String(gain), AxisLabelFont, AxisLabelColor,
                    new PointF(eqRect.Left, Gain2PanelY(gain)),
                    Alignment.CenterLeft)
                    );
            }

            // The integer sums are halved with integer division, so the center can be half a pixel
            // off, and the label is centered on that point.
            eqPassLabel = new Label(eqBypass, BypassLabelFont, BypassLabelColor,
                   new PointF((eqRect.Left + eqRect.Right) / 2, (eqRect.Top + eqRect.Bottom) / 2),
                   Alignment.Center);

            #region SPEC
            spAmpLabels = new List<Label>();
            // Counts down from 0 to -150 in 25 dB steps, giving 7 green labels at the right edge.
            for (int gain = 0; gain >= spMinAmp; gain -= spAmpSpace)
            {
                spAmpLabels.Add(new Label(DataUtils.Gain2String(gain), AxisLabelFont, Color.FromArgb(0, 192, 0),
                    new PointF(eqRect.Right, SpAmp2PanelY(gain)),
                    Alignment.CenterRight)
                    );
            }
            #endregion

            #region TF
            tfFreqRespLabels = new List<Label>();
            //幅度响应
            for (int ampResp = tfMaxAmpResp; ampResp >= tfMinAmpResp; ampResp -= tfAmpRespSpace)
            {
                tfFreqRespLabels.Add(new Label(DataUtils.Gain2String(ampResp), AxisLabelFont, Color.FromArgb(192, 192, 0), new PointF(eqRect.Right, TfAmpResp2PanelY(ampResp)), Alignment.TopRight));
            }

            //相位响应
            for (int phaseResp = tfMaxPhaseResp; phaseResp >= tfMinPhaseResp; phaseResp -= tfPhaseRespSpace)
            {
                tfFreqRespLabels.Add(new Label(string.Format("{0}°", phaseResp), AxisLabelFont, Color.FromArgb(192, 0, 192), new PointF(eqRect.Right, TfPhaseResp2PanelY(phaseResp)), Alignment.BottomRight));
            }
            #endregion
        }
        #endregion
        #region 绘制
        /// <summary>
        /// 绘制背景网格
        /// </summary>
        /// <param name="graphics"></param>
        public void PaintBackground(Graphics graphics)
        {
            // Later draws cover earlier ones: grid lines first, then the 0 dB line, the axis
            // outline, the labels and finally the RTA overlay.
            graphics.Clear(Color.Black);

            //网格线
            foreach (LineF line in hLine1s)
            {
                graphics.DrawLine(grayPen, line.st, line.ed);
            }
            foreach (LineF line in hLine2s)
            {
                graphics.DrawLine(darkGrayPen, line.st, line.ed);
            }
            foreach (LineF line in vLine1s)
            {
                graphics.DrawLine(grayPen, line.st, line.ed);
            }
            foreach (LineF line in vLine2s)
            {
                graphics.DrawLine(darkGrayPen, line.st, line.ed);
            }
            graphics.DrawLine(lightGrayPen, zerodBLine.st, zerodBLine.ed);

            //轴线
            graphics.DrawLines(lightGrayPen, axis);

            //标签
            foreach (Label label in freqLabels)
            {
                label.Paint(graphics);
            }

            foreach (Label label in gainLabels)
            {
                label.Paint(graphics);
            }

            PaintRTA(graphics);
        }

        /// <summary>
        /// 绘制eq旁通标志
        /// </summary>
        public void PaintEQPass(Graphics graphics)
        {
            eqPassLabel.Paint(graphics);
        }

        /// <summary>
        /// 绘制Real Time Analizer动画
        /// </summary>
        private void PaintRTA(Graphics graphics)
        {
            // When the analyzer display is off, neither the RTA scale labels nor the RTA map are
            // drawn.
            if (!audioAnalysic.displayIsOn)
            {
                return;
            }

            // Spectrum mode shows the dB scale labels; any other mode shows the combined amplitude
            // and phase labels.
            if (audioAnalysic.rtaMode == RTAMode.Spectrum)
            {
                foreach (Label label in spAmpLabels)
                {
                    label.Paint(graphics);
                }
            }
            else
            {
                foreach (Label label in tfFreqRespLabels)
                {
                    label.Paint(graphics);
                }
            }

            audioAnalysic.PaintRTAMap(graphics);
        }
        #endregion

        //顶部矩形区域
        public Rectangle topRect { get { return new Rectangle(Point.Empty, new Size(clientSize.Width, PaddingTop)); } }

        //获取eq控制点坐标
        public PointF GetEQLocation(EQ eq)
        {
            // The indices are cast to int and used directly in the tables from InitTable. An index
            // outside eqFreqList or eqGainList throws IndexOutOfRangeException.
            return new PointF(eqFreq2XTable[(int)eq.freqIndex], eqGain2YTable[(int)eq.gainIndex]);
        }

        //获取滤波器控制点坐标
        public PointF GetFilterLocation(XPFilterBase filter)
        {
            // Filter handles always sit on the 0 dB line; only their x depends on the filter.
            return new PointF(filter2XTable[(int)filter.filterFreqIndex], zerodBLineY);
        }

        //获取每个y单位(坐标值,区别于pixel)对应的gain，与PanelY2Gain相反
        public float Gain2PanelY(double gain)
        {
            // gainUpperLimit maps to PaddingTop (the chart top) and gainLowerLimit to PaddingTop +
            // eqRectHeight (the chart bottom). Gains outside that range land outside the rectangle
            // without clamping.
            return (float)((gainUpperLimit - gain) * (eqRectHeight / gainRange) + PaddingTop);
        }

        //获取每个x单位(坐标值,区别于pixel)对应的freq，与PanelX2Freq相反
        public float Freq2PanelX(double freq)
        {
            // With a client width of 886, eqRectWidth is 800. Then 1000 Hz maps to (3 - 1) * 800 /
            // 3.373 + 38 ≈ 512.4. freq must be positive, because Log10(0) is negative infinity.
            return (float)((Math.Log10(freq) - log10FreqLowerLimit) * (eqRectWidth / freqRange) + PaddingLeft);
        }


        //PanelX、PanelY为eq屏幕坐标系（坐标值，区别于pixel）

        //获取x坐标(坐标值，区别于pixel)对应的频率，与Freq2PanelX相反
        public float PanelX2Freq(double x)
        {
            // This undoes Freq2PanelX: x = PaddingLeft gives 10^1 = 10 Hz, and x = eqRect.Right
            // gives 23600 Hz.
            return (float)Math.Pow(freqLowerLimit, (x - PaddingLeft) / (eqRect.Width / freqRange) + log10FreqLowerLimit);
        }

        //获取y坐标(坐标值，区别于pixel)对应的增益，与Gain2PanelY相反
        public short PanelY2NearestGain(float y)
        {
            // First converts y back to dB, then counts fifths of a dB above gainLowerLimit,
            // rounding halves away from zero. For example, 1.3 dB above the limit gives 6.5, which
            // rounds to 7. Only the upper end is capped, at maxGainIndex, which applies when y is
            // above the chart top.
            double exactGain = gainUpperLimit - (y - eqRect.Top) / (eqRect.Height / gainRange);
            short result = (short)Math.Round((exactGain - gainLowerLimit) * 5, MidpointRounding.AwayFromZero);
            return Utils.ConstrainMax(result, DataUtils.maxGainIndex);
        }

        //获取x坐标(坐标值，区别于pixel)对应的离散化后的eq频率值下标，与Freq2PanelX相反
        public short PanelX2NearestEQFreq(float x)
        {
            // Converts x to a continuous frequency, then snaps it to the closest entry of the
            // ordered EQ frequency list and returns that entry's index.
            double freq = Math.Pow(freqLowerLimit, (x - eqRect.Left) / (eqRect.Width / freqRange) + log10FreqLowerLimit);
            return DataUtils.FindNearestIndexFromOrderedList(freq, DataUtils.eqFreqList);
        }

        //获取x坐标(坐标值，区别于pixel)对应的离散化后的滤波频率值下标，与Freq2PanelX相反
        public short PanelX2NearestFilterFreq(float x)
        {
            double freq = Math.Pow(freqLowerLimit, (x - eqRect.Left) / (eqRect.Width / freqRange) + log10FreqLowerLimit);
            return DataUtils.FindNearestIndexFromOrderedList(freq, DataUtils.filterFreqList);
        }

        //获取每个y单位(坐标值,区别于pixel)对应的AmpResp，与PanelY2AmpResp相反
        public float TfAmpResp2PanelY(double amp)
        {
            // Amplitude 0 maps to the vertical middle of the chart, +18 to the top and -18 to the
            // bottom.
            return (float)((tfMaxAmpResp - amp) * (eqRectHeight / tfAmpRespRange) + PaddingTop);
        }

        //获取每个y单位(坐标值,区别于pixel)对应的PhaseResp，与PanelY2PhaseResp相反
        public float TfPhaseResp2PanelY(double phase)
        {
            // Phase 0 maps to the chart middle and ±180 to the top and bottom edges.
            return (float)((tfMaxPhaseResp - phase) * (eqRectHeight / tfPhaseRespRange) + PaddingTop);
        }


        //获取每个y单位(坐标值,区别于pixel)对应的Amp，与PanelY2Gain相反
        public float SpAmp2PanelY(double amp)
        {
            // 0 dB maps to the chart top, -150 to the bottom, and -75 to the middle.
            return (float)((0 - amp) * (eqRectHeight / spAmpRange) + PaddingTop);
        }

        /// <summary>
        /// gainUpperLimit maps to y = 3. Because yPixelToGainScale spreads the full gain range over
        /// 36 px, gainLowerLimit maps to 39, the bottom of the thumbnail drawing area.
        /// </summary>
        public static float Gain2ThumbnailPanelY(double gain)
        {
            return (float)((gainUpperLimit - gain) * yPixelToGainScale + ThumbnailPadding
                );
        }
        /// <summary>
        /// x is measured from the left of the thumbnail drawing area, with no padding: x = 0 gives
        /// 10 Hz and x = 80 gives 23600 Hz.
        /// </summary>
        public static float ThumbnailPanelX2Freq(double x)
        {
            return (float)Math.Pow(freqLowerLimit, (x) / xPixelToFreqScale + log10FreqLowerLimit);
        }
        public static short Freq2RespKeyFreqIndex(float freq)
        {
            return DataUtils.FindIndexFromOrderedList(freq, FreqResp.keyFreqList);
        }

        #region 标签类
        public enum Alignment
        {
            TopRight,
            CenterLeft,
            Center,
            CenterRight,
            BottomRight,
            BottomCenter
        }

        public class Label
        {
            public readonly string text;
            public readonly Font font;
            Brush brush;
            public readonly PointF point;
            readonly StringFormat sf;

            /// <summary>
            /// 绘制标签
            /// </summary>
            /// <param name="text_">标签文字</param>
            /// <param name="font_">字体</param>
            /// <param name="color_">颜色</param>
            /// <param name="point_">位置</param>
            /// <param name="alignment_">对齐方式</param>
            public Label(string text_, Font font_, Color color_, PointF point_, Alignment alignment_)
            {
                text = text_;
                font = font_;
                brush = new SolidBrush(color_);
                point = point_;
                sf = new StringFormat();
                // Alignment sets the horizontal placement and LineAlignment the vertical placement
                // relative to the point. Near extends the text right or down from the point, Far
                // left or up, and Center straddles it.
                switch (alignment_)
                {
                    case Alignment.TopRight:
                        sf.Alignment = StringAlignment.Near;
                        sf.LineAlignment = StringAlignment.Far;
                        break;
                    case Alignment.Center:
                        sf.Alignment = StringAlignment.Center;
                        sf.LineAlignment = StringAlignment.Center;
                        break;
                    case Alignment.BottomRight:
                        break;
                    case Alignment.BottomCenter:
                        sf.Alignment = StringAlignment.Center;
                        sf.LineAlignment = StringAlignment.Near;
                        break;
                    case Alignment.CenterLeft:
                        sf.Alignment = StringAlignment.Far;
                        sf.LineAlignment = StringAlignment.Center;
                        break;
                    case Alignment.CenterRight:
                        sf.Alignment = StringAlignment.Near;
                        sf.LineAlignment = StringAlignment.Center;
                        break;
                }
            }

            public void Paint(Graphics g)
            {
                // Draws at the anchor point using the brush and format built in the constructor.
                g.DrawString(text, font, brush, point.X, point.Y, sf);
            }
        }
        #endregion

        #region Axis与Grid相关
        PointF[] axis; //轴线
        LineF zerodBLine; //0dB增益网格线
        LineF[] hLine1s; //水平粗网格线1
        LineF[] hLine2s; //水平细网格线2
        LineF[] vLine1s;  //垂直粗网格线1
        LineF[] vLine2s; //垂直细网格线2
        #endregion
        #region 坐标轴标签
        //对数对应表
        float[] eqFreq2XTable;
        float[] filter2XTable;
        /// <summary>
        /// Public so that callers can place frequency-response points at the same x positions as
        /// the chart.
        /// </summary>
        public float[] freqrespFreq2XTable;
        float[] eqGain2YTable;

        readonly Font AxisLabelFont = new Font("Microsoft Sans Serif", 12, FontStyle.Regular, GraphicsUnit.Pixel);
        readonly Color AxisLabelColor = Color.White;
        List<Label> freqLabels;//表示频率的标签集合
        List<Label> gainLabels;//表示增益的标签集合

        readonly Font BypassLabelFont = new Font("Microsoft Sans Serif", 64, FontStyle.Regular, GraphicsUnit.Pixel);
        readonly Color BypassLabelColor = Color.FromArgb(109, 221, 23); //green
        public static readonly Color darkGray = Color.FromArgb(255, 64, 64, 64);
        public static readonly Color gray = Color.FromArgb(255, 96, 96, 96);
        public static readonly Color lightGray = Color.FromArgb(255, 128, 128, 128);
        /// <summary>
        /// These pens are static, so every cached instance draws with the same Pen objects.
        /// </summary>
        public static readonly Pen darkGrayPen = new Pen(darkGray, 1f);
        public static readonly Pen grayPen = new Pen(gray, 1f);
        public static readonly Pen lightGrayPen = new Pen(lightGray, 1f);
        Label eqPassLabel; //eq旁通标
        #endregion

        #region RTA_SP/TF绘图
        /// <summary>
        /// A single shared analyzer; PaintRTA reads its display flag and mode and delegates the map
        /// drawing to it.
        /// </summary>
        static AudioAnalysis audioAnalysic = AudioAnalysis.GetInstance();
        List<Label> spAmpLabels;//频谱分析界面中表示增益的标签集合
        List<Label> tfFreqRespLabels;//频响分析界面中表示增益的标签集合
        #endregion
        #region 属性
        public readonly Size clientSize;//绘制区域(窗口)的尺寸

        //eq图表区域的宽高
        readonly int eqRectWidth;
        readonly int eqRectHeight;

        public readonly Rectangle eqRect;//eq图表的绘制区域
        /// <summary>
        /// Filter handles and zerodBLine use this y, computed once per instance with
        /// Gain2PanelY(0).
        /// </summary>
        readonly float zerodBLineY; //0db对应的y坐标，具体作为网格线
        #endregion
    }

    /// <summary>
    /// 表示直线的类
    /// </summary>
    public class LineF
    {
        /// <summary>
        /// Both endpoints are readonly, so a line cannot change after construction and cached grid
        /// arrays stay valid.
        /// </summary>
        public readonly PointF st;
        public readonly PointF ed;
        public LineF(PointF st_, PointF ed_)
        {
            st = st_;
            ed = ed_;
        }
    }
}
