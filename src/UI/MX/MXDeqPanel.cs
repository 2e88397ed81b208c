/*
 * Shows one adjuster control per band of a bound DEQ module and keeps the marked active band in
 * step with the module's current EQ index. A subclass binds the controller and then calls
 * BindingDeqModule, which builds the adjusters and subscribes to the module's event bus. That
 * order matters because building reads both deqModule and mController. When an adjuster raises an
 * EQ change, a parameter update or an activation, the panel makes that band current, moves the
 * active mark away from lastActiveIndex and pushes the change to the module. Bus events raised
 * from the graph flow the other way, moving the mark or refreshing an adjuster from data.
 */
using GARDENIA.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;


using GARDENIA.Effectors.MX.Modules;
using GARDENIA.Core;

namespace GARDENIA.UI.MX {
    public class MXDeqPanel : PanelBase {

        /// <summary>
        /// Set only by BindingDeqModule; every member except the constructor reads it, so none of
        /// them may run before binding.
        /// </summary>
        private DeqModule deqModule;

        /// <summary>
        /// Holds one adjuster per band, where entry i is bound to deqModule.deqGroup.deqList[i]. It
        /// stays null until InitDeqAdjusterList first runs.
        /// </summary>
        private DEQAdjuster[] deqAdjusterList;

        /// <summary>
        /// Every handler clears isActiveInit on the adjuster at this index before storing the new
        /// one, so the previous band loses its mark.
        /// </summary>
        private int lastActiveIndex;

        private IContainer components;
        private gtPanel panelDEQ;
        protected gtButton btnM1;
        private gtFlowLayoutPanel panelDEQGroup;
        protected gtButton btnReset;

        public MXDeqPanel() {
            InitializeComponent();

            InitFont();
        }

        private void InitFont() {
            this.Font = FontHelper.CreateFont10();
        }

        /// <summary>
        /// Registration comes after the list is built, so any bus event reaching EQChangedHandler
        /// finds adjusters already in place.
        /// </summary>
        protected void BindingDeqModule(DeqModule deqModule_) {
            this.deqModule = deqModule_;
            this.InitDeqAdjusterList();
            deqModule.eventBus.RegisterHandler(EQChangedHandler);
        }

        /// <summary>
        /// Rebuilds from scratch only when the band count differs from the current array length. On
        /// every call, each adjuster gets its images, colour and DEQ binding set again, but a
        /// control and its split line are added only if the adjuster is not already in the panel.
        /// For example, 3 bands give adjuster, line, adjuster, line, adjuster: two lines and none
        /// after the last.
        /// </summary>
        public void InitDeqAdjusterList() {
            // Event handlers are detached before Dispose so that dropped adjusters can no longer
            // call back into this panel.
            if (deqAdjusterList != null && deqAdjusterList.Length != deqModule.eqGroup.eqBandCount) {
                panelDEQGroup.Controls.Clear();
                foreach (var adjuster in deqAdjusterList) {
                    if (adjuster != null) {
                        adjuster.EQChanged -= DEQGroupPanel_EQChanged;
                        adjuster.DEQParamUpdated -= DEQGroupPanel_DEQParamUpdated;
                        adjuster.Activated -= DEQGroupPanel_Activated;
                        adjuster.Dispose();
                    }
                }
                deqAdjusterList = null;
                // Reset to 0 so that the active-mark check further down indexes into the new
                // array, not past its end.
                lastActiveIndex = 0;
            }

            // The array is created when null, which includes after a band-count change, so it
            // always matches the band count.
            if (deqAdjusterList == null) {
                deqAdjusterList = new DEQAdjuster[deqModule.eqGroup.eqBandCount];
            }

            for (int i = 0; i < deqAdjusterList.Length; i++) {
                if (deqAdjusterList[i] == null) {
                    deqAdjusterList[i] = new DEQAdjuster();
                    deqAdjusterList[i].EQChanged += DEQGroupPanel_EQChanged;
                    deqAdjusterList[i].DEQParamUpdated += DEQGroupPanel_DEQParamUpdated;
                    deqAdjusterList[i].Activated += DEQGroupPanel_Activated;
                }

                // Each of these helpers picks images from moduleIndex and throws for any module
                // that is neither the music nor the mic DEQ.
                deqAdjusterList[i].activeIndexLabelBackground = GetActiveIndexLabelBackground(this.deqModule);
                deqAdjusterList[i].activeIndexLabelColor = deqModule.themeColor;
                deqAdjusterList[i].eqTypeImage = GetEQTypeImage(this.deqModule);
                deqAdjusterList[i].sliderBackgroundNormal = GetSliderBackgroundNormal(this.deqModule);

                deqAdjusterList[i].BindingDEQ(this.deqModule.deqGroup.deqList[i], mController.mEffectorThreshold);
                // Only the adjuster whose index equals currEQIndex starts marked active.
                deqAdjusterList[i].isActiveInit = i == this.deqModule.eqGroup.currEQIndex;
                if (!panelDEQGroup.Controls.Contains(deqAdjusterList[i])) {
                    panelDEQGroup.Controls.Add(deqAdjusterList[i]);
                    if (i < deqAdjusterList.Length - 1) {
                        var splitLine = new SplitLine();
                        splitLine.Height = deqAdjusterList[i].Height;
                        splitLine.Width = 1;
                        splitLine.BackColor = Color.FromArgb(96, 96, 96);
                        panelDEQGroup.Controls.Add(splitLine);
                    }
                }
            }

            // Clears the stale mark and focuses the current band. When the index is unchanged, no
            // adjuster receives focus. Example: lastActiveIndex 0 and currEQIndex 2 unmark
            // adjuster 0, store 2, then focus adjuster 2.
            if (this.lastActiveIndex != this.deqModule.eqGroup.currEQIndex) {
                this.deqAdjusterList[this.lastActiveIndex].isActiveInit = false;
                this.lastActiveIndex = this.deqModule.eqGroup.currEQIndex;

                this.deqAdjusterList[this.deqModule.eqGroup.currEQIndex].Focus();
            }
        }

        /// <summary>
        /// The sender is cast to EQ, the band data rather than the adjuster control, and its index
        /// selects the current band. The EQ values are sent to the module only after the active
        /// mark has moved.
        /// </summary>
        private void DEQGroupPanel_EQChanged(object sender, EventArgs e) {
            EQ eq = sender as EQ;
            this.deqModule.eqGroup.currEQIndex = eq.index;
            this.deqAdjusterList[this.deqModule.eqGroup.currEQIndex].isActiveInit = true;

            if (this.lastActiveIndex != eq.index) {
                this.deqAdjusterList[this.lastActiveIndex].isActiveInit = false;
                this.lastActiveIndex = this.deqModule.eqGroup.currEQIndex;
            }

            this.deqModule.UpdateEQFromControlPanel(eq);
        }

        /// <summary>
        /// needToBeUpdateCurve records whether the active band moved, so that the graph is redrawn
        /// only in that case. A DCM change first resets the band's EQ, refreshes its adjuster and
        /// sends that EQ, then continues on to send the DCM parameter itself. Other parameter types
        /// go straight to UpdateDEQParam.
        /// </summary>
        private void DEQGroupPanel_DEQParamUpdated(object sender, DEQParamUpdatedArgs e) {
            var needToBeUpdateCurve = false;
            this.deqModule.eqGroup.currEQIndex = e.deq.index;
            this.deqAdjusterList[this.deqModule.eqGroup.currEQIndex].isActiveInit = true;
            if (this.lastActiveIndex != e.deq.index) {
                this.deqAdjusterList[this.lastActiveIndex].isActiveInit = false;
                this.lastActiveIndex = this.deqModule.eqGroup.currEQIndex;
                needToBeUpdateCurve = true;
            }

            if (e.paramType == DeqParamType.DCM) {
                e.deq.ResetEQ();
                this.deqAdjusterList[e.deq.index].UpdateEQ();
                this.deqModule.UpdateEQFromControlPanel(e.deq);
            } else if (e.paramType == DeqParamType.BuildDeq) {
                this.deqModule.UpdateDEQFromControlPanel(e.deq);
                // A full DEQ update already refreshes the curve and has no single parameter to
                // send.
                return;
            }

            // The redraw request is sent before the parameter update, and only when the active
            // band changed; the parameter itself is sent either way.
            if (needToBeUpdateCurve) {
                this.deqModule.eventBus.NotifyObeserver(new EQGraphicNeedToBeUpdatedArgs());
            }

            this.deqModule.UpdateDEQParam(e.deq, e.paramType);
        }

        /// <summary>
        /// The sender is cast to DEQ. Unlike the parameter handler, this one sets activeItem to EQ
        /// and always requests a graph redraw, even when the band was already active.
        /// </summary>
        private void DEQGroupPanel_Activated(object sender, EventArgs e) {
            var deq = sender as DEQ;

            this.deqModule.eqGroup.currEQIndex = deq.index;
            this.deqAdjusterList[this.deqModule.eqGroup.currEQIndex].isActiveInit = true;
            if (this.lastActiveIndex != deq.index) {
                this.deqAdjusterList[this.lastActiveIndex].isActiveInit = false;
                this.lastActiveIndex = this.deqModule.eqGroup.currEQIndex;
            }

            this.deqModule.activeItem = ActiveItem.EQ;
            this.deqModule.eventBus.NotifyObeserver(new EQGraphicNeedToBeUpdatedArgs());
        }


        /// <summary>
        /// Handles edits made on the graph. A data change refreshes the current adjuster from data,
        /// while an index change focuses and marks the new band and clears the old mark. All other
        /// event types are ignored.
        /// </summary>
        private void EQChangedHandler(object sender, EventBusArgs args) {
            if (args.type == EventType.CurrEQChangedFromGraphic) {
                this.deqAdjusterList[this.deqModule.eqGroup.currEQIndex].UpdateEQUIFromData();
            } else if (args.type == EventType.CurrEQIndexChangedFromGraphic) {
                this.deqAdjusterList[this.deqModule.eqGroup.currEQIndex].Focus();
                this.deqAdjusterList[this.deqModule.eqGroup.currEQIndex].isActiveInit = true;

                if (this.lastActiveIndex != this.deqModule.eqGroup.currEQIndex) {
                    this.deqAdjusterList[this.lastActiveIndex].isActiveInit = false;
                    this.lastActiveIndex = this.deqModule.eqGroup.currEQIndex;
                }
            }
        }

        /// <summary>
        /// Does nothing before the first build, because the list is still null at that point.
        /// </summary>
        public override void UpdateUIFromData() {
            if (deqAdjusterList != null) {
                foreach (var adjuster in deqAdjusterList) {
                    adjuster.UpdateUIFromData();
                }
            }
        }

        public override void UpdateDisplayLanguage() {
            if (deqAdjusterList != null) {
                foreach (var adjuster in deqAdjusterList) {
                    adjuster.UpdateDisplayLanguage();
                }
            }

            // Only the Reset label is localized; M1 keeps the text set in the designer.
            btnReset.Text = localization["deqReset"];

            this.panelDEQGroup.Invalidate();
        }

        /// <summary>
        /// The exception for any other module index means that only the music and mic DEQ modules
        /// can be bound to this panel.
        /// </summary>
        private static Image GetActiveIndexLabelBackground(DeqModule deqModule) {
            switch (deqModule.moduleIndex) {
                case GARDENIA.Comm.MXComm.MXCommProtocol.musicDeqModuleIndex:
                    return Resources.music_EQ_index_back_actived;

                case GARDENIA.Comm.MXComm.MXCommProtocol.micDeqModuleIndex:
                    return Resources.mic_EQ_index_back_actived;

                default:
                    throw new Exception("索引对应模块没有DEQ!");
            }

        }

        private static Image GetSliderBackgroundNormal(DeqModule deqModule) {
            switch (deqModule.moduleIndex) {
                case GARDENIA.Comm.MXComm.MXCommProtocol.musicDeqModuleIndex:
                    return Resources.music_deq_slider_back_normal;

                case GARDENIA.Comm.MXComm.MXCommProtocol.micDeqModuleIndex:
                    return Resources.mic_deq_slider_back_normal;

                default:
                    throw new Exception("索引对应模块没有DEQ!");
            }

        }

        /// <summary>
        /// InitDeqAdjusterList calls this once per adjuster, so each adjuster receives its own
        /// EQTypeImage built from the hover and checked images for peak, ls and hs.
        /// </summary>
        private static EQTypeImage GetEQTypeImage(DeqModule deqModule) {
            switch (deqModule.moduleIndex) {
                case GARDENIA.Comm.MXComm.MXCommProtocol.musicDeqModuleIndex:

                    return new EQTypeImage(Resources.music_EQ_peak_hover,
                                                Resources.music_EQ_peak_checked,
                                                Resources.music_EQ_ls_hover,
                                                Resources.music_EQ_ls_checked,
                                                Resources.music_EQ_hs_hover,
                                                Resources.music_EQ_hs_checked);

                case GARDENIA.Comm.MXComm.MXCommProtocol.micDeqModuleIndex:

                    return new EQTypeImage(Resources.mic_EQ_peak_hover,
                                                Resources.mic_EQ_peak_checked,
                                                Resources.mic_EQ_ls_hover,
                                                Resources.mic_EQ_ls_checked,
                                                Resources.mic_EQ_hs_hover,
                                                Resources.mic_EQ_hs_checked);

                default:
                    throw new Exception("索引对应模块没有DEQ!");
            }



        }




        /// <summary>
        /// Shared by both buttons; comparing the sender decides which action runs.
        /// </summary>
        private void btn_Click(object sender, EventArgs e) {
            if (sender.Equals(btnM1)) {
                UpdateToM1();
                return;
            }

            if (sender.Equals(btnReset)) {
                Reset();
            }
        }

        /// <summary>
        /// Writes fixed type, gain, freq, q, isPass and dcm values into the first three DEQ
        /// entries, so deqList must hold at least three. The data is changed first, then every
        /// adjuster is redrawn from it, and only then are the values sent through the module.
        /// </summary>
        private void UpdateToM1() {
            deqModule.deqGroup.deqList[0].type = EQType.Peaking;
            deqModule.deqGroup.deqList[0].gain = 3.6;
            deqModule.deqGroup.deqList[0].freq = 40.1;
            deqModule.deqGroup.deqList[0].q = 0.4;
            deqModule.deqGroup.deqList[0].isPass = false;
            deqModule.deqGroup.deqList[0].dcm = DEQControlMode.Below;

            deqModule.deqGroup.deqList[1].type = EQType.Peaking;
            deqModule.deqGroup.deqList[1].gain = 1.4;
            deqModule.deqGroup.deqList[1].freq = 86.7;
            deqModule.deqGroup.deqList[1].q = 0.4;
            deqModule.deqGroup.deqList[1].isPass = false;
            deqModule.deqGroup.deqList[1].dcm = DEQControlMode.Below;

            deqModule.deqGroup.deqList[2].type = EQType.HighShelf;
            deqModule.deqGroup.deqList[2].gain = -7.4;
            deqModule.deqGroup.deqList[2].freq = 1390;
            deqModule.deqGroup.deqList[2].q = 1.0;
            deqModule.deqGroup.deqList[2].isPass = false;
            deqModule.deqGroup.deqList[2].dcm = DEQControlMode.Above;

            foreach (var adjuster in deqAdjusterList) {
                adjuster.InitDeqCM();
                adjuster.UpdateEQ();
                adjuster.UpdateEQIsPass();
            }

            // Only DCM and DeqIsPass are sent for each entry here; the EQ values themselves go out
            // together through UpdateAllEQFromControlPanel.
            foreach (var deq in deqModule.deqGroup.deqList) {
                deqModule.UpdateDEQParam(deq, DeqParamType.DCM);
                deqModule.UpdateDEQParam(deq, DeqParamType.DeqIsPass);
            }

            deqModule.UpdateAllEQFromControlPanel();
        }

        /// <summary>
        /// Any dialog answer other than OK leaves all data untouched. On OK, the first three
        /// entries get their EQ reset, isPass set to false and dcm set to Off. The refresh and send
        /// steps then follow the same order as UpdateToM1.
        /// </summary>
        private void Reset() {
            DialogResult dr = gtMessageBox.ShowMessage(this.FindForm(), localization["deqReset.tips"], "GARDENIA", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
            if (dr != System.Windows.Forms.DialogResult.OK) {
                return;
            }

            deqModule.deqGroup.deqList[0].ResetEQ();
            deqModule.deqGroup.deqList[0].isPass = false;
            deqModule.deqGroup.deqList[0].dcm = DEQControlMode.Off;

            deqModule.deqGroup.deqList[1].ResetEQ();
            deqModule.deqGroup.deqList[1].isPass = false;
            deqModule.deqGroup.deqList[1].dcm = DEQControlMode.Off;

            deqModule.deqGroup.deqList[2].ResetEQ();
            deqModule.deqGroup.deqList[2].isPass = false;
            deqModule.deqGroup.deqList[2].dcm = DEQControlMode.Off;

            foreach (var adjuster in deqAdjusterList) {
                adjuster.InitDeqCM();
                adjuster.UpdateEQ();
                adjuster.UpdateEQIsPass();
            }

            foreach (var deq in deqModule.deqGroup.deqList) {
                deqModule.UpdateDEQParam(deq, DeqParamType.DCM);
                deqModule.UpdateDEQParam(deq, DeqParamType.DeqIsPass);
            }

            deqModule.UpdateAllEQFromControlPanel();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Reset sits at the top right with M1 below it. Because the group panel has WrapContents
        /// off and AutoScroll on, the adjusters form a single row that scrolls horizontally.
        /// </summary>
        private void InitializeComponent() {
            this.panelDEQ = new GARDENIA.UI.gtPanel();
            this.panelDEQGroup = new GARDENIA.UI.gtFlowLayoutPanel();
            this.btnM1 = new GARDENIA.UI.gtButton();
            this.btnReset = new GARDENIA.UI.gtButton();
            this.panelDEQ.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelDEQ
            // 
            this.panelDEQ.Controls.Add(this.panelDEQGroup);
            this.panelDEQ.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.panelDEQ.ForeColor = System.Drawing.Color.LightGray;
            this.panelDEQ.Location = new System.Drawing.Point(14, 8);
            this.panelDEQ.Name = "panelDEQ";
            this.panelDEQ.Padding = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.panelDEQ.Radius = 18;
            this.panelDEQ.RectColor = System.Drawing.Color.Black;
            this.panelDEQ.ShowRect = true;
            this.panelDEQ.Size = new System.Drawing.Size(1164, 298);
            this.panelDEQ.TabIndex = 6;
            this.panelDEQ.title = "";
            this.panelDEQ.titleHeight = 20;
            // 
            // panelDEQGroup
            // 
            this.panelDEQGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.panelDEQGroup.AutoScroll = true;
            this.panelDEQGroup.BackColor = System.Drawing.Color.Transparent;
            this.panelDEQGroup.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.panelDEQGroup.Location = new System.Drawing.Point(10, 5);
            this.panelDEQGroup.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.panelDEQGroup.Name = "panelDEQGroup";
            this.panelDEQGroup.Size = new System.Drawing.Size(1142, 288);
            this.panelDEQGroup.TabIndex = 2;
            this.panelDEQGroup.WrapContents = false;
            // 
            // btnM1
            // 
            this.btnM1.BackColor = System.Drawing.Color.Transparent;
            this.btnM1.backDisabled = global::GARDENIA.Properties.Resources.btn_disabled;
            this.btnM1.backHover = global::GARDENIA.Properties.Resources.btn_hover;
            this.btnM1.backNormal = global::GARDENIA.Properties.Resources.btn_normal;
            this.btnM1.backPressed = global::GARDENIA.Properties.Resources.btn_pressed;
            this.btnM1.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnM1.ForeColor = System.Drawing.Color.LightGray;
            this.btnM1.isStretch = true;
            this.btnM1.Location = new System.Drawing.Point(1187, 49);
            this.btnM1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.btnM1.Name = "btnM1";
            this.btnM1.Size = new System.Drawing.Size(80, 30);
            this.btnM1.TabIndex = 7;
            this.btnM1.Text = "M1";
            this.btnM1.userGDIPaint = true;
            this.btnM1.Click += new System.EventHandler(this.btn_Click);
            // 
            // btnReset
            // 
            this.btnReset.BackColor = System.Drawing.Color.Transparent;
            this.btnReset.backDisabled = global::GARDENIA.Properties.Resources.btn_disabled;
            this.btnReset.backHover = global::GARDENIA.Properties.Resources.btn_hover;
            this.btnReset.backNormal = global::GARDENIA.Properties.Resources.btn_normal;
            this.btnReset.backPressed = global::GARDENIA.Properties.Resources.btn_pressed;
            this.btnReset.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnReset.ForeColor = System.Drawing.Color.LightGray;
            this.btnReset.isStretch = true;
            this.btnReset.Location = new System.Drawing.Point(1187, 8);
            this.btnReset.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(80, 30);
            this.btnReset.TabIndex = 7;
            this.btnReset.Text = "Reset";
            this.btnReset.userGDIPaint = true;
            this.btnReset.Click += new System.EventHandler(this.btn_Click);
            // 
            // MXDeqPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.btnM1);
            this.Controls.Add(this.panelDEQ);
            this.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.Name = "MXDeqPanel";
            this.Size = new System.Drawing.Size(1276, 312);
            this.panelDEQ.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }

    public class MXMusicDeqPanel : MXDeqPanel {
        public MXMusicDeqPanel() {

        }

        /// <summary>
        /// The base call runs first so that mController is set before BindingDeqModule reads
        /// mEffectorThreshold from it.
        /// </summary>
        public override void BindingController(MController mController_, EventBus eventBus_) {
            base.BindingController(mController_, eventBus_);

            BindingDeqModule(mController.mxEffectorModel.musicDeq);
        }

    }

    public class MXMicDeqPanel : MXDeqPanel {

        /// <summary>
        /// Both buttons are hidden here, so the fixed three-entry edits made by M1 and Reset can
        /// only be triggered from the music panel.
        /// </summary>
        public MXMicDeqPanel() {
            btnM1.Visible = false;
            btnReset.Visible = false;
        }

        public override void BindingController(MController mController_, EventBus eventBus_) {
            base.BindingController(mController_, eventBus_);

            BindingDeqModule(mController.mxEffectorModel.micDeq);
        }

    }


}
