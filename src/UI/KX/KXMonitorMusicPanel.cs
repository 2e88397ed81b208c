/*
 * Shows left and right input level meters with tick scales on either side. OnInitDuiControls
 * builds the controls once effectorThreshold is bound. UpdateStatus sends each pair of readings
 * through DualLinearLevelIndicator, and DoLevelFreeFall lets held values fall between readings;
 * each repaints only the rectangle the indicator reports as changed. Turning monitorIsON off
 * clears the indicator, and UpdateEffectorModel swaps the tick images for the threshold's current
 * maxLevel.
 */
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace GARDENIA.UI.KX
{
    using GARDENIA.UI.Controls;

    public partial class KXMonitorMusicPanel : KXMonitorModulePanelBase
    {
        private DUILevelMeter leftChannelLevelMeter;
        private DUILevelMeter rightChannelLevelMeter;
        private DUIPicture levelMeterLeftTicks;
        private DUIPicture levelMeterRightTicks;
        private const int LayoutSpacingLevelMeter = 2;
        private const int LayoutTicksPaddingX = 4;

        /// <summary>
        /// Meters that do not exist yet are skipped, and the final Invalidate repaints the whole
        /// panel either way.
        /// </summary>
        public override bool monitorIsON
        {
            set
            {
                if (leftChannelLevelMeter != null) { leftChannelLevelMeter.isOn = value; }
                if (rightChannelLevelMeter != null) { rightChannelLevelMeter.isOn = value; }

                if (!value)
                {
                    // Clearing happens only on switch-off; switching on leaves the indicator state
                    // as it is.
                    dualLinearLevelIndicator.Clear();
                }
                this.Invalidate();
            }
        }

        DualLinearLevelIndicator dualLinearLevelIndicator = new DualLinearLevelIndicator();

        public KXMonitorMusicPanel()
        {
            InitializeComponent();
        }

        protected override void OnInitDuiControls()
        {
            base.OnInitDuiControls();
            // Without a bound threshold no controls are created. Because the fields stay null, a
            // later call after BindingModule builds them then.
            if (effectorThreshold == null) { return; }
            if (leftChannelLevelMeter == null)
            {
                leftChannelLevelMeter = new DUIMaxLevelMeter(0);
                leftChannelLevelMeter.ledLightImageModel = KXLevelMeterImageProvider.levelMeterLEDLightImageModel;
                leftChannelLevelMeter.levelBackground = KXLevelMeterImageProvider.GetLevelMeterBackground();
                leftChannelLevelMeter.levelForeground = KXLevelMeterImageProvider.GetLevelMeterForeground();
                leftChannelLevelMeter.Size = leftChannelLevelMeter.levelBackground.Size;
                // The meters sit 2 pixels either side of the panel's centre line. The y of 96 + 5
                // = 101 aligns the LEDs with the tick image placed at 96.
                leftChannelLevelMeter.Location = new Point(this.Width / 2 - leftChannelLevelMeter.Size.Width - LayoutSpacingLevelMeter,
                    LayoutLevelTicksY + KXLevelMeterImageProvider.YOffsetFromTickToLed);
                leftChannelLevelMeter.Visible = true;
            }

            if (rightChannelLevelMeter == null)
            {
                rightChannelLevelMeter = new DUIMaxLevelMeter(0);
                rightChannelLevelMeter.ledLightImageModel = KXLevelMeterImageProvider.levelMeterLEDLightImageModel;
                rightChannelLevelMeter.levelBackground = KXLevelMeterImageProvider.GetLevelMeterBackground();
                rightChannelLevelMeter.levelForeground = KXLevelMeterImageProvider.GetLevelMeterForeground();
                rightChannelLevelMeter.Size = rightChannelLevelMeter.levelBackground.Size;
                rightChannelLevelMeter.Location = new Point(this.Width / 2 + LayoutSpacingLevelMeter, LayoutLevelTicksY + KXLevelMeterImageProvider.YOffsetFromTickToLed);
                rightChannelLevelMeter.Visible = true;
            }

            if (levelMeterLeftTicks == null)
            {
                levelMeterLeftTicks = new DUIPicture();
                levelMeterLeftTicks.background = KXLevelMeterImageProvider.GetLevelMeterLeftTicks(effectorThreshold.maxLevel);
                levelMeterLeftTicks.Size = levelMeterLeftTicks.background.Size;
                levelMeterLeftTicks.Location = new Point(LayoutTicksPaddingX, LayoutLevelTicksY);
                levelMeterLeftTicks.Visible = true;
            }

            if (levelMeterRightTicks == null)
            {
                levelMeterRightTicks = new DUIPicture();
                levelMeterRightTicks.background = KXLevelMeterImageProvider.GetLevelMeterRightTicks(effectorThreshold.maxLevel);
                levelMeterRightTicks.Size = levelMeterRightTicks.background.Size;
                // Right-aligned with a 4-pixel margin, mirroring LayoutTicksPaddingX on the left.
                levelMeterRightTicks.Location = new Point(this.Width - levelMeterRightTicks.Size.Width - 4, LayoutLevelTicksY);
                levelMeterRightTicks.Visible = true;
            }

            AddDuiControl(leftChannelLevelMeter);
            AddDuiControl(rightChannelLevelMeter);
            AddDuiControl(levelMeterLeftTicks);
            AddDuiControl(levelMeterRightTicks);
        }

        public void UpdateStatus(double musicInputLeftLevel, double musicInputRightLevel)
        {
            Rectangle invalRect = dualLinearLevelIndicator.UpdateStatus(leftChannelLevelMeter, musicInputLeftLevel, rightChannelLevelMeter, musicInputRightLevel);
            // An empty rectangle means neither meter changed, so no paint is forced. Otherwise
            // Update paints the invalidated area immediately.
            if (!invalRect.IsEmpty)
            {
                this.Invalidate(invalRect);
                this.Update();
            }
        }

        public override void DoLevelFreeFall()
        {
            // Covers the case where OnInitDuiControls returned early for lack of a threshold or
            // has not yet run.
            if (leftChannelLevelMeter == null || rightChannelLevelMeter == null) { return; }

            Rectangle invalRect = dualLinearLevelIndicator.DoLevelFreeFall(leftChannelLevelMeter, rightChannelLevelMeter);

            if (!invalRect.IsEmpty)
            {
                this.Invalidate(invalRect);
                this.Update();
            }
        }

        public override void UpdateEffectorModel()
        {
            // Tick images come from the provider's per-maxLevel cache, so only the first use of a
            // maxLevel builds a new image.
            if (effectorThreshold == null) { return; }

            if (levelMeterLeftTicks != null)
            {
                levelMeterLeftTicks.background = KXLevelMeterImageProvider.GetLevelMeterLeftTicks(effectorThreshold.maxLevel);
            }
            if (levelMeterRightTicks != null)
            {
                levelMeterRightTicks.background = KXLevelMeterImageProvider.GetLevelMeterRightTicks(effectorThreshold.maxLevel);
            }
        }
    }
}
