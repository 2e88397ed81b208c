/*
 * Filters a caller-supplied collection of audio systems (each pairing a loudspeaker, a power
 * amplifier and a microphone) through brand, model and power drop-downs, and lets the user pick
 * one entry from the result. The caller hands over the collection through InitListBox or
 * UpdateListBox, and it is kept as the unfiltered master list. A drop-down change is routed
 * through cmb_SelectedIndexChanged to the handler mapped to that drop-down. That handler may
 * rebuild the dependent model list, then calls FilterByAll, which filters a copy of the master
 * list and rebuilds the list box. Picking an entry updates selectedGetAudioSystem and the summary
 * label, then raises SelectedChanged. Handlers are detached while drop-downs are reset in code,
 * and a custom scrollbar is kept in step with the list box's native scroll state through Win32
 * calls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using GARDENIA.AudioProducts;
using GARDENIA.Misc;

namespace GARDENIA.UI
{
    /// <summary>
    /// 主控件。 选择扬声器、功放、麦克风
    /// </summary>
    [DefaultEvent("SelectedChanged")]
    [ToolboxItem(true)]
    public partial class SelectAudioSystemProduct : UserControl
    {
        /// <summary>
        /// Signature shared by every per-control handler, so that one event handler can look up the
        /// right callback in a dictionary and call it.
        /// </summary>
        public delegate void VoidCallback();

        /// <summary>
        /// Routes the single SelectedIndexChanged handler to one method per drop-down; the keys are
        /// the eight filter drop-downs, and a sender not among them is ignored.
        /// </summary>
        Dictionary<gtComboBox, VoidCallback> cmbMap2Callback;
        /// <summary>
        /// Routes the single LinkClicked handler that the designer attaches to all three "clear"
        /// links to the reset method for that section.
        /// </summary>
        Dictionary<LinkLabel, VoidCallback> linkLabelMap2Callback;

        /// <summary>
        /// Raised after each change of the list-box selection, once selectedGetAudioSystem and the
        /// label already reflect it.
        /// </summary>
        public event EventHandler SelectedChanged;

        /// <summary>
        /// Unfiltered master list; filtering works on copies, so this list changes only through
        /// InitListBox or UpdateListBox.
        /// </summary>
        List<IGetAudioSystem> getAudioSystemList = new List<IGetAudioSystem>();

        /// <summary>
        /// The currently selected entry, or null when the list box has no selected item;
        /// UpdateSelectedItemLabel relies on this null case.
        /// </summary>
        public IGetAudioSystem selectedGetAudioSystem;

        /// <summary>
        /// Product catalogue that supplies the brand, power and model lists for the drop-downs and
        /// the lookups by brand and model.
        /// </summary>
        AudioProductManagement apm = AudioProductManagement.GetInstance();
        /// <summary>
        /// The localization object is captured once; UpdateDisplayLanguage later reads its current
        /// strings through this reference.
        /// </summary>
        Localization localization = Config.GetInstance().localization;

        public SelectAudioSystemProduct()
        {
            // The designer code already attaches cmb_SelectedIndexChanged and
            // linkLabel_LinkClicked; the dictionaries below must exist before any of those events
            // can fire.
            InitializeComponent();

            // Replaces the fixed pixel fonts set by the designer with fonts from FontHelper, so it
            // must run after InitializeComponent.
            InitFont();
            // Captured here, on the thread that builds the control, because AsyncUpdateVScrollbar
            // posts its scrollbar refresh to this context; InitListBox needs it to be set.
            syncContext = SynchronizationContext.Current;

            // Set Styles
            this.SetStyle(ControlStyles.UserPaint, true);
            // Together these make the control paint itself into a double buffer with a transparent
            // background and repaint on resize.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.Selectable, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            // Set Control Create Event
            cmbMap2Callback = new Dictionary<gtComboBox, VoidCallback>
            {
                 { cmbLSBrand    , this.LSBrandChanged  },
                 { cmbLSModel    , this.LSModelChanged  },
                 { cmbLSPower    , this.LSPowerChagned  },
                 { cmbPABrand    , this.PABrandChanged  },
                 { cmbPAModel    , this.PAModelChanged  },
                 { cmbPAPower    , this.PAPowerChagned  },
                 { cmbMicBrand   , this.MicBrandChanged },
                 { cmbMicModel   , this.MicModelChanged },
            };
            linkLabelMap2Callback = new Dictionary<LinkLabel, VoidCallback>
            {
                { linkLabelClearLS     , this.linkLabelLSClicked},
                { linkLabelClearPA     , this.linkLabelPAClicked},
                { linkLabelClearMic    , this.linkLabelMicClicked},
            };

            // Fills every drop-down with its "all" entry and catalogue values, selecting index 0
            // without running any filter, because the handlers are detached during the fill.
            Init();

            // Init selected item change event
            this.audioSystemListBox.selectedItemChanged += audioSystemListBox_selectedItemChanged;
            // Scrolling with the wheel moves the list box's native scrollbar, so the custom
            // scrollbar is refreshed after each wheel event.
            this.audioSystemListBox.MouseWheel += new MouseEventHandler(audioSystemListBox_MouseWheel);
        }

        private void InitFont()
        {
            this.Font = FontHelper.CreateFont10();

            this.panelWithTitle.Font = FontHelper.CreateFont14();

            lblLS.Font = FontHelper.CreateFont10();
            linkLabelClearLS.Font = FontHelper.CreateFont10();

            lblPA.Font = FontHelper.CreateFont10();
            linkLabelClearPA.Font = FontHelper.CreateFont10();

            lblMic.Font = FontHelper.CreateFont10();
            linkLabelClearMic.Font = FontHelper.CreateFont10();

            audioSystemListBox.Font = FontHelper.CreateFont10();
            lblSelectedItem.Font = FontHelper.CreateFont10();
        }

        #region 初始化代码 / Init
        /// <summary>
        /// 初始化相关代码
        /// </summary>
        void Init()
        {
            // The three sections are independent; each resets only its own drop-downs.
            InitCmbLS();
            InitCmbPA();
            InitCmbMic();
        }

        /// <summary>
        /// 初始化喇叭相关的设置
        /// </summary>
        void InitCmbLS()
        {
            // stop trigger events
            cmbLSBrand.SelectedIndexChanged -= cmb_SelectedIndexChanged;
            cmbLSModel.SelectedIndexChanged -= cmb_SelectedIndexChanged;
            cmbLSPower.SelectedIndexChanged -= cmb_SelectedIndexChanged;

            // do init
            cmbLSBrand.Items.Clear();
            // Clearing the items resets the selection, which is one reason the handlers were
            // detached just above.
            cmbLSModel.Items.Clear();
            cmbLSPower.Items.Clear();

            // init
            cmbLSBrand.Items.Add(localization["panelSystemSelection.all"]);
            // Index 0 is always the localized "all" entry; IsNotMatch treats index 0 as "no
            // filter", so the catalogue values start at index 1.
            cmbLSBrand.Items.AddRange(apm.LSBrands);

            // The model list holds only "all" until a brand is chosen; LSBrandChanged then fills
            // it from the catalogue.
            cmbLSModel.Items.Add(localization["panelSystemSelection.all"]);
            
            cmbLSPower.Items.Add(localization["panelSystemSelection.all"]);
            // Power items are compared as text with GetPowerLabel of each system's power in
            // LSPowerIsNotMatch, so they must use the same label format.
            cmbLSPower.Items.AddRange(apm.LSPowers);

            // still two ways to triggered the selected changed event
            cmbLSBrand.SelectedIndex = 0;
            cmbLSModel.SelectedIndex = 0;
            cmbLSPower.SelectedIndex = 0;
            // restart trigger events
            cmbLSBrand.SelectedIndexChanged += cmb_SelectedIndexChanged;
            cmbLSModel.SelectedIndexChanged += cmb_SelectedIndexChanged;
            cmbLSPower.SelectedIndexChanged += cmb_SelectedIndexChanged;
        }

        /// <summary>
        /// 初始化功放相关的设置
        /// </summary>
        void InitCmbPA()
        {
            // stop trigger events
            cmbPABrand.SelectedIndexChanged -= cmb_SelectedIndexChanged;
            cmbPAModel.SelectedIndexChanged -= cmb_SelectedIndexChanged;
            cmbPAPower.SelectedIndexChanged -= cmb_SelectedIndexChanged;

            // do init
            cmbPABrand.Items.Clear();
            cmbPAModel.Items.Clear();
            cmbPAPower.Items.Clear();

            // init
            cmbPABrand.Items.Add(localization["panelSystemSelection.all"]);
            cmbPABrand.Items.AddRange(apm.PABrands);

            cmbPAModel.Items.Add(localization["panelSystemSelection.all"]);

            cmbPAPower.Items.Add(localization["panelSystemSelection.all"]);
            cmbPAPower.Items.AddRange(apm.PAPowers);

            // still two ways to triggered the selected changed event
            cmbPABrand.SelectedIndex = 0;
            cmbPAModel.SelectedIndex = 0;
            cmbPAPower.SelectedIndex = 0;
            // restart trigger events
            cmbPABrand.SelectedIndexChanged += cmb_SelectedIndexChanged;
            cmbPAModel.SelectedIndexChanged += cmb_SelectedIndexChanged;
            cmbPAPower.SelectedIndexChanged += cmb_SelectedIndexChanged;

            // Hooks the custom scrollbar to the list box; this sits in the amplifier setup and
            // runs on every call of InitCmbPA.
            this.vScrollbar.Scroll += vScrollbar_Scroll;
        }

        /// <summary>
        /// 初始化麦克风相关的设置
        /// </summary>
        void InitCmbMic()
        {
            // stop trigger selected index changed EVENT
            cmbMicBrand.SelectedIndexChanged -= cmb_SelectedIndexChanged;
            cmbMicModel.SelectedIndexChanged -= cmb_SelectedIndexChanged;

            // do init
            cmbMicBrand.Items.Clear();
            cmbMicModel.Items.Clear();

            cmbMicBrand.Items.Add(localization["panelSystemSelection.all"]);
            cmbMicBrand.Items.AddRange(apm.MicBrands);
            // As for loudspeakers, microphone models appear only after a brand is chosen; the
            // microphone has no power filter.
            cmbMicModel.Items.Add(localization["panelSystemSelection.all"]);

            // still two ways to triggered the selected changed event
            cmbMicBrand.SelectedIndex = 0;
            cmbMicModel.SelectedIndex = 0;
            // restart trigger SelectedIndexChanged event
            cmbMicBrand.SelectedIndexChanged += cmb_SelectedIndexChanged;
            cmbMicModel.SelectedIndexChanged += cmb_SelectedIndexChanged;
        }

        #endregion

        #region 列表初始化 / List init    
        /// <summary>
        /// 初始化展示的AudioSystem列表
        /// </summary>
        public void InitListBox(IEnumerable<IGetAudioSystem> getAudioSystemCollection)
        {
            // Copies the caller's sequence, so later changes to the caller's collection do not
            // affect filtering.
            this.getAudioSystemList = new List<IGetAudioSystem>(getAudioSystemCollection);

            // The argument is a List, so overload resolution picks the private List overload
            // rather than calling this method again.
            InitListBox(getAudioSystemList);
            // init selected item Info
            UpdateSelectedItemLabel();
        }

        /// <summary>
        /// 根据已经拿取出的列表更新List
        /// </summary>
        public void UpdateListBox(IEnumerable<IGetAudioSystem> getAudioSystemCollection)
        {
            // Unlike InitListBox, this also resets every filter to "all" and reapplies filtering,
            // which rebuilds the list box a second time from the full list.
            this.getAudioSystemList = new List<IGetAudioSystem>(getAudioSystemCollection);

            InitListBox(getAudioSystemList);
            UpdateSelectedItemLabel();

            Init();
            // With every drop-down at index 0, nothing is removed, so the result is the full new
            // list.
            FilterByAll();
        }

        public void Clear()
        {
            // Rebuilds the list box from the unfiltered list before clearing it; the drop-downs
            // are then reset without running a filter.
            InitListBox(getAudioSystemList);
            this.audioSystemListBox.Clear();
            Init();
        }

        private void InitListBox(List<IGetAudioSystem> filteredAudioSystemList)
        {
            // Wraps each entry in an AudioSystemItem, keeping the filtered order, for display in
            // the owner-drawn list box.
            List<AudioSystemItem> audioSystemItemList = new List<AudioSystemItem>();

            foreach (var getAudioSystem in filteredAudioSystemList)
            {
                audioSystemItemList.Add(new AudioSystemItem(getAudioSystem));
            }

            audioSystemListBox.Init(audioSystemItemList.ToArray());
            // The "no exact match" label shows only when filtering, or an empty input, leaves no
            // rows.
            lblNoMatchFound.Visible = (audioSystemListBox.Items.Count == 0);

            // The number of rows changes whether the native scrollbar exists, so the custom one is
            // resynced after the rebuild.
            AsyncUpdateVScrollbar();
        }

        /// <summary>
        /// event callback, when selected item changed
        /// </summary>
        void audioSystemListBox_selectedItemChanged(object sender, EventArgs e)
        {
            // Reads the item the list box reports as selected; a null item clears the selection
            // field.
            selectedGetAudioSystem = this.audioSystemListBox.selectedItem != null ? this.audioSystemListBox.selectedItem.getAudioSystem : null;

            UpdateSelectedItemLabel();

            // call event for user, to deside if continue testing
            if (SelectedChanged != null)
            {
                SelectedChanged(this, EventArgs.Empty);
            }
        }

        private void UpdateSelectedItemLabel()
        {
            if (selectedGetAudioSystem == null)
            {
                // With nothing selected the label reads the localized "selected item" text
                // followed by " : ...".
                this.lblSelectedItem.Text = string.Format("{0} : ...", localization["panelSystemSelection.selectedItem"]);
                return;
            }

            // Builds the summary from the basicInfo of the loudspeaker, the amplifier and the
            // microphone, joined by three spaces, after the localized prefix.
            AudioSystem as_ = selectedGetAudioSystem.GetAudioSystem();
            string name = string.Format("{0} : {1}   {2}   {3}", localization["panelSystemSelection.selectedItem"], as_.ls.basicInfo, as_.pa.basicInfo, as_.mic.basicInfo);

            this.lblSelectedItem.Text = name;
        }

        #endregion

        #region 事件响应 / Event Callback
        void cmb_SelectedIndexChanged(object sender, EventArgs e)
        {
            gtComboBox cmb = sender as gtComboBox;

            // The designer and the Init methods attach this handler to all eight drop-downs; the
            // dictionary picks the matching section method.
            if (cmbMap2Callback.ContainsKey(cmb))
            {
                cmbMap2Callback[cmb]();
            }
        }

        public void audioSystemListBox_MouseWheel(object sender, MouseEventArgs e)
        {
            AsyncUpdateVScrollbar();
        }

        #region 自定义中间滚动条事件
        /////////////////////////
        // 自定义垂直滚动条
        /////////////////////////
        // 如果是子线程UI刷新，使用BeginInvoke会造成BUG，所以采用SendOrPostCallback进行封送异步操作
        SynchronizationContext syncContext;
        public void AsyncUpdateVScrollbar()
        {
            // Post queues UpdateNewVScrollbar to run later on the captured context rather than
            // now. It therefore reads the list box's scroll information after the current handler,
            // such as a rebuild or a wheel event, has finished.
            syncContext.Post(UpdateNewVScrollbar, null);
        }

        void vScrollbar_Scroll(object sender, EventArgs e)
        {
            UpdateOwnVScrollbar();
        }

        private void UpdateNewVScrollbar(object state)
        {
            // The custom scrollbar appears exactly when the native vertical scrollbar of the list
            // box is visible, and takes its place.
            this.vScrollbar.Visible = Win32API.IsVerticalScrollBarVisible(this.audioSystemListBox);

            if (this.vScrollbar.Visible)
            {
                Win32API.SCROLLINFO si = new Win32API.SCROLLINFO();
                si.cbSize = (uint)Marshal.SizeOf(si);
                si.fMask = (uint)(Win32API.ScrollInfoMask.SIF_ALL | Win32API.ScrollInfoMask.SIF_DISABLENOSCROLL);
                Win32API.GetScrollInfo(this.audioSystemListBox.Handle, (int)Win32API.ScrollBarType.SB_VERT, ref si);

                // Copies the native range, page and position. For example, nMax 19, nPage 6 and
                // nPos 3 give Maximum 20, LargeChange 6 and Value 3.
                this.vScrollbar.Maximum = si.nMax + 1;
                this.vScrollbar.LargeChange = (int)si.nPage;
                this.vScrollbar.Value = si.nPos;
            }
        }

        private void UpdateOwnVScrollbar()
        {
            if (!this.vScrollbar.Visible)
            {
                return;
            }

            Win32API.SCROLLINFO si = new Win32API.SCROLLINFO();
            si.cbSize = (uint)Marshal.SizeOf(si);
            si.fMask = (uint)(Win32API.ScrollInfoMask.SIF_ALL | Win32API.ScrollInfoMask.SIF_DISABLENOSCROLL);

            Win32API.GetScrollInfo(this.audioSystemListBox.Handle, (int)Win32API.ScrollBarType.SB_VERT, ref si);

            // Reads the full current scroll information first, so only the position fields are
            // changed before it is written back.
            si.nPos = this.vScrollbar.Value;
            si.nTrackPos = this.vScrollbar.Value;
            // SetScrollInfo moves only the native scrollbar; the list box's content does not
            // scroll until it handles the WM_VSCROLL posted next.
            Win32API.SetScrollInfo(this.audioSystemListBox.Handle, (int)Win32API.ScrollBarType.SB_VERT, ref si, true);

            // The WM_VSCROLL wParam holds the command in the low word and the position in the high
            // word. For example, Value 5 gives SB_THUMBPOSITION (4) plus 5 × 0x10000, which is
            // 0x50004; this encoding fits positions only up to 65535.
            Win32API.PostMessage(this.audioSystemListBox.Handle, (uint)Win32API.MessageType.WM_VSCROLL, (int)Win32API.ScrollBarCommands.SB_THUMBPOSITION + 0x10000 * this.vScrollbar.Value, 0);
        }
        #endregion
        #endregion

        #region ComboBox Event / DropDown Event Callback
        void linkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LinkLabel linkLabel = sender as LinkLabel;

            // Each clear link is mapped to the reset method for its own section.
            if (linkLabelMap2Callback.ContainsKey(linkLabel))
            {
                linkLabelMap2Callback[linkLabel]();
            }
        }

        #region 音箱下拉框事件 / LS Compbox Evnet
        private void LSBrandChanged()
        {
            // Detached so that rebuilding the model items and resetting to index 0 do not run
            // LSModelChanged and filter twice.
            cmbLSModel.SelectedIndexChanged -= cmb_SelectedIndexChanged;

            cmbLSModel.Items.Clear();
            cmbLSModel.Items.Add(localization["panelSystemSelection.all"]);

            // At index 0 ("all") no brand is chosen, so the model list keeps only its "all" entry.
            if (cmbLSBrand.SelectedIndex > 0)
            {
                // cmbLSBrand.Text is the selected brand string that the catalogue uses to list
                // that brand's models.
                cmbLSModel.Items.AddRange(apm.GetLSModels(cmbLSBrand.Text));
            }

            // Choosing a new brand always resets the model to "all"; the power filter is left as
            // it was.
            cmbLSModel.SelectedIndex = 0;

            cmbLSModel.SelectedIndexChanged += cmb_SelectedIndexChanged;

            // Runs once, after both brand and model are set, so the list reflects the new brand
            // with no model filter.
            FilterByAll();
        }

        private void LSModelChanged()
        {
            // A specific model was chosen; a model determines its own power, so any power filter
            // is dropped below.
            if (cmbLSModel.SelectedIndex > 0)
            {
                // reset power
                Loudspeaker loudSpeaker = apm.GetLoudSpeaker(cmbLSBrand.Text, cmbLSModel.Text);
                // If the catalogue has no such brand and model pair, the method returns before
                // FilterByAll and the list keeps its previous filtering.
                if (loudSpeaker == null)
                {
                    return;
                }

                string powerLabel = AudioProductManagement.GetPowerLabel(loudSpeaker.power);

                // Only a specific power is reset; it is set to "all" with the handler detached, so
                // filtering runs once, below.
                if (cmbLSPower.SelectedIndex > 0)
                {
                    cmbLSPower.SelectedIndexChanged -= cmb_SelectedIndexChanged;

                    cmbLSPower.SelectedIndex = 0;

                    cmbLSPower.SelectedIndexChanged += cmb_SelectedIndexChanged;
                }
            }

            FilterByAll();
        }

        private void LSPowerChagned()
        {
            FilterByAll();
        }

        #endregion

        #region 功放下拉框事件 / PA Compbox Evnet
        private void PABrandChanged()
        {
            cmbPAModel.SelectedIndexChanged -= cmb_SelectedIndexChanged;

            cmbPAModel.Items.Clear();
            cmbPAModel.Items.Add(localization["panelSystemSelection.all"]);

            // Same dependency as for loudspeakers: amplifier models are listed only for a specific
            // brand.
            if (cmbPABrand.SelectedIndex > 0)
            {
                cmbPAModel.Items.AddRange(apm.GetPAModels(cmbPABrand.Text));
            }

            cmbPAModel.SelectedIndex = 0;

            cmbPAModel.SelectedIndexChanged += cmb_SelectedIndexChanged;

            FilterByAll();
        }

        private void PAModelChanged()
        {
            // Choosing a specific amplifier model resets any power filter, in the same way as for
            // loudspeakers.
            if (cmbPAModel.SelectedIndex > 0)
            {
                // reset power
                PowerAmplifier powerAmplifier = apm.GetPowerAmplifier(cmbPABrand.Text, cmbPAModel.Text);
                if (powerAmplifier == null)
                {
                    return;
                }

                string powerLabel = AudioProductManagement.GetPowerLabel(powerAmplifier.power);

                if (cmbPAPower.SelectedIndex > 0)
                {
                    cmbPAPower.SelectedIndexChanged -= cmb_SelectedIndexChanged;

                    cmbPAPower.SelectedIndex = 0;

                    cmbPAPower.SelectedIndexChanged += cmb_SelectedIndexChanged;
                }
            }

            FilterByAll();
        }

        private void PAPowerChagned()
        {
            FilterByAll();
        }
        #endregion

        #region 麦克风下拉框事件 / Microphone Compbox Evnet
        private void MicBrandChanged()
        {
            // Detached so that rebuilding the microphone models does not run MicModelChanged
            // during the rebuild.
            cmbMicModel.SelectedIndexChanged -= cmb_SelectedIndexChanged;

            cmbMicModel.Items.Clear();
            cmbMicModel.Items.Add(localization["panelSystemSelection.all"]);

            if (cmbMicBrand.SelectedIndex > 0)
            {
                cmbMicModel.Items.AddRange(apm.GetMicModels(cmbMicBrand.Text));
            }

            cmbMicModel.SelectedIndex = 0;

            cmbMicModel.SelectedIndexChanged += cmb_SelectedIndexChanged;

            FilterByAll();
        }

        private void MicModelChanged()
        {
            // The microphone has no power filter, so a model change needs only a new filtering
            // pass.
            FilterByAll();
        }
        #endregion

        #region 恢复下拉框默认选中值 / Resume DropDown Selected No.All
        private void linkLabelLSClicked()
        {
            // Resets brand, model and power to "all" without triggering filtering, then filters
            // once with the other sections' filters unchanged.
            InitCmbLS();
            FilterByAll();
        }

        private void linkLabelPAClicked()
        {
            InitCmbPA();
            FilterByAll();
        }

        private void linkLabelMicClicked()
        {
            InitCmbMic();
            FilterByAll();
        }
        #endregion
        #endregion

        #region 根据选择进行过滤 / 初始化音箱
        void FilterByAll()
        {
            // Filters a copy, so getAudioSystemList stays complete and can be filtered again from
            // scratch after any change.
            List<IGetAudioSystem> srcAudioSystemList = new List<IGetAudioSystem>(this.getAudioSystemList);

            // The filters are applied in turn to the same list, so an entry stays only if it
            // matches every section whose drop-down is not at "all".
            FilterByLS(srcAudioSystemList);
            FilterByPA(srcAudioSystemList);
            FilterByMic(srcAudioSystemList);

            InitListBox(srcAudioSystemList);
        }

        void FilterByLS(List<IGetAudioSystem> srcAudioSystemList)
        {
            // Each pass removes entries whose field differs from a specific selection; a drop-down
            // at "all" removes nothing.
            srcAudioSystemList.RemoveAll(LSBrandIsNotMatch);
            srcAudioSystemList.RemoveAll(LSModelIsNotMatch);
            srcAudioSystemList.RemoveAll(LSPowerIsNotMatch);
        }

        void FilterByPA(List<IGetAudioSystem> srcAudioSystemList)
        {
            srcAudioSystemList.RemoveAll(PABrandIsNotMatch);
            srcAudioSystemList.RemoveAll(PAModelIsNotMatch);
            srcAudioSystemList.RemoveAll(PAPowerIsNotMatch);
        }

        void FilterByMic(List<IGetAudioSystem> srcAudioSystemList)
        {
            srcAudioSystemList.RemoveAll(MicBrandIsNotMatch);
            srcAudioSystemList.RemoveAll(MicModelIsNotMatch);
        }
        #endregion

        #region 过滤过程的代码
        bool LSBrandIsNotMatch(IGetAudioSystem getaudioSystem)
        {
            return IsNotMatch(cmbLSBrand, getaudioSystem.GetAudioSystem().ls.brand);
        }

        bool LSModelIsNotMatch(IGetAudioSystem getaudioSystem)
        {
            return IsNotMatch(cmbLSModel, getaudioSystem.GetAudioSystem().ls.model);
        }

        bool LSPowerIsNotMatch(IGetAudioSystem getaudioSystem)
        {
            // Power is compared as a label, so a system matches only if GetPowerLabel gives
            // exactly the text shown in the drop-down.
            return IsNotMatch(cmbLSPower, AudioProductManagement.GetPowerLabel(getaudioSystem.GetAudioSystem().ls.power));
        }

        bool PABrandIsNotMatch(IGetAudioSystem getaudioSystem)
        {
            return IsNotMatch(cmbPABrand, getaudioSystem.GetAudioSystem().pa.brand);
        }

        bool PAModelIsNotMatch(IGetAudioSystem getaudioSystem)
        {
            return IsNotMatch(cmbPAModel, getaudioSystem.GetAudioSystem().pa.model);
        }

        bool PAPowerIsNotMatch(IGetAudioSystem getaudioSystem)
        {
            return IsNotMatch(cmbPAPower, AudioProductManagement.GetPowerLabel(getaudioSystem.GetAudioSystem().pa.power));
        }

        bool MicBrandIsNotMatch(IGetAudioSystem getaudioSystem)
        {
            return IsNotMatch(cmbMicBrand, getaudioSystem.GetAudioSystem().mic.brand);
        }

        bool MicModelIsNotMatch(IGetAudioSystem getaudioSystem)
        {
            return IsNotMatch(cmbMicModel, getaudioSystem.GetAudioSystem().mic.model);
        }

        static bool IsNotMatch(gtComboBox cmb, string t)
        {
            // Returns true only when a specific value is selected and the text differs. For
            // example, with index 2 selected and text "A", an entry with "B" is removed and an
            // entry with "A" is kept; at index 0 nothing is removed. The comparison is exact and
            // case-sensitive.
            return cmb.SelectedIndex > 0 && t != cmb.Text;
        }
        #endregion

        #region 多语言更新 / Update Display
        public void UpdateDisplayLanguage()
        {
            this.panelWithTitle.title = localization["panelSystemSelection"];

            lblLS.Text = localization["panelSystemSelection.loudspeaker"];
            lblPA.Text = localization["panelSystemSelection.powerAmplifier"];
            lblMic.Text = localization["panelSystemSelection.microphone"];
            linkLabelClearLS.Text = localization["panelSystemSelection.clear"];
            linkLabelClearPA.Text = localization["panelSystemSelection.clear"];
            linkLabelClearMic.Text = localization["panelSystemSelection.clear"];

            lblLSBrand.Text = localization["panelSystemSelection.brand"];
            lblLSModel.Text = localization["panelSystemSelection.model"];
            lblLSPower.Text = localization["panelSystemSelection.power"];

            lblPABrand.Text = localization["panelSystemSelection.brand"];
            lblPAModel.Text = localization["panelSystemSelection.model"];
            lblPAPower.Text = localization["panelSystemSelection.power"];

            lblMicBrand.Text = localization["panelSystemSelection.brand"];
            lblMicModel.Text = localization["panelSystemSelection.model"];

            // Replaces only the "all" entry in place. Init in the constructor guarantees that
            // every drop-down has at least this item, so index 0 exists.
            cmbLSBrand.Items[0] = localization["panelSystemSelection.all"];
            cmbLSModel.Items[0] = localization["panelSystemSelection.all"];
            cmbLSPower.Items[0] = localization["panelSystemSelection.all"];

            cmbPABrand.Items[0] = localization["panelSystemSelection.all"];
            cmbPAModel.Items[0] = localization["panelSystemSelection.all"];
            cmbPAPower.Items[0] = localization["panelSystemSelection.all"];

            cmbMicBrand.Items[0] = localization["panelSystemSelection.all"];
            cmbMicModel.Items[0] = localization["panelSystemSelection.all"];

            lblNoMatchFound.Text = localization["panelSystemSelection.theExactMatchCouldNotBeFound"];

            // Rebuilds the selection summary so that its localized prefix follows the new language
            // too.
            UpdateSelectedItemLabel();
        }
        #endregion
    }
}
