/*
 * Edits one ShortParam through a VolumeSlider, a ParamLabel or keyboard keys. Binding stores the
 * parameter and initialises both controls. After that, each control's ValueChanged copies its
 * value to the other and writes the slider value into the parameter. Key steps move the parameter
 * by one between 0 and its max and update both controls. UpdateUIFromData refreshes the controls
 * after outside changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GARDENIA.UI.Controls;
using GARDENIA.Common;
using GARDENIA.Core;

namespace GARDENIA.UI
{
    public class TimbrePnael : MContainerControl
    {
        private ShortParam timbreParam;

        private IContainer components;
        private VolumeSlider hSlider;
        private ParamLabel paramLabel;

public TimbrePnael()
        {
            InitializeComponent();

            // Arrow keys and keypad plus and minus each map to a one-step change; any other key
            // goes to base dialog handling.
            key2EventMap = new Dictionary<Keys, VoidCallback>() {
                        {Keys.Up, Increase},
                        {Keys.Down, Decrease},
                        {Keys.Left, Decrease},
                        {Keys.Right, Increase},
                        {Keys.Add, Increase},
                        {Keys.Subtract, Decrease}
            };
        }

        private void InitFont()
        {
            this.Font = FontHelper.CreateFont10();

            this.paramLabel.Font = FontHelper.CreateFont10();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            this.InitFont();

            this.paramLabel.Padding = new Padding(0);
            this.paramLabel.isShowUpdownButton = false;
            // Both controls share one handler, which tells them apart by sender.
            this.hSlider.ValueChanged += new EventHandler<EventArgs>(Timbre_ValueChanged);
            this.paramLabel.ValueChanged += new EventHandler<EventArgs>(Timbre_ValueChanged);
        }

        public short upperLimit
        {
            get
            {
                return this.hSlider.upperLimit;
            }
            set
            {
                // The limit is written to both controls so they accept the same range.
                this.hSlider.upperLimit = value;
                this.paramLabel.upperLimit = value;
            }
        }

        public bool canBeChanged
        {
            get
            {
                return this.hSlider.canBeChanged;
            }
            set
            {
                this.hSlider.canBeChanged = value;
                this.paramLabel.canBeChanged = value;
            }
        }

        public void Binding(ShortParam timbreParam_)
        {
            this.timbreParam = timbreParam_;

            hSlider.Init(timbreParam_);
            // The label gets the parameter's max and current value, plus GetTimbreLabel for its
            // text.
            paramLabel.Init(timbreParam.max, timbreParam.v, ParamGetLabelHelper.GetTimbreLabel, null);

            hSlider.UpdateDisplay();
        }

        public void UpdateUIFromData()
        {
            // Pushes an outside change into both controls without writing anything back to the
            // parameter.
            hSlider.initV = timbreParam.v;
            paramLabel.initV = timbreParam.v;
            hSlider.UpdateDisplay();
        }

        private void Timbre_ValueChanged(object sender, EventArgs e)
        {
            // Events raised before Binding has stored a parameter are ignored.
            if (timbreParam == null)
            {
                return;
            }
            this.Focus();

            if (sender.Equals(this.hSlider))
            {
                this.paramLabel.initV = this.hSlider.v;
            }
            else if (sender.Equals(this.paramLabel))
            {
                this.hSlider.initV = this.paramLabel.v;
            }

            // The slider value is stored whichever control raised the event, so a label edit
            // reaches the parameter through the slider value set just above.
            this.timbreParam.v = this.hSlider.v;
        }

        private Dictionary<Keys, VoidCallback> key2EventMap;
        private Keys lastKey = Keys.None;
        private DateTime lastKeydownTimestamp = DateTime.Now;

        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (key2EventMap.ContainsKey(keyData))
            {
                // The same key repeats at most once per 250 ms, while a different key acts at
                // once. Example: Up at 0 ms steps, Up at 100 ms is dropped, and Up at 260 ms steps
                // again.
                if (lastKey != keyData ||
                    (DateTime.Now - lastKeydownTimestamp).TotalMilliseconds >= 250)
                {
                    lastKey = keyData;
                    lastKeydownTimestamp = DateTime.Now;
                    key2EventMap[keyData]();
                }

                // Mapped keys, throttled ones included, skip base handling, so arrows do not move
                // focus out of the panel.
                return false;
            }
            else
            {
                return base.ProcessDialogKey(keyData);
            }
        }

        void Increase()
        {
            if (!canBeChanged)
            {
                return;
            }
            // Stops at max. With max 100 and v 100, nothing changes.
            if (timbreParam.v < timbreParam.max)
            {
                timbreParam.v += 1;
                paramLabel.initV = timbreParam.v;
                this.hSlider.initV = timbreParam.v;
            }
        }

        void Decrease()
        {
            if (!canBeChanged)
            {
                return;
            }
            // Stops at 0, so the value never goes negative.
            if (timbreParam.v > 0)
            {
                timbreParam.v -= 1;
                paramLabel.initV = timbreParam.v;
                this.hSlider.initV = timbreParam.v;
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

        private void InitializeComponent()
        {
            this.paramLabel = new ParamLabel();
            this.hSlider = new VolumeSlider();
            this.SuspendLayout();
            // 
            // paramLabel
            // 
            this.paramLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.paramLabel.BackColor = Color.Transparent;
            this.paramLabel.disabledBack = null;
            this.paramLabel.Font = new Font("Microsoft YaHei UI", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.paramLabel.ForeColor = Color.White;
            this.paramLabel.initV = 0;
            this.paramLabel.isShowUpdownButton = false;
            this.paramLabel.Location = new Point(146, 3);
            this.paramLabel.Margin = new Padding(0);
            this.paramLabel.Name = "paramLabel";
            this.paramLabel.normalBack = global::GARDENIA.Properties.Resources.volume_label_normal_back;
            this.paramLabel.Padding = new Padding(2);
            this.paramLabel.Size = new Size(46, 25);
            this.paramLabel.TabIndex = 5;
            this.paramLabel.upperLimit = 0;
            this.paramLabel.userGDIPaint = true;
            this.paramLabel.v = 0;
            // 
            // hSlider
            // 
            this.hSlider.BackColor = Color.Transparent;
            this.hSlider.backgroundDisabled = null;
            this.hSlider.backgroundNormal = global::GARDENIA.Properties.Resources.volume_slider_back;
            this.hSlider.backLeftTop = new Point(0, 2);
            this.hSlider.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.hSlider.ImeMode = ImeMode.Disable;
            this.hSlider.levelLocation = new Point(4, 5);
            this.hSlider.Location = new Point(44, 3);
            this.hSlider.Margin = new Padding(0);
            this.hSlider.maximum = 100;
            this.hSlider.Name = "hSlider";
            this.hSlider.Size = new Size(100, 23);
            this.hSlider.TabIndex = 3;
            this.hSlider.Text = "hSlider";
            this.hSlider.thumbCenterY = 10;
            this.hSlider.thumbDisabled = global::GARDENIA.Properties.Resources.volume_slider_thumb_disabled;
            this.hSlider.ThumbEndX = 90;
            this.hSlider.thumbHeight = 18;
            this.hSlider.thumbHover = global::GARDENIA.Properties.Resources.volume_slider_thumb_hover;
            this.hSlider.thumbNormal = global::GARDENIA.Properties.Resources.volume_slider_thumb_normal;
            this.hSlider.thumbPressed = global::GARDENIA.Properties.Resources.volume_slider_thumb_pressed;
            this.hSlider.thumbStartX = 13;
            this.hSlider.thumbWidth = 22;
            this.hSlider.upperLimit = 100;
            this.hSlider.userGDIPaint = false;
            this.hSlider.v = 0;
            // 
            // TimbrePnael
            // 
            this.Controls.Add(this.paramLabel);
            this.Controls.Add(this.hSlider);
            this.ForeColor = Color.FromArgb(139, 195, 74);
            this.Name = "TimbrePnael";
            this.Radius = 0;
            this.ShowBorder = false;
            this.Size = new Size(192, 25);
            this.Text = "音色";
            this.TextAlignment = ContentAlignment.MiddleRight;
            this.TextPadding = new Padding(0, 2, 146, -2);
            this.ResumeLayout(false);
        }

        delegate void VoidCallback();
    }
}
