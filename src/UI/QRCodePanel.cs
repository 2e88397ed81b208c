/*
 * Shows a QR code image above a caption with a close button, and turns every click on the panel,
 * the picture, the caption or the close button into one PanelClick event. Text and QRCodeImage
 * read and write the caption and the picture box background directly.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GARDENIA.UI
{
	public partial class QRCodePanel : UserControl
	{
		public QRCodePanel()
		{
			this.InitializeComponent();
			InitFont();

			MouseClick += Panel_MouseClick;
			pictureBox.MouseClick += Panel_MouseClick;
			lblScanQRCode.MouseClick += Panel_MouseClick;
		}

		/// <summary>
		/// Maps to the caption label rather than the control's own text.
		/// </summary>
		public override string Text
		{
			get
			{
				return lblScanQRCode.Text;
			}
			set
			{
				lblScanQRCode.Text = value;
			}
		}

		private void InitFont()
		{
			this.lblScanQRCode.Font = FontHelper.CreateFont10();
		}

		public Image QRCodeImage
		{
			get
			{
				return pictureBox.BackgroundImage;
			}
			set
			{
				pictureBox.BackgroundImage = value;
			}
		}

		#region PanelClick event handler
		public event EventHandler<EventArgs> PanelClick = null;

		private void Panel_MouseClick(object sender, MouseEventArgs e)
		{
			PanelClickedHandler();
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			PanelClickedHandler();
		}

		private void PanelClickedHandler()
		{
			if (PanelClick != null)
			{
				PanelClick(this, EventArgs.Empty);
			}
		}
		#endregion
	}
}
