/*
 * Volume slider that lets a drag lower the value at once but raises it gradually. Pressing the
 * thumb starts a 30 ms timer, dragging sets targetV, and each tick raises v by at most step
 * towards targetV. The timer stops on mouse release or leave, and the tick stops it when the
 * control loses focus. The thumb is not painted while canBeChanged is false.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using GARDENIA.Core;
using GARDENIA.UI;

namespace GARDENIA.UI
{
    public class VolumeSlider : HSlider
    {
        public Point levelLocation { get; set; }

        private const short step = 5;

        ShortParam volumeParam;
        private short targetV;
        System.Windows.Forms.Timer timer;

        public VolumeSlider()
           : base()
        {
        }

        public void Init(ShortParam volumeParam_)
        {
            volumeParam = volumeParam_;

            // HSlider.Init loads the value through initV, so binding raises no ValueChanged.
            this.Init(volumeParam.max, volumeParam.v);
            UpdateThumbPos();
        }

        protected override void PaintBackground(Graphics g)
        {
            base.PaintBackground(g);
        }

        protected override void PaintForeground(Graphics g)
        {
            if (!this.canBeChanged)
            {
                return;
            }

            base.PaintForeground(g);
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            if (!this.Focused)
            {
                CancelTimer();
                return;
            }

            // Example: from v 20 towards targetV 32, three ticks give 25, 30 and then exactly 32.
            // Once v reaches targetV or upperLimit, ticks change nothing, but the timer keeps
            // running until it is cancelled.
            if (v < targetV && v < upperLimit)
            {
                int left = targetV - v;

                if (left > step)
                {
                    v = (short)(v + step);
                }
                else
                {
                    v = targetV;
                }
            }
        }

        protected override void OnMouseClickThumb(int thumbCenterX)
        {
            // Any earlier timer is disposed first so that only one runs. targetV starts at the
            // current value, so ticks do nothing until a drag moves it.
            this.CancelTimer();

            targetV = v;

            timer = new System.Windows.Forms.Timer();
            timer.Interval = 30;
            timer.Tick += new EventHandler(timer_Tick);
            timer.Start();
        }

        protected override void OnMouseMoveThumb(int thumbCenterX)
        {
            targetV = this.CalcValueFromX(thumbCenterX);

            // Lowering takes effect immediately; raising is left to timer_Tick.
            if (v > targetV)
            {
                v = targetV;
            }
        }

        protected override void OnCalcelMouseOperation()
        {
            CancelTimer();
        }

        private void CancelTimer()
        {
            if (timer != null)
            {
                timer.Stop();
                timer.Dispose();

                timer = null;
            }
        }
    }
}
