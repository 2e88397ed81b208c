using System;
using System.Drawing;
using System.Windows.Forms;

namespace GARDENIA.UI
{
    /// <summary>
    /// A borderless modal cover; the caller places it over the owner's bounds. Esc or a click
    /// closes it.
    /// </summary>
    public class FormMask : Form
    {
        public FormMask()
        {
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.Manual;
            this.ShowInTaskbar = false;
            this.BackColor = Color.Black;
            // Lets about a quarter of the owner show through, as MaskLayer's default alpha does.
            this.Opacity = 0.75;

            MaskLayer maskLayer = new MaskLayer();
            maskLayer.BackColor = Color.Black;
            maskLayer.Dock = DockStyle.Fill;
            maskLayer.Click += new EventHandler(maskLayer_Click);
            this.Controls.Add(maskLayer);
        }

        private void maskLayer_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                this.Close();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
