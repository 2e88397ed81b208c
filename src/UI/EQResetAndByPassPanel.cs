/*
 * A user control that pairs an EQ reset button with an EQ bypass toggle. It raises ResetEQ only
 * after the user confirms a dialog, and raises EQPassChanged from the toggle's CheckedChanged
 * handler. The toggle's text color follows its state: the color stored by Init when checked, light
 * gray when not. Callers set the starting state and color through Init, and can change the state
 * later through isPass.
 */
#region using

using System;
using System.Windows.Forms;
using System.Drawing;
using GARDENIA.Misc;
using GARDENIA.Properties;

#endregion

namespace GARDENIA.UI
{
    /// <summary>
    /// EQResetAndByPassPanel
    /// </summary>
    public partial class EQResetAndByPassPanel : UserControl
    {
        #region Event

        /// <summary>
        /// ResetEQ
        /// </summary>
        public event EventHandler<EventArgs> ResetEQ;

        /// <summary>
        /// EQPassChanged
        /// </summary>
        public event EventHandler<EventArgs> EQPassChanged;

        #endregion

        /// <summary>
        /// DelVoidCallback
        /// </summary>
        private delegate void DelVoidCallback();

        /// <summary>
        /// EQPassForeColor
        /// </summary>
        private Color eqPassColor = Color.White;

        /// <summary>
        /// localization
        /// </summary>
        private Localization localization = Config.GetInstance().localization;

        /// <summary>
        /// EQResetAndByPassPanel
        /// </summary>
        public EQResetAndByPassPanel()
        {
            // InitializeComponent must run first, because InitFont and the handler wiring below
            // use the controls it creates.
            InitializeComponent();

            // Replaces the designer's 14-pixel Segoe UI fonts on both controls with fonts from
            // FontHelper.
            InitFont();
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.UpdateStyles();

            this.btnEQReset.Click += new EventHandler(btnEQReset_Click);
            this.chkEQPass.CheckedChanged += new EventHandler<EventArgs>(chkEQPass_CheckedChanged);
        }

        /// <summary>
        /// InitFont
        /// </summary>
        private void InitFont()
        {
            this.btnEQReset.Font = FontHelper.CreateFont10();
            this.chkEQPass.Font = FontHelper.CreateFont10();
        }

        /// <summary>
        /// Init
        /// </summary>
        /// <param name="isPass_"></param>
        /// <param name="eqPassColor_"></param>
        public void Init(bool isPass_, Color eqPassColor_)
        {
            // The color is stored before UpdateEQPassForeColor runs, so the new color shows at
            // once even when the checked state does not change.
            this.chkEQPass.isChecked = isPass_;
            this.eqPassColor = eqPassColor_;
            this.UpdateEQPassForeColor();
        }

        /// <summary>
        /// isPass
        /// </summary>
        public bool isPass
        {
            get { return chkEQPass.isChecked; }
            set
            {
                // Writes the checkbox only when the value differs. For example, setting true while
                // already checked leaves the state and ForeColor as they are.
                if (chkEQPass.isChecked != value)
                {
                    chkEQPass.isChecked = value;
                    UpdateEQPassForeColor();
                }
            }
        }

        /// <summary>
        /// UpdateEQPassForeColor
        /// </summary>
        private void UpdateEQPassForeColor()
        {
            // After Init(true, Color.Orange), the checked text is orange. Unchecking it returns
            // the text to LightGray, the designer's starting color.
            if (chkEQPass.isChecked)
            {
                chkEQPass.ForeColor = eqPassColor;
            }
            else
            {
                chkEQPass.ForeColor = Color.LightGray;
            }
        }

        #region Events

        /// <summary>
        /// chkEQPass_CheckedChanged
        /// </summary>
        void chkEQPass_CheckedChanged(object sender, EventArgs e)
        {
            // The color is updated before EQPassChanged is raised, so handlers already see the new
            // color.
            UpdateEQPassForeColor();
            if (EQPassChanged != null)
            {
                EQPassChanged(this, EventArgs.Empty);
            }

        }

        /// <summary>
        /// btnEQReset_Click
        /// </summary>
        void btnEQReset_Click(object sender, EventArgs e)
        {
            DelVoidCallback d = new DelVoidCallback(this.AskWhetherResetEQ);
            // BeginInvoke posts the confirmation to the message queue, so the modal dialog opens
            // after this click handler returns rather than inside it.
            this.BeginInvoke(d);
        }

        /// <summary>
        /// AskWhetherResetEQ
        /// </summary>
        void AskWhetherResetEQ()
        {
            // Only an OK result raises ResetEQ; Cancel raises nothing. The prompt comes from the
            // "eqReset.tips" localization key, and the caption is fixed.
            if (System.Windows.Forms.DialogResult.OK == gtMessageBox.ShowMessage(this.FindForm(), this.localization["eqReset.tips"], "Cylelin DSP", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Exclamation))
            {
                if (ResetEQ != null)
                {
                    ResetEQ(this, EventArgs.Empty);
                }
            }
        }
        #endregion

        /// <summary>
        /// UpdateDisplayLanguage
        /// </summary>
        public void UpdateDisplayLanguage()
        {
            // Only the reset button is relabeled here; the bypass toggle keeps its designer text
            // "EQ Bypass".
            this.btnEQReset.Text = this.localization["eqReset"];
        }








    }
}
