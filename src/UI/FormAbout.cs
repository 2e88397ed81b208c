/*
 * Shows a fixed-size About dialog with the program name, the version from VersionHelper and one
 * localized OK button. Closing is left to the button's DialogResult.
 */
using System.Drawing;
using System.Windows.Forms;
using GARDENIA.Misc;
using GARDENIA.Tools;

namespace GARDENIA.UI
{
    /// <summary>
    /// Shows the program name and its version.
    /// </summary>
    public class FormAbout : Form
    {
        public FormAbout()
        {
            Localization localization = Config.GetInstance().localization;
            this.Text = localization["formAbout"];
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ClientSize = new Size(320, 120);

            Label lblName = new Label();
            lblName.Text = "CyleLin Audio DSP " + VersionHelper.GetVersion();
            lblName.Bounds = new Rectangle(0, 0, this.ClientSize.Width, 72);
            lblName.TextAlign = ContentAlignment.MiddleCenter;
            this.Controls.Add(lblName);

            Button btnOK = new Button();
            btnOK.Text = localization["ok"];
            // The button is centred horizontally and sits 40 px above the bottom: (320 - 120) / 2
            // = 100 and 120 - 40 = 80, so it falls below the 72 px name label.
            btnOK.Bounds = new Rectangle((this.ClientSize.Width - 120) / 2, this.ClientSize.Height - 40, 120, 28);
            btnOK.DialogResult = DialogResult.OK;
            this.Controls.Add(btnOK);
            // Enter and Esc both press the same button, so either key closes the dialog with
            // DialogResult.OK.
            this.AcceptButton = btnOK;
            this.CancelButton = btnOK;
        }
    }
}
