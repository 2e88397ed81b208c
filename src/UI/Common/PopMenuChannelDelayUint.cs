using GARDENIA.Core;
using GARDENIA.Misc;
using System;
using System.Windows.Forms;

namespace GARDENIA.UI.Common
{
    // Context menu for picking the output delay unit, ms or m; a pick that changes the config is
    // announced on the bound event bus.
    public class PopMenuChannelDelayUint
    {
        private static Config config = Config.GetInstance();

        private ContextMenuStrip contextMenuStripChannelDelayUint;
        private ToolStripMenuItem tsmiChannelDelayUnitIn_ms;
        private ToolStripMenuItem tsmiChannelDelayUnitIn_m;

        private EventBus eventBus;
        private Localization localization = Config.GetInstance().localization;

        public PopMenuChannelDelayUint(System.ComponentModel.IContainer container)
        {
            this.contextMenuStripChannelDelayUint = new ContextMenuStrip(container);
            this.tsmiChannelDelayUnitIn_ms = new ToolStripMenuItem();
            this.tsmiChannelDelayUnitIn_m = new ToolStripMenuItem();
            this.contextMenuStripChannelDelayUint.Items.AddRange(new ToolStripItem[] { this.tsmiChannelDelayUnitIn_ms, this.tsmiChannelDelayUnitIn_m });
            this.tsmiChannelDelayUnitIn_ms.Click += (sender, e) => UpdateChannelDelayUint(ChannelDelayUnit.InMilliseconds);
            this.tsmiChannelDelayUnitIn_m.Click += (sender, e) => UpdateChannelDelayUint(ChannelDelayUnit.InMeter);
        }

        public void BindingEventBus(EventBus eventBus_)
        {
            this.eventBus = eventBus_;
        }

        public void Show()
        {
            this.tsmiChannelDelayUnitIn_ms.Checked = config.channelDelayUnit == ChannelDelayUnit.InMilliseconds;
            this.tsmiChannelDelayUnitIn_m.Checked = config.channelDelayUnit == ChannelDelayUnit.InMeter;
            this.tsmiChannelDelayUnitIn_ms.Text = string.Format(localization["popMenu.channelDelayUnit"], "ms");
            this.tsmiChannelDelayUnitIn_m.Text = string.Format(localization["popMenu.channelDelayUnit"], "m");
            contextMenuStripChannelDelayUint.Show(Control.MousePosition);
        }

        private void UpdateChannelDelayUint(ChannelDelayUnit channelDelayUnit)
        {
            if (config.SetChannelDelayUnit(channelDelayUnit) && this.eventBus != null)
            {
                this.eventBus.NotifyObeserver(new ChannelDelayUnitChangedArgs());
            }
        }
    }
}
