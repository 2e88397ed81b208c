/*
 * Turns the checked state inherited from MStatefulButton into a checkbox: when auto-check is on, a
 * left click flips IsChecked, which redraws the control and raises CheckedChanged.
 */
using System.Windows.Forms;

namespace GARDENIA.UI.Controls
{
    public class MCheckBox : MStatefulButton
    {
        #region バックカラー

        // 全部親クラスで実行

        #endregion バックカラー

        /// <summary>
        /// チェックボックスのコンストラクタ
        /// </summary>
        public MCheckBox()
            : base()
        {
        }

        /// <summary>
        /// 左クリックで反転定義
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            // Base click handling runs first, for every mouse button.
            base.OnMouseClick(e);
            if (e.Button == MouseButtons.Left)
            {
                if (_isAutoCheck)
                {
                    IsChecked = !_isChecked;
                }
            }
        }
    }
}
