/*
 * Supplies the concrete navigation bar: the nine radio-style page buttons laid out by the designer
 * are tied to PageItem values, so the base class can translate between pages and buttons. Init
 * must run after the constructor, because the two maps it builds hold the button instances that
 * InitializeComponent creates.
 */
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
    public partial class VXNavigationBar : NavigationBarBase {

        public VXNavigationBar() {
            InitializeComponent();
        }
        
        /// <summary>
        /// Replaces the designer font on every button with one from FontHelper; each button gets
        /// its own new Font instance.
        /// </summary>
        protected override void InitFont() {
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

        public override void Init() {
            base.Init();
            // The two dictionaries are inverses of each other. A page added to one must also be
            // added to the other with the same button, or lookups in one direction will miss it.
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

            // A _pageItem that is not among the nine pages leaves every button unmarked instead of
            // throwing.
            if (item2BtnMap.ContainsKey(_pageItem)) {
                item2BtnMap[_pageItem].isCheckInit = true;
            }

            //输出模式静音，右键逻辑
            item2BtnMap[PageItem.MainOutput].MouseClick += NavigationBar_MouseClick;
            // Only these four output pages get the extra mouse-click handler. The indexer lookups
            // cannot miss, because all four keys were just added.
            item2BtnMap[PageItem.Aux1Output].MouseClick += NavigationBar_MouseClick;
            item2BtnMap[PageItem.Aux2Output].MouseClick += NavigationBar_MouseClick;
            item2BtnMap[PageItem.SurOutput].MouseClick += NavigationBar_MouseClick;

        }

        public override void UpdateDisplayLanguage() {
            btnMusic.Text = localization["formProMode.music"];
            btnMic.Text = localization["formProMode.mic"];
            btnEffect.Text = localization["formProMode.effect"];
            btnMainOutput.Text = localization["formProMode.mainOutput"];
            btnAux1Output.Text = localization["formProMode.aux1"];
            btnAux2Output.Text = localization["formProMode.aux2"];
            btnSurOutput.Text = localization["formProMode.sur"];
            btnSystem.Text = localization["formProMode.system"];
            btnMonitor.Text = localization["formProMode.monitor"];
            // Invalidate alone only queues a repaint; Update paints it at once, so the new texts
            // show immediately.
            Invalidate();
            Update();
        }
    }
}
