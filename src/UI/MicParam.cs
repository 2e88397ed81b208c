/*
 * A stepper control that edits a ShortParam value between 0 and its max through the left and right
 * buttons, the mouse wheel, or the embedded ParamLabel. Binding must run before any input, since
 * Increase and Decrease read param directly. Every path writes param.v, pushes the new value into
 * the label through initV and recomputes both buttons, so the left button is off at 0 and the
 * right one is off at max.
 */
using GARDENIA.Core;
using GARDENIA.Misc;
using System;
using System.Windows.Forms;

namespace GARDENIA.UI
{
    public partial class MicParam : UserControl
    {
        public MicParam()
        {
            InitializeComponent();

            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.Selectable, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            // Edits made in the label flow back into the bound parameter through this handler.
            paramLabel.ValueChanged += MicParam_ValueChanged;
            btnLeft.MouseClick += btn_MouseClick;
            btnRight.MouseClick += btn_MouseClick;
            this.MouseWheel += MicParam_MouseWheel;
        }

        private void MicParam_MouseWheel(object sender, MouseEventArgs e)
        {
            // Any non-positive delta, including zero, steps down.
            if (e.Delta > 0)
            {
                Increase();
            }
            else
            {
                Decrease();
            }
        }

        private void btn_MouseClick(object sender, EventArgs e)
        {
            if (sender.Equals(btnLeft))
            {
                Decrease();
            }
            else if (sender.Equals(btnRight))
            {
                Increase();
            }
        }

        private void MicParam_ValueChanged(object sender, EventArgs e)
        {
            // Copies the label's value into the bound parameter, then refreshes the buttons with
            // the same bounds rule as Increase and Decrease.
            param.v = paramLabel.v;
            btnLeft.Enabled = param.v > 0;
            btnRight.Enabled = param.v < param.max;
        }

        ShortParam param;

        public void Binding(ShortParam param_, GetLabelDelegate getLabel_)
        {
            this.param = param_;
            // The label receives the upper limit, the current value and the callback it uses to
            // turn a value into text.
            paramLabel.Init(param.max, param.v, getLabel_);

            btnLeft.Enabled = param.v > 0;
            btnRight.Enabled = param.v < param.max;
        }

        public void UpdateUIFromData()
        {
            if (param == null)
                return;

            // Pushes the stored value into the label, for example after param.v was changed
            // outside this control.
            paramLabel.initV = param.v;

            btnLeft.Enabled = paramLabel.v > 0;
            btnRight.Enabled = paramLabel.v < param.max;
        }

        private void Increase()
        {
            // This guard keeps v at or below max: with max 10 and v 9, one step gives 10 and
            // disables the right button.
            if (param.v < param.max)
            {
                param.v++;
                paramLabel.initV = param.v;
                btnLeft.Enabled = param.v > 0;
                btnRight.Enabled = param.v < param.max;
            }
        }

        private void Decrease()
        {
            // This guard keeps v from going below 0, so Decrease at 0 does nothing.
            if (param.v > 0)
            {
                param.v--;
                paramLabel.initV = param.v;
                btnLeft.Enabled = param.v > 0;
                btnRight.Enabled = param.v < param.max;
            }
        }
    }
}
