using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GARDENIA.Core;

namespace GARDENIA.UI
{
    /// <summary>
    /// Old, new and confirmed password boxes. A new password is passed on through PasswordUpdatedArgs
    /// only when the old one matches, the new one has the current length in digits, the two new
    /// entries agree and the user confirms.
    /// </summary>
    public class ChangePasswordPanel : gtUserControl
    {
        private static readonly Misc.Localization localization = Misc.Config.GetInstance().localization;

        private string password = string.Empty;
        private EventHandler<EventBusArgs> passwordUpdated;

        private readonly gtLabel lblOld = new gtLabel();
        private readonly gtLabel lblNew = new gtLabel();
        private readonly gtLabel lblConfirm = new gtLabel();
        private readonly TextBox txtOld = new TextBox();
        private readonly TextBox txtNew = new TextBox();
        private readonly TextBox txtConfirm = new TextBox();
        private readonly Button btnOK = new Button();

        /// <summary>
        /// Question asked before the new password is passed on.
        /// </summary>
        public string changePasswordTips { get; set; }

        /// <summary>
        /// What is typed in the old-password box, read by the super-user check.
        /// </summary>
        public string suPassword
        {
            get { return txtOld.Text; }
        }

        public ChangePasswordPanel()
        {
            gtLabel[] labels = { lblOld, lblNew, lblConfirm };
            TextBox[] boxes = { txtOld, txtNew, txtConfirm };
            for (int i = 0; i < labels.Length; i++)
            {
                labels[i].alignment = gtLabel.AlignMent.Right;
                labels[i].BackColor = Color.Transparent;
                labels[i].Location = new Point(2, 28 + i * 28);
                labels[i].Size = new Size(120, 23);
                boxes[i].Location = new Point(128, 28 + i * 28);
                boxes[i].Size = new Size(96, 23);
                boxes[i].PasswordChar = '*';
                Controls.Add(labels[i]);
                Controls.Add(boxes[i]);
            }
            btnOK.BackColor = SystemPanel.themeColor;
            btnOK.FlatAppearance.BorderSize = 0;
            btnOK.FlatStyle = FlatStyle.Flat;
            btnOK.Location = new Point(178, 114);
            btnOK.Size = new Size(46, 23);
            btnOK.UseVisualStyleBackColor = false;
            btnOK.Click += btnOK_Click;
            Controls.Add(btnOK);
        }

        public void Init(string password_, EventHandler<EventBusArgs> passwordUpdated_)
        {
            passwordUpdated = passwordUpdated_;
            UpdateUIFromData(password_);
        }

        public void UpdateUIFromData(string password_)
        {
            password = password_;
            txtOld.MaxLength = txtNew.MaxLength = txtConfirm.MaxLength = password.Length;
            ResetPanel();
        }

        public void ResetPanel()
        {
            txtOld.Clear();
            txtNew.Clear();
            txtConfirm.Clear();
        }

        public void ClearSuPassword()
        {
            txtOld.Clear();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (txtOld.Text != password || txtConfirm.Text != txtNew.Text)
            {
                gtMessageBox.ShowMessage(FindForm(), localization["panelSystem.passowrd.inputError"], "GARDENIA", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (txtNew.Text.Length != password.Length || !txtNew.Text.All(char.IsDigit))
            {
                gtMessageBox.ShowMessage(FindForm(), localization["panelSystem.passowrd.invalidInput"], "GARDENIA", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (gtMessageBox.ShowMessage(FindForm(), changePasswordTips, "GARDENIA", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return;
            }
            if (passwordUpdated != null)
            {
                passwordUpdated(this, new PasswordUpdatedArgs(txtNew.Text));
            }
            ResetPanel();
        }

        public void UpdateDisplayLanguage()
        {
            lblOld.Text = localization["panelSystem.passowrd.oldPassowrd"];
            lblNew.Text = localization["panelSystem.passowrd.newPassowrd"];
            lblConfirm.Text = localization["panelSystem.passowrd.confirmPassowrd"];
            btnOK.Text = localization["panelSystem.ok"];
            Invalidate();
        }
    }
}
