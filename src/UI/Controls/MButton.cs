/*
 * Gives MButton one colour palette for each visual state, Normal, Hover, Pressed and Disabled,
 * each with a border, fill and text colour. The overridden BorderColor, FillColor and TextColor
 * getters pick a colour from Enabled and from the state that MButtonBase tracks through mouse
 * events, and MButtonBase's paint methods read those getters. So the colour drawn always follows
 * the latest state change without any further bookkeeping.
 */
using GARDENIA.UI.Utility;
using System.Drawing;

namespace GARDENIA.UI.Controls
{
    public class MButton : MButtonBase
    {
        #region Variable

        /// <summary>
        /// The defaults give a grey outline on a dark fill. Hover switches to a bright blue fill,
        /// and Pressed to a darker blue with dimmed text.
        /// </summary>
        protected Color _normalBorderColor = Color.FromArgb(168, 168, 168);
        protected Color _normalFillColor = Color.FromArgb(32, 32, 32);
        protected Color _normalTextColor = Color.FromArgb(224, 224, 224);

        protected Color _hoverBorderColor = Color.FromArgb(192, 192, 192);
        protected Color _hoverFillColor = Color.FromArgb(0, 145, 234);
        protected Color _hoverTextColor = Color.FromArgb(255, 255, 255);

        protected Color _pressedBorderColor = Color.FromArgb(96, 96, 96);
        protected Color _pressedFillColor = Color.FromArgb(0, 96, 168);
        protected Color _pressedTextColor = Color.FromArgb(168, 168, 168);

        /// <summary>
        /// Disabled colours take priority over every mouse state.
        /// </summary>
        protected Color _disabledBorderColor = Color.FromArgb(80, 80, 80);
        protected Color _disabledFillColor = Color.FromArgb(48, 48, 48);
        protected Color _disabledTextColor = Color.FromArgb(128, 128, 128);

        #endregion


        #region Attribute

        /// <summary>
        /// None of these palette setters calls Invalidate, so a new colour shows at the next
        /// repaint.
        /// </summary>
        public Color NormalBorderColor
        {
            get
            {
                return _normalBorderColor;
            }
            set
            {
                _normalBorderColor = value;
            }
        }

        public Color NormalFillColor
        {
            get
            {
                return _normalFillColor;
            }
            set
            {
                _normalFillColor = value;
            }
        }

        public Color NormalTextColor
        {
            get
            {
                return _normalTextColor;
            }
            set
            {
                _normalTextColor = value;
            }
        }

        public Color HoverBorderColor
        {
            get
            {
                return _hoverBorderColor;
            }
            set
            {
                _hoverBorderColor = value;
            }
        }

        public Color HoverFillColor
        {
            get
            {
                return _hoverFillColor;
            }
            set
            {
                _hoverFillColor = value;
            }
        }

        public Color HoverTextColor
        {
            get
            {
                return _hoverTextColor;
            }
            set
            {
                _hoverTextColor = value;
            }
        }

        public Color PressedBorderColor
        {
            get
            {
                return _pressedBorderColor;
            }
            set
            {
                _pressedBorderColor = value;
            }
        }

        public Color PressedFillColor
        {
            get
            {
                return _pressedFillColor;
            }
            set
            {
                _pressedFillColor = value;
            }
        }

        public Color PressedTextColor
        {
            get
            {
                return _pressedTextColor;
            }
            set
            {
                _pressedTextColor = value;
            }
        }

        public Color DisabledBorderColor
        {
            get
            {
                return _disabledBorderColor;
            }
            set
            {
                _disabledBorderColor = value;
            }
        }

        public Color DisabledFillColor
        {
            get
            {
                return _disabledFillColor;
            }
            set
            {
                _disabledFillColor = value;
            }
        }

        public Color DisabledTextColor
        {
            get
            {
                return _disabledTextColor;
            }
            set
            {
                _disabledTextColor = value;
            }
        }

        /// <summary>
        /// Only the getter is overridden. The colour drawn always comes from the palettes, so
        /// change the Normal, Hover, Pressed or Disabled properties to restyle the border.
        /// </summary>
        public override Color BorderColor
        {
            get
            {
                // Enabled is checked before the state, so a disabled button that is pressed still
                // gets the disabled border.
                if (!Enabled)
                {
                    return _disabledBorderColor;
                }

                // For example, with Enabled true and the state Hover, the border is (192,192,192).
                switch (state)
                {
                    case MButtonState.Normal:
                        return _normalBorderColor;

                    case MButtonState.Hover:
                        return _hoverBorderColor;

                    case MButtonState.Pressed:
                        return _pressedBorderColor;

                    // Any state outside the three known ones is drawn with the Normal palette.
                    default:
                        return _normalBorderColor;
                }
            }
        }

        /// <summary>
        /// With Enabled true and the state Pressed, this returns (0,96,168). With Enabled false, it
        /// returns (48,48,48) whatever the state.
        /// </summary>
        public override Color FillColor
        {
            get
            {
                if (!Enabled)
                {
                    return _disabledFillColor;
                }

                switch (state)
                {
                    case MButtonState.Normal:
                        return _normalFillColor;

                    case MButtonState.Hover:
                        return _hoverFillColor;

                    case MButtonState.Pressed:
                        return _pressedFillColor;

                    default:
                        return _normalFillColor;
                }
            }
        }

        /// <summary>
        /// Uses the same order as the other two getters: Disabled first, then the mouse state, then
        /// Normal as the fallback.
        /// </summary>
        public override Color TextColor
        {
            get
            {
                if (!Enabled)
                {
                    return _disabledTextColor;
                }

                switch (state)
                {
                    case MButtonState.Normal:
                        return _normalTextColor;

                    case MButtonState.Hover:
                        return _hoverTextColor;

                    case MButtonState.Pressed:
                        return _pressedTextColor;

                    default:
                        return _normalTextColor;
                }
            }
        }

        #endregion
    }
}
