/*
 * Edits one bound EQ band through child controls: a gain slider and gain label kept in step with
 * each other, frequency and Q labels, and three radio buttons for the filter type. Every edit from
 * those controls, the mouse wheel, the mapped keys or the type buttons writes indices into the
 * bound EQ and raises EQChanged with that EQ as sender. A mouse press anywhere on the control
 * focuses it and marks it active, which recolours the index badge and raises Activated. The
 * constructor must finish before BindingEQ is called, and until a band is bound the handlers leave
 * the model alone and raise nothing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using GARDENIA.Core;
using GARDENIA.UI.Utility;

namespace GARDENIA.UI
{
    public class EQAdjuster : UserControl
    {
        #region 常数
        /// <summary>
        /// OnResize snaps the control back to this size, so it cannot be stretched; it matches the
        /// designer size below.
        /// </summary>
        public static readonly Size DefaultClientSize = new Size(80, 209);        
        /// <summary>
        /// Normal badge image, shared by all instances; Init also sizes eqIndexRect from it.
        /// </summary>
        private static readonly Image eqIndexBackgroundNormal = Properties.Resources.EQ_index_back_normal;
        private const string GainUnit = "dB";
        private const string FreqUnit = "Hz";
        private const string Kilo = "k";
        #endregion
        #region 数据成员
        /// <summary>
        /// Bound band; null until BindingEQ, and most operations return early while it is null.
        /// </summary>
        private EQ eq;
        /// <summary>
        /// Area of the index badge, repainted alone when the active state changes.
        /// </summary>
        private Rectangle eqIndexRect;
        /// <summary>
        /// Together with lastKeydownTimestamp, throttles repeats of the same key in
        /// ProcessDialogKey.
        /// </summary>
        private Keys lastKey = Keys.None;
        #endregion


        #region event
        public event EventHandler<EventArgs> EQChanged;
        public event EventHandler<EventArgs> Activated;
        private delegate void VoidCallback();
        private Dictionary<Keys, VoidCallback> key2EventMap;
        private DateTime lastKeydownTimestamp = DateTime.Now;
        #endregion

        #region 属性
        /// <summary>
        /// Only gates PaintIndexLabel; the setter does not invalidate, so a change shows on the
        /// next repaint.
        /// </summary>
        public bool isShowIndex
        {
            get { return _isShowIndex; }
            set { _isShowIndex = value; }
        }
        /// <summary>
        /// One-based band number drawn on the badge, e.g. eq.index 0 gives "1"; empty until bound.
        /// </summary>
        private string indexLabel = string.Empty;
        private Color labelIndexForeColor = Color.White;
        private Image indexBackground = eqIndexBackgroundNormal;
        private Point eqIndexLeftTop = new Point(3, 3);
        private Size eqLabelSize = new Size(28, 23);


        /// <summary>
        /// Write-only; replaces just the hover and checked images of the three type buttons,
        /// leaving the normal and disabled images from InitializeComponent. A null value throws
        /// because its fields are read.
        /// </summary>
        public EQTypeImage eqTypeImage
        {
            set
            {
                buttonP.backHover = value.peakingHover;
                buttonP.backChecked = value.peakingChecked;

                buttonLS.backHover = value.lowShelfHover;
                buttonLS.backChecked = value.lowShelfChecked;

                buttonHS.backHover = value.highShelfHover;
                buttonHS.backChecked = value.highShelfChecked;
            }
        }

        /// <summary>
        /// Badge image while active; if it is null, PaintIndexLabel skips the badge and its text
        /// entirely.
        /// </summary>
        public Image eqIndexBackgroundActive { get; set; }
        public Color activeColor { get; set; }
        bool _isActive;


        /// <summary>
        /// Same state change as isActive but raises no Activated event, and calls Update so the
        /// badge repaints at once; lets callers set the state without notifying listeners.
        /// </summary>
        public bool isActiveInit
        {
            set
            {
                if (_isActive != value)
                {
                    _isActive = value;
                    if (_isActive)
                    {
                        this.labelIndexForeColor = activeColor;
                        this.indexBackground = eqIndexBackgroundActive;
                    }
                    else
                    {
                        this.labelIndexForeColor = Color.White;
                        this.indexBackground = eqIndexBackgroundNormal;
                    }

                    this.Invalidate(eqIndexRect);
                    this.Update(); //response to mouse message quickly
                }

            }
            get { return _isActive; }
        }
        /// <summary>
        /// Acts only on an actual change. Activating raises Activated (only when a band is bound);
        /// deactivating raises nothing, and nothing in this control sets it back to false.
        /// </summary>
        public bool isActive
        {
            set
            {
                if (_isActive != value)
                {
                    _isActive = value;
                    if (_isActive)
                    {
                        this.labelIndexForeColor = activeColor;
                        this.indexBackground = eqIndexBackgroundActive;

                        OnActivated();

                    }
                    else
                    {
                        this.labelIndexForeColor = Color.White;
                        this.indexBackground = eqIndexBackgroundNormal;
                    }

                    this.Invalidate(eqIndexRect);
                }

            }
            get { return _isActive; }
        }


        private bool _canBeChanged = true;
        /// <summary>
        /// Pushes the flag to every editor and type button; the stored flag also gates the wheel,
        /// the mapped keys and btn_CheckedChanged.
        /// </summary>
        public bool canBeChanged
        {
            set
            {
                _canBeChanged = value;
                paramLabelFreq.canBeChanged = _canBeChanged;
                paramLabelGain.canBeChanged = _canBeChanged;
                paramLabelQ.canBeChanged = _canBeChanged;
                gainSlider.canBeChanged = _canBeChanged;

                buttonP.canBeChanged = _canBeChanged;
                buttonLS.canBeChanged = _canBeChanged;
                buttonHS.canBeChanged = _canBeChanged;
            }

            get { return _canBeChanged; }
        }


        private bool _isShowIndex = true;

        #endregion

        #region 构造与初始化
        /// <summary>
        /// InitializeComponent must run first because Init configures and subscribes to the child
        /// controls it creates.
        /// </summary>
        public EQAdjuster()
        {
            InitializeComponent();

            Init();
        }
        private void Init()
        {
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            BackColor = Color.Transparent;

            // Q is not set up here because its range and text conversion depend on the bound
            // band's type; InitParamLabelQ does that once a band is bound.
            gainSlider.Init(DataUtils.maxGainIndex, 120);
            paramLabelGain.Init(DataUtils.maxGainIndex, 120, GetGainLabel, CalcGainIndexFromText);
            paramLabelFreq.Init(DataUtils.maxEQFreqIndex, 204, GetFreqLabel, CalcFreqIndexFromText);


            // All four editors funnel into one handler, which copies their values into the model.
            gainSlider.ValueChanged += EQ_ValueChanged;
            paramLabelGain.ValueChanged += EQ_ValueChanged;
            paramLabelFreq.ValueChanged += EQ_ValueChanged;
            paramLabelQ.ValueChanged += EQ_ValueChanged;


            eqIndexRect = new Rectangle(eqIndexLeftTop, indexBackground.Size);

            // Hooked on the control and every child so a press anywhere activates and focuses the
            // whole adjuster.
            MouseDown += EQAdjuster_MouseDown;
            buttonHS.MouseDown += EQAdjuster_MouseDown;
            buttonLS.MouseDown += EQAdjuster_MouseDown;
            buttonP.MouseDown += EQAdjuster_MouseDown;
            paramLabelQ.MouseDown += EQAdjuster_MouseDown;
            paramLabelFreq.MouseDown += EQAdjuster_MouseDown;
            paramLabelGain.MouseDown += EQAdjuster_MouseDown;
            gainSlider.MouseDown += EQAdjuster_MouseDown;

            // Looked up with the full keyData, so keys with modifiers (for example Shift+Up) are
            // not found and fall through to the base handling.
            key2EventMap = new Dictionary<Keys, VoidCallback>()
            {
                {Keys.Up, UpOperation},
                {Keys.Down, DownOperation},
                {Keys.Left, LeftOperation},
                {Keys.Right, RightOperation},
                {Keys.Home, HomeOperation},
                {Keys.End, EndOperation},
                {Keys.Add,  AddOperation},
                {Keys.Subtract, SubtractOperation},

            };
        }

        /// <summary>
        /// First mirrors the gain between slider and label, whichever one moved, then copies all
        /// three editor values into the band and raises EQChanged. When no band is bound only the
        /// mirroring happens.
        /// </summary>
        void EQ_ValueChanged(object sender, EventArgs e)
        {
            if (sender.Equals(gainSlider))
            {
                paramLabelGain.initV = gainSlider.v;
            }
            else if (sender.Equals(paramLabelGain))
            {
                gainSlider.initV = paramLabelGain.v;
            }


            if (eq != null)
            {
                eq.freqIndex = paramLabelFreq.v;
                eq.gainIndex = paramLabelGain.v;
                eq.qIndex = paramLabelQ.v;

                OnEQChanged();
            }
        }
        #endregion

        #region 操作EQ后台数据
        /// <summary>
        /// The band must not be null, since its index is read at once. Q is initialised after eq is
        /// assigned because the Q label callbacks read eq.
        /// </summary>
        public void BindingEQ(GARDENIA.Core.EQ eq_)
        {
            eq = eq_;
            indexLabel = (eq.index + 1).ToString();
            gainSlider.initV = eq.gainIndex;
            paramLabelGain.initV = eq.gainIndex;
            paramLabelFreq.initV = eq.freqIndex;
            InitParamLabelQ();
            InitEQTypeButtonState();

            UpdateDisplay();
        }

        /// <summary>
        /// Refreshes the views after the band changed elsewhere. Unlike BindingEQ it sets only the
        /// Q value, keeping the Q range and list loaded earlier.
        /// </summary>
        public void UpdateUIFromData()
        {
            if (eq == null)
            {
                return;
            }

            gainSlider.initV = eq.gainIndex;
            paramLabelGain.initV = eq.gainIndex;
            paramLabelFreq.initV = eq.freqIndex;
            paramLabelQ.initV = eq.qIndex;
            InitEQTypeButtonState();

            UpdateDisplay();
        }

        /// <summary>
        /// Invalidates and paints synchronously rather than waiting for the message queue.
        /// </summary>
        private void UpdateDisplay()
        {
            Invalidate();
            Update();//response to mouse message quickly
        }
        private void InitParamLabelQ()
        {
            // The upper limit comes from eq.maxQIndex, and GetQLabel and CalcQIndexFromText choose
            // their list by eq.type, so this reruns whenever the type changes.
            paramLabelQ.Init(eq.maxQIndex, eq.qIndex, GetQLabel, CalcQIndexFromText);
        }
        private string GetGainLabel(short index)
        {
            return DataUtils.EQGain2String(index);
        }
        /// <summary>
        /// Strips the "dB" unit, parses the number and snaps it to the nearest entry of eqGainList;
        /// text that does not parse returns -1.
        /// </summary>
        private short CalcGainIndexFromText(string text)
        {
            string valueS = Utils.RemoveStringSuffix(text, GainUnit);
            double valueD;

            if (double.TryParse(valueS, out valueD))
            {
                short index = DataUtils.FindNearestIndexFromOrderedList(valueD, DataUtils.eqGainList);
                return index;
            }

            return -1;
        }


        private string GetFreqLabel(short index)
        {
            return DataUtils.EQFreq2String(index);
        }
        /// <summary>
        /// After stripping "Hz", a trailing "k" multiplies by 1000. Example: "1.5kHz" gives "1.5k",
        /// "k" is at position 3 of the original text, Remove(3) gives "1.5", and 1500 is passed to
        /// Freq2EQIndex. A lone "k" has position 0, so it is not scaled and fails to parse,
        /// returning -1.
        /// </summary>
        private short CalcFreqIndexFromText(string text)
        {
            string valueS = Utils.RemoveStringSuffix(text, FreqUnit);
            double valueD;
            double ratio = 1;

            if (valueS.EndsWith("k"))
            {
                int indexk = text.IndexOf("k");
                if (indexk > 0)
                {
                    valueS = text.Remove(indexk);
                    ratio = 1000;
                }
            }
            if (double.TryParse(valueS, out valueD))
            {
                short index = DataUtils.Freq2EQIndex(valueD * ratio);
                return index;
            }

            return -1;
        }
        private string GetQLabel(short index)
        {
            if (eq == null)
            {
                return string.Empty;
            }
            return eq.QIndex2String(index);
        }
        /// <summary>
        /// No unit is stripped. Peaking bands snap to eqQList, both shelf types to eqSList; unbound
        /// or unparsable input returns -1.
        /// </summary>
        private short CalcQIndexFromText(string text)
        {
            if (eq == null)
            {
                return -1;
            }
            double valueD;
            if (double.TryParse(text, out valueD))
            {
                if (eq.type == EQType.Peaking)
                {
                    return DataUtils.FindNearestIndexFromOrderedList(valueD, DataUtils.eqQList);
                }

                return DataUtils.FindNearestIndexFromOrderedList(valueD, DataUtils.eqSList);
            }

            return -1;
        }
        #endregion

        #region 窗口事件
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            this.Size = DefaultClientSize;
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (isShowIndex)
            {
                PaintIndexLabel(e.Graphics);
            }
            
        }
        /// <summary>
        /// Marks the event handled so it is not passed on to a parent. Any positive delta is one
        /// gain step up and zero or negative one step down, whatever the magnitude.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            
            if (!canBeChanged)
            {
                return;
            }

            HandledMouseEventArgs hme = e as HandledMouseEventArgs;
            if (hme != null)
            {
                hme.Handled = true;
            }
            if (e.Delta > 0)
            {
                UpOperation();
            }
            else
            {
                DownOperation();
            }

        }

        /// <summary>
        /// Mapped keys act here, before child controls or dialog navigation see them. Repeating the
        /// same key within 250 ms is ignored, so auto-repeat gives at most about four steps a
        /// second, while a different key acts at once. Returning false lets the key continue
        /// through normal key processing.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (canBeChanged)
            {
                if (key2EventMap.ContainsKey(keyData))
                {
                    if (lastKey != keyData || (DateTime.Now - lastKeydownTimestamp).TotalMilliseconds >= 250)
                    {
                        lastKey = keyData;
                        lastKeydownTimestamp = DateTime.Now;
                        key2EventMap[keyData].Invoke();
                    }
                    return false;
                }
            }

            return base.ProcessDialogKey(keyData);
        }
        #endregion

        #region 绘制
        /// <summary>
        /// Draws the badge image at eqIndexLeftTop and centres the label in a rectangle of the same
        /// size as that image.
        /// </summary>
        private void PaintIndexLabel(Graphics g)
        {
            if (indexBackground == null)
            {
                return;
            }
            Rectangle baseRect = new Rectangle(0, 0, indexBackground.Width, indexBackground.Height);
            Rectangle eqLabelRect = new Rectangle(eqIndexLeftTop, baseRect.Size);
            GDIHelper.QuickDrawImage(g, eqIndexLeftTop, indexBackground);

            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            StringFormat sf = new StringFormat();//字符串显示方式
            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Center;

            using (Brush fb = new SolidBrush(labelIndexForeColor))
            {
                
                g.DrawString(indexLabel, Font, fb, eqLabelRect, sf);
            }

            sf.Dispose();

        }
        #endregion

        #region 操作逻辑
        /// <summary>
        /// Checks only the button that matches the band's type; an unknown type leaves all three
        /// buttons unchanged.
        /// </summary>
        private void InitEQTypeButtonState()
        {
            if (eq == null)
            {
                return;
            }
            switch (eq.type)
            {
                case EQType.Peaking:
                    buttonP.isCheckInit = true;
                    break;
                case EQType.LowShelf:
                    buttonLS.isCheckInit = true;
                    break;
                case EQType.HighShelf:
                    buttonHS.isCheckInit = true;
                    break;
            }
        }
        #region 波轮/上下键/拖拽
        /// <summary>
        /// Steps gain up by one, stopping at maxGainIndex. The model is written first, then both
        /// gain views are updated; at the limit nothing changes and no event is raised.
        /// </summary>
        private void UpOperation()
        {
            if (eq == null)
            {
                return;
            }
            if (eq.gainIndex < GARDENIA.Core.DataUtils.maxGainIndex)
            {
                eq.gainIndex += 1;
                gainSlider.initV = eq.gainIndex;
                paramLabelGain.initV = eq.gainIndex;
                OnEQChanged();
            }
        }
        /// <summary>
        /// Mirror of UpOperation, stopping at index 0.
        /// </summary>
        private void DownOperation()
        {
            if (eq == null)
            {
                return;
            }
            if (eq.gainIndex > 0)
            {
                eq.gainIndex -= 1;
                gainSlider.initV = eq.gainIndex;
                paramLabelGain.initV = eq.gainIndex;
                OnEQChanged();
            }
        }
        /// <summary>
        /// Steps frequency down by one, stopping at 0; only the frequency label shows it.
        /// </summary>
        private void LeftOperation()
        {
            if (eq == null)
            {
                return;
            }
            if (eq.freqIndex > 0)
            {
                eq.freqIndex -= 1;
                paramLabelFreq.initV = eq.freqIndex;
                OnEQChanged();
            }
        }
        /// <summary>
        /// Steps frequency up by one, stopping at maxEQFreqIndex.
        /// </summary>
        private void RightOperation()
        {
            if (eq == null)
            {
                return;
            }
            if (eq.freqIndex < GARDENIA.Core.DataUtils.maxEQFreqIndex)
            {
                eq.freqIndex += 1;
                paramLabelFreq.initV = eq.freqIndex;
                OnEQChanged();
            }
        }
        /// <summary>
        /// Switches the band to its previous mode, then reloads the Q range and the type buttons,
        /// since both depend on the type.
        /// </summary>
        private void HomeOperation()
        {
            if (eq == null)
            {
                return;
            }
            eq.Change2PrevMode();

            InitParamLabelQ();
            InitEQTypeButtonState();
            OnEQChanged();
        }
        /// <summary>
        /// Same as HomeOperation but moves to the next mode.
        /// </summary>
        private void EndOperation()
        {
            if (eq == null)
            {
                return;
            }
            eq.Change2NextMode();

            InitParamLabelQ();
            InitEQTypeButtonState();
            OnEQChanged();
        }
        /// <summary>
        /// Steps Q up by one, stopping at the bound band's maxQIndex, which varies with its type.
        /// </summary>
        private void AddOperation()
        {
            if (eq == null)
            {
                return;
            }
            if (eq.qIndex < eq.maxQIndex)
            {
                eq.qIndex += 1;
                paramLabelQ.initV = eq.qIndex;
                OnEQChanged();
            }
        }
        /// <summary>
        /// Steps Q down by one, stopping at 0.
        /// </summary>
        private void SubtractOperation()
        {
            if (eq == null)
            {
                return;
            }
            if (eq.qIndex > 0)
            {
                eq.qIndex -= 1;
                paramLabelQ.initV = eq.qIndex;
                OnEQChanged();
            }
        }
        #endregion

        /// <summary>
        /// Sends the band itself, not this control, as sender; nothing is raised when unbound.
        /// </summary>
        private void OnEQChanged()
        {
            if (eq != null && EQChanged != null)
            {
                EQChanged(eq, EventArgs.Empty);
            }
        }

        private void OnActivated()
        {
            if (eq != null && Activated != null)
            {
                Activated(eq, EventArgs.Empty);
            }
        }

        #endregion
        #region 其它事件

        /// <summary>
        /// Focus is taken so the mapped keys and the wheel reach this control afterwards.
        /// </summary>
        private void EQAdjuster_MouseDown(object sender, MouseEventArgs e)
        {
            this.Focus();
            isActive = true;
        }
        /// <summary>
        /// Reacts only to the button that became checked, not to the one being unchecked. It sets
        /// the band type from the button, then reloads Q because its range and value list follow
        /// the type.
        /// </summary>
        private void btn_CheckedChanged(object sender, EventArgs e)
        {
            if (eq == null || !canBeChanged)
            {
                return;
            }
            gtRadioButton button = sender as gtRadioButton;
            if (button.isChecked)
            {
                if (button.Equals(buttonP))
                {
                    eq.type = EQType.Peaking;
                }
                else if (button.Equals(buttonLS))
                {
                    eq.type = EQType.LowShelf;
                }
                else if (button.Equals(buttonHS))
                {
                    eq.type = EQType.HighShelf;
                }
                InitParamLabelQ();
                OnEQChanged();
            }

        }
        #endregion
        #region 组件初始化
        private System.ComponentModel.IContainer components;
        private GainSlider gainSlider;
        private ParamLabel paramLabelGain;
        private ParamLabel paramLabelFreq;
        private ParamLabel paramLabelQ;
        private gtRadioButton buttonP;
        private gtRadioButton buttonLS;
        private gtRadioButton buttonHS;

        /// <summary>
        /// Only the designer container is disposed here; base.Dispose handles the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the children: the gain slider at the top right, the three type buttons down the
        /// left, then the gain, frequency and Q labels stacked at the bottom.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonHS = new GARDENIA.UI.gtRadioButton();
            this.buttonLS = new GARDENIA.UI.gtRadioButton();
            this.buttonP = new GARDENIA.UI.gtRadioButton();
            this.paramLabelQ = new GARDENIA.UI.ParamLabel();
            this.paramLabelFreq = new GARDENIA.UI.ParamLabel();
            this.paramLabelGain = new GARDENIA.UI.ParamLabel();
            this.gainSlider = new GARDENIA.UI.GainSlider();
            this.SuspendLayout();
            // 
            // buttonHS
            // 
            this.buttonHS.backChecked = global::GARDENIA.Properties.Resources.HighShelfChecked;
            this.buttonHS.BackColor = System.Drawing.Color.Transparent;
            this.buttonHS.backDisabled = global::GARDENIA.Properties.Resources.HighShelfDisabled;
            this.buttonHS.backHover = global::GARDENIA.Properties.Resources.HighShelfHover;
            this.buttonHS.backNormal = global::GARDENIA.Properties.Resources.HighShelfUnchecked;
            this.buttonHS.Font = new System.Drawing.Font("Microsoft YaHei UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.buttonHS.ForeColor = System.Drawing.Color.White;
            this.buttonHS.isAutoCheck = true;
            this.buttonHS.isChecked = false;
            this.buttonHS.isCheckInit = false;
            this.buttonHS.isShowCheckedBackWhenDsiabled = true;
            this.buttonHS.isStretch = false;
            this.buttonHS.Location = new System.Drawing.Point(4, 103);
            this.buttonHS.Name = "buttonHS";
            this.buttonHS.Size = new System.Drawing.Size(23, 13);
            this.buttonHS.TabIndex = 6;
            this.buttonHS.userGDIPaint = true;
            this.buttonHS.CheckedChanged += new System.EventHandler<System.EventArgs>(this.btn_CheckedChanged);
            // 
            // buttonLS
            // 
            this.buttonLS.backChecked = global::GARDENIA.Properties.Resources.LowShelfChecked;
            this.buttonLS.BackColor = System.Drawing.Color.Transparent;
            this.buttonLS.backDisabled = global::GARDENIA.Properties.Resources.LowShelfDisabled;
            this.buttonLS.backHover = global::GARDENIA.Properties.Resources.LowShelfHover;
            this.buttonLS.backNormal = global::GARDENIA.Properties.Resources.LowShelfUnchecked;
            this.buttonLS.Font = new System.Drawing.Font("Microsoft YaHei UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.buttonLS.ForeColor = System.Drawing.Color.White;
            this.buttonLS.isAutoCheck = true;
            this.buttonLS.isChecked = false;
            this.buttonLS.isCheckInit = false;
            this.buttonLS.isShowCheckedBackWhenDsiabled = true;
            this.buttonLS.isStretch = false;
            this.buttonLS.Location = new System.Drawing.Point(4, 82);
            this.buttonLS.Name = "buttonLS";
            this.buttonLS.Size = new System.Drawing.Size(23, 13);
            this.buttonLS.TabIndex = 5;
            this.buttonLS.userGDIPaint = true;
            this.buttonLS.CheckedChanged += new System.EventHandler<System.EventArgs>(this.btn_CheckedChanged);
            // 
            // buttonP
            // 
            this.buttonP.backChecked = global::GARDENIA.Properties.Resources.PeakingChecked;
            this.buttonP.BackColor = System.Drawing.Color.Transparent;
            this.buttonP.backDisabled = global::GARDENIA.Properties.Resources.PeakingDisabled;
            this.buttonP.backHover = global::GARDENIA.Properties.Resources.PeakingHover;
            this.buttonP.backNormal = global::GARDENIA.Properties.Resources.PeakingUnchecked;
            this.buttonP.Font = new System.Drawing.Font("Microsoft YaHei UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.buttonP.ForeColor = System.Drawing.Color.White;
            this.buttonP.isAutoCheck = true;
            this.buttonP.isChecked = false;
            this.buttonP.isCheckInit = false;
            this.buttonP.isShowCheckedBackWhenDsiabled = true;
            this.buttonP.isStretch = false;
            this.buttonP.Location = new System.Drawing.Point(4, 61);
            this.buttonP.Name = "buttonP";
            this.buttonP.Size = new System.Drawing.Size(23, 13);
            this.buttonP.TabIndex = 4;
            this.buttonP.userGDIPaint = true;
            this.buttonP.CheckedChanged += new System.EventHandler<System.EventArgs>(this.btn_CheckedChanged);
            // 
            // paramLabelQ
            // 
            this.paramLabelQ.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.paramLabelQ.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.paramLabelQ.disabledBack = global::GARDENIA.Properties.Resources.param_label_disabled;
            this.paramLabelQ.Font = new System.Drawing.Font("Microsoft YaHei UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.paramLabelQ.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.paramLabelQ.initV = 0;
            this.paramLabelQ.isShowUpdownButton = true;
            this.paramLabelQ.Location = new System.Drawing.Point(0, 185);
            this.paramLabelQ.Margin = new System.Windows.Forms.Padding(0);
            this.paramLabelQ.Name = "paramLabelQ";
            this.paramLabelQ.normalBack = global::GARDENIA.Properties.Resources.param_label_normal;
            this.paramLabelQ.Padding = new System.Windows.Forms.Padding(2);
            this.paramLabelQ.Size = new System.Drawing.Size(80, 23);
            this.paramLabelQ.TabIndex = 2;
            this.paramLabelQ.upperLimit = 0;
            this.paramLabelQ.userGDIPaint = true;
            this.paramLabelQ.v = 0;
            // 
            // paramLabelFreq
            // 
            this.paramLabelFreq.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.paramLabelFreq.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.paramLabelFreq.disabledBack = global::GARDENIA.Properties.Resources.param_label_disabled;
            this.paramLabelFreq.Font = new System.Drawing.Font("Microsoft YaHei UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.paramLabelFreq.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.paramLabelFreq.initV = 0;
            this.paramLabelFreq.isShowUpdownButton = true;
            this.paramLabelFreq.Location = new System.Drawing.Point(0, 158);
            this.paramLabelFreq.Margin = new System.Windows.Forms.Padding(0);
            this.paramLabelFreq.Name = "paramLabelFreq";
            this.paramLabelFreq.normalBack = global::GARDENIA.Properties.Resources.param_label_normal;
            this.paramLabelFreq.Padding = new System.Windows.Forms.Padding(2);
            this.paramLabelFreq.Size = new System.Drawing.Size(80, 23);
            this.paramLabelFreq.TabIndex = 1;
            this.paramLabelFreq.upperLimit = 0;
            this.paramLabelFreq.userGDIPaint = true;
            this.paramLabelFreq.v = 0;
            // 
            // paramLabelGain
            // 
            this.paramLabelGain.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.paramLabelGain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.paramLabelGain.disabledBack = global::GARDENIA.Properties.Resources.param_label_disabled;
            this.paramLabelGain.Font = new System.Drawing.Font("Microsoft YaHei UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.paramLabelGain.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.paramLabelGain.initV = 0;
            this.paramLabelGain.isShowUpdownButton = true;
            this.paramLabelGain.Location = new System.Drawing.Point(0, 131);
            this.paramLabelGain.Margin = new System.Windows.Forms.Padding(0);
            this.paramLabelGain.Name = "paramLabelGain";
            this.paramLabelGain.normalBack = global::GARDENIA.Properties.Resources.param_label_normal;
            this.paramLabelGain.Padding = new System.Windows.Forms.Padding(2);
            this.paramLabelGain.Size = new System.Drawing.Size(80, 23);
            this.paramLabelGain.TabIndex = 0;
            this.paramLabelGain.upperLimit = 0;
            this.paramLabelGain.userGDIPaint = true;
            this.paramLabelGain.v = 0;
            // 
            // gainSlider
            // 
            this.gainSlider.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.gainSlider.background = global::GARDENIA.Properties.Resources.EQ_gain_slider_background;
            this.gainSlider.backLeftTop = new System.Drawing.Point(0, 5);
            this.gainSlider.Location = new System.Drawing.Point(36, 0);
            this.gainSlider.maximum = 180;
            this.gainSlider.Name = "gainSlider";
            this.gainSlider.Size = new System.Drawing.Size(45, 128);
            this.gainSlider.TabIndex = 3;
            this.gainSlider.Text = "gainSlider";
            this.gainSlider.thubmCenterX = 12;
            this.gainSlider.thumbDisabled = global::GARDENIA.Properties.Resources.EQ_gain_slider_thumb_disabled;
            this.gainSlider.ThumbEndY = 118;
            this.gainSlider.thumbHeight = 21;
            this.gainSlider.thumbHover = global::GARDENIA.Properties.Resources.EQ_gain_slider_thumb_hover;
            this.gainSlider.thumbNormal = global::GARDENIA.Properties.Resources.EQ_gain_slider_thumb_normal;
            this.gainSlider.thumbPressed = global::GARDENIA.Properties.Resources.EQ_gain_slider_thumb_pressed;
            this.gainSlider.thumbStartY = 10;
            this.gainSlider.thumbWidth = 13;
            this.gainSlider.v = 0;
            // 
            // EQAdjuster
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.Controls.Add(this.buttonHS);
            this.Controls.Add(this.buttonLS);
            this.Controls.Add(this.buttonP);
            this.Controls.Add(this.paramLabelQ);
            this.Controls.Add(this.paramLabelFreq);
            this.Controls.Add(this.paramLabelGain);
            this.Controls.Add(this.gainSlider);
            this.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "EQAdjuster";
            this.Size = new System.Drawing.Size(80, 209);
            this.ResumeLayout(false);

        }

        #endregion

    }


    #region EQ类型图片
    /// <summary>
    /// 定义EQ类型选择按钮的图片
    /// </summary>
    public class EQTypeImage
    {
        /// <summary>
        /// Holds the hover and checked images that the eqTypeImage setter copies onto the Peaking,
        /// LowShelf and HighShelf buttons.
        /// </summary>
        public Image peakingHover;
        public Image peakingChecked;

        public Image lowShelfHover;
        public Image lowShelfChecked;

        public Image highShelfHover;
        public Image highShelfChecked;


        /// <summary>
        /// Only stores the six images; none are copied or checked for null.
        /// </summary>
        public EQTypeImage(Image peakingHover_, Image peakingChecked_, Image lowShelfHover_, Image lowShelfChecked_, Image highShelfHover_, Image highShelfChecked_)
        {
            peakingHover = peakingHover_;
            peakingChecked = peakingChecked_;

            lowShelfHover = lowShelfHover_;
            lowShelfChecked = lowShelfChecked_;

            highShelfHover = highShelfHover_;
            highShelfChecked = highShelfChecked_;
        }
    }

    #endregion
}
