using System;
using System.Windows.Forms;
using GARDENIA.Common;
using GARDENIA.Core;
using GARDENIA.Misc;

namespace GARDENIA.UI
{
    /// <summary>
    /// Device-mode operations (call, save, encrypt) in a dialog: it hosts a DeviceModePanel bound to
    /// the current system module.
    /// </summary>
    public class FormModeOperation : Form
    {
        private DeviceModePanel panelDeviceMode = new DeviceModePanel();

        public FormModeOperation()
        {
            this.Text = Config.GetInstance().localization["panelSystem.deviceModeMgt"];
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.BackColor = panelDeviceMode.BackColor;
            this.ClientSize = panelDeviceMode.Size;
            panelDeviceMode.Dock = DockStyle.Fill;
            this.Controls.Add(panelDeviceMode);
        }

        public void Binding(MController mController, SystemModuleBase system, EventBus eventBus)
        {
            panelDeviceMode.Binding(mController, system, eventBus);
            panelDeviceMode.UpdateDisplayLanguage();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Unhooks the panel from the buses it was bound to.
            panelDeviceMode.Close();
            base.OnFormClosed(e);
        }
    }
}
