using System;
using System.Drawing;
using System.Windows.Forms;
using GARDENIA.UI.Controls;

namespace GARDENIA.UI
{
    // A rounded panel (MContainerControl) with its title centred in a band of titleHeight at the top.
    public class gtUserControl : MContainerControl
    {
        public gtUserControl()
        {
            TextAlignment = ContentAlignment.MiddleCenter;
            titleHeight = 20;
        }

        public Color FillColor
        {
            get { return fillColor; }
            set { fillColor = value; Invalidate(); }
        }

        public Color RectColor
        {
            get { return BorderColor; }
            set { BorderColor = value; Invalidate(); }
        }

        public bool ShowRect
        {
            get { return ShowBorder; }
            set { ShowBorder = value; }
        }

        public string title
        {
            get { return Text; }
            set { Text = value ?? string.Empty; Invalidate(); }
        }

        public int titleHeight { get; set; }

        protected override void PaintBackground(Graphics g)
        {
            TextPadding = new Padding(0, 0, 0, Math.Max(0, Height - titleHeight));
            base.PaintBackground(g);
        }
    }

    public class gtPanel : gtUserControl
    {
    }

    public class PanelWithTitle : gtPanel
    {
    }

    public class gtFlowLayoutPanel : FlowLayoutPanel
    {
    }
}
