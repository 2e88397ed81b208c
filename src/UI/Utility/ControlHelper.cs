/*
 * Small drawing helpers: two color-pair types, and a static class that maps a ContentAlignment to
 * TextFormatFlags and hooks a mouse-down handler.
 */
using System.Drawing;
using System.Windows.Forms;

namespace GARDENIA.UI.Utility
{
    /// <summary>
    /// Plain holder of two colors in public mutable fields.
    /// </summary>
    class LinearColor
    {
        public Color First;
        public Color Second;

        public LinearColor(Color color1, Color color2)
        {
            this.First = color1;
            this.Second = color2;
        }
    }

    /// <summary>
    /// Both constructors replace null arrays with empty ones. A default(GradientColor) is built
    /// without a constructor, so its Factors and Positions are null.
    /// </summary>
    public struct GradientColor
    {
        public Color First;
        public Color Second;
        public float[] Factors;
        public float[] Positions;
        public GradientColor(Color color1, Color color2)
            : this(color1, color2, null, null)
        {
        }

        public GradientColor(Color color1, Color color2, float[] factors, float[] positions)
        {
            this.First = color1;
            this.Second = color2;
            this.Factors = factors == null ? new float[0] : factors;
            this.Positions = positions == null ? new float[0] : positions;
        }
    }

    public class ControlHelper
    {
        public const string NA = "0.0";

        #region Appearance and actions

        public static TextFormatFlags GetTextFormatFlags(ContentAlignment alignment,
            bool rightToleft)
        {
            // Every result starts with WordBreak and SingleLine. Left and top need no flag, so
            // TopLeft and any unlisted value add nothing. Example: MiddleRight with rightToleft
            // true gives WordBreak, SingleLine, Right, RightToLeft and VerticalCenter.
            TextFormatFlags flags = TextFormatFlags.WordBreak | TextFormatFlags.SingleLine;
            if (rightToleft)
            {
                flags |= TextFormatFlags.Right | TextFormatFlags.RightToLeft;
            }
            switch (alignment)
            {
                case ContentAlignment.BottomCenter:
                    flags |= TextFormatFlags.HorizontalCenter | TextFormatFlags.Bottom;
                    break;
                case ContentAlignment.BottomLeft:
                    flags |= TextFormatFlags.Bottom;
                    break;
                case ContentAlignment.BottomRight:
                    flags |= TextFormatFlags.Right | TextFormatFlags.Bottom;
                    break;
                case ContentAlignment.MiddleCenter:
                    flags |= TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter;
                    break;
                case ContentAlignment.MiddleLeft:
                    flags |= TextFormatFlags.VerticalCenter;
                    break;
                case ContentAlignment.MiddleRight:
                    flags |= TextFormatFlags.Right | TextFormatFlags.VerticalCenter;
                    break;
                case ContentAlignment.TopRight:
                    flags |= TextFormatFlags.Right;
                    break;
                case ContentAlignment.TopCenter:
                    flags |= TextFormatFlags.HorizontalCenter;
                    break;
                default:
                    break;
            }

            return flags;
        }

        /// <summary>
        /// A null control is ignored. Otherwise every mouse-down on the control calls
        /// Win32.ReleaseCapture.
        /// </summary>
        public static void BindMouseMoveEvent(Control control)
        {
            if (control != null)
            {
                control.MouseDown += (param0, param1) =>
                {
                    Win32.ReleaseCapture();
                };
            }
        }

        #endregion
    }
}
