using GARDENIA.Common;
using GARDENIA.Core;
using GARDENIA.Misc;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GARDENIA.UI {
    [ToolboxItem(true)]
    [DefaultEvent("CheckedChanged")]
    public partial class NavigationBar : UserControl {

        private PageItem _pageItem;        

        private Dictionary<gtRadioButton, PageItem> btn2ItemMap;

        private Dictionary<PageItem, gtRadioButton> item2BtnMap;

        private Localization localization = Config.GetInstance().localization;

        public event EventHandler<EventArgs> CheckedChanged;

        /// <summary>
        /// Must be one of the nine pages in item2BtnMap, or the lookup throws after _pageItem has
        /// already changed. Assigning the current value does nothing and raises no event.
        /// </summary>
        public PageItem pageItem {
            get {
                return _pageItem;
            }
            set {
                if (_pageItem != value) {
                    _pageItem = value;
                    item2BtnMap[_pageItem].isCheckInit = true;
                    if (CheckedChanged != null) {
                        CheckedChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        public NavigationBar() {

            // The buttons exist only after this call, so the font override and the two maps have
            // to come after it.
            InitializeComponent();

            InitFont();

            Init();

            // Buffered painting limits flicker behind the transparent image buttons.
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.Selectable, true);
        }
        
        private void InitFont() {
            btnMusic.Font = FontHelper.CreateFont10();
            btnMic.Font = FontHelper.CreateFont10();
            btnEffect.Font = FontHelper.CreateFont10();
            btnMainOutput.Font = FontHelper.CreateFont10();
            btnAux1Output.Font = FontHelper.CreateFont10();
            btnAux2Output.Font = FontHelper.CreateFont10();
            btnSurOutput.Font = FontHelper.CreateFont10();
            btnSystem.Font = FontHelper.CreateFont10();
            btnMonitor.Font = FontHelper.CreateFont10();
        }

        /// <summary>
        /// The two maps must stay exact inverses of each other: one drives the pageItem setter and
        /// the other maps a clicked button back to its page.
        /// </summary>
        private void Init() {
            item2BtnMap = new Dictionary<PageItem, gtRadioButton>() {
                { PageItem.Music, btnMusic }, { PageItem.Mic, btnMic },
                { PageItem.Effect, btnEffect }, { PageItem.MainOutput, btnMainOutput },
                { PageItem.Aux1Output, btnAux1Output }, { PageItem.Aux2Output, btnAux2Output },
                { PageItem.SurOutput, btnSurOutput }, { PageItem.System, btnSystem }, { PageItem.Monitor, btnMonitor }
            };

            btn2ItemMap = new Dictionary<gtRadioButton, PageItem>() {
                { btnMusic, PageItem.Music }, { btnMic, PageItem.Mic },
                { btnEffect, PageItem.Effect }, { btnMainOutput, PageItem.MainOutput },
                { btnAux1Output, PageItem.Aux1Output }, { btnAux2Output, PageItem.Aux2Output },
                { btnSurOutput, PageItem.SurOutput }, { btnSystem, PageItem.System }, { btnMonitor, PageItem.Monitor }
            };

            // _pageItem still holds its default value here, and its button is marked only if that
            // value is a mapped page.
            if (item2BtnMap.ContainsKey(_pageItem)) {
                item2BtnMap[_pageItem].isCheckInit = true;
            }

            //输出模式静音，右键逻辑
            item2BtnMap[PageItem.MainOutput].MouseClick += NavigationBar_MouseClick;
            item2BtnMap[PageItem.Aux1Output].MouseClick += NavigationBar_MouseClick;
            item2BtnMap[PageItem.Aux2Output].MouseClick += NavigationBar_MouseClick;
            item2BtnMap[PageItem.SurOutput].MouseClick += NavigationBar_MouseClick;

        }

        /// <summary>
        /// Only the four output buttons are wired to this handler. It does nothing until Binding
        /// has supplied a model and an event bus.
        /// </summary>
        private void NavigationBar_MouseClick(object sender, MouseEventArgs e) {
            if(currEffectorModel == null || mainEventBus == null) {
                return;
            }
            if (e.Button == MouseButtons.Right) {
                if (sender.Equals(item2BtnMap[PageItem.MainOutput])) {
                    currEffectorModel.mainOutputIsMute = !currEffectorModel.mainOutputIsMute;
                    // The handler registered in Binding reacts only to mute changes from the
                    // panel, so the button colour is refreshed here directly.
                    mainEventBus.NotifyObeserver(new OutputMuteChangedFromNavigatorArgs(OutputChannelType.MainOutput));
                    UpdateMainOutputBtn();
                }else if (sender.Equals(item2BtnMap[PageItem.Aux1Output])) {
                    currEffectorModel.aux1OutputIsMute = !currEffectorModel.aux1OutputIsMute;
                    mainEventBus.NotifyObeserver(new OutputMuteChangedFromNavigatorArgs(OutputChannelType.Aux1Output));
                    UpdateAux1OutputBtn();
                }else if (sender.Equals(item2BtnMap[PageItem.Aux2Output])) {
                    currEffectorModel.aux2OutputIsMute = !currEffectorModel.aux2OutputIsMute;
                    mainEventBus.NotifyObeserver(new OutputMuteChangedFromNavigatorArgs(OutputChannelType.Aux2Output));
                    UpdateAux2OutputBtn();
                }else if (sender.Equals(item2BtnMap[PageItem.SurOutput])) {
                    currEffectorModel.surOutputIsMute = !currEffectorModel.surOutputIsMute;
                    mainEventBus.NotifyObeserver(new OutputMuteChangedFromNavigatorArgs(OutputChannelType.SurOutput));
                    UpdateSurOutputBtn();
                }
            }
        }

        public void UpdateDisplayLanguage() {
            btnMusic.Text = localization["formProMode.music"];
            btnMic.Text = localization["formProMode.mic"];
            btnEffect.Text = localization["formProMode.effect"];
            btnMainOutput.Text = localization["formProMode.mainOutput"];
            btnAux1Output.Text = localization["formProMode.aux1"];
            btnAux2Output.Text = localization["formProMode.aux2"];
            btnSurOutput.Text = localization["formProMode.sur"];
            btnSystem.Text = localization["formProMode.system"];
            btnMonitor.Text = localization["formProMode.monitor"];
            // Update after Invalidate repaints the new labels at once rather than on the next idle
            // paint.
            Invalidate();
            Update();
        }

        /// <summary>
        /// ForeColor for a muted output. Unmuted outputs go back to white, the designer's colour.
        /// </summary>
        public static readonly Color muteColor = Color.FromArgb(239, 83, 80);

        private MController mController;

        private EffectorModelBase currEffectorModel;

        private EventBus mainEventBus;

        public void Binding(MController mController_,EventBus eventBus_) {
            mController = mController_;
            mainEventBus = eventBus_;
            // Registered before the model is read, so MuteChangedHandler assumes Binding has
            // already run.
            mainEventBus.RegisterHandler(MuteChangedHandler);
            currEffectorModel = mController.currEffectorModel;
            UpdateUIFromData();
        }

        private void MuteChangedHandler(object sender,EventBusArgs e) {
            if(e.type == EventType.OutputMuteChangedFromPanel) {
                switch ((e as OutputMuteChangedFromPanelArgs).channel) {
                    case OutputChannelType.MainOutput:
                        UpdateMainOutputBtn();
                        break;
                    case OutputChannelType.Aux1Output:
                        UpdateAux1OutputBtn();
                        break;
                    case OutputChannelType.Aux2Output:
                        UpdateAux2OutputBtn();
                        break;
                    case OutputChannelType.SurOutput:
                        UpdateSurOutputBtn();
                        break;
                }
            }
        }
        /// <summary>
        /// Public and may be called before Binding, so it does nothing without a model.
        /// </summary>
        public void UpdateUIFromData() {
            if(currEffectorModel == null) {
                return;
            }
            UpdateMainOutputBtn();
            UpdateAux1OutputBtn();
            UpdateAux2OutputBtn();
            UpdateSurOutputBtn();
        }
        private void UpdateMainOutputBtn() {
            btnMainOutput.ForeColor = currEffectorModel.mainOutputIsMute ? muteColor : Color.White;
        }
        private void UpdateAux1OutputBtn() {
            btnAux1Output.ForeColor = currEffectorModel.aux1OutputIsMute ? muteColor : Color.White;
        }
        private void UpdateAux2OutputBtn() {
            btnAux2Output.ForeColor = currEffectorModel.aux2OutputIsMute ? muteColor : Color.White;
        }
        private void UpdateSurOutputBtn() {
            btnSurOutput.ForeColor = currEffectorModel.surOutputIsMute ? muteColor : Color.White;
        }
        private void btn_CheckedChanged(object sender, EventArgs e) {
            var btn = sender as gtRadioButton;
            // Only the button that became checked reports, so a notification from a button being
            // unchecked does not change the page.
            if (btn.isChecked && btn2ItemMap.ContainsKey(btn)) {
                // Writes the field rather than the property, so the setter's isCheckInit step is
                // not repeated and CheckedChanged is raised once per click.
                _pageItem = btn2ItemMap[btn];
                if (CheckedChanged != null) {
                    CheckedChanged(this, EventArgs.Empty);
                }
            }
        }
    }
}
