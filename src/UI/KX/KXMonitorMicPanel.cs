/*
 * Shows two input level meters with tick scales on either side and a 0 to 12 compressor meter
 * below them. OnInitDuiControls builds the controls once. UpdateStatus feeds new readings through
 * DualLinearLevelIndicator and DynamicValueIndicator, and DoLevelFreeFall lets held values fall
 * between readings. Both merge the areas reported as changed into one rectangle and repaint only
 * that. Switching monitorIsON off clears both indicators, and UpdateEffectorModel swaps the tick
 * images when the threshold's maxLevel changes.
 */
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace GARDENIA.UI.KX
{
    using GARDENIA.UI.Controls;
    using GARDENIA.Core.DSP;

    public partial class KXMonitorMicPanel : KXMonitorModulePanelBase
    {
        private DUILevelMeter channelALevelMeter;
        private DUILevelMeter channelBLevelMeter;
        private DUILevelMeter compressorMeter;
        private DUIPicture levelMeterATicks;
        private DUIPicture levelMeterBTicks;
        private DUIPicture compressorTicks;
        private const int LayoutSpacingLevelMeter = 2;
        private const int LayoutTicksPaddingX = 4;

        /// <summary>
        /// Only a setter exists. It forwards the state only to meters that already exist, so it can
        /// be set before OnInitDuiControls has run.
        /// </summary>
        public override bool monitorIsON
        {
            set
            {
                if (channelALevelMeter != null) { channelALevelMeter.isOn = value; }
                if (channelBLevelMeter != null) { channelBLevelMeter.isOn = value; }
                if (compressorMeter != null) { compressorMeter.isOn = value; }

                if (!value)
                {
                    dualLinearLevelIndicator.Clear();
                    compIndicator.Clear();
                }

                this.Invalidate();
            }
        }

        DualLinearLevelIndicator dualLinearLevelIndicator = new DualLinearLevelIndicator();
        DynamicValueIndicator compIndicator = new DynamicValueIndicator();

        public KXMonitorMicPanel()
        {
            InitializeComponent();
        }

        protected override void OnInitDuiControls()
        {
            base.OnInitDuiControls();

            // Each control is created only while its field is null, so repeated calls keep the
            // existing controls and their state.
            if (channelALevelMeter == null)
            {
                channelALevelMeter = new DUIMaxLevelMeter(0);
                channelALevelMeter.ledLightImageModel = KXLevelMeterImageProvider.levelMeterLEDLightImageModel;
                channelALevelMeter.levelBackground = KXLevelMeterImageProvider.GetLevelMeterBackground();
                channelALevelMeter.levelForeground = KXLevelMeterImageProvider.GetLevelMeterForeground();
                channelALevelMeter.Size = channelALevelMeter.levelBackground.Size;
                // Meter A ends 2 pixels left of the panel's middle and meter B starts 2 pixels
                // right of it. The y of 96 + 5 = 101 lines the LEDs up with the tick image placed
                // at 96.
                channelALevelMeter.Location = new Point(this.Width / 2 - channelALevelMeter.Size.Width - LayoutSpacingLevelMeter, 
                    LayoutLevelTicksY + KXLevelMeterImageProvider.YOffsetFromTickToLed);
                channelALevelMeter.Visible = true;
            }

            if (channelBLevelMeter == null)
            {
                channelBLevelMeter = new DUIMaxLevelMeter(0);
                channelBLevelMeter.ledLightImageModel = KXLevelMeterImageProvider.levelMeterLEDLightImageModel;
                channelBLevelMeter.levelBackground = KXLevelMeterImageProvider.GetLevelMeterBackground();
                channelBLevelMeter.levelForeground = KXLevelMeterImageProvider.GetLevelMeterForeground();
                channelBLevelMeter.Size = channelBLevelMeter.levelBackground.Size;
                channelBLevelMeter.Location = new Point(this.Width / 2 + LayoutSpacingLevelMeter, LayoutLevelTicksY + KXLevelMeterImageProvider.YOffsetFromTickToLed);
                channelBLevelMeter.Visible = true;
            }

            if (compressorMeter == null)
            {
                compressorMeter = new DUILevelMeter0_12dB();
                compressorMeter.ledLightImageModel = KXLevelMeterImageProvider.limiterLEDLightImageModel;
                compressorMeter.levelBackground = KXLevelMeterImageProvider.GetLimiterMeterBackground();
                compressorMeter.levelForeground = KXLevelMeterImageProvider.GetLimiterMeterForeground();
                compressorMeter.Size = compressorMeter.levelBackground.Size;
                // 525 is LayoutLimiterTicksY (96 + 400 + 24 = 520) plus the 5-pixel tick-to-LED
                // offset, so the compressor LEDs line up with their ticks.
                compressorMeter.Location = new Point(this.Width / 2 + LayoutSpacingLevelMeter, 525);
                compressorMeter.Visible = true;
            }

            if (levelMeterATicks == null)
            {
                levelMeterATicks = new DUIPicture();
                // Reads effectorThreshold.maxLevel, so BindingModule must have set
                // effectorThreshold before this runs.
                levelMeterATicks.background = KXLevelMeterImageProvider.GetLevelMeterLeftTicks(effectorThreshold.maxLevel);
                levelMeterATicks.Size = levelMeterATicks.background.Size;
                levelMeterATicks.Location = new Point(LayoutTicksPaddingX, LayoutLevelTicksY);
                levelMeterATicks.Visible = true;
            }

            if (levelMeterBTicks == null)
            {
                levelMeterBTicks = new DUIPicture();
                levelMeterBTicks.background = KXLevelMeterImageProvider.GetLevelMeterRightTicks(effectorThreshold.maxLevel);
                levelMeterBTicks.Size = levelMeterBTicks.background.Size;
                levelMeterBTicks.Location = new Point(this.Width - levelMeterBTicks.Size.Width - 4, LayoutLevelTicksY);
                levelMeterBTicks.Visible = true;
            }

            if (compressorTicks == null)
            {
                compressorTicks = new DUIPicture();
                compressorTicks.background = KXLevelMeterImageProvider.GetLimiterMeterTicks();
                compressorTicks.Size = compressorTicks.background.Size;
                // The x position uses the width of levelMeterBTicks, so this block must stay after
                // levelMeterBTicks is created.
                compressorTicks.Location = new Point(this.Width - levelMeterBTicks.Size.Width - 4, LayoutLimiterTicksY);
                compressorTicks.Visible = true;
            }

            AddDuiControl(channelALevelMeter);
            AddDuiControl(channelBLevelMeter);
            AddDuiControl(compressorMeter);
            AddDuiControl(levelMeterATicks);
            AddDuiControl(levelMeterBTicks);
            AddDuiControl(compressorTicks);
        }

        /// <summary>
        /// micCompressor is the linear value that DynamicValueIndicator negates into a positive dB
        /// figure on the 0 to 12 scale.
        /// </summary>
        public void UpdateStatus(double micInputALevel, double micInputBLevel, double micCompressor)
        {
            // The returned rectangle is empty when neither level meter needs repainting.
            Rectangle invalRect = dualLinearLevelIndicator.UpdateStatus(channelALevelMeter, micInputALevel, channelBLevelMeter, micInputBLevel);

            if (compIndicator.UpdateStatus(compressorMeter, micCompressor))
            {
                // An empty System.Drawing rectangle sits at the origin, and a union with it would
                // stretch the result out to (0, 0). The empty case is therefore replaced rather
                // than merged.
                if (invalRect.IsEmpty)
                {
                    invalRect = compressorMeter.ClientRectangle;
                }
                else
                {
                    invalRect = Rectangle.Union(invalRect, compressorMeter.ClientRectangle);
                }
            }

            if (!invalRect.IsEmpty)
            {
                // Invalidate marks only the changed area, and Update then paints it at once
                // instead of waiting for the next paint message.
                this.Invalidate(invalRect);
                this.Update();
            }
        }

        public override void DoLevelFreeFall()
        {
            // The meters are null until OnInitDuiControls has run, so a fall tick arriving before
            // that does nothing.
            if (channelALevelMeter == null || channelBLevelMeter == null) { return; }

            Rectangle invalRect = dualLinearLevelIndicator.DoLevelFreeFall(channelALevelMeter, channelBLevelMeter);

            if (compIndicator.DoValueFreeFall(compressorMeter))
            {
                if (invalRect.IsEmpty)
                {
                    invalRect = compressorMeter.ClientRectangle;
                }
                else
                {
                    invalRect = Rectangle.Union(invalRect, compressorMeter.ClientRectangle);
                }
            }

            if (!invalRect.IsEmpty)
            {
                this.Invalidate(invalRect);
                this.Update();
            }
        }

        /// <summary>
        /// Does nothing before BindingModule sets effectorThreshold. The provider caches tick
        /// images per maxLevel, so repeated calls only look them up after the first build.
        /// </summary>
        public override void UpdateEffectorModel()
        {
            if (effectorThreshold == null) { return; }

            if (levelMeterATicks != null)
            {
                levelMeterATicks.background = KXLevelMeterImageProvider.GetLevelMeterLeftTicks(effectorThreshold.maxLevel);
            }
            if (levelMeterBTicks != null)
            {
                levelMeterBTicks.background = KXLevelMeterImageProvider.GetLevelMeterRightTicks(effectorThreshold.maxLevel);
            }
        }
    }
}
