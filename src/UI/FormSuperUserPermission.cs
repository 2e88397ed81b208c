/*
 * Lets the user switch the controller's super-user mode on or off. With the mode off, the dialog
 * shows a request code hashed from the machine ID and the current time. The user types a
 * permission code, and the grant button is enabled only once both codes have the same length. On
 * click, the typed code is checked against the MD5 of a constant prefix plus the request code.
 * With the mode on, the same button switches it off, and ShowDialog reports the resulting mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using GARDENIA.Properties;
using System.Security.Cryptography;

namespace GARDENIA.UI
{
	public partial class FormSuperUserPermission : Form
	{
		/// <summary>
		/// Prefixed to the request code before hashing in CheckPermissionCode.
		/// </summary>
		const string mengAudio = "<PERMISSION_SALT_PLACEHOLDER>";
		MController mController;

		public FormSuperUserPermission(MController mController_)
		{
			InitializeComponent();
			title.BindingForm(this);
			mController = mController_;
			this.Text = "超级用户权限";

			this.txtPermissionCode.Enabled = !mController.isSuperUserMode;
			if (mController.isSuperUserMode)
			{
				this.txtRequestCode.Enabled = false;
				this.btnPermission.Text = "取消授权";
			}
			else
			{
				this.btnPermission.Text = "请求授权";
				this.btnPermission.Enabled = false;
				// Regenerated on every opening because the time bytes change, so a permission code
				// matches only this dialog's request code.
				this.txtRequestCode.Text = GenMachineCode();
			}
		}

		/// <summary>
		/// Also sets the custom title bar's caption, since the form has no native border.
		/// </summary>
		public new string Text
		{
			set
			{
				base.Text = value;
				title.Text = value;
			}
			get
			{
				return base.Text;
			}
		}

		public new bool ShowDialog()
		{
			base.ShowDialog();
			// True only if super-user mode is on when the modal loop ends.
			return mController.isSuperUserMode;
		}

		private void btn_Click(object sender, EventArgs e)
		{
			if (sender.Equals(this.btnPermission))
			{
				if (mController.isSuperUserMode)
				{
					mController.isSuperUserMode = false;
					this.Close();
				}
				else
				{
					if (this.CheckPermissionCode())
					{
						mController.isSuperUserMode = true;
						this.Close();
					}
					else
						gtMessageBox.ShowMessage(this, "授权码验证错误!", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				return ;
			}
			else if (sender.Equals(this.btnClose))
			{
				this.Close();
				return ;
			}
		}

		public bool CheckPermissionCode()
		{
			string request_code = txtRequestCode.Text;
			if (string.IsNullOrEmpty(request_code))
			{
				return false;
			}
			string permission = Core.Utils.ByteArrayToHexStr(Tools.HashHelper.MD5(Encoding.UTF8.GetBytes(mengAudio + request_code)), string.Empty);

			// Plain string equality, so the match is exact and case-sensitive.
			return txtPermissionCode.Text == permission;
		}

		public static string GenMachineCode()
		{
			List<byte> list = new List<byte>(Tools.MachineIDHelper.Value);
			// ToBinary packs the ticks and the DateTime kind into 8 bytes, which are appended
			// after the machine ID bytes.
			long now = DateTime.Now.ToBinary();
			list.AddRange(BitConverter.GetBytes(now));
			return Core.Utils.ByteArrayToHexStr(Tools.HashHelper.MD5(list.ToArray()), string.Empty);
		}

		private void txtPermissionCode_TextChanged(object sender, EventArgs e)
		{
			if (!mController.isSuperUserMode)
			{
				// Checks length only, such as 32 typed characters against a 32-character request
				// code. The content is checked on click.
				btnPermission.Enabled = txtPermissionCode.TextLength == txtRequestCode.TextLength;
			}
		}
	}
}
