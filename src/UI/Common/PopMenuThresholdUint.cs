/*
 * Shows a two-item context menu at the mouse pointer for choosing the limiter threshold unit,
 * "dBu" or "V". It follows the same path as the mixer-level menu. Show ticks the item for
 * config.thresholdUnit, labels both items and opens the menu. A click passes the chosen
 * ThresholdUnit to Config.SetThresholdUnit and posts LimiterThresholdUnitChangedArgs, but only
 * when that call returns true and a bus has been bound.
 */
using GARDENIA.Core;
using GARDENIA.Misc;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GARDENIA.UI.Common
{
    public class PopMenuThresholdUint
    {
        #region Variable

        /// <summary>
        /// Shared by all instances, so each menu reads the current threshold unit from one Config
        /// object.
        /// </summary>
        private static Config config = Config.GetInstance();

        private ContextMenuStrip contextMenuStripThresholdUint;
        private ToolStripMenuItem tsmiThresholdUnitIn_dBu;
        private ToolStripMenuItem tsmiThresholdUnitIn_V;
        /// <summary>
        /// The enum value ThresholdUnit.IndB is shown with this "dBu" label.
        /// </summary>
        private const string ThresholdUnitIndBu = "dBu";
        private const string ThresholdUnitInV = "V";


        private EventBus eventBus;
        private Localization localization = Config.GetInstance().localization;

        #endregion


        #region Constructor

        public PopMenuThresholdUint(System.ComponentModel.IContainer container)
        {
            // The container owns the strip and disposes it along with its other components.
            this.contextMenuStripThresholdUint = new ContextMenuStrip(container);

            this.tsmiThresholdUnitIn_dBu = new ToolStripMenuItem();
            this.tsmiThresholdUnitIn_V = new ToolStripMenuItem();

            this.contextMenuStripThresholdUint.Items.AddRange(new ToolStripItem[]
            {
                this.tsmiThresholdUnitIn_dBu,
                this.tsmiThresholdUnitIn_V
            });
            this.contextMenuStripThresholdUint.Size = new Size(184, 48);

            this.tsmiThresholdUnitIn_dBu.Size = new Size(183, 22);
            this.tsmiThresholdUnitIn_dBu.Click += new EventHandler(tsmiThresholdUnit_Click);

            this.tsmiThresholdUnitIn_V.Size = new Size(183, 22);
            this.tsmiThresholdUnitIn_V.Click += new EventHandler(tsmiThresholdUnit_Click);
        }

        #endregion


        #region EventBus

        /// <summary>
        /// Optional. Without a bound bus, a click still stores the new unit but raises no event.
        /// </summary>
        public void BindingEventBus(EventBus eventBus_)
        {
            this.eventBus = eventBus_;
        }

        #endregion


        #region Function

        public void Show()
        {
            switch (config.thresholdUnit)
            {
                case ThresholdUnit.IndB:
                    this.tsmiThresholdUnitIn_dBu.Checked = true;
                    this.tsmiThresholdUnitIn_V.Checked = false;
                    break;

                case ThresholdUnit.InV:
                    this.tsmiThresholdUnitIn_dBu.Checked = false;
                    this.tsmiThresholdUnitIn_V.Checked = true;
                    break;

                // An unrecognized unit returns before any label is set and before the menu opens.
                default:
                    return;
            }
            // Both items use the same "popMenu.thresholdUnit" template and differ only in the unit
            // text put into it.
            this.tsmiThresholdUnitIn_dBu.Text = string.Format(localization["popMenu.thresholdUnit"], ThresholdUnitIndBu);
            this.tsmiThresholdUnitIn_V.Text = string.Format(localization["popMenu.thresholdUnit"], ThresholdUnitInV);

            contextMenuStripThresholdUint.Show(Control.MousePosition);
        }

        private void tsmiThresholdUnit_Click(object sender, EventArgs e)
        {
            // Only the two items are wired to this handler. A sender that is neither one falls
            // through both tests and changes nothing.
            if (sender.Equals(this.tsmiThresholdUnitIn_dBu))
            {
                UpdateThresholdUint(ThresholdUnit.IndB);
                return;
            }

            if (sender.Equals(this.tsmiThresholdUnitIn_V))
            {
                UpdateThresholdUint(ThresholdUnit.InV);
                return;
            }
        }

        private void UpdateThresholdUint(ThresholdUnit thresholdUint)
        {
            // The bool result of SetThresholdUnit decides whether the change event is sent.
            if (config.SetThresholdUnit(thresholdUint))
            {
                if (this.eventBus != null)
                {
                    this.eventBus.NotifyObeserver(new LimiterThresholdUnitChangedArgs());
                }
            }
        }

        #endregion
    }
}
