/*
 * Shows a borderless progress dialog for one device communication run and drives it from the
 * controller's event bus. Binding registers CommEventHandler, which posts each event onto the UI
 * thread's SynchronizationContext captured in the constructor. ProcessCommEvent then advances the
 * circle progress, appends colored log lines and, on completion, either hides the form or switches
 * to the not-activated or password panel. Each of Init, SwitchToDeviceNotActivated and
 * SwitchToDeviceLocked shows one of the three stacked panels and hides the other two. Binding must
 * run before any event arrives or a button is clicked, and the form must be constructed on the UI
 * thread.
 */
using GARDENIA.Common;
using GARDENIA.Comm;
using GARDENIA.Core;
using GARDENIA.Misc;
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace GARDENIA.UI
{
    public partial class FormComm : Form
    {
        /// <summary>
        /// Holds the context that was current when the constructor ran; a thread without a
        /// synchronization context leaves this null, so the form has to be built on the UI thread
        /// for the Post in CommEventHandler to work.
        /// </summary>
        private SynchronizationContext syncContext;
        private MController mController;

        private Core.EventBus mainEvent;
        /// <summary>
        /// Set after the first Show(owner), so later calls to ShowCommInfo only toggle Visible on
        /// the form that is already owned.
        /// </summary>
        private bool isShow;
        /// <summary>
        /// Set only when a controller was bound, letting RemoveCommEventHandler skip removal when
        /// Binding never got a controller.
        /// </summary>
        private bool evnetIsRegisted;
        /// <summary>
        /// Carries the previous message's isEnd into the next append. For example, "Reading" with
        /// isEnd false, then "OK" with isEnd true, print on one line, and the message after them
        /// gets a leading line break.
        /// </summary>
        private bool isNewLine;

        private CommProcess commProcess;
        /// <summary>
        /// Set by ShowCommInfo and SwitchToDeviceLocked; it picks the password length (4 for
        /// Professional, 6 for Easy) and which stored password VerifySystemPassword compares
        /// against.
        /// </summary>
        private OperationMode operationMode;

        /// <summary>
        /// Resolved through mController on every read, so it follows whatever effector is current
        /// and needs Binding to have run first.
        /// </summary>
        private EffectorModelBase currEffectorModel { get { return mController.currEffector.effectorModel; } }

        Localization localization = Config.GetInstance().localization;

        /// <summary>
        /// Hides Form.Text so that setting the caption also updates the custom title bar, which is
        /// what the borderless form actually shows; a call made through a plain Form reference
        /// bypasses this.
        /// </summary>
        public new string Text
        {
            get { return base.Text; }
            set { base.Text = value; title.Text = value; }
        }

        public FormComm()
        {
            InitializeComponent();

            // Replaces the fonts set in the designer with ones built by FontHelper.
            InitFont();

            DoubleBuffered = true;

            syncContext = SynchronizationContext.Current;

            title.BindingForm(this);
            // Keeps both scrollbars in step: native scrolling of the log refreshes the custom bar,
            // and dragging the custom bar scrolls the log.
            vScrollbar.Scroll += vScrollbar_Scroll;
            richTextBoxLog.VScroll += richTextBoxLog_VScroll;
        }

        private void InitFont()
        {
            title.Font = FontHelper.CreateFont10();
            circleProgress.Font = FontHelper.CreatePixelFont(36);
            richTextBoxLog.Font = FontHelper.CreateFont12();
            lblDeviceNotActivated.Font = FontHelper.CreateFont10();
            lblDeviceIsLocked.Font = FontHelper.CreateFont10();
            lblPassword.Font = FontHelper.CreateFont10();
            btnConfirm.Font = FontHelper.CreateFont10();
            btnDisconnect.Font = FontHelper.CreateFont10();
            btnClose.Font = FontHelper.CreateFont10();
        }

        /// <summary>
        /// Registering here means progress events are handled from now on, even while the form is
        /// hidden; ProcessCommEvent drops them until the form is visible.
        /// </summary>
        public void Binding(MController mController_, Core.EventBus mainEvent)
        {
            this.mController = mController_;
            this.mainEvent = mainEvent;

            RegisterCommEventHandler();
        }

        /// <summary>
        /// Processes not listed leave the caption unchanged.
        /// </summary>
        void UpdateTitle()
        {
            switch (commProcess)
            {
                case CommProcess.ProModeConnectLoadData:
                case CommProcess.EasyModeConnectLoadData: Text = localization["formComm.connectAndLoadData"]; break;
                case CommProcess.ProModeUploadData:
                case CommProcess.EasyModeUploadMultiModeData: Text = localization["formComm.uploadData"]; break;
                case CommProcess.ProModeCallDeviceMode:
                case CommProcess.EasyModeCallDeviceMode: Text = localization["formComm.callModeData"]; break;
                default: break;
            }
        }

        public void ShowCommInfo(IWin32Window owner, CommProcess commProcess_, OperationMode operationMode_)
        {
            // Resets the panels, progress and log before the new process is recorded, so the
            // previous run's output never carries over.
            Init();

            commProcess = commProcess_;

            UpdateTitle();

            // Stored for the completion branch in ProcessCommEvent, which decides between the lock
            // check and hiding.
            operationMode = operationMode_;

            if (!isShow)
            {
                Show(owner);
                isShow = true;
            }
            else
            {
                this.Visible = true;
            }
        }

        void SwitchToDeviceNotActivated()
        {
            btnClose.Visible = false;
            btnDisconnect.Visible = true;

            panelCommProgress.Visible = false;
            panelDeviceIsLocked.Visible = false;
            panelDeviceNotActivated.Visible = true;

            btnDisconnect.Focus();
        }

        public void ShowDeviceNotActivated()
        {
            SwitchToDeviceNotActivated();

            Visible = true;
        }

        void SwitchToDeviceLocked(OperationMode operationMode_)
        {
            operationMode = operationMode_;

            btnClose.Visible = false;
            btnDisconnect.Visible = true;

            panelCommProgress.Visible = false;
            panelDeviceNotActivated.Visible = false;
            panelDeviceIsLocked.Visible = true;

            txtPassword.Focus();
            // Focus comes first, then Clear. Because operationMode was already updated above, the
            // TextChanged that Clear can raise checks the new length rule. For modes other than
            // Professional or Easy, the label and MaxLength keep their previous values.
            txtPassword.Clear();

            if (operationMode == OperationMode.Professional)
            {
                lblDeviceIsLocked.Text = string.Format(localization["formComm.pleaseInputPasswordToUnlockSystem"], 4);
                txtPassword.MaxLength = 4;
            }
            else if ((operationMode == OperationMode.Easy))
            {
                lblDeviceIsLocked.Text = string.Format(localization["formComm.inputAdminPassword"], 6);
                txtPassword.MaxLength = 6;
            }
        }

        public void ShowDeviceKeyboradIsLocked(OperationMode operationMode_)
        {
            SwitchToDeviceLocked(operationMode_);

            Visible = true;
        }

        void Init()
        {
            // Close stays disabled during a run; only a completion without a connection enables
            // it. isNewLine is reset so the first message has no leading line break, and the
            // scrollbar refresh hides the custom bar after the log is cleared.
            circleProgress.Init();

            btnClose.Enabled = false;
            btnClose.Visible = true;
            btnDisconnect.Visible = false;

            panelCommProgress.Visible = true;
            panelDeviceNotActivated.Visible = false;
            panelDeviceIsLocked.Visible = false;

            richTextBoxLog.Clear();

            txtPassword.Clear();
            isNewLine = false;

            UpdateNewVScrollbar();
        }

        #region EVENT_HANDLER
        private void FormComm_Load(object sender, EventArgs e)
        {
            UpdateDisplayLanguage();

            // Registered on Load and removed in FormClosed, so language switches reach the form
            // only while its window exists.
            localization.langEventBus.RegisterHandler(LangEventBusHandler);
        }

        private void FormComm_FormClosed(object sender, FormClosedEventArgs e)
        {
            RemoveCommEventHandler();

            localization.langEventBus.RemoveHandler(LangEventBusHandler);
        }

        /// <summary>
        /// Shared by all three buttons. Disconnect hides the form before notifying, so the
        /// disconnect handling that follows finds it already hidden.
        /// </summary>
        private void btn_click(object sender, EventArgs e)
        {
            if (sender.Equals(btnClose))
            {
                HideForm();
            }
            else if (sender.Equals(btnDisconnect))
            {
                HideForm();
                mainEvent.NotifyObeserver(new DisconnectArgs());
            }
            else if (sender.Equals(btnConfirm))
            {
                VerifySystemPassword();
            }
        }

        /// <summary>
        /// Can be raised on any thread. Post queues the work without blocking and returns at once,
        /// so controls are touched only on the UI thread.
        /// </summary>
        private void CommEventHandler(object sender, EventBusArgs e)
        {
            syncContext.Post(ProcessCommEvent, e);
        }

        private void ProcessCommEvent(object state)
        {
            // Events that arrive while the form is hidden are dropped, including completion.
            if (!Visible) return;

            var e = state as EventBusArgs;

            if (e.type == EventType.CommProgressUpdated)
            {
                var args = (CommProgressUpdatedArgs)e;

                // Zero or negative increments leave the circle unchanged; their message is still
                // logged.
                if (args.progressIncrement > 0) circleProgress.Append(args.progressIncrement);

                AppendOutputInfoList(args);
            }
            else if (e.type == EventType.CommCompleted)
            {
                CommResult commResult = ((CommCompletedArgs)e).commResult;

                // Example: after a connect-and-load run the device is connected and activated, the
                // mode is Professional and the key is locked, so the form switches to the 4-digit
                // password panel instead of hiding.
                if (mController.isConnected)
                {
                    // Activation and lock are checked only when the result reports a connect; any
                    // other process simply hides.
                    if (commResult.process == CommProcess.ProModeConnectLoadData || commResult.process == CommProcess.EasyModeConnectLoadData)
                    {
                        if (!currEffectorModel.deviceIsActivated)
                        {
                            SwitchToDeviceNotActivated();
                        }
                        else
                        {
                            if (operationMode == OperationMode.Professional)
                            {
                                if (currEffectorModel.deviceKeyIsLocked)
                                {
                                    SwitchToDeviceLocked(OperationMode.Professional);
                                }
                                else
                                {
                                    HideForm();
                                }
                            }
                            else if (operationMode == OperationMode.Easy)
                            {
                                if (currEffectorModel.isLockUserOperation)
                                {
                                    SwitchToDeviceLocked(OperationMode.Easy);
                                }
                                else
                                {
                                    HideForm();
                                }
                            }
                            else
                            {
                                HideForm();
                            }
                        }
                    }
                    else
                    {
                        HideForm();
                    }
                }
                else
                {
                    // The connection failed, so the form stays up with the log readable, and
                    // enabling Close gives the user a way out.
                    btnClose.Enabled = true;
                }
            }
            else if (e.type == EventType.CommInterrupted)
            {
                HideForm();
            }
            else if (e.type == EventType.ConnectionIsDisconnected)
            {
                HideForm();
            }
        }

        /// <summary>
        /// Hides rather than closes, so the same instance is reused by the next ShowCommInfo. It
        /// then forces a garbage collection after the log text is cleared.
        /// </summary>
        public void HideForm()
        {
            Visible = false;

            richTextBoxLog.Clear();

            System.GC.Collect();
        }

        public void CloseForm()
        {

        }

        void AppendOutputInfoList(CommProgressUpdatedArgs args)
        {
            // Empty messages are skipped and do not change isNewLine.
            if (args.msg.Length > 0)
            {
                AppendTextColorful(richTextBoxLog, args.msg, args.isFailed ? Color.Red : Color.LightGray, isNewLine);
                UpdateNewVScrollbar();

                isNewLine = args.isEnd;
            }
        }

        private void txtPassword_TextChanged(object sender, EventArgs e)
        {
            // The button is enabled only at the exact length; any mode other than Professional
            // requires 6 characters.
            if (operationMode == OperationMode.Professional)
            {
                btnConfirm.Enabled = (txtPassword.TextLength == 4);
            }
            else
            {
                btnConfirm.Enabled = (txtPassword.TextLength == 6);
            }
        }

        private void txtPassword_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Enter submits only when the length matches the mode; any other mode never submits
            // from the keyboard.
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                if (operationMode == OperationMode.Professional)
                {
                    if (txtPassword.TextLength != 4) return;
                }
                else if (operationMode == OperationMode.Easy)
                {
                    if (txtPassword.TextLength != 6) return;
                }
                else
                {
                    return;
                }

                VerifySystemPassword();
            }
        }

        private void txtPassword_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Marks the Enter character handled so the text box does not process it; submission
            // already happens in KeyDown.
            if (e.KeyChar == Convert.ToChar(Keys.Return))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Compares the whole string exactly. On success in Easy mode the current user becomes
        /// Admin before the unlock event is sent. On failure the field is cleared and an error box
        /// is shown, and the password panel stays visible for another try.
        /// </summary>
        void VerifySystemPassword()
        {
            if (operationMode == OperationMode.Professional && txtPassword.Text == currEffectorModel.system.keyboardLockPassword)
            {
                txtPassword.Clear();

                mainEvent.NotifyObeserver(new UnlockKeyLockArgs());

                HideForm();
            }
            else if (operationMode == OperationMode.Easy && txtPassword.Text == currEffectorModel.system.systemPassword)
            {
                txtPassword.Clear();

                currEffectorModel.system.currUser = User.Admin;

                mainEvent.NotifyObeserver(new UnlockUserPermissionsArgs());

                HideForm();
            }
            else
            {
                txtPassword.Clear();

                gtMessageBox.ShowMessage(this, localization["formComm.inputPasswordError"], localization["formComm.error"], MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        public void RegisterCommEventHandler()
        {
            if (mController != null)
            {
                mController.controllerEvent.RegisterHandler(CommEventHandler);
                evnetIsRegisted = true;
            }
        }

        public void RemoveCommEventHandler()
        {
            if (mController != null && evnetIsRegisted)
            {
                mController.controllerEvent.RemoveHandler(CommEventHandler);
            }
        }

        /// <summary>
        /// Moving a zero-length selection to the end and then setting SelectionColor makes the
        /// appended text take that color; resetting it to ForeColor afterwards keeps later text
        /// from inheriting it.
        /// </summary>
        public static void AppendTextColorful(RichTextBox rtBox, string text, Color color, bool isNewLine = true)
        {
            if (isNewLine) text = "\r\n" + text;

            rtBox.SelectionStart = rtBox.TextLength;
            rtBox.SelectionLength = 0;

            rtBox.SelectionColor = color;
            rtBox.AppendText(text);
            rtBox.SelectionColor = rtBox.ForeColor;
        }
        #endregion


        #region SCROLLBAR
        private void richTextBoxLog_VScroll(Object sender, EventArgs e)
        {
            UpdateNewVScrollbar();
        }

        private void vScrollbar_Scroll(Object sender, EventArgs e)
        {
            UpdateOwnHScrollbar();
        }

        void UpdateNewVScrollbar()
        {
            // Shown only while the rich text box's own vertical scrollbar is showing, so short
            // logs have no custom bar.
            vScrollbar.Visible = Win32API.IsVerticalScrollBarVisible(richTextBoxLog);

            if (vScrollbar.Visible)
            {
                Win32API.SCROLLINFO si = new Win32API.SCROLLINFO();
                si.cbSize = (UInt32)Marshal.SizeOf(si);
                si.fMask = Win32API.SIF_ALL;
                Win32API.GetScrollInfo(richTextBoxLog.Handle, (int)Win32API.SB.SB_VERT, ref si);

                // Maps the native range onto the custom bar. For example, nMin 0, nMax 199 and
                // nPage 50 give Maximum 200, LargeChange 50, and Value set to the native nPos.
                vScrollbar.Maximum = si.nMax + 1;
                vScrollbar.LargeChange = (int)si.nPage;
                vScrollbar.Value = si.nPos;
            }
        }

        /// <summary>
        /// Writes the custom bar's value into the box's native vertical scroll info and then posts
        /// WM_VSCROLL so the text actually moves. The position goes in the high word: a value of 37
        /// gives SB_THUMBPOSITION plus 37 × 0x10000.
        /// </summary>
        void UpdateOwnHScrollbar()
        {
            if (!vScrollbar.Visible) return;

            Win32API.SCROLLINFO si = new Win32API.SCROLLINFO();
            si.cbSize = (UInt32)Marshal.SizeOf(si);
            si.fMask = Win32API.SIF_ALL;
            Win32API.GetScrollInfo(richTextBoxLog.Handle, (int)Win32API.SB.SB_VERT, ref si);
            si.nPos = vScrollbar.Value;
            si.nTrackPos = vScrollbar.Value;
            Win32API.SetScrollInfo(richTextBoxLog.Handle, (int)Win32API.SB.SB_VERT, ref si, true);

            Win32API.PostMessage(richTextBoxLog.Handle, Win32API.WM_VSCROLL, (int)Win32API.SB.SB_THUMBPOSITION + (0x10000 * vScrollbar.Value), 0);
        }
        #endregion


        #region LANGUAGE
        void LangEventBusHandler(object sender, EventBusArgs e)
        {
            UpdateDisplayLanguage();
        }

        /// <summary>
        /// lblDeviceIsLocked is not set here; SwitchToDeviceLocked fills it in with the digit
        /// count. The panels are invalidated so the custom-drawn labels and buttons repaint with
        /// the new text.
        /// </summary>
        void UpdateDisplayLanguage()
        {
            UpdateTitle();
            btnClose.Text = localization["formComm.close"];
            btnDisconnect.Text = localization["formComm.disconnect"];

            lblDeviceNotActivated.Text = localization["formComm.pleaseActivateTheDeviceFirst"];
            lblPassword.Text = localization["formComm.password"];
            btnConfirm.Text = localization["formComm.ok"];

            panelDeviceNotActivated.Invalidate();
            panelDeviceIsLocked.Invalidate();
            panelBottom.Invalidate();
        }
        #endregion
    }
}
