/*
 * Base class for processing modules that hold an EQ group, optional high-pass and low-pass filters
 * and an EQ graphic, and that pass parameter changes outward. An edit from the control panel or
 * the graphic panel follows the same path: recompute the changed element's response, call the
 * overridable UpdateFreqResp to rebuild the module's combined response, refresh the EQGraphic, and
 * then notify. UI listeners hear about it on the module's own eventBus, and effectorEvent, when
 * present, receives EQChangedArgs or parameter args tagged with moduleIndex. The graphic is
 * created lazily by the Init*Graphic methods. The static helpers at the end build a combined
 * FreqResp and skip any part that is bypassed or has a zero response.
 */
using System;
using System.Drawing;
using GARDENIA.Misc;
using GARDENIA.Core;
using GARDENIA.Core.DSP;

namespace GARDENIA.Common
{
    public abstract class ModuleBase : BelreLioSystem
    {
        /// <summary>
        /// Shared by all modules; eqGroupLabel reads its format template from here.
        /// </summary>
        protected static Localization localization = Config.GetInstance().localization;
        /// <summary>
        /// Per-module bus for UI notifications such as graphic refresh, kept apart from
        /// effectorEvent, which carries parameter changes to the effector.
        /// </summary>
        public readonly EventBus eventBus = new EventBus();
        /// <summary>
        /// Stamped on every EQChangedArgs and DEQParamChangedArgs this class sends, so the receiver
        /// can tell which module a change came from.
        /// </summary>
        public readonly byte moduleIndex;
        public ActiveItem activeItem;
        /// <summary>
        /// Set to true by the user-edit paths UpdateEQParam, ResetEQGroup and UpdateEQByPass, and
        /// by OnParamChanged when a bus exists.
        /// </summary>
        public bool dataChangeedByUser { get; set; }

        /// <summary>
        /// May be null; every send checks it first, so a module built without a bus still updates
        /// its own responses and graphic.
        /// </summary>
        protected readonly EventBus effectorEvent;


        /// <summary>
        /// Created on demand by the Init*Graphic methods. UpdateEQ, UpdateDEQFromControlPanel,
        /// UpdateXPFilter, ResetEQGroup and UpdateEQByPass use it without a null check, so one of
        /// those methods must run first.
        /// </summary>
        private EQGraphic _eqGraphic;

        public ModuleBase(byte index, EventBus effectorEvent_)
        {
            moduleIndex = index;
            effectorEvent = effectorEvent_;

        }


        /// <summary>
        /// Reuses an existing graphic on repeat calls and then initializes both the normal and the
        /// thumbnail views.
        /// </summary>
        public void InitEQGraphic()
        {
            if (_eqGraphic == null)
            {
                _eqGraphic = new EQGraphic(this);
            }
            _eqGraphic.InitNormal();
            _eqGraphic.InitThumbnail();
        }

        public virtual void InitEQNormalGraphic()
        {
            if (_eqGraphic == null)
            {
                _eqGraphic = new EQGraphic(this);
            }
            _eqGraphic.InitNormal();
        }

        public virtual void InitSecondaryNormalGraphic()
        {
            if (_eqGraphic == null)
            {
                _eqGraphic = new EQGraphic(this);
            }
            _eqGraphic.InitSecondaryNormal();
        }

        public void InitEQThumbnailGraphic()
        {
            if (_eqGraphic == null)
            {
                _eqGraphic = new EQGraphic(this);
            }
            _eqGraphic.InitThumbnail();
        }

        /// <summary>
        /// Does nothing until some Init*Graphic call has created the graphic.
        /// </summary>
        public void UpdateEQNormalFreqRespGraphic()
        {
            if (_eqGraphic == null)
            {
                return;
            }
            _eqGraphic.UpdateNormalRespFreqCurve();
        }

        #region Feature : Private Data
        /// <summary>
        /// Backing flag; the dataIsPrivateParam setter writes it.
        /// </summary>
        public bool _dataIsPrivate = false;
        public bool dataIsPrivate
        {
            get
            {
                return _dataIsPrivate;
            }
        }

        /// <summary>
        /// Encodes the flag as a short. The getter returns 0 when not private; otherwise it returns
        /// a fresh value from Random.Next(1, Int16.MaxValue), whose upper bound is exclusive, so
        /// the value lies in 1..32766. The setter treats any nonzero value as private, so setting 5
        /// makes the module private.
        /// </summary>
        public short dataIsPrivateParam
        {
            get 
            {
                if (_dataIsPrivate)
                {
                    Random random = new Random();
                    short result = (short)random.Next(1, Int16.MaxValue);
                    if (result <= 0)
                    {
                        result = Int16.MaxValue;
                    }
                    return result;
                }
                else
                {
                    return (short)0;
                }
            }
            set
            {
                _dataIsPrivate = (value == 0) ? false : true;
            }
        }
        #endregion

        #region Feature : Secondary
        public ModuleBase secondaryModule { get; protected set; }

        /// <summary>
        /// Cleared by the EQ edit paths so the primary module becomes active again after an EQ
        /// change.
        /// </summary>
        public bool isSecondaryModuleActivated { get; set; }
        #endregion

        /// <summary>
        /// Null here; subclasses that own an EQ group override it. eqGroupLabel, UpdateAllEQParam
        /// and UpdateEQGroup check for null, but the other EQ methods assume a group exists.
        /// </summary>
        public virtual EQGroup eqGroup
        {
            get { return null; }
        }

        public EQGraphic eqGraphic
        {
            get { return _eqGraphic; }
        }

        /// <summary>
        /// Defaults to white through _themeColor, which subclasses set in their constructor.
        /// </summary>
        public virtual Color themeColor
        {
            get { return _themeColor; }
        }
        protected Color _themeColor = Color.White;

        public virtual void ResetData()
        {

        }

        #region Method : EQ Control
        /// <summary>
        /// Fills the localized template with the band count, so a 31-band group formats the
        /// template with 31; returns an empty string when there is no group.
        /// </summary>
        public virtual string eqGroupLabel
        {
            get
            {
                if (eqGroup != null)
                {
                    return string.Format(localization["eqGroupPanel.xBandEq"], eqGroup.eqBandCount);
                }
                return string.Empty;
            }
        }

        public virtual HighPassFilter hpf
        {
            get { return null; }
        }

        public virtual LowPassFilter lpf
        {
            get { return null; }
        }

        /// <summary>
        /// True while the EQ group is not bypassed; needs a non-null eqGroup.
        /// </summary>
        public virtual bool eqCanBeChanged
        {
            get { return (!eqGroup.isBypass); }
        }

        public virtual bool hpfFreqCanBeChanged
        {
            get { return hpf != null; }
        }

        /// <summary>
        /// Runs the inherited CheckFreqResp. Overrides call base first, as EQModule does, before
        /// building their own responses.
        /// </summary>
        public virtual void InitFreqResp()
        {
            CheckFreqResp();
        }

        /// <summary>
        /// Hook left empty here; subclasses rebuild the module's combined response in it, usually
        /// through the static helpers below.
        /// </summary>
        public virtual void UpdateFreqResp()
        {

        }

        /// <summary>
        /// Full refresh: marks EQ as the active item, rebuilds the responses, sends every band to
        /// the effector, then reinitializes the graphic if one exists and notifies the UI.
        /// </summary>
        public void UpdateAllEQFromControlPanel()
        {
            activeItem = ActiveItem.EQ;
            isSecondaryModuleActivated = false;
            InitFreqResp();
            UpdateAllEQParam();

            if (eqGraphic != null)
            {
                eqGraphic.InitNormal();
                eqGraphic.InitThumbnail();
                eventBus.NotifyObeserver(new EQGraphicNeedToBeUpdatedArgs());
            }
        }

        /// <summary>
        /// Single-band edit from the control panel; it also makes EQ the active item and
        /// deactivates the secondary module.
        /// </summary>
        public void UpdateEQFromControlPanel(EQ eq)
        {
            activeItem = ActiveItem.EQ;
            isSecondaryModuleActivated = false;
            UpdateEQ(eq);
            eventBus.NotifyObeserver(new EQGraphicNeedToBeUpdatedArgs());
        }

        /// <summary>
        /// Follows the same steps as UpdateEQ but sends nothing on effectorEvent and leaves
        /// dataChangeedByUser alone; UpdateDEQParam is the method that posts DEQParamChangedArgs.
        /// </summary>
        public void UpdateDEQFromControlPanel(DEQ deq)
        {
            activeItem = ActiveItem.EQ;
            isSecondaryModuleActivated = false;
            eqGroup.UpdateEQFreqResp(deq);
            UpdateFreqResp();
            eqGraphic.UpdateEQ(deq);
            eventBus.NotifyObeserver(new EQGraphicNeedToBeUpdatedArgs());
        }

        /// <summary>
        /// Graphic-panel drag: same update as the control-panel path, but it keeps activeItem and
        /// raises CurrEQChangedFromGraphicArgs instead.
        /// </summary>
        public void UpdateEQFromGraphicPanel(EQ eq)
        {
            UpdateEQ(eq);
            eventBus.NotifyObeserver(new CurrEQChangedFromGraphicArgs());
        }

        /// <summary>
        /// The band's response is recomputed in the group before UpdateFreqResp combines the group
        /// into the module response; the graphic is drawn from that result and the band is sent
        /// last.
        /// </summary>
        protected virtual void UpdateEQ(EQ eq)
        {
            eqGroup.UpdateEQFreqResp(eq);
            UpdateFreqResp();
            eqGraphic.UpdateEQ(eq);
            UpdateEQParam(eq);
        }

        /// <summary>
        /// Posts the single band when a bus exists and marks the data as user-changed in either
        /// case.
        /// </summary>
        public void UpdateEQParam(EQ eq)
        {
            if (effectorEvent != null)
            {
                effectorEvent.NotifyObeserver(new EQChangedArgs(moduleIndex, eq));
            }
            dataChangeedByUser = true;
        }

        /// <summary>
        /// Sends bands from the highest index down to 0 and, unlike UpdateEQParam, does not set
        /// dataChangeedByUser.
        /// </summary>
        public void UpdateAllEQParam()
        {
            if (effectorEvent != null)
            {
                if (eqGroup != null)
                {
                    for (int i = eqGroup.eqBandCount - 1;i >= 0; i--)
                    {
                        effectorEvent.NotifyObeserver(new EQChangedArgs(moduleIndex, eqGroup.eqList[i]));
                    }
                }
            }
        }

        public void UpdateDEQParam(DEQ deq, DeqParamType type)
        {
            if (effectorEvent != null)
            {
                effectorEvent.NotifyObeserver(new DEQParamChangedArgs(moduleIndex, deq, type));
            }
        }

        /// <summary>
        /// Control-panel filter edit; afterwards HighPass makes HPF the active item and any other
        /// type makes LPF active.
        /// </summary>
        public virtual void UpdateXPFromControlPanel(XPFilterType xpFilterType, FilterElement filterElement)
        {
            UpdateXPFilter(xpFilterType, filterElement);
            activeItem = xpFilterType == XPFilterType.HighPass ? ActiveItem.HPF : ActiveItem.LPF;
            eventBus.NotifyObeserver(new EQGraphicNeedToBeUpdatedArgs());
        }
        /// <summary>
        /// 通过区域事件更改高低通滤波器参数
        /// </summary>
        public void UpdateXPFFromGraphicPanel(XPFilterType xpFilterType, FilterElement filterElement)
        {
            // Graphic-panel filter edit; it keeps activeItem and reports the filter type and
            // element to UI listeners.
            UpdateXPFilter(xpFilterType, filterElement);
            eventBus.NotifyObeserver(new XPFChangedFromGraphicArgs(xpFilterType, filterElement));
        }

        /// <summary>
        /// HighPass goes to hpf and every other type goes to lpf, so the chosen filter must be
        /// non-null. After that the combined response and the graphic curve for that filter type
        /// are rebuilt.
        /// </summary>
        public virtual void UpdateXPFilter(XPFilterType xpFilterType, FilterElement filterElement)
        {
            if (xpFilterType == XPFilterType.HighPass)
            {
                hpf.UpdateFreqResp();
            }
            else
            {
                lpf.UpdateFreqResp();
            }
            UpdateFreqResp();
            eqGraphic.UpdateXPF(xpFilterType);
        }

        /// <summary>
        /// Resets the group, redraws it, sends every band from the highest index down, and counts
        /// the reset as a user change.
        /// </summary>
        public virtual void ResetEQGroup()
        {
            isSecondaryModuleActivated = false;
            eqGroup.Reset();
            UpdateFreqResp();
            eqGraphic.UpdateEQGroup();
            eventBus.NotifyObeserver(new EQGraphicNeedToBeUpdatedArgs());

            if (effectorEvent != null)
            {
                for (int i = eqGroup.eqBandCount - 1; i >= 0; i--)
                {
                    effectorEvent.NotifyObeserver(new EQChangedArgs(moduleIndex, eqGroup.eqList[i]));
                }
            }
            dataChangeedByUser = true;
        }

        /// <summary>
        /// Sends all bands and then sets currEQIndex to 0. Without a group or a bus it does
        /// nothing, and the index is not reset either.
        /// </summary>
        public void UpdateEQGroup()
        {
            if (eqGroup != null && effectorEvent != null)
            {
                for (int i = eqGroup.eqBandCount - 1; i >= 0; i--)
                {
                    effectorEvent.NotifyObeserver(new EQChangedArgs(moduleIndex, eqGroup.eqList[i]));
                }
                eqGroup.currEQIndex = 0;
            }
        }


        public void UpdateFreqRespAndInitGraphic()
        {
            UpdateFreqResp();
            if (eqGraphic != null)
            {
                eqGraphic.InitNormal();
                eqGraphic.InitThumbnail();
                eventBus.NotifyObeserver(new EQGraphicNeedToBeUpdatedArgs());
            }
        }

        /// <summary>
        /// Writes the bypass through isBypassParam and redraws only the response curve, not the
        /// individual bands.
        /// </summary>
        public void UpdateEQByPass(bool isPass_)
        {
            isSecondaryModuleActivated = false;
            eqGroup.isBypassParam = isPass_;
            UpdateFreqResp();
            eqGraphic.UpdateFreqRespCurve();
            eventBus.NotifyObeserver(new EQGraphicNeedToBeUpdatedArgs());
            dataChangeedByUser = true;
        }


        /// <summary>
        /// Change handler given to the parameter objects built by subclasses. It forwards the args
        /// unchanged and marks a user change only when a bus exists.
        /// </summary>
        protected virtual void OnParamChanged(object sender, DataParamChangedArgs e)
        {
            if (effectorEvent != null)
            {
                effectorEvent.NotifyObeserver(e);
                dataChangeedByUser = true;
            }
        }

        /// <summary>
        /// A bypassed group yields a reset response, and an active group yields a copy of its own
        /// response.
        /// </summary>
        protected static void EQGroupFreqResp(FreqResp result, EQGroup eqGroup)
        {
            if (eqGroup.isBypass)
            {
                result.Reset();
            }
            else
            {
                result.CopyFrom(eqGroup.freqResp);
            }
        }

        /// <summary>
        /// Covers four cases. A filter with a zero response contributes nothing, and a bypassed
        /// group contributes nothing. With the group bypassed and the filter active, the result is
        /// the filter's response alone; with both active, the two are summed.
        /// </summary>
        protected static void EQGroupAddFilterFreqResp(FreqResp result, EQGroup eqGroup, XPFilterBase filter)
        {
            if (filter.freqRespIsZero)
            {
                if (eqGroup.isBypass)
                {
                    result.Reset();
                }
                else
                {
                    result.CopyFrom(eqGroup.freqResp);
                }
            }
            else
            {
                if (eqGroup.isBypass)
                {
                    result.CopyFrom(filter.freqResp);
                }
                else
                {
                    result.Sum(eqGroup.freqResp, filter.freqResp);
                }
            }

        }

        /// <summary>
        /// Same rule over three inputs, giving eight cases; only the active parts are combined. For
        /// example, a bypassed group with both filters active gives Sum(highPass, lowPass), and
        /// with all three inactive the result is reset.
        /// </summary>
        protected static void EQGroupAddHLPFilterFreqResp(FreqResp result, EQGroup eqGroup, XPFilterBase lowPass, XPFilterBase highPass)
        {
            if (lowPass.freqRespIsZero)
            {
                if (highPass.freqRespIsZero)
                {
                    if (eqGroup.isBypass)
                    {
                        result.Reset();
                    }
                    else
                    {
                        result.CopyFrom(eqGroup.freqResp);
                    }
                    return;
                }
                else
                {
                    if (eqGroup.isBypass)
                    {
                        result.CopyFrom(highPass.freqResp);
                    }
                    else
                    {
                        result.Sum(eqGroup.freqResp, highPass.freqResp);
                    }
                    return;
                }
            }
            else
            {
                if (highPass.freqRespIsZero)
                {
                    if (eqGroup.isBypass)
                    {
                        result.CopyFrom(lowPass.freqResp);
                    }
                    else
                    {
                        result.Sum(eqGroup.freqResp, lowPass.freqResp);
                    }
                    return;
                }

                if (eqGroup.isBypass)
                {
                    result.Sum(highPass.freqResp, lowPass.freqResp);
                    return;
                }


                result.Sum(eqGroup.freqResp, highPass.freqResp, lowPass.freqResp);

            }
        }

        /// <summary>
        /// Same eight-case scheme, with the tone-control filter's zero response taking the place of
        /// the EQ bypass.
        /// </summary>
        protected static void ToneControlAddXPFilterFreqResp(FreqResp result, ToneControlFilter toneControlFilter, XPFilterBase lowPass, XPFilterBase highPass)
        {
            if (lowPass.freqRespIsZero)
            {
                if (highPass.freqRespIsZero)
                {
                    if (toneControlFilter.freqRespIsZero)
                    {
                        result.Reset();
                    }
                    else
                    {
                        result.CopyFrom(toneControlFilter.freqResp);
                    }
                    return;
                }
                else
                {
                    if (toneControlFilter.freqRespIsZero)
                    {
                        result.CopyFrom(highPass.freqResp);
                    }
                    else
                    {
                        result.Sum(toneControlFilter.freqResp, highPass.freqResp);
                    }
                    return;
                }
            }
            else
            {
                if (highPass.freqRespIsZero)
                {
                    if (toneControlFilter.freqRespIsZero)
                    {
                        result.CopyFrom(lowPass.freqResp);
                    }
                    else
                    {
                        result.Sum(toneControlFilter.freqResp, lowPass.freqResp);
                    }
                    return;
                }

                if (toneControlFilter.freqRespIsZero)
                {
                    result.Sum(highPass.freqResp, lowPass.freqResp);
                    return;
                }


                result.Sum(toneControlFilter.freqResp, highPass.freqResp, lowPass.freqResp);

            }
        }
        #endregion

    }
}
