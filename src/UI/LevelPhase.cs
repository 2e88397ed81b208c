/*
 * A composite user control that pairs a horizontal slider and an editable value label with a phase
 * toggle button, all kept in step with a bound Level's level value and phase flag. Binding stores
 * the Level and loads both value controls; afterwards either control's ValueChanged copies its
 * value into the other and writes the slider's value back to the level. Arrow keys step the level
 * and the numeric-pad plus and minus keys set the phase, with repeats of one key limited to one
 * every 250 ms. UpdateUIFromData pushes data that changed elsewhere back into the controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GARDENIA.Properties;
using GARDENIA.Core;

namespace GARDENIA.UI
{
    public class LevelPhase : UserControl
    {
        private delegate void VoidCallback();

        /// <summary>
        /// Suffix stripped before parsing label text, and appended by label formats in subclasses.
        /// </summary>
        protected const string Precent = "%";

        // Level data
        protected GARDENIA.Core.Level level;

        /// <summary>
        /// Maps a key to the action it triggers; unmapped keys go to the base dialog key handling.
        /// </summary>
        private Dictionary<Keys, VoidCallback> key2EventMap;
        /// <summary>
        /// Together with the timestamp below, used by ProcessDialogKey to drop repeats of the same
        /// key within 250 ms.
        /// </summary>
        private Keys lastKey = Keys.None;
        private DateTime lastKeydownTimestamp = DateTime.Now;

        private IContainer components = null;
        protected ParamLabel paramLabel;
        private HSlider hSlider;
        private gtButton btnPhase;
        
        #region 属性

        public Image backgroundNormal {
            set {
                hSlider.backgroundNormal = value;
            }
            get {
                return hSlider.backgroundNormal;
            }
        }

        public Image backgroundDisabled {
            set {
                hSlider.backgroundDisabled = value;
            }
            get {
                return hSlider.backgroundDisabled;
            }
        }

        public int ThumbEndX {
            get {
                return hSlider.ThumbEndX;
            }

            set {
                hSlider.ThumbEndX = value;
            }
        }

        /// <summary>
        /// Setting the thumb's vertical centre also re-centres the button and label on it.
        /// </summary>
        public int thumbCenterY {
            set {
                hSlider.thumbCenterY = value;
                UpdateBtnLocation();
            }
            get {
                return hSlider.thumbCenterY;
            }
        }

        /// <summary>
        /// 滑条可调区域（不含滑块宽度）的左上角坐标
        /// </summary>
        public Point backLeftTop {
            set {
                hSlider.backLeftTop = value;
            }
            get {
                return hSlider.backLeftTop;
            }
        }

        public int SliderWidth {
            get { return this.hSlider.Width; }
            set {
                // Anchors are cleared while the children are moved and resized, then restored, so
                // anchoring does not shift them during the change.
                this.hSlider.Anchor = AnchorStyles.None;
                this.btnPhase.Anchor = AnchorStyles.None;
                this.paramLabel.Anchor = AnchorStyles.None;

                this.hSlider.Width = value;
                this.btnPhase.Location = new Point(this.hSlider.Width, this.btnPhase.Location.Y);
                // The button follows the slider and the label fills the rest; for example, width
                // 278, slider 186 and button 19 put the label at x 205 with width 73.
                this.paramLabel.Location = new Point(this.hSlider.Width + this.btnPhase.Width, this.paramLabel.Location.Y);
                this.paramLabel.Width = this.Width - this.hSlider.Width - this.btnPhase.Width;

                this.hSlider.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                this.btnPhase.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                this.paramLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            }
        }
        #endregion

        public LevelPhase() {
            InitializeComponent();

            // Selectable lets the control take focus, which keyboard handling through
            // ProcessDialogKey needs.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.Selectable, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            // Both value controls share one handler, which tells them apart by sender.
            this.hSlider.ValueChanged += new EventHandler<EventArgs>(Param_ValueChanged);
            this.paramLabel.ValueChanged += new EventHandler<EventArgs>(Param_ValueChanged);
            this.btnPhase.Click += new EventHandler(btnPhase_Click);

            this.key2EventMap = new Dictionary<Keys, VoidCallback>() {
                { Keys.Up, IncreaseLevel },
                { Keys.Down, DecreaseLevel },
                { Keys.Left, DecreaseLevel },
                { Keys.Right, IncreaseLevel },
                { Keys.Add, PhasePositive },
                { Keys.Subtract, PhaseNegative },
            };
        }

        #region event handler

        private void btnPhase_Click(object sender, EventArgs e) {
            // Taking focus here lets the arrow and plus/minus keys reach this control after the
            // button is clicked.
            this.Focus();
            if (this.level != null) {
                this.level.phase.value = !this.level.phase.value;
                this.UpdateButtonBack();
            }
        }


        protected override void OnResize(EventArgs e) {
            base.OnResize(e);

            // The slider always spans the full height; the button and label are then re-centred on
            // the thumb.
            this.hSlider.Height = this.Height;
            this.UpdateBtnLocation();
        }

        #endregion

        #region private virtual function

        /// <summary>
        /// Only the Y positions change. With thumbCenterY 11, the 19-high button goes to y 2
        /// (integer division) and the 23-high label to y 0, matching the designer layout.
        /// </summary>
        private void UpdateBtnLocation() {
            this.btnPhase.Location = new Point(this.btnPhase.Location.X,
                this.hSlider.thumbCenterY - this.btnPhase.Height/2);
            this.paramLabel.Location = new Point(this.paramLabel.Location.X,
                this.hSlider.thumbCenterY - this.paramLabel.Height/2);
        }
        #endregion

        #region Public function

        /// <summary>
        /// 绑定界面控件对应的数据
        /// </summary>
        /// <param name="level_"></param>
        public void Binding(GARDENIA.Core.Level level_) {
            // level_ must not be null, since its members are read right away.
            this.level = level_;

            // 注意这个顺序，如果先设置v，会导致在设置过程中level.v正在发生变化
            // 这时slider本身又内存着当前v，就会导致发生刷新发送事件，从而意外修改了level.v
            // 因此，先设置max，再设置v，此时level.v会发生变化，但这已经是设置后的值了
            this.hSlider.Init(this.level.maxLevel, this.level.level.v);
            // The label gets the format and parse callbacks, which subclasses can override to
            // change how values are shown and read.
            this.paramLabel.Init(this.level.maxLevel, this.level.level.v, GetLevelLabel, CalcLevelIndexFromText);

            this.UpdateButtonBack();
        }

        /// <summary>
        /// 更新界面效果，当数据在外部发生变化时，调用此函数
        /// </summary>
        public void UpdateUIFromData() {
            // Requires Binding to have run first, because level is read without a null check.
            this.hSlider.initV = this.level.level.v;
            this.paramLabel.initV = this.level.level.v;
            this.UpdateButtonBack();

            // Repaints only the button area, and does so immediately.
            this.Invalidate(new Rectangle(this.btnPhase.Location, this.btnPhase.Size));
            this.Update();
        }
        #endregion

        #region Event handler

        /// <summary>
        /// Before Binding, changes stay in the controls and never reach a level.
        /// </summary>
        private void Param_ValueChanged(object sender, EventArgs e) {
            if (this.level == null) {
                return;
            }

            // 滑块发生变化，文本框同步
            if (sender.Equals(this.hSlider)) {
                this.paramLabel.initV = this.hSlider.v;
            } else if (sender.Equals(this.paramLabel)) {
                this.hSlider.initV = this.paramLabel.v;
            }

            // The level takes the slider's value, which was just synced from the label when the
            // label raised the event.
            this.level.level.v = this.hSlider.v;
        }
        #endregion

        protected virtual string GetLevelLabel(short index) {
            return GARDENIA.Core.Level.GetLevelLabel(index);
        }

        /// <summary>
        /// Returns the parsed number as the level index, or -1 when the text after suffix removal
        /// is not a valid short; for example, "50%" gives 50.
        /// </summary>
        protected virtual short CalcLevelIndexFromText(string text) {
            string numPattern = GARDENIA.Core.Utils.RemoveStringSuffix(text, LevelPhase.Precent);
            short t;
            if (short.TryParse(numPattern, out t)) {
                return t;
            }
            return -1;
        }

        /// <summary>
        /// Swaps all four button images between the positive and negative sets to match the phase
        /// flag; does nothing before Binding.
        /// </summary>
        public void UpdateButtonBack() {
            if (this.level == null) {
                return;
            }
            
            bool p = this.level.phase.value;
            this.btnPhase.backDisabled = p ? Resources.phase_positive_disabled : Resources.phase_negative_disabled;
            this.btnPhase.backHover = p ? Resources.phase_positive_hover : Resources.phase_negative_hover;
            this.btnPhase.backNormal = p ? Resources.phase_positive_normal : Resources.phase_negative_normal;
            this.btnPhase.backPressed = p ? Resources.phase_positive_pressed : Resources.phase_negative_pressed;
            this.btnPhase.Invalidate();
            this.btnPhase.Update();
        }
        #region For pressed key

        /// <summary>
        /// keyData includes modifier bits, so Shift+Up is not in the map and goes to the base.
        /// Returning false for mapped keys leaves them unmarked as handled, even when a repeat
        /// inside 250 ms is skipped.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData) {
            if (this.key2EventMap.ContainsKey(keyData)) {
                // The accelerate feature
                if (this.lastKey != keyData || (DateTime.Now - this.lastKeydownTimestamp).TotalMilliseconds >= 250) {
                    this.lastKey = keyData;
                    this.lastKeydownTimestamp = DateTime.Now;
                    this.key2EventMap[keyData]();
                }
                return false;
            }

            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// Steps the level up by one, never past level.max, then pushes the value into both
        /// controls.
        /// </summary>
        private void IncreaseLevel() {
            if (this.level == null) {
                return;
            }
            if (this.level.level.v < this.level.level.max) {
                this.level.level.v += 1;
                this.paramLabel.initV = this.level.level.v;
                this.hSlider.initV = this.level.level.v;
            }
        }

        /// <summary>
        /// Steps the level down by one, never below 0, then pushes the value into both controls.
        /// </summary>
        private void DecreaseLevel() {
            if (this.level == null) {
                return;
            }
            if (this.level.level.v > 0) {
                this.level.level.v -= 1;
                this.paramLabel.initV = this.level.level.v;
                this.hSlider.initV = this.level.level.v;
            }
        }

        /// <summary>
        /// Does nothing if the phase is already positive, so the images are not reloaded for no
        /// change.
        /// </summary>
        public void PhasePositive() {
            if (this.level == null || this.level.phase.value) {
                return;
            }
            this.level.phase.value = true;
            this.UpdateButtonBack();
        }

        public void PhaseNegative() {
            if (this.level == null || !this.level.phase.value) {
                return;
            }
            this.level.phase.value = false;
            this.UpdateButtonBack();
        }
        #endregion

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The designer layout places the slider at x 0 with width 186, the button at 188 and the
        /// label at 208, in a 278×23 control. The button starts with the positive images, and the
        /// slider has a maximum of 100 until Binding.
        /// </summary>
        private void InitializeComponent() {
            this.btnPhase = new gtButton();
            this.paramLabel = new ParamLabel();
            this.hSlider = new HSlider();
            this.SuspendLayout();
            // 
            // btnPhase
            // 
            this.btnPhase.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnPhase.BackColor = Color.Transparent;
            this.btnPhase.backDisabled = Resources.phase_positive_disabled;
            this.btnPhase.backHover = Resources.phase_positive_hover;
            this.btnPhase.backNormal = Resources.phase_positive_normal;
            this.btnPhase.backPressed = Resources.phase_positive_pressed;
            this.btnPhase.ForeColor = Color.White;
            this.btnPhase.isStretch = false;
            this.btnPhase.Location = new Point(188, 2);
            this.btnPhase.Margin = new Padding(0);
            this.btnPhase.Name = "btnPhase";
            this.btnPhase.Size = new Size(19, 19);
            this.btnPhase.TabIndex = 2;
            this.btnPhase.userGDIPaint = true;
            // 
            // paramLabel
            // 
            this.paramLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.paramLabel.BackColor = Color.FromArgb(32, 32, 32);
            this.paramLabel.disabledBack = Resources.param_label_disabled;
            this.paramLabel.Font = new Font("Microsoft YaHei UI", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.paramLabel.ForeColor = Color.FromArgb(224, 224, 224);
            this.paramLabel.initV = 0;
            this.paramLabel.isShowUpdownButton = true;
            this.paramLabel.Location = new Point(208, 0);
            this.paramLabel.Margin = new Padding(0);
            this.paramLabel.Name = "paramLabel";
            this.paramLabel.normalBack = Resources.param_label_normal;
            this.paramLabel.Padding = new Padding(2);
            this.paramLabel.Size = new Size(70, 23);
            this.paramLabel.TabIndex = 1;
            this.paramLabel.upperLimit = 0;
            this.paramLabel.userGDIPaint = true;
            this.paramLabel.v = 0;
            // 
            // hSlider
            // 
            this.hSlider.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.hSlider.BackColor = Color.Transparent;
            this.hSlider.backgroundNormal = null;
            this.hSlider.backLeftTop = new Point(0, 6);
            this.hSlider.Location = new Point(0, 0);
            this.hSlider.Margin = new Padding(0);
            this.hSlider.maximum = 100;
            this.hSlider.Name = "hSlider";
            this.hSlider.Size = new Size(186, 23);
            this.hSlider.TabIndex = 0;
            this.hSlider.Text = "hSlider";
            this.hSlider.thumbCenterY = 11;
            this.hSlider.thumbDisabled = Resources.HSliderThumbDisabled;
            this.hSlider.ThumbEndX = 176;
            this.hSlider.thumbHeight = 18;
            this.hSlider.thumbHover = Resources.HSliderThumbHover;
            this.hSlider.thumbNormal = Resources.HSliderThumbNormal;
            this.hSlider.thumbPressed = Resources.HSliderThumbPressed;
            this.hSlider.thumbStartX = 11;
            this.hSlider.thumbWidth = 22;
            this.hSlider.upperLimit = 100;
            this.hSlider.userGDIPaint = true;
            this.hSlider.v = 0;
            // 
            // LevelPhase
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.btnPhase);
            this.Controls.Add(this.paramLabel);
            this.Controls.Add(this.hSlider);
            this.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.ImeMode = ImeMode.Disable;
            this.Name = "LevelPhase";
            this.Size = new Size(278, 23);
            this.ResumeLayout(false);
        }

    }
}
