/*
 * Pairs a horizontal slider with an editable value label and keeps both in step with a bound
 * ShortParam. Binding must run before keyboard steps, ReInitParamLabel or UpdateUIFromData, since
 * these read param without a null check. An edit in either child goes through Param_ValueChanged,
 * which copies the value to the other child, writes it into param and raises ValueChanged. Arrow
 * and plus/minus keys move param by one and push the result to both children. A mouse press on the
 * control or on either child raises Actived.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GARDENIA.Core;

namespace GARDENIA.UI
{
    [System.ComponentModel.ToolboxItem(true)]
    [System.ComponentModel.DefaultEvent("ValueChanged")]
    public class HSliderParam : UserControl
    {
        /// <summary>
        /// Callback type stored as the values of key2EventMap.
        /// </summary>
        private delegate void VoidCallback();

        private ShortParam param;

        private Dictionary<Keys, VoidCallback> key2EventMap;

        /// <summary>
        /// lastKey and lastKeydownTimestamp together limit repeats of the same key to one step per
        /// 250 ms.
        /// </summary>
        private Keys lastKey;

        private DateTime lastKeydownTimestamp = DateTime.Now;

        private System.ComponentModel.IContainer components;

        private HSlider hSlider;

        private ParamLabel paramLabel;

        // Use three event, so others UI don't need care about what changed.
        public event EventHandler<EventArgs> ValueChanged;

        public event EventHandler<EventArgs> Actived;

        public event EventHandler<EventArgs> LabelDoubleClick;

        /// <summary>
        /// The appearance properties forward to hSlider, so they can be set on this composite
        /// control.
        /// </summary>
        public Image backgroundNormal
        {
            get => hSlider.backgroundNormal;
            set => hSlider.backgroundNormal = value;
        }

        public Image backgroundDisabled
        {
            get => hSlider.backgroundDisabled;
            set => hSlider.backgroundDisabled = value;
        }

        public Point backLeftTop
        {
            get => hSlider.backLeftTop;
            set => hSlider.backLeftTop = value;
        }

        public int thumbCenterY
        {
            get => hSlider.thumbCenterY;
            set => hSlider.thumbCenterY = value;
        }

        public int ThumbEndX
        {
            get => hSlider.ThumbEndX;
            set => hSlider.ThumbEndX = value;
        }

        /// <summary>
        /// Anchors are cleared while resizing and restored afterwards. The label is placed right
        /// after the slider and takes the remaining width. For example, a 258-wide control with a
        /// slider width of 200 puts the label at x=200 with width 58.
        /// </summary>
        public int SliderWidth
        {
            get => hSlider.Width;
            set
            {
                hSlider.Anchor = AnchorStyles.None;
                paramLabel.Anchor = AnchorStyles.None;
                hSlider.Width = value;
                paramLabel.Location = new Point(hSlider.Width, paramLabel.Location.Y);
                paramLabel.Width = this.Width - hSlider.Width;
                hSlider.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                paramLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            }
        }

        /// <summary>
        /// Returns 0 when no param is bound; writes are ignored until then. After writing initV,
        /// the setter reads param.v back into both children, so they show whatever param holds. No
        /// ValueChanged is raised.
        /// </summary>
        public short value
        {
            get
            {
                if (param != null)
                {
                    return param.v;
                }
                return 0;
            }

            set
            {
                if (param != null)
                {
                    param.initV = value;
                    hSlider.initV = param.v;
                    paramLabel.initV = param.v;
                }
            }
        }

        /// <summary>
        /// The getter reads only the slider, but the setter keeps both children's limits equal.
        /// </summary>
        public short upperLimit
        {
            get => hSlider.upperLimit;

            set
            {
                hSlider.upperLimit = value;
                paramLabel.upperLimit = value;
            }
        }

        public HSliderParam()
        {
            InitializeComponent();

            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.Selectable, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            // Both children share one handler, which uses the sender to tell which one changed.
            hSlider.ValueChanged += Param_ValueChanged;
            paramLabel.ValueChanged += Param_ValueChanged;

            MouseDown += HSliderParam_MouseDown;
            hSlider.MouseDown += HSliderParam_MouseDown;
            paramLabel.MouseDown += HSliderParam_MouseDown;

            paramLabel.MouseDoubleClick += paramLabel_MouseDoubleClick;

            // Up, Right and Add step up; Down, Left and Subtract step down.
            key2EventMap = new Dictionary<Keys, VoidCallback>()
            {
                {Keys.Up, Increase},
                {Keys.Down, Decrease},
                {Keys.Left, Decrease},
                {Keys.Right, Increase},
                {Keys.Add, Increase},
                {Keys.Subtract, Decrease},
            };
        }

        private void HSliderParam_MouseDown(object sender, MouseEventArgs e)
        {
            if (Actived != null)
            {
                Actived(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Keeps a reference to param_ and initializes both children with its max and current
        /// value.
        /// </summary>
        public void Binding(ShortParam param_, GetLabelDelegate getLabel_, CalcIndexFromEditTextDelegate calcIndexFromEditText_ = null)
        {
            param = param_;

            hSlider.Init(param.max, param.v);
            paramLabel.Init(param.max, param.v, getLabel_, calcIndexFromEditText_);
        }

        /// <summary>
        /// Replaces only the label's text delegates; the slider keeps its state.
        /// </summary>
        public void ReInitParamLabel(GetLabelDelegate getLabel_, CalcIndexFromEditTextDelegate calcIndexFromEditText_ = null)
        {
            paramLabel.Init(param.max, param.v, getLabel_, calcIndexFromEditText_);
        }

        /// <summary>
        /// Refreshes both children after param was changed elsewhere, without raising ValueChanged.
        /// </summary>
        public void UpdateUIFromData()
        {
            hSlider.initV = param.v;
            paramLabel.initV = param.v;
        }

        private void Param_ValueChanged(object sender, EventArgs e)
        {
            if (param == null)
            {
                return;
            }

            // Now user simply adjust the slierer or edit intValueEdit
            //  the displayed other slider should also synchro changed.

            this.Focus();

            // In either branch the slider ends up holding the new value, so it is the source for
            // param.v below.
            if (sender.Equals(hSlider))
            {
                paramLabel.initV = hSlider.v;
            }
            else if (sender.Equals(paramLabel))
            {
                hSlider.initV = paramLabel.v;
            }

            // Set through the property, instead of param.v = IntValueEdit.intValue,
            // so it can notify underlying Cylelin Header's short array data updated.
            param.v = hSlider.v;

            OnValueChanged();
        }

        private void OnValueChanged()
        {
            if (ValueChanged != null)
            {
                ValueChanged(this, EventArgs.Empty);
            }
        }

        private void paramLabel_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (LabelDoubleClick != null)
            {
                LabelDoubleClick(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Mapped keys are handled here and return false without calling the base method, so the
        /// base dialog-key handling never sees them.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // For some reasons, first keyData need to send twice.
            if (key2EventMap.ContainsKey(keyData))
            {
                // A repeat of the same key within 250 ms is dropped. For example, Up pressed again
                // after 100 ms does nothing, but after 300 ms, or when it follows Down, it steps.
                if (lastKey != keyData || (DateTime.Now - lastKeydownTimestamp).TotalMilliseconds >= 250)
                {
                    lastKey = keyData;
                    lastKeydownTimestamp = DateTime.Now;

                    key2EventMap[keyData]();
                }
                return false;
            }

            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// Stops at param.max and raises ValueChanged only when the value actually moved.
        /// </summary>
        private void Increase()
        {
            if (param.v < param.max)
            {
                param.v += 1;
                paramLabel.initV = param.v;
                hSlider.initV = param.v;

                OnValueChanged();
            }
        }

        /// <summary>
        /// Stops at 0, so the value never goes negative through this path.
        /// </summary>
        private void Decrease()
        {
            if (param.v > 0)
            {
                param.v -= 1;
                paramLabel.initV = param.v;
                hSlider.initV = param.v;

                OnValueChanged();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The 188-wide slider and the label placed at x=188 (70 wide) together fill the 258-wide
        /// control.
        /// </summary>
        private void InitializeComponent()
        {
            paramLabel = new ParamLabel();
            hSlider = new HSlider();
            SuspendLayout();
            // 
            // paramLabel
            // 
            paramLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            paramLabel.BackColor = Color.FromArgb(32, 32, 32);
            paramLabel.disabledBack = GARDENIA.Properties.Resources.param_label_disabled;
            paramLabel.Font = new Font("Microsoft YaHei UI", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            paramLabel.ForeColor = Color.FromArgb(224, 224, 224);
            paramLabel.ImeMode = ImeMode.Disable;
            paramLabel.initV = 0;
            paramLabel.isShowUpdownButton = true;
            paramLabel.Location = new Point(188, 0);
            paramLabel.Margin = new Padding(0);
            paramLabel.Name = "paramLabel";
            paramLabel.normalBack = GARDENIA.Properties.Resources.param_label_normal;
            paramLabel.Padding = new Padding(2);
            paramLabel.Size = new Size(70, 23);
            paramLabel.TabIndex = 1;
            paramLabel.upperLimit = 0;
            paramLabel.userGDIPaint = true;
            paramLabel.v = 0;
            // 
            // hSlider
            // 
            hSlider.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            hSlider.BackColor = Color.Transparent;
            hSlider.backgroundNormal = null;
            hSlider.backLeftTop = new Point(0, 6);
            hSlider.Location = new Point(0, 0);
            hSlider.Margin = new Padding(0);
            hSlider.maximum = 100;
            hSlider.Name = "hSlider";
            hSlider.Size = new Size(188, 23);
            hSlider.TabIndex = 0;
            hSlider.Text = "hSlider";
            hSlider.thumbCenterY = 11;
            hSlider.thumbDisabled = GARDENIA.Properties.Resources.HSliderThumbDisabled;
            hSlider.ThumbEndX = 176;
            hSlider.thumbHeight = 18;
            hSlider.thumbHover = GARDENIA.Properties.Resources.HSliderThumbHover;
            hSlider.thumbNormal = GARDENIA.Properties.Resources.HSliderThumbNormal;
            hSlider.thumbPressed = GARDENIA.Properties.Resources.HSliderThumbPressed;
            hSlider.thumbStartX = 11;
            hSlider.thumbWidth = 22;
            hSlider.upperLimit = 100;
            hSlider.userGDIPaint = true;
            hSlider.v = 0;
            // 
            // HSliderParam
            // 
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.Transparent;
            Controls.Add(paramLabel);
            Controls.Add(hSlider);
            Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            ImeMode = ImeMode.Disable;
            Margin = new Padding(0);
            Name = "HSliderParam";
            Size = new Size(258, 23);
            ResumeLayout(false);
        }
    }
}
