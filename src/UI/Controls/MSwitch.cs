/*
 * Paints a checkbox as a switch: a rounded track of _switchSize (48x29) at the top-left, filled
 * with the state color from FillColor. A round knob drawn in TextColor sits at the left end when
 * unchecked and the right end when checked, and the text goes to the right of the track. Clicking
 * toggles through MCheckBox; the constructor resizes the control and replaces the fill defaults
 * with grays and greens.
 */
using GARDENIA.UI.Utility;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace GARDENIA.UI.Controls
{
    /// <summary>
    /// Windowのスイッチ風UIをもったチェックボックス
    /// <para>64bitMSパッチでも鬱陶しくなるまでアニメーションを見せたがるwin10への嫌悪感からアニメーション機能は実装しない</para>
    /// </summary>
    public class MSwitch : MCheckBox
    {
        private static readonly Size DefSwitchSize = new Size(48, 29);
        private static readonly Size DefSize = new Size(128, 29);
        private const int DefHeight = 29;
        private const int btnPadding = 3;
        private const int textMargin = 4;//BtnSizeの内間に来るテキストの幅
        

        /// <summary>文字を囲む四角</summary>
        public override Rectangle TextRectangle 
        {
            get
            {
                // With the default 128x29 size this gives x 52, y 0, width 80, height 28, so the
                // text starts 4 px past the track.
                return new Rectangle(new Point(_switchSize.Width + textMargin, 0), new Size(Width - _switchSize.Width, Height - 1));
            }
        }

        private Size _switchSize = DefSwitchSize;

        /// <summary>
        /// チェックボックススイッチのコンストラクタ
        /// </summary>
        public MSwitch()
            : base()
        {
            Size = DefSize;
            // Radius equals the full height of 29 for the track path.
            Radius = DefHeight;
            ShowText = true;

            // Only fills change here; border and text colors keep the MStatefulButton defaults,
            // and TextColor also colors the knob.
            UncheckedDisbaledFillColor = Color.FromArgb(64, 64, 64);
            UncheckedHoverFillColor = Color.FromArgb(128, 128, 128);
            UncheckedNormalFillColor = Color.FromArgb(96, 96, 96);
            UncheckedPressedFillColor = Color.FromArgb(80, 80, 80);


            CheckedDisbaledFillColor = Color.FromArgb(6, 162, 78);
            CheckedHoverFillColor = Color.FromArgb(107, 213, 106);
            CheckedNormalFillColor = Color.FromArgb(7, 193, 96);
            CheckedPressedFillColor = Color.FromArgb(6, 175, 87);

        }

        /// <summary>
        /// ボタンの中心点
        /// </summary>
        private Point btnCenter
        {
            get
            {
                // (29 - 1) / 2 = 14 with the default track height.
                int diameter = (_switchSize.Height - 1) / 2;

                if (_isChecked)
                {
                    // Checked: the center is (48 - 1 - 14, 14) = (33, 14), toward the right end of
                    // the track.
                    return new Point(_switchSize.Width - 1 - diameter, diameter);
                }
                else
                {
                    // Unchecked: the center is (14, 14), at the left end.
                    return new Point(diameter, diameter);
                }
            }
        }

        /// <summary>
        /// 描画処理
        /// </summary>
        /// <param name="g"></param>
        protected override void PaintBackground(Graphics g)
        {
            if (Visible)
            {
                // The track uses _switchSize rather than the control bounds, so the text area to
                // its right stays unfilled.
                GraphicsPath path = RoundRectangle.CreateRoundedRectPath(new Rectangle(new Point(0, 0), _switchSize), _radius);

                GDIHelper.FillPath(g, FillColor, path, true);

                // The path is released right after filling.
                path.Dispose();
            }
        }

        /// <summary>
        /// 描画処理
        /// </summary>
        /// <param name="g"></param>
        protected override void PaintForeground(Graphics g)
        {
            if (Visible)
            {
                GDIHelper.SetHighQuality(g);

                // 14 - 3 = 11 with the defaults, giving a 22x22 knob rectangle built from
                // btnCenter.
                int innerDiaameter = (_switchSize.Height - 1) / 2 - btnPadding;

                using (Brush btnBrush = new SolidBrush(TextColor))
                {
                    Rectangle btnRect = RectangleHelper.CreateRectangle(btnCenter, new Size(innerDiaameter * 2, innerDiaameter * 2));
                    g.FillEllipse(btnBrush, btnRect);
                }

                // Text is drawn only when ShowText is on and Text is non-empty; it is vertically
                // centered in TextRectangle, in the same state color as the knob.
                if (_showText && !String.IsNullOrEmpty(Text))
                {
                    TextRenderer.DrawText(g, Text, Font, TextRectangle, TextColor, TextFormatFlags.VerticalCenter);
                }

            }
        }
    }
}
