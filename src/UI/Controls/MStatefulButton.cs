/*
 * Button with a persistent checked state, whose border, fill and text colors come from twelve
 * unchecked and twelve checked defaults. The color is chosen by enabled state, pointer state and
 * the checked flag. The BorderColor, FillColor and TextColor overrides read the base class's state
 * field on every call, so each read reflects the current hover, press and enable state. IsChecked
 * changes the flag, calls UpdateUI and then raises CheckedChanged, while IsCheckedInit changes the
 * flag and redraws without raising anything. The class itself never toggles on click; MCheckBox
 * reads _isAutoCheck to do that.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GARDENIA.UI.Controls
{
    /// <summary>
    /// 二段型（復帰への機能を持った）ボタン
    /// </summary>
    [ToolboxItem(true)]
    [DefaultEvent("CheckedChanged")]
    public class MStatefulButton : MButtonBase
    {
        #region フィールド

        /// <summary>自動動作フラグ
        /// <para>ボタンクリック動作によりIsCheckedを自動で反転させるか</para>
        /// </summary>
        protected bool _isAutoCheck = true;

        /// <summary>続行状態フラグ</summary>
        protected bool _isChecked = false;

        #region 未選択時の各状態の描画色

        /// <summary>通常境界線色</summary>
        private Color _uncheckedNormalBorderColor = Color.FromArgb(168, 168, 168);
        /// <summary>通常塗りつぶし色</summary>
        private Color _uncheckedNormalFillColor = Color.FromArgb(32, 32, 32);
        /// <summary>通常文字色</summary>
        private Color _uncheckedNormalTextColor = Color.FromArgb(224, 224, 224);

        /// <summary>重なっているときの境界線色</summary>
        private Color _uncheckedHoverBorderColor = Color.FromArgb(192, 192, 192);
        /// <summary>重なっているときの塗りつぶし色</summary>
        private Color _uncheckedHoverFillColor = Color.FromArgb(64, 64, 64);
        /// <summary>重なっているときの文字色</summary>
        private Color _uncheckedHoverTextColor = Color.FromArgb(255, 255, 255);

        /// <summary>押下中の境界線色</summary>
        private Color _uncheckedPressedBorderColor = Color.FromArgb(96, 96, 96);
        /// <summary>押下中の塗りつぶし色</summary>
        private Color _uncheckedPressedFillColor = Color.FromArgb(16, 16, 16);
        /// <summary>押下中の文字色</summary>
        private Color _uncheckedPressedTextColor = Color.FromArgb(168, 168, 168);

        /// <summary>無効中の境界線色</summary>
        private Color _uncheckedDisbaledBorderColor = Color.FromArgb(80, 80, 80);
        /// <summary>無効中の塗りつぶし色</summary>
        private Color _uncheckedDisbaledFillColor = Color.FromArgb(48, 48, 48);
        /// <summary>無効中の文字色</summary>
        private Color _uncheckedDisbaledTextColor = Color.FromArgb(128, 128, 128);

        #endregion 未選択時の各状態の描画色

        #region 選択時の各状態の描画色

        /// <summary>通常境界線色</summary>
        private Color _checkedNormalBorderColor = Color.FromArgb(168, 168, 168);
        /// <summary>通常塗りつぶし色</summary>
        private Color _checkedNormalFillColor = Color.FromArgb(2, 119, 189);
        /// <summary>通常文字色</summary>
        private Color _checkedNormalTextColor = Color.FromArgb(224, 224, 224);

        /// <summary>重なっているときの境界線色</summary>
        private Color _checkedHoverBorderColor = Color.FromArgb(192, 192, 192);
        /// <summary>重なっているときの塗りつぶし色</summary>
        private Color _checkedHoverFillColor = Color.FromArgb(0, 145, 234);
        /// <summary>重なっているときの文字色</summary>
        private Color _checkedHoverTextColor = Color.FromArgb(255, 255, 255);

        /// <summary>押下中の境界線色</summary>
        private Color _checkedPressedBorderColor = Color.FromArgb(96, 96, 96);
        /// <summary>押下中の塗りつぶし色</summary>
        private Color _checkedPressedFillColor = Color.FromArgb(0, 96, 168);
        /// <summary>押下中の文字色</summary>
        private Color _checkedPressedTextColor = Color.FromArgb(168, 168, 168);

        /// <summary>無効中の境界線色</summary>
        private Color _checkedDisbaledBorderColor = Color.FromArgb(80, 80, 80);
        /// <summary>無効中の塗りつぶし色</summary>
        private Color _checkedDisbaledFillColor = Color.FromArgb(1, 87, 155);
        /// <summary>無効中の文字色</summary>
        private Color _checkedDisbaledTextColor = Color.FromArgb(128, 128, 128);

        #endregion 選択時の各状態の描画色

        /// <summary>チェック状態が反転したときの処理</summary>
        private EventHandler cc;

        #endregion フィールド

        #region イベント

        /// <summary>ステータスが変化したイベントハンドラ</summary>
        public event EventHandler CheckedChanged
        {
            // Lock-free add: read the current list, combine the new handler with it, and publish
            // the result only if cc still holds the list that was read.
            add
            {
                // Snapshot of the list this attempt is built from.
                EventHandler eh = cc;
                EventHandler newEh;
                do
                {
                    // newEh remembers the snapshot so the loop can tell whether the exchange
                    // succeeded.
                    newEh = eh;
                    // Delegate.Combine builds a new invocation list and leaves the old one
                    // unaltered, so code already holding the old list is unaffected.
                    EventHandler handler = (EventHandler)System.Delegate.Combine(eh, value);
                    // CompareExchange returns whatever cc held just before the call; if another
                    // thread replaced cc in between, that value differs from newEh and the loop
                    // retries on the newer list, so no concurrent subscription is lost.
                    eh = System.Threading.Interlocked.CompareExchange<EventHandler>(ref cc, handler, eh);
                } while ((object)eh != (object)newEh);
            }
            // Same retry loop for removal; Delegate.Remove returns the list unchanged when value
            // is not subscribed, and null once the last handler is removed.
            remove
            {
                // Starts from the current list, as in add.
                EventHandler eh = cc;
                EventHandler newEh;
                do
                {
                    newEh = eh;
                    EventHandler handler = (EventHandler)System.Delegate.Remove(eh, value);
                    eh = System.Threading.Interlocked.CompareExchange<EventHandler>(ref cc, handler, eh);
                } while ((object)eh != (object)newEh);
            }
        }

        #endregion イベント

        #region プロパティ

        /// <summary>自動動作フラグ
        /// <para>ボタンクリック動作によりIsCheckedを自動で反転させるか</para>
        /// </summary>
        public bool isAutoCheck
        {
            // Read by MCheckBox.OnMouseClick; it is true by default, so clicks toggle unless this
            // is cleared.
            get { return _isAutoCheck; }
            // Turning it off leaves IsChecked under code control, through IsChecked or
            // IsCheckedInit.
            set { _isAutoCheck = value; }
        }

        #region 未選択時の各状態の描画色

        /// <summary>通常時の境界線色</summary>
        public Color UncheckedNormalBorderColor
        {
            // Used when unchecked, enabled, and neither hovered nor pressed; also used for any
            // state value the getters do not name.
            get { return _uncheckedNormalBorderColor; }
            // None of the color setters repaint; a change shows the next time the control is
            // drawn.
            set { _uncheckedNormalBorderColor = value; }
        }

        /// <summary>通常時の塗りつぶし色</summary>
        public Color UncheckedNormalFillColor
        {
            // Default (32,32,32); the hover fill (64,64,64) is lighter and the pressed fill
            // (16,16,16) darker.
            get { return _uncheckedNormalFillColor; }
            set { _uncheckedNormalFillColor = value; }
        }

        /// <summary>通常時の文字色</summary>
        public Color UncheckedNormalTextColor
        {
            // Unchecked and checked text colors share the same defaults.
            get { return _uncheckedNormalTextColor; }
            set { _uncheckedNormalTextColor = value; }
        }

        /// <summary>重なっているときの境界線色</summary>
        public Color UncheckedHoverBorderColor
        {
            // Returned for MButtonState.Hover when enabled and unchecked.
            get { return _uncheckedHoverBorderColor; }
            set { _uncheckedHoverBorderColor = value; }
        }

        /// <summary>重なっているときの塗りつぶし色</summary>
        public Color UncheckedHoverFillColor
        {
            get { return _uncheckedHoverFillColor; }
            set { _uncheckedHoverFillColor = value; }
        }

        /// <summary>重なっているときの文字色</summary>
        public Color UncheckedHoverTextColor
        {
            get { return _uncheckedHoverTextColor; }
            set { _uncheckedHoverTextColor = value; }
        }

        /// <summary>押下中の境界線色</summary>
        public Color UncheckedPressedBorderColor
        {
            // Returned for MButtonState.Pressed when enabled and unchecked.
            get { return _uncheckedPressedBorderColor; }
            set { _uncheckedPressedBorderColor = value; }
        }

        /// <summary>押下中の塗りつぶし色</summary>
        public Color UncheckedPressedFillColor
        {
            get { return _uncheckedPressedFillColor; }
            set { _uncheckedPressedFillColor = value; }
        }

        /// <summary>押下中の文字色</summary>
        public Color UncheckedPressedTextColor
        {
            get { return _uncheckedPressedTextColor; }
            set { _uncheckedPressedTextColor = value; }
        }

        /// <summary>無効中の境界線色</summary>
        public Color UncheckedDisbaledBorderColor
        {
            // A disabled button uses this regardless of hover or press state.
            get { return _uncheckedDisbaledBorderColor; }
            set { _uncheckedDisbaledBorderColor = value; }
        }

        /// <summary>無効中の塗りつぶし色</summary>
        public Color UncheckedDisbaledFillColor
        {
            get { return _uncheckedDisbaledFillColor; }
            set { _uncheckedDisbaledFillColor = value; }
        }

        /// <summary>無効中の文字色</summary>
        public Color UncheckedDisbaledTextColor
        {
            get { return _uncheckedDisbaledTextColor; }
            set { _uncheckedDisbaledTextColor = value; }
        }

        #endregion 未選択時の各状態の描画色

        #region 選択時の各状態の描画色

        /// <summary>通常時の境界線色</summary>
        public Color CheckedNormalBorderColor
        {
            // The checked counterparts follow the same rules as the unchecked colors above, with
            // blue default fills instead of dark gray.
            get { return _checkedNormalBorderColor; }
            set { _checkedNormalBorderColor = value; }
        }

        /// <summary>通常時の塗りつぶし色</summary>
        public Color CheckedNormalFillColor
        {
            // Default (2,119,189); MSwitch replaces the checked fill defaults in its constructor.
            get { return _checkedNormalFillColor; }
            set { _checkedNormalFillColor = value; }
        }

        /// <summary>通常時の文字色</summary>
        public Color CheckedNormalTextColor
        {
            get { return _checkedNormalTextColor; }
            set { _checkedNormalTextColor = value; }
        }

        /// <summary>重なっているときの境界線色</summary>
        public Color CheckedHoverBorderColor
        {
            // Same border defaults as the unchecked set, so until colors are changed only the fill
            // tells checked from unchecked.
            get { return _checkedHoverBorderColor; }
            set { _checkedHoverBorderColor = value; }
        }

        /// <summary>重なっているときの塗りつぶし色</summary>
        public Color CheckedHoverFillColor
        {
            get { return _checkedHoverFillColor; }
            set { _checkedHoverFillColor = value; }
        }

        /// <summary>重なっているときの文字色</summary>
        public Color CheckedHoverTextColor
        {
            get { return _checkedHoverTextColor; }
            set { _checkedHoverTextColor = value; }
        }

        /// <summary>押下中の境界線色</summary>
        public Color CheckedPressedBorderColor
        {
            // Returned for Pressed when enabled and checked.
            get { return _checkedPressedBorderColor; }
            set { _checkedPressedBorderColor = value; }
        }

        /// <summary>押下中の塗りつぶし色</summary>
        public Color CheckedPressedFillColor
        {
            get { return _checkedPressedFillColor; }
            set { _checkedPressedFillColor = value; }
        }

        /// <summary>押下中の文字色</summary>
        public Color CheckedPressedTextColor
        {
            // Pressed text (168,168,168) is dimmer than normal text (224,224,224).
            get { return _checkedPressedTextColor; }
            set { _checkedPressedTextColor = value; }
        }

        /// <summary>無効中の境界線色</summary>
        public Color CheckedDisbaledBorderColor
        {
            // Used when disabled and checked, whatever the pointer state, as with the unchecked
            // disabled colors.
            get { return _checkedDisbaledBorderColor; }
            set { _checkedDisbaledBorderColor = value; }
        }

        /// <summary>無効中の塗りつぶし色</summary>
        public Color CheckedDisbaledFillColor
        {
            get { return _checkedDisbaledFillColor; }
            set { _checkedDisbaledFillColor = value; }
        }

        /// <summary>無効中の文字色</summary>
        public Color CheckedDisbaledTextColor
        {
            get { return _checkedDisbaledTextColor; }
            set { _checkedDisbaledTextColor = value; }
        }

        #endregion 選択時の各状態の描画色

        /// <summary>継続状態
        /// <para>IsCheckedが反転したときにCheckedChangedイベントが発生しない</para>
        /// </summary>
        public virtual bool IsCheckedInit
        {
            // Reads the same field as IsChecked; the two differ only in whether setting raises
            // CheckedChanged.
            get { return _isChecked; }
            set
            {
                // Sets the value and redraws without notifying subscribers; an unchanged value
                // does nothing.
                if (_isChecked != value)
                {
                    _isChecked = value;
                    // UpdateUI comes from the base class and is called only when the value
                    // actually changed.
                    UpdateUI();
                }
            }
        }

        /// <summary>継続状態</summary>
        public virtual bool IsChecked
        {
            // Returns the same field that MCheckBox flips and MSwitch reads to place its knob.
            get { return _isChecked; }
            set
            {
                // Equal values return early, so assigning true twice raises CheckedChanged once.
                if (_isChecked != value)
                {
                    // The field is written before UpdateUI and the event, so both the redraw and
                    // every handler see the new value.
                    _isChecked = value;
                    UpdateUI();
                    // Raised last, after the redraw request; a handler that sets IsChecked again
                    // re-enters this setter and raises a nested event.
                    CheckedChangedHandler();
                }
            }
        }

        #endregion プロパティ

        /// <summary>
        /// 二段型ボタンのコンストラクタ
        /// </summary>
        public MStatefulButton()
            : base()
        {
        }

        #region バックカラー

        /// <summary>
        /// Resolved on every read: Enabled first, then the base state, then the checked flag.
        /// </summary>
        public override Color BorderColor
        {
            get
            {
                // While enabled, the pointer state picks the row and the checked flag picks the
                // column; for example, Pressed and checked returns _checkedPressedBorderColor
                // (96,96,96).
                if (Enabled)
                {
                    // state belongs to the base class; these getters only read it.
                    switch (state)
                    {
                        case MButtonState.Normal:
                            // Each case returns directly, so no break is needed between cases.
                            if (!_isChecked)
                            {
                                return _uncheckedNormalBorderColor;
                            }
                            else
                            {
                                return _checkedNormalBorderColor;
                            }
                        case MButtonState.Hover:
                            if (!_isChecked)
                            {
                                return _uncheckedHoverBorderColor;
                            }
                            else
                            {
                                return _checkedHoverBorderColor;
                            }
                        case MButtonState.Pressed:
                            if (!_isChecked)
                            {
                                return _uncheckedPressedBorderColor;
                            }
                            else
                            {
                                return _checkedPressedBorderColor;
                            }
                        // Any other MButtonState value falls back to the Normal colors.
                        default:
                            if (!_isChecked)
                            {
                                return _uncheckedNormalBorderColor;
                            }
                            else
                            {
                                return _checkedNormalBorderColor;
                            }
                    }
                }
                else
                {
                    // Disabled ignores state entirely, so a disabled button shows one color per
                    // checked value.
                    if (!_isChecked)
                    {
                        return _uncheckedDisbaledBorderColor;
                    }
                    else
                    {
                        return _checkedDisbaledBorderColor;
                    }
                }
            }
        }

        /// <summary>
        /// Same lookup as BorderColor over the fill fields; for example, enabled, Hover and checked
        /// gives (0,145,234) with these defaults, or (107,213,106) with MSwitch's.
        /// </summary>
        public override Color FillColor
        {
            get
            {
                if (Enabled)
                {
                    // The pointer state again chooses among the Normal, Hover and Pressed fill
                    // pairs.
                    switch (state)
                    {
                        case MButtonState.Normal:
                            if (!_isChecked)
                            {
                                return _uncheckedNormalFillColor;
                            }
                            else
                            {
                                return _checkedNormalFillColor;
                            }
                        case MButtonState.Hover:
                            if (!_isChecked)
                            {
                                return _uncheckedHoverFillColor;
                            }
                            else
                            {
                                return _checkedHoverFillColor;
                            }
                        case MButtonState.Pressed:
                            if (!_isChecked)
                            {
                                return _uncheckedPressedFillColor;
                            }
                            else
                            {
                                return _checkedPressedFillColor;
                            }
                        // Unnamed states use the Normal fill.
                        default:
                            if (!_isChecked)
                            {
                                return _uncheckedNormalFillColor;
                            }
                            else
                            {
                                return _checkedNormalFillColor;
                            }
                    }
                }
                else
                {
                    // Disabled fills are (48,48,48) unchecked and (1,87,155) checked by default.
                    if (!_isChecked)
                    {
                        return _uncheckedDisbaledFillColor;
                    }
                    else
                    {
                        return _checkedDisbaledFillColor;
                    }
                }
            }
        }

        /// <summary>
        /// Same lookup again for text; MSwitch also uses this color for its knob.
        /// </summary>
        public override Color TextColor
        {
            get
            {
                // Enabled text defaults are (224,224,224) normal, (255,255,255) hover and
                // (168,168,168) pressed, identical for checked and unchecked.
                if (Enabled)
                {
                    // Same three named states, plus a default that falls back to Normal.
                    switch (state)
                    {
                        case MButtonState.Normal:
                            if (!_isChecked)
                            {
                                return _uncheckedNormalTextColor;
                            }
                            else
                            {
                                return _checkedNormalTextColor;
                            }
                        case MButtonState.Hover:
                            if (!_isChecked)
                            {
                                return _uncheckedHoverTextColor;
                            }
                            else
                            {
                                return _checkedHoverTextColor;
                            }
                        case MButtonState.Pressed:
                            if (!_isChecked)
                            {
                                return _uncheckedPressedTextColor;
                            }
                            else
                            {
                                return _checkedPressedTextColor;
                            }
                        default:
                            if (!_isChecked)
                            {
                                return _uncheckedNormalTextColor;
                            }
                            else
                            {
                                return _checkedNormalTextColor;
                            }
                    }
                }
                else
                {
                    // Disabled text is (128,128,128) in both checked states by default.
                    if (!_isChecked)
                    {
                        return _uncheckedDisbaledTextColor;
                    }
                    else
                    {
                        return _checkedDisbaledTextColor;
                    }
                }
            }
        }

        #endregion バックカラー

        /// <summary>
        /// Raises CheckedChanged with this control as sender and EventArgs.Empty, and does nothing
        /// when there are no subscribers. It is called from the IsChecked setter and is open to
        /// subclasses.
        /// </summary>
        protected void CheckedChangedHandler()
        {
            // A null cc means every handler was removed or none was ever added.
            if (cc != null)
            {
                // Handlers run synchronously on the calling thread, in subscription order.
                cc(this, EventArgs.Empty);
            }
        }
    }
}
