/*
 * Base panel control that links one module's EQ group and its high-pass and low-pass frequency
 * sliders. A derived panel calls InitControl with its child controls and then BindingModule with
 * the module; this order matters because BindingModule uses eqPanel directly and binds only the
 * sliders that were already assigned. Slider activation and value changes write into the module
 * and raise events on its bus. XPFChangedFromGraphic events coming back on that bus copy the
 * module's filter indexes into the sliders. Empty virtual hooks let derived panels react to these
 * steps.
 */
using System;
using System.Windows.Forms;
using GARDENIA.Common;
using GARDENIA.Core;
using GARDENIA.Effectors;
using GARDENIA.Misc;

namespace GARDENIA.UI
{
    public partial class PanelBase : UserControl
    {
        public const string FreqUnit = "Hz";
        public const string Kilo = "k";
        public const string Off = "Off";
        /// <summary>
        /// Win32 message id for WM_SETFOCUS; WndProc drops this message so the base control never
        /// handles it.
        /// </summary>
        private const int WM_SETFOCUS = 7;

        protected MController mController = null;
        /// <summary>
        /// Null until BindingModule runs; most handlers below return early or skip work while it is
        /// null.
        /// </summary>
        private ModuleBase baseModule = null;
        protected EQGroupPanel eqPanel = null;
        protected HSliderParam hpfFreq = null;
        protected HSliderParam lpfFreq = null;
        /// <summary>
        /// Set with mController by BindingController; protected so derived panels can read both.
        /// </summary>
        protected GARDENIA.Core.EventBus _eventBus = null;
        /// <summary>
        /// Static, so it is read once when the type is first used and shared by every panel
        /// instance.
        /// </summary>
        protected static Localization localization = Misc.Config.GetInstance().localization;

        public PanelBase()
        {
            InitializeComponent();

            // Double buffering and painting only in WM_PAINT reduce flicker; UpdateStyles applies
            // the new style bits.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.UpdateStyles();

            this.AutoScaleMode = AutoScaleMode.None;
            // Panels start hidden; ShowPanel and HidePanel toggle visibility.
            this.Visible = false;
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_SETFOCUS)
            {
                return;
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// Any slider may be null, and handlers are attached only to non-null ones; calling this
        /// twice would attach each handler twice.
        /// </summary>
        protected void InitControl(EQGroupPanel uiEQGroupPanel_, HSliderParam uiHpfFreq_, HSliderParam uiLpfFreq_)
        {
            eqPanel = uiEQGroupPanel_;
            hpfFreq = uiHpfFreq_;
            lpfFreq = uiLpfFreq_;

            if (hpfFreq != null)
            {
                hpfFreq.Actived += Filter_Actived;
                hpfFreq.ValueChanged += FilterFreq_ValueChanged;
            }

            if (lpfFreq != null)
            {
                lpfFreq.Actived += Filter_Actived;
                lpfFreq.ValueChanged += FilterFreq_ValueChanged;
            }
        }

        /// <summary>
        /// Switches the module's active item only if it differs or the secondary module was active,
        /// so the graph redraw event fires only on a real change. MainModuleActivatedHandler runs
        /// whenever a module is bound, even if the sender matches neither slider.
        /// </summary>
        protected void Filter_Actived(object sender, EventArgs e)
        {
            if (baseModule == null)
            {
                return;
            }

            if (sender.Equals(hpfFreq))
            {
                if (baseModule.activeItem != ActiveItem.HPF || baseModule.isSecondaryModuleActivated)
                {
                    baseModule.activeItem = ActiveItem.HPF;
                    baseModule.isSecondaryModuleActivated = false;
                    baseModule.eventBus.NotifyObeserver(new EQGraphicNeedToBeUpdatedArgs());
                }
            }
            else if (sender.Equals(lpfFreq))
            {
                if (baseModule.activeItem != ActiveItem.LPF || baseModule.isSecondaryModuleActivated)
                {
                    baseModule.activeItem = ActiveItem.LPF;
                    baseModule.isSecondaryModuleActivated = false;
                    baseModule.eventBus.NotifyObeserver(new EQGraphicNeedToBeUpdatedArgs());
                }
            }

            MainModuleActivatedHandler();
        }

        /// <summary>
        /// For each filter, the frequency index is first refreshed from the slider's parameter,
        /// then the secondary flag is cleared, and only then is the module's filter updated. Only
        /// the HPF branch calls HpfFreqChangedCallback.
        /// </summary>
        private void FilterFreq_ValueChanged(object sender, EventArgs e)
        {
            if (baseModule == null)
            {
                return;
            }

            if (sender.Equals(hpfFreq))
            {
                baseModule.hpf.UpdateFreqIndexFormParam();
                baseModule.isSecondaryModuleActivated = false;
                baseModule.UpdateXPFromControlPanel(XPFilterType.HighPass, FilterElement.Freq);

                HpfFreqChangedCallback();
            }
            else if (sender.Equals(lpfFreq))
            {
                baseModule.lpf.UpdateFreqIndexFormParam();
                baseModule.isSecondaryModuleActivated = false;
                baseModule.UpdateXPFromControlPanel(XPFilterType.LowPass, FilterElement.Freq);
            }

            MainModuleActivatedHandler();
        }

        public virtual void BindingController(MController mController_, GARDENIA.Core.EventBus eventBus_)
        {
            mController = mController_;
            _eventBus = eventBus_;
        }

        public virtual void UpdateUIFromData()
        {
            if (eqPanel != null)
            {
                eqPanel.InitEqAdjusterList();
            }

            if (hpfFreq != null)
            {
                hpfFreq.UpdateUIFromData();
            }

            if (lpfFreq != null)
            {
                lpfFreq.UpdateUIFromData();
            }
        }

        /// <summary>
        /// Unlike the other methods, this one needs eqPanel to be non-null. Each call registers the
        /// graphic-change handler on the module's bus again.
        /// </summary>
        protected void BindingModule(ModuleBase baseModule_, MEffectorFamily effectorFamily)
        {
            baseModule = baseModule_;

            eqPanel.BindingModule(baseModule, effectorFamily);
            baseModule.eventBus.RegisterHandler(XPFChangedFromGraphicHandler);

            if (baseModule.hpf != null && hpfFreq != null && baseModule.hpf.freqParam != null)
            {
                hpfFreq.Binding(baseModule.hpf.freqParam, GetHpfFreqLabel, CalcHPFFreqIndexFromText);
            }

            if (baseModule.lpf != null && lpfFreq != null && baseModule.lpf.freqParam != null)
            {
                lpfFreq.Binding(baseModule.lpf.freqParam, GetLpfFreqLabel, CalcLPFFreqIndexFromText);
            }
        }

        /// <summary>
        /// Slider indexes count from the filter's lower limit, so the label adds it back. Example:
        /// a lower limit of 5 and a slider index of 3 give the label for absolute index 8.
        /// </summary>
        protected string GetHpfFreqLabel(short index)
        {
            return DataUtils.FilterIndex2String(index + baseModule.hpf.freqLowerLimitIndex);
        }

        protected string GetLpfFreqLabel(short index)
        {
            return DataUtils.FilterIndex2String(index + baseModule.lpf.freqLowerLimitIndex);
        }

        /// <summary>
        /// A case-insensitive "Off", spaces removed, gives 0. Otherwise the text is parsed as a
        /// frequency, and "k" multiplies it by 1000. Unlike the LPF version, the index from
        /// Freq2FilterIndex is returned with no lower-limit offset. Text that does not parse gives
        /// -1.
        /// </summary>
        protected short CalcHPFFreqIndexFromText(string text)
        {
            if (text.ToLower().Replace(" ", "") == Off.ToLower())
            {
                return 0;
            }

            string digitalText = Utils.RemoveStringSuffix(text, FreqUnit);
            double outputFreq;
            double ratio = 1;

            if (digitalText.EndsWith(Kilo))
            {
                // The cut is made on the original text at the first "k". Example: "2.5kHz" gives
                // pos 3, so "2.5" × 1000 = 2500. With a leading "k", pos is 0, the text stays
                // unchanged and TryParse fails.
                int pos = text.IndexOf(Kilo);
                if (pos > 0)
                {
                    digitalText = text.Remove(pos);
                    ratio = 1000;
                }
            }

            // Default double.TryParse accepts leading and trailing spaces, so "2.5 k" still parses
            // as 2.5.
            if (double.TryParse(digitalText, out outputFreq))
            {
                return DataUtils.Freq2FilterIndex(outputFreq * ratio);
            }

            return -1;
        }

        /// <summary>
        /// Same parsing as the HPF version, but "Off" gives lpf.freqMaxIndex, and the result is
        /// shifted and bounded as shown below.
        /// </summary>
        protected short CalcLPFFreqIndexFromText(string text)
        {
            // For "Off" the max index is returned as it is, with no offset.
            if (text.ToLower().Replace(" ", "") == Off.ToLower())
            {
                return baseModule.lpf.freqMaxIndex;
            }

            string digitalText = Utils.RemoveStringSuffix(text, FreqUnit);
            double outputFreq;
            double ratio = 1;

            if (digitalText.EndsWith(Kilo))
            {
                int pos = text.IndexOf(Kilo);
                if (pos > 0)
                {
                    digitalText = text.Remove(pos);
                    ratio = 1000;
                }
            }

            if (double.TryParse(digitalText, out outputFreq))
            {
                short index = DataUtils.Freq2FilterIndex(outputFreq * ratio);
                // The absolute index is converted to a slider-relative one and passed to
                // ConstrainMax with freqMaxIndex as the bound. Example: index 40 with a lower
                // limit of 10 gives 30.
                return Utils.ConstrainMax((short)(index - baseModule.lpf.freqLowerLimitIndex), baseModule.lpf.freqMaxIndex);
            }

            return -1;
        }

        /// <summary>
        /// The bus delivers every event type to this handler, so it filters by type first. It
        /// assumes an event of this type is an XPFChangedFromGraphicArgs.
        /// </summary>
        protected void XPFChangedFromGraphicHandler(object sender, GARDENIA.Core.EventBusArgs args)
        {
            if (baseModule != null && args.type == EventType.XPFChangedFromGraphic)
            {
                XPFChangedFromGraphicArgs temp = args as XPFChangedFromGraphicArgs;
                XPFChangedHandler(temp.filterType, temp.filterElement);
            }
        }

        /// <summary>
        /// Frequency changes made on the graph are copied from the module into the matching slider.
        /// Any other filter element goes to the virtual XPFChanged.
        /// </summary>
        private void XPFChangedHandler(XPFilterType filterType, FilterElement filterElement)
        {
            if (filterElement == FilterElement.Freq)
            {
                if (filterType == XPFilterType.HighPass)
                {
                    if (hpfFreq != null)
                    {
                        hpfFreq.value = baseModule.hpf.freqIndex;
                        HpfFreqChangedCallback();
                    }
                }
                else if (filterType == XPFilterType.LowPass)
                {
                    if (lpfFreq != null)
                    {
                        lpfFreq.value = baseModule.lpf.freqIndex;
                    }
                }
            }
            else
            {
                XPFChanged(filterType, filterElement);
            }
        }

        protected virtual void XPFChanged(XPFilterType filterType, FilterElement filterElement)
        {

        }

        /// <summary>
        /// Takes an event-handler signature so a control event can be wired to it. It needs both
        /// baseModule and eqPanel to be bound.
        /// </summary>
        protected void ResetEQGroup(object sender, EventArgs args)
        {
            baseModule.ResetEQGroup();
            eqPanel.UpdateUIFromData();
        }

        protected void SwitchEQByPass(object sender, EventArgs args)
        {
            // The sender is expected to be the reset/bypass panel, whose isPass value becomes the
            // module's EQ bypass state.
            EQResetAndByPassPanel temp = sender as EQResetAndByPassPanel;
            baseModule.UpdateEQByPass(temp.isPass);

            if (eqPanel != null)
            {
                eqPanel.UpdateEqCanbeChanged();
            }
        }

        /// <summary>
        /// Matches the event bus handler signature and forwards the two work events to the virtual
        /// hooks; other event types are ignored.
        /// </summary>
        protected void WorkModeOrWorkSelectChanged(object sender, EventBusArgs e)
        {
            if (e.type == EventType.WorkModeChanged)
            {
                WrokModeChanged();
            }
            else if (e.type == EventType.WorkSelectChanged)
            {
                WrokSelectChanged();
            }
        }

        protected virtual void WrokModeChanged()
        {

        }

        protected virtual void WrokSelectChanged()
        {

        }

        public virtual void Close()
        {

        }

        /// <summary>
        /// Entries are 1-based band numbers. The first one in the range 1..eqBandCount becomes the
        /// current band, stored 0-based, and the rest are ignored. Example: [0, 3, 5] with 4 bands
        /// sets currEQIndex to 2. If no entry is valid, nothing changes and the panel is not
        /// refreshed.
        /// </summary>
        public void ActiveEQ(System.Collections.Generic.List<short> indexList)
        {
            if (baseModule == null || eqPanel == null)
            {
                return;
            }

            foreach (short index in indexList)
            {
                if (index > 0 && index <= baseModule.eqGroup.eqBandCount)
                {
                    baseModule.eqGroup.currEQIndex = (short)(index - 1);
                    eqPanel.ActiveEQIndexUpdated();
                    break;
                }
            }
        }

        /// <summary>
        /// Moves forward with wrap-around. Example: with 4 bands, index 3 goes to 0.
        /// </summary>
        public void ActiveNextEQ()
        {
            if (baseModule == null || eqPanel == null)
            {
                return;
            }

            if (baseModule.eqGroup.currEQIndex < baseModule.eqGroup.eqBandCount - 1)
            {
                baseModule.eqGroup.currEQIndex += 1;
            }
            else
            {
                baseModule.eqGroup.currEQIndex = 0;
            }

            eqPanel.ActiveEQIndexUpdated();
        }

        /// <summary>
        /// Moves back with wrap-around. Example: with 4 bands, index 0 goes to 3.
        /// </summary>
        public void ActivePrevEQ()
        {
            if (baseModule == null || eqPanel == null)
            {
                return;
            }

            if (baseModule.eqGroup.currEQIndex > 0)
            {
                baseModule.eqGroup.currEQIndex -= 1;
            }
            else
            {
                baseModule.eqGroup.currEQIndex = (short)(baseModule.eqGroup.eqBandCount - 1);
            }

            eqPanel.ActiveEQIndexUpdated();
        }

        /// <summary>
        /// Focus moves to the current EQ band only when EQ is the module's active item.
        /// </summary>
        public virtual void ShowPanel()
        {
            this.Visible = true;
            if (baseModule != null && eqPanel != null)
            {
                if (baseModule.activeItem == ActiveItem.EQ)
                {
                    eqPanel.FocusCurrEQ();
                }
            }
        }

        public void HidePanel()
        {
            this.Visible = false;
        }

        public virtual void UpdateDisplayLanguage()
        {

        }

        public virtual void UpdateEqGroupPanelLanguage()
        {

        }

        /// <summary>
        /// Runs after the HPF slider value changes, whether the change came from the user or from
        /// the graph.
        /// </summary>
        protected virtual void HpfFreqChangedCallback()
        {

        }

        public virtual void UpdateEffectorModel()
        {

        }

        /// <summary>
        /// Runs after every slider activation or frequency change, once a module is bound.
        /// </summary>
        protected virtual void MainModuleActivatedHandler()
        {

        }
    }
}
