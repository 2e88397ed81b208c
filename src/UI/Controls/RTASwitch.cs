using System.Drawing;
using System.Windows.Forms;

namespace GARDENIA.UI
{
    // The RTA switch: shows the on* or off* images by isOn; clicks do not toggle it, the owner sets isOn.
    public class RTASwitch : gtCheckBox
    {
        private bool _isOn;

        public RTASwitch()
        {
            isAutoCheck = false;
        }

        public Image onNormal { get; set; }
        public Image onHover { get; set; }
        public Image onPressed { get; set; }
        public Image offNormal { get; set; }
        public Image offHover { get; set; }
        public Image offPressed { get; set; }

        public bool isOn
        {
            get { return _isOn; }
            set { _isOn = value; UpdateDisplay(); }
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            backNormal = _isOn ? onNormal : offNormal;
            backHover = _isOn ? onHover : offHover;
            backPressed = _isOn ? onPressed : offPressed;
            base.OnPaint(pe);
        }
    }
}
