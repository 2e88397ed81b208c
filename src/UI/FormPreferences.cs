/*
 * Lets the user pick the device model used at start-up. List item 0 means "use the last connected
 * model", and each later item is one model from AppConfig's supported list. Picking an item writes
 * the matching Config fields at once. The OK button only closes the dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GARDENIA.Misc;

namespace GARDENIA.UI
{
    /// <summary>
    /// Chooses the device model used at start: the last connected one, or a fixed supported model.
    /// Config saves each change at once.
    /// </summary>
    public class FormPreferences : Form
    {
        private Config config = Config.GetInstance();
        private ComboBox cmbDeviceModel = new ComboBox();

        public FormPreferences()
        {
            Localization localization = config.localization;
            this.Text = localization["formPreferences"];
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ClientSize = new Size(460, 96);

            Label lblDeviceModel = new Label();
            lblDeviceModel.Text = localization["formPreferences.deviceModelWhenStarts"];
            lblDeviceModel.Location = new Point(12, 20);
            lblDeviceModel.Size = new Size(200, 23);
            this.Controls.Add(lblDeviceModel);

            // Item 0 stands for the last connected model; the others are the supported models.
            cmbDeviceModel.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbDeviceModel.Location = new Point(220, 17);
            cmbDeviceModel.Size = new Size(228, 23);
            cmbDeviceModel.Items.Add(localization["formPreferences.useLastConnectedDeviceModel"]);
            foreach (string model in AppConfig.GetSupportedDeviceModelList())
            {
                cmbDeviceModel.Items.Add(model);
            }
            // The selection is set before the handler is hooked, so opening the dialog writes
            // nothing. If the saved model is not in the supported list, IndexOf gives -1 and
            // nothing is selected.
            cmbDeviceModel.SelectedIndex = config.useLastConnectedModelWhenStarts ? 0 : cmbDeviceModel.Items.IndexOf(config.defaultDevcieModel);
            cmbDeviceModel.SelectedIndexChanged += new EventHandler(cmbDeviceModel_SelectedIndexChanged);
            this.Controls.Add(cmbDeviceModel);

            // Each choice is already saved; the button (or Enter, or Esc) only closes the dialog.
            Button btnOK = new Button();
            btnOK.Text = localization["ok"];
            btnOK.Bounds = new Rectangle(this.ClientSize.Width - 132, this.ClientSize.Height - 40, 120, 28);
            btnOK.DialogResult = DialogResult.OK;
            this.Controls.Add(btnOK);
            this.AcceptButton = btnOK;
            this.CancelButton = btnOK;
        }

        private void cmbDeviceModel_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A cleared selection (-1) changes nothing.
            if (cmbDeviceModel.SelectedIndex < 0)
            {
                return;
            }
            config.useLastConnectedModelWhenStarts = cmbDeviceModel.SelectedIndex == 0;
            // Choosing item 0 turns on the last-model flag but leaves defaultDevcieModel as it
            // was, so picking a fixed model later starts from fresh.
            if (cmbDeviceModel.SelectedIndex > 0)
            {
                config.defaultDevcieModel = (string)cmbDeviceModel.SelectedItem;
            }
        }
    }
}
