/*
 * Shows the MX mic module's settings as an EQ group, a high-pass frequency slider and an fbe
 * control, each inside a titled panel. The constructor builds the controls and routes EQ reset and
 * bypass events to handlers from PanelBase. BindingController must run before UpdateUIFromData,
 * because it fetches the mic module from the controller and binds micFbe and the reset/bypass
 * panel to it. UpdateUIFromData then copies the mic state back into those controls, and
 * UpdateDisplayLanguage retitles them.
 */
using GARDENIA.Effectors.MX.Modules;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GARDENIA.Core;
using GARDENIA.Common;

namespace GARDENIA.UI.MX
{
    public class MXMicPanel : PanelBase
    {
        /// <summary>
        /// Stays null until BindingController runs, so calling UpdateUIFromData before binding
        /// would throw a NullReferenceException.
        /// </summary>
        private MicModule mic;
  
        private System.ComponentModel.IContainer components = null;
        private EQGroupPanel eqGroupPanel;
        private HSliderParam hpfFreqSlier;
        private MicParam micFbe;
        private EQResetAndByPassPanel eqResetAndByPassPanel;
        private gtPanel panelFbe;
        private gtPanel panelHPF;

        public MXMicPanel()
        {
            InitializeComponent();
            InitFont();

            // This must follow InitializeComponent, which creates the EQ group and the slider
            // passed here.
            InitControl(eqGroupPanel, hpfFreqSlier, null);
            eqResetAndByPassPanel.ResetEQ += new EventHandler<EventArgs>(ResetEQGroup);
            eqResetAndByPassPanel.EQPassChanged += new EventHandler<EventArgs>(SwitchEQByPass);
        }

        private void InitFont()
        {
            panelHPF.Font = FontHelper.CreateFont10();
            panelFbe.Font = FontHelper.CreateFont10();
        }

        public override void BindingController(MController mController_, EventBus eventBus_)
        {
            base.BindingController(mController_ , eventBus_);
            // This must come after base.BindingController, which receives the controller that
            // mController is read from here.
            this.mic = this.mController.mxEffectorModel.mic;

            BindingModule(mic , GARDENIA.Effectors.MEffectorFamily.MX);

            micFbe.Binding(mic.fbe , new GetLabelDelegate(ParamGetLabelHelper.ClassicalMicFbeGetLabel));

            // Seeds the bypass toggle with the current EQ state and the module's theme color.
            eqResetAndByPassPanel.Init(mic.eqGroup.isBypass , mic.themeColor);
        }

        public override void UpdateUIFromData()
        {
            base.UpdateUIFromData();
            micFbe.UpdateUIFromData();
            // isPass is read again on every refresh so the toggle matches the model.
            eqResetAndByPassPanel.isPass = mic.eqGroup.isBypass;
        }

        public override void UpdateDisplayLanguage()
        {
            panelFbe.title = localization["panelMic.micFBE"];
            panelHPF.title = localization["panelMic.micHpf"];

            eqGroupPanel.UpdateDisplayLanguage();
            eqResetAndByPassPanel.UpdateDisplayLanguage();

            // Repaints so that the new panel titles are drawn.
            this.Invalidate();
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            panelHPF = new gtPanel();
            hpfFreqSlier = new HSliderParam();
            panelFbe = new gtPanel();
            micFbe = new MicParam();
            eqResetAndByPassPanel = new EQResetAndByPassPanel();
            eqGroupPanel = new EQGroupPanel();
            panelHPF.SuspendLayout();
            panelFbe.SuspendLayout();
            SuspendLayout();
            // 
            // panelHPF
            // 
            panelHPF.Controls.Add(hpfFreqSlier);
            panelHPF.FillColor = Color.FromArgb(32, 32, 32);
            panelHPF.ForeColor = Color.LightGray;
            panelHPF.Location = new Point(10, 160);
            panelHPF.Name = "panelHPF";
            panelHPF.Padding = new Padding(0, 8, 0, 0);
            panelHPF.Radius = 18;
            panelHPF.RectColor = Color.Black;
            panelHPF.ShowRect = true;
            panelHPF.Size = new Size(350, 146);
            panelHPF.TabIndex = 25;
            panelHPF.title = "麦克风高通";
            panelHPF.titleHeight = 20;
            // 
            // hpfFreqSlier
            // 
            hpfFreqSlier.BackColor = Color.Transparent;
            hpfFreqSlier.backgroundDisabled = null;
            hpfFreqSlier.backgroundNormal = Properties.Resources.mic_slider_back;
            hpfFreqSlier.backLeftTop = new Point(0, 6);
            hpfFreqSlier.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            hpfFreqSlier.ImeMode = ImeMode.Disable;
            hpfFreqSlier.Location = new Point(67, 64);
            hpfFreqSlier.Margin = new Padding(0);
            hpfFreqSlier.Name = "hpfFreqSlier";
            hpfFreqSlier.Size = new Size(232, 23);
            hpfFreqSlier.SliderWidth = 152;
            hpfFreqSlier.TabIndex = 3;
            hpfFreqSlier.thumbCenterY = 11;
            hpfFreqSlier.ThumbEndX = 140;
            hpfFreqSlier.upperLimit = 100;
            hpfFreqSlier.value = 0;
            // 
            // panelFbe
            // 
            panelFbe.BackColor = Color.Transparent;
            panelFbe.Controls.Add(micFbe);
            panelFbe.FillColor = Color.FromArgb(32, 32, 32);
            panelFbe.ForeColor = Color.LightGray;
            panelFbe.Location = new Point(10, 8);
            panelFbe.Name = "panelFbe";
            panelFbe.Padding = new Padding(0, 8, 0, 0);
            panelFbe.Radius = 18;
            panelFbe.RectColor = Color.Black;
            panelFbe.ShowRect = true;
            panelFbe.Size = new Size(350, 146);
            panelFbe.TabIndex = 24;
            panelFbe.title = "麦克风移频";
            panelFbe.titleHeight = 20;
            // 
            // micFbe
            // 
            micFbe.BackColor = Color.Transparent;
            micFbe.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            micFbe.Location = new Point(134, 72);
            micFbe.Margin = new Padding(0);
            micFbe.Name = "micFbe";
            micFbe.Size = new Size(81, 25);
            micFbe.TabIndex = 4;
            // 
            // eqResetAndByPassPanel
            // 
            eqResetAndByPassPanel.BackColor = Color.Transparent;
            eqResetAndByPassPanel.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            eqResetAndByPassPanel.isPass = false;
            eqResetAndByPassPanel.Location = new Point(370, 275);
            eqResetAndByPassPanel.Name = "eqResetAndByPassPanel";
            eqResetAndByPassPanel.Size = new Size(168, 33);
            eqResetAndByPassPanel.TabIndex = 23;
            // 
            // eqGroupPanel
            // 
            eqGroupPanel.BackColor = Color.Transparent;
            eqGroupPanel.BackgroundImageLayout = ImageLayout.Stretch;
            eqGroupPanel.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            eqGroupPanel.Location = new Point(370, 8);
            eqGroupPanel.Name = "eqGroupPanel";
            eqGroupPanel.Size = new Size(878, 264);
            eqGroupPanel.TabIndex = 1;
            // 
            // MXMicPanel
            // 
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.Transparent;
            Controls.Add(panelHPF);
            Controls.Add(panelFbe);
            Controls.Add(eqResetAndByPassPanel);
            Controls.Add(eqGroupPanel);
            Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            Name = "MXMicPanel";
            Size = new Size(1276, 312);
            panelHPF.ResumeLayout(false);
            panelFbe.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
