using System.Drawing;
using System.Windows.Forms;
using GARDENIA.Misc;

namespace GARDENIA.UI
{
    // The Connect/Disconnect button: shows the connect* images, or the disconnect* ones once connected.
    public class ConnectButton : gtButton
    {
        private bool _isConnected;

        public Image connectNormal { get; set; }
        public Image connectHover { get; set; }
        public Image connectPressed { get; set; }
        public Image connectDisabled { get; set; }
        public Image disconnectNormal { get; set; }
        public Image disconnectHover { get; set; }

        public bool isConnected
        {
            get { return _isConnected; }
            set { _isConnected = value; Invalidate(); }
        }

        public void UpdateEnabled(bool enabled)
        {
            Enabled = enabled;
            UpdateDisplay();
        }

        public void UpdateDisplayLanguage()
        {
            Text = Config.GetInstance().localization[_isConnected ? "buttonConnection.disconnect" : "buttonConnection.connect"];
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            backNormal = _isConnected ? disconnectNormal : connectNormal;
            backHover = _isConnected ? disconnectHover : connectHover;
            backPressed = _isConnected ? disconnectHover : connectPressed;
            backDisabled = connectDisabled;
            base.OnPaint(pe);
        }
    }
}
