/*
 * Shows one volume value in both a slider and a numeric label, keeps the two in step, and writes
 * changes into a bound ShortParam, while a BoolParam mute flag decides whether the slider can
 * move. Binding has to run first: Volume_ValueChanged does nothing until a parameter is bound, and
 * Increase and Decrease read volumeParam directly. When either control raises ValueChanged, the
 * other control is set to its value and the slider's value is stored in the parameter. Arrow, plus
 * and minus keys step the parameter by one, and UpdateUIFromData pulls the parameter back into
 * both controls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Management;

namespace GARDENIA.UI
{
    public partial class VolumePanel : UserControl
    {
        public event EventHandler MuteChanged;
        /// <summary>
        /// Set only by Binding; muteParam may stay null, and then the slider is left changeable.
        /// </summary>
        private GARDENIA.Core.ShortParam volumeParam;
        private GARDENIA.Core.BoolParam muteParam;

        #region 按键加减音量
        // 当前按键和事件的对应关系
        private delegate void VoidCallback();
        /// <summary>
        /// Up, Right and Add all map to Increase, and Down, Left and Subtract all map to Decrease.
        /// </summary>
        private Dictionary<Keys, VoidCallback> key2EventMap;
        // 最近一次按下的按键
        private Keys lastKey;
        // 最近一次按下的按键的时间戳
        private DateTime lastKeydownTimestamp = DateTime.Now;
        #endregion

        public VolumePanel()
        {
            InitializeComponent();
            this.InitFont();

            // 控件本地绘制类型设置
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.Selectable, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            // Both controls share this handler, which tells them apart by the sender.
            this.hSlider.ValueChanged += Volume_ValueChanged;
            this.volumeLabel.ValueChanged += Volume_ValueChanged;
            this.volumeLabel.MuteChanged += volumeLabel_MuteChanged;

            // 当前按键和事件的对应关系
            key2EventMap = new Dictionary<Keys, VoidCallback>
            {
                { Keys.Up, this.Increase },
                { Keys.Down, this.Decrease },
                { Keys.Left, this.Decrease },
                { Keys.Right, this.Increase },
                { Keys.Add, this.Increase },
                { Keys.Subtract, this.Decrease },
            };
        }
        private void InitFont()
        {
            this.lblTag.Font = FontHelper.CreateFont10();
            this.volumeLabel.Font = FontHelper.CreateFont10();
        }
        public string tag
        {
            get { return this.lblTag.Text; }
            set { this.lblTag.Text = value; }
        }
        /// <summary>
        /// The getter reads only the slider, while the setter writes both controls so they share
        /// the same limit.
        /// </summary>
        public Int16 upperLimit
        {
            get
            {
                return this.hSlider.upperLimit;
            }
            set
            {
                this.hSlider.upperLimit = value;
                this.volumeLabel.upperLimit = value;
            }
        }
        /// <summary>
        /// Increase and Decrease check this value, so keyboard steps are blocked whenever the
        /// slider is locked.
        /// </summary>
        public bool canBeChanged
        {
            get
            {
                return this.hSlider.canBeChanged;
            }
            set
            {
                this.hSlider.canBeChanged = value;
                this.volumeLabel.canBeChanged = value;
            }
        }
        public void Binding(GARDENIA.Core.ShortParam volumeParam_,GARDENIA.Core.BoolParam muteParam_)
        {
            this.volumeParam = volumeParam_;
            this.muteParam = muteParam_;

            this.hSlider.Init(volumeParam_);
            this.volumeLabel.Init(volumeParam_, muteParam_);

            // A null mute parameter leaves the slider enabled; otherwise the slider is locked
            // while muted.
            hSlider.canBeChanged = muteParam != null ? !muteParam.value : true;
            this.hSlider.UpdateDisplay();
        }
        public void UpdateUIFromData()
        {
            this.hSlider.initV = this.volumeParam.v;
            this.volumeLabel.initV = this.volumeParam.v;
            if (muteParam != null)
            {
                this.hSlider.canBeChanged = !muteParam.value;
                this.volumeLabel.canBeChanged = !muteParam.value;
            }
            this.hSlider.UpdateDisplay();
        }
        private void Volume_ValueChanged(Object sender ,EventArgs e)
        {
            if (volumeParam == null)
            {
                return ;
            }

            // Moving focus here lets later arrow and plus/minus keys reach this control's
            // ProcessDialogKey.
            this.Focus();   // focus this control
            if (sender.Equals(hSlider))
            {
                volumeLabel.initV = hSlider.v;
            }
            else if (sender.Equals(volumeLabel))
            {
                hSlider.initV = volumeLabel.v;
            }
            // The parameter always takes the slider's value, whichever control raised the event.
            volumeParam.v = hSlider.v;
        }
        private void volumeLabel_MuteChanged(object sender, EventArgs e)
        {
            if (muteParam == null)
            {
                return;
            }

            this.hSlider.canBeChanged = !muteParam.value;

            this.hSlider.UpdateDisplay();
            // Reached only when a mute parameter is bound, because of the early return above.
            if (this.MuteChanged != null)
            {
                this.MuteChanged(this, EventArgs.Empty);
            }
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (this.key2EventMap.ContainsKey(keyData))
            {
                // A repeat of the same key within 250 ms is dropped, but a different key always
                // acts: Up at 0 ms steps, Up at 100 ms is skipped, Up at 260 ms steps, and Down at
                // 100 ms steps.
                if ((this.lastKey != keyData) || ((DateTime.Now - this.lastKeydownTimestamp).TotalMilliseconds >= 250))
                {
                    this.lastKey = keyData;
                    this.lastKeydownTimestamp = DateTime.Now;
                    this.key2EventMap[keyData]();
                }
                // Mapped keys skip base.ProcessDialogKey, so the arrows do not move focus to
                // another control, and returning false reports the key as not handled here.
                return false;
            }
            else
            {
                return base.ProcessDialogKey(keyData);
            }
        }
        private void Increase()
        {
            if ( !this.canBeChanged )
            {
                return;
            }
            // The value stays between 0 and volumeParam.max: with v 99 and max 100 one press gives
            // 100, and a further press changes nothing.
            if (this.volumeParam.v < this.volumeParam.max)
            {
                this.volumeParam.v = (short)(this.volumeParam.v + 1);
                volumeLabel.initV = volumeParam.v;
                hSlider.initV = volumeParam.v;
            }
        }
        private void Decrease()
        {
            if (!this.canBeChanged)
            {
                return;
            }
            if (this.volumeParam.v > 0)
            {
                this.volumeParam.v = (short)(this.volumeParam.v - 1);
                volumeLabel.initV = volumeParam.v;
                hSlider.initV = volumeParam.v;
            }
        }
    }

}
