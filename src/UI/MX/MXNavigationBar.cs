/*
 * Specializes the navigation bar for the MX layout, with ten page buttons that include separate
 * DEQ buttons for music and mic. After construction, Init must be called: it runs the base font
 * setup, then builds the two lookup maps between PageItem values and buttons that the base class
 * relies on. It also preselects the current page's button and hooks the check and right-click
 * handlers, after which selection and mute behavior come entirely from NavigationBarBase.
 */
using GARDENIA.Core;
using GARDENIA.Misc;
using GARDENIA.Properties;
using System.Collections.Generic;
using System.Windows.Forms;

namespace GARDENIA.UI.MX {
    public partial class MXNavigationBar : NavigationBarBase {
        // MX版本新增「系统」按钮
        private gtRadioButton btnSystem;
        // 「后置输出」按钮
        private gtRadioButton btnSurOutput;
        // 「辅助输出二」按钮
        private gtRadioButton btnAux2Output;
        // 「辅助输出一」按钮
        private gtRadioButton btnAux1Output;
        // 「主输出」按钮
        private gtRadioButton btnMainOutput;
        // 「效果」按钮
        private gtRadioButton btnEffect;
        // 「麦克风」按钮
        private gtRadioButton btnMic;
        // 「音乐」按钮
        private gtRadioButton btnMusic;
        /// <summary>
        /// Music DEQ page button; it reuses the music button images and sits between the music and
        /// mic buttons.
        /// </summary>
        private gtRadioButton btnMusicDeq;
        /// <summary>
        /// Mic DEQ page button; it reuses the mic button images and sits between the mic and effect
        /// buttons.
        /// </summary>
        private gtRadioButton btnMicDeq;

        public MXNavigationBar()
            : base() {
            InitializeComponent();
        }

        /// <summary>
        /// Called from the base Init; each button is assigned the result of its own CreateFont10
        /// call, replacing the pixel font set in the designer.
        /// </summary>
        protected override void InitFont() {
            Font = FontHelper.CreateFont10();

            btnMusic.Font = FontHelper.CreateFont10();
            btnMusicDeq.Font = FontHelper.CreateFont10();
            btnMic.Font = FontHelper.CreateFont10();
            btnMicDeq.Font = FontHelper.CreateFont10();
            btnEffect.Font = FontHelper.CreateFont10();
            btnMainOutput.Font = FontHelper.CreateFont10();
            btnAux1Output.Font = FontHelper.CreateFont10();
            btnAux2Output.Font = FontHelper.CreateFont10();
            btnSurOutput.Font = FontHelper.CreateFont10();
            btnSystem.Font = FontHelper.CreateFont10();
        }

        public override void Init() {
            // Runs InitFont before the maps exist; nothing in the base Init depends on them.
            base.Init();

            // Page-to-button map. The base pageItem and initPageItem setters index it without
            // checks, so they fail until Init has built it.
            item2BtnMap = new Dictionary<PageItem, gtRadioButton>() {
                { PageItem.Music, btnMusic},
                { PageItem.MusicDeq, btnMusicDeq},
                { PageItem.Mic, btnMic},
                { PageItem.MicDeq, btnMicDeq},
                { PageItem.Effect, btnEffect},
                { PageItem.MainOutput, btnMainOutput},
                { PageItem.Aux1Output, btnAux1Output},
                { PageItem.Aux2Output, btnAux2Output},
                { PageItem.SurOutput, btnSurOutput},
                { PageItem.System, btnSystem}
            };

            // Exact inverse of item2BtnMap, used by btn_CheckedChanged to turn a checked button
            // back into its PageItem; both maps must list the same ten pairs.
            btn2ItemMap = new Dictionary<gtRadioButton, PageItem>() {
                {btnMusic,PageItem.Music},
                {btnMusicDeq,PageItem.MusicDeq},
                {btnMic,PageItem.Mic},
                {btnMicDeq,PageItem.MicDeq},
                {btnEffect,PageItem.Effect},
                {btnMainOutput,PageItem.MainOutput},
                {btnAux1Output,PageItem.Aux1Output },
                {btnAux2Output,PageItem.Aux2Output },
                {btnSurOutput,PageItem.SurOutput },
                {btnSystem,PageItem.System}
            };

            // Preselects the button for the current _pageItem; the check skips a page value this
            // bar has no button for.
            if (item2BtnMap.ContainsKey(_pageItem)) {
                item2BtnMap[_pageItem].isCheckInit = true;
            }
            // Every page button reports selection through btn_CheckedChanged, which updates
            // _pageItem and raises CheckedChanged.
            foreach (var btn in btn2ItemMap.Keys) {
                btn.CheckedChanged += btn_CheckedChanged;
            }

            // Only the four output buttons get the right-click handler, since only they have a
            // mute flag to toggle.
            item2BtnMap[PageItem.MainOutput].MouseClick += NavigationBar_MouseClick;
            item2BtnMap[PageItem.Aux1Output].MouseClick += NavigationBar_MouseClick;
            item2BtnMap[PageItem.Aux2Output].MouseClick += NavigationBar_MouseClick;
            item2BtnMap[PageItem.SurOutput].MouseClick += NavigationBar_MouseClick;
        }

        /// <summary>
        /// Reloads captions from the localization table; the two DEQ buttons are not touched and
        /// keep their designer text.
        /// </summary>
        public override void UpdateDisplayLanguage() {
            btnMusic.Text = localization["formProMode.music"];
            btnMic.Text = localization["formProMode.mic"];
            btnEffect.Text = localization["formProMode.effect"];
            btnMainOutput.Text = localization["formProMode.mainOutput"];
            btnAux1Output.Text = localization["formProMode.aux1"];
            btnAux2Output.Text = localization["formProMode.aux2"];
            btnSurOutput.Text = localization["formProMode.sur"];
            btnSystem.Text = localization["formProMode.system"];

            // Invalidate marks the bar for repaint and Update paints it immediately, so the new
            // captions show at once.
            Invalidate(); Update();
        }
    }
}
