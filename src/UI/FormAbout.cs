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
            this.Text = Config.GetInstance().localization["formAbout"];
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ClientSize = new Size(320, 100);

            Label lblName = new Label();
            lblName.Text = "CyleLin Audio DSP " + VersionHelper.GetVersion();
            lblName.Dock = DockStyle.Fill;
            lblName.TextAlign = ContentAlignment.MiddleCenter;
            this.Controls.Add(lblName);
        }
    }
}
