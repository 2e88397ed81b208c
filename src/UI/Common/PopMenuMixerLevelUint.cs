/*
 * Shows a two-item context menu at the mouse pointer for choosing the unit of mixer levels, "dB"
 * or "%". Show ticks the item that matches config.mixerLevelUnit, labels both items from one
 * localized template and opens the menu. A click runs through one shared handler to
 * UpdateMixerLevelUint, which stores the choice through Config and posts MixerLevelUnitChangedArgs
 * on the event bus only when that call returns true.
 */
using GARDENIA.Core;
using GARDENIA.Misc;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GARDENIA.UI.Common
{
    public class PopMenuMixerLevelUint
    {
        #region Variable

        /// <summary>
        /// Static, so every instance reads and writes the same Config object.
        /// </summary>
        private static Config config = Config.GetInstance();

        private ContextMenuStrip contextMenuStripMixerLevelUint;
        private ToolStripMenuItem tsmiMixerLevelUnitIn_dB;
        private ToolStripMenuItem tsmiMixerLevelUnitIn_Percentage;

        private const string MixerLevelUnitIndB = "dB";
        private const string MixerLevelUnitInPercentage = "%";

        private EventBus eventBus;
        /// <summary>
        /// Read from Config.GetInstance() once, when the object is built, and used again on every
        /// Show.
        /// </summary>
        private Localization localization = Config.GetInstance().localization;

        #endregion


        #region Constructor

        public PopMenuMixerLevelUint(System.ComponentModel.IContainer container)
        {
            // Passing the container adds the strip to it, so the strip is disposed together with
            // that container.
            this.contextMenuStripMixerLevelUint = new ContextMenuStrip(container);

            this.tsmiMixerLevelUnitIn_dB = new ToolStripMenuItem();
            this.tsmiMixerLevelUnitIn_Percentage = new ToolStripMenuItem();

            this.contextMenuStripMixerLevelUint.Items.AddRange(new ToolStripItem[]
            {
                this.tsmiMixerLevelUnitIn_dB,
                this.tsmiMixerLevelUnitIn_Percentage
            });
            this.contextMenuStripMixerLevelUint.Size = new Size(184, 48);

            this.tsmiMixerLevelUnitIn_dB.Size = new Size(183, 22);
            // Both items share one Click handler, which tells them apart by sender.
            this.tsmiMixerLevelUnitIn_dB.Click += new EventHandler(tsmiMixerLevelUnit_Click);

            this.tsmiMixerLevelUnitIn_Percentage.Size = new Size(183, 22);
            this.tsmiMixerLevelUnitIn_Percentage.Click += new EventHandler(tsmiMixerLevelUnit_Click);
        }

        #endregion


        #region EventBus

        /// <summary>
        /// Until this is called the bus is null: a click still changes Config but notifies no one.
        /// A later call replaces the bus.
        /// </summary>
        public void BindingEventBus(EventBus eventBus_)
        {
            this.eventBus = eventBus_;
        }

        #endregion


        #region Function

        public void Show()
        {
            switch (config.mixerLevelUnit)
            {
                case MixerLevelUnit.IndB:
                    this.tsmiMixerLevelUnitIn_dB.Checked = true;
                    this.tsmiMixerLevelUnitIn_Percentage.Checked = false;
                    break;

                case MixerLevelUnit.InPercentage:
                    this.tsmiMixerLevelUnitIn_dB.Checked = false;
                    this.tsmiMixerLevelUnitIn_Percentage.Checked = true;
                    break;

                // A unit value that matches neither case leaves the menu closed and its labels
                // unchanged.
                default:
                    return;
            }

            // The labels are rebuilt on every Show: string.Format puts the unit text into the
            // template's first placeholder.
            this.tsmiMixerLevelUnitIn_dB.Text = string.Format(localization["popMenu.mixerLevelUnit"], MixerLevelUnitIndB);
            this.tsmiMixerLevelUnitIn_Percentage.Text = string.Format(localization["popMenu.mixerLevelUnit"], MixerLevelUnitInPercentage);

            // Control.MousePosition is in screen coordinates, which this Show overload expects.
            contextMenuStripMixerLevelUint.Show(Control.MousePosition);
        }

        private void tsmiMixerLevelUnit_Click(object sender, EventArgs e)
        {
            if (sender.Equals(this.tsmiMixerLevelUnitIn_dB))
            {
                UpdateMixerLevelUint(MixerLevelUnit.IndB);
                return;
            }

            if (sender.Equals(this.tsmiMixerLevelUnitIn_Percentage))
            {
                UpdateMixerLevelUint(MixerLevelUnit.InPercentage);
                return;
            }
        }

        private void UpdateMixerLevelUint(MixerLevelUnit mixerLevelUnit)
        {
            // When SetMixerLevelUnit returns false, the update ends without an event.
            if (config.SetMixerLevelUnit(mixerLevelUnit))
            {
                if (this.eventBus != null)
                {
                    this.eventBus.NotifyObeserver(new MixerLevelUnitChangedArgs());
                }
            }
        }

        #endregion
    }
}
