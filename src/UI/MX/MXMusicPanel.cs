/*
 * Shows the MX music module's input port selector, EQ group, EQ reset/bypass buttons and work mode
 * panel. BindingController takes the music and system modules from the controller, seeds the
 * controls and registers a work-mode handler on the event bus. It attaches the combo handlers only
 * after that. A combo selection writes its index into a system parameter. Wherever code sets
 * SelectedIndex itself, the handlers are detached first, so refreshing the display never writes
 * back into the model. The EQ reset/bypass panel is enabled only while the music module is in
 * manual mode.
 */
using GARDENIA.Common;
using GARDENIA.Core;
using GARDENIA.Effectors.MX.Modules;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GARDENIA.UI.MX
{
    public class MXMusicPanel : PanelBase
    {
        private GARDENIA.Effectors.MX.Modules.MusicModule music;
        /// <summary>
        /// system holds the input port and gain parameters that the combos edit, while music
        /// supplies the EQ and work-mode state.
        /// </summary>
        private GARDENIA.Common.SystemModuleBase system;

        private System.ComponentModel.IContainer components = null;

        private EQGroupPanel eqGroupPanel;
        private EQResetAndByPassPanel eqResetAndByPassPanel;
        private WorkModePanel workModePanel;
        private gtComboBox cmbMusicInputGain;
        private gtLabel lblMusicInputGain;
        private gtComboBox cmbMusicInputPort;
        private gtLabel lblMusicInputPort;
        private gtPanel panelMusicInput;
        private gtLabel lblFiberPort;

        public MXMusicPanel()
        {
            InitializeComponent();
            InitFont();
            InitControl(eqGroupPanel, null, null);
            eqResetAndByPassPanel.ResetEQ += new EventHandler<EventArgs>(ResetEQGroup);
            eqResetAndByPassPanel.EQPassChanged += new EventHandler<EventArgs>(SwitchEQByPass);
            // Fills the port list before binding, so that BindingController can set SelectedIndex
            // on a populated combo.
            InitCmb();
        }

        private void InitFont()
        {
            panelMusicInput.Font = FontHelper.CreateFont10();
        }

        public override void BindingController(MController mController_, EventBus eventBus_)
        {
            base.BindingController(mController_ , eventBus_);
            this.music = mController.mxEffectorModel.music;
            this.system = mController.mxEffectorModel.system;

            BindingModule(music , GARDENIA.Effectors.MEffectorFamily.MX);

            eqResetAndByPassPanel.Init(music.eqGroup.isBypass , music.themeColor);

            //处理eq相应面板的是否enable的事情
            eqResetAndByPassPanel.Enabled = music.isManual;
            
            workModePanel.Init(music , _eventBus , music.themeColor);
            // Set before the handlers are attached, so seeding does not write the same value back.
            // The value must be 0 or 1, or the SelectedIndex setter throws
            // ArgumentOutOfRangeException. For gain, the valid range is 0 to 2.
            cmbMusicInputPort.SelectedIndex = (int)this.system.musicInputPort.v;
            cmbMusicInputGain.SelectedIndex = (int)this.system.musicInputGain.v;

            //绑定来自工作模式和工作场景的改变
            if (_eventBus != null) {
                // Registered only when a bus was supplied.
                _eventBus.RegisterHandler(new EventHandler<EventBusArgs>(WorkModeOrWorkSelectChanged));
            }

            RegisterCmbSelectedIndexChangedHandler();
        }

        public override void UpdateUIFromData()
        {
            base.UpdateUIFromData();
            eqResetAndByPassPanel.isPass = music.eqGroup.isBypass;
            //处理eq相应面板的是否enable的事情
            eqResetAndByPassPanel.Enabled = music.isManual;

            workModePanel.UpdateUIFromData();
            
            // Detaching before these assignments keeps the refresh from being treated as a user
            // edit.
            RemoveCmbSelectedIndexChangedHandler();
            cmbMusicInputPort.SelectedIndex = (int)system.musicInputPort.v;
            cmbMusicInputGain.SelectedIndex = (int)system.musicInputGain.v;
            RegisterCmbSelectedIndexChangedHandler();
        }

        protected override void WrokModeChanged()
        {
            // In a non-manual mode, the reset and bypass buttons are disabled.
            eqResetAndByPassPanel.Enabled = music.isManual;
   
            //工作模式改变则需要改变eq面板是否可以改变
            this.eqPanel.UpdateEqCanbeChanged();
        }

        protected override void WrokSelectChanged()
        {
            // A new work selection can bring a different bypass state and EQ curve, so the sliders
            // are rebuilt before the frequency response is recomputed.
            eqResetAndByPassPanel.isPass = music.eqGroup.isBypass;
            //调整滑条
            this.eqPanel.InitEqAdjusterList();
            music.UpdateFreqRespAndInitGraphic();
        }

        private void RegisterCmbSelectedIndexChangedHandler()
        {
            // Each call adds another subscription, so every call must be paired with
            // RemoveCmbSelectedIndexChangedHandler. Otherwise a single selection would write
            // twice.
            cmbMusicInputPort.SelectedIndexChanged += new EventHandler(cmbMusicInput_SelectedIndexChanged);
            cmbMusicInputGain.SelectedIndexChanged += new EventHandler(cmbMusicInput_SelectedIndexChanged);

        }

        private void RemoveCmbSelectedIndexChangedHandler()
        {
            // Removal with a freshly created delegate still works, because delegates compare equal
            // by target and method.
            cmbMusicInputPort.SelectedIndexChanged -= new EventHandler(cmbMusicInput_SelectedIndexChanged);
            cmbMusicInputGain.SelectedIndexChanged -= new EventHandler(cmbMusicInput_SelectedIndexChanged);
        }

        private void cmbMusicInput_SelectedIndexChanged(object sender, EventArgs e)
        {
            // sender decides which parameter is written, and the return skips the gain check.
            // Picking the second port, index 1, stores musicInputPort.v = 1.
            if (sender.Equals(cmbMusicInputPort))
            {
                this.system.musicInputPort.v = (short)cmbMusicInputPort.SelectedIndex;
                return;
            }
            if (sender.Equals(cmbMusicInputGain))
            {
                this.system.musicInputGain.v = (short)cmbMusicInputGain.SelectedIndex;
            }
        }

        private void InitCmb()
        {
            string[] musicInputPortItems = new string[2];
            for (int i = 0; i < musicInputPortItems.Length; i++)
            {
                // Builds the entries "<port label> 1" and "<port label> 2" from the current
                // language.
                musicInputPortItems[i] = string.Format("{0} {1}", localization["panelMusic.port"], (i + 1).ToString());
            }
            if (cmbMusicInputPort.Items.Count == 0)
            {
                cmbMusicInputPort.Items.AddRange(musicInputPortItems);
            }
            else
            {
                // Clearing first stops a language change from growing the list to four entries.
                // Clearing also drops the selection, which UpdateDisplayLanguage then restores.
                cmbMusicInputPort.Items.Clear();
                cmbMusicInputPort.Items.AddRange(musicInputPortItems);
            }
        }

        public override void UpdateDisplayLanguage()
        {
            // Clearing and reselecting the items raises SelectedIndexChanged, so the handlers stay
            // detached until the list is rebuilt. The gain combo keeps its fixed dB items and is
            // not rebuilt.
            RemoveCmbSelectedIndexChangedHandler();

            InitCmb();
            cmbMusicInputPort.SelectedIndex = (int)this.system.musicInputPort.v;

            RegisterCmbSelectedIndexChangedHandler();

            panelMusicInput.title = localization["panelMusic.musicInput"];
            lblMusicInputPort.Text = localization["panelMusic.musicInputPort"];
            lblMusicInputGain.Text = localization["panelMusic.musicInputGain"];
            lblFiberPort.Text = localization["panelMusic.fiberPort"];

            eqGroupPanel.UpdateDisplayLanguage();
            eqResetAndByPassPanel.UpdateDisplayLanguage();
            workModePanel.UpdateDisplayLanguage();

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
            panelMusicInput = new gtPanel();
            lblFiberPort = new gtLabel();
            cmbMusicInputGain = new gtComboBox();
            lblMusicInputPort = new gtLabel();
            lblMusicInputGain = new gtLabel();
            cmbMusicInputPort = new gtComboBox();
            workModePanel = new WorkModePanel();
            eqResetAndByPassPanel = new EQResetAndByPassPanel();
            eqGroupPanel = new EQGroupPanel();
            panelMusicInput.SuspendLayout();
            SuspendLayout();
            // 
            // panelMusicInput
            // 
            panelMusicInput.Controls.Add(lblFiberPort);
            panelMusicInput.Controls.Add(cmbMusicInputGain);
            panelMusicInput.Controls.Add(lblMusicInputPort);
            panelMusicInput.Controls.Add(lblMusicInputGain);
            panelMusicInput.Controls.Add(cmbMusicInputPort);
            panelMusicInput.FillColor = Color.FromArgb(32, 32, 32);
            panelMusicInput.ForeColor = Color.LightGray;
            panelMusicInput.Location = new Point(10, 8);
            panelMusicInput.Name = "panelMusicInput";
            panelMusicInput.Padding = new Padding(0, 8, 0, 0);
            panelMusicInput.Radius = 18;
            panelMusicInput.RectColor = Color.Black;
            panelMusicInput.ShowRect = true;
            panelMusicInput.Size = new Size(350, 298);
            panelMusicInput.TabIndex = 5;
            panelMusicInput.title = "音乐输入";
            panelMusicInput.titleHeight = 20;
            // 
            // lblFiberPort
            // 
            lblFiberPort.alignment = gtLabel.AlignMent.Center;
            lblFiberPort.BackColor = Color.Transparent;
            lblFiberPort.ForeColor = Color.DarkGray;
            lblFiberPort.Location = new Point(31, 138);
            lblFiberPort.Name = "lblFiberPort";
            lblFiberPort.Size = new Size(277, 23);
            lblFiberPort.TabIndex = 28;
            lblFiberPort.Text = "光纤端口为自动识别";
            // 
            // cmbMusicInputGain
            // 
            cmbMusicInputGain.ArrowColor = Color.FromArgb(224, 224, 224);
            cmbMusicInputGain.DropDownBtnColor = Color.FromArgb(168, 0, 0);
            cmbMusicInputGain.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbMusicInputGain.Font = new Font("Segoe UI", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            cmbMusicInputGain.ForeColor = Color.Black;
            cmbMusicInputGain.FormattingEnabled = true;
            cmbMusicInputGain.Items.AddRange(new object[] { "0 dB", "3 dB", "6 dB" });
            cmbMusicInputGain.Location = new Point(173, 226);
            cmbMusicInputGain.Margin = new Padding(0);
            cmbMusicInputGain.Name = "cmbMusicInputGain";
            cmbMusicInputGain.Size = new Size(92, 27);
            cmbMusicInputGain.TabIndex = 27;
            cmbMusicInputGain.TabStop = false;
            cmbMusicInputGain.Visible = false;
            // 
            // lblMusicInputPort
            // 
            lblMusicInputPort.alignment = gtLabel.AlignMent.Right;
            lblMusicInputPort.BackColor = Color.Transparent;
            lblMusicInputPort.ForeColor = Color.FromArgb(224, 224, 224);
            lblMusicInputPort.Location = new Point(39, 105);
            lblMusicInputPort.Name = "lblMusicInputPort";
            lblMusicInputPort.Size = new Size(128, 25);
            lblMusicInputPort.TabIndex = 26;
            lblMusicInputPort.Text = "音乐输入端口";
            // 
            // lblMusicInputGain
            // 
            lblMusicInputGain.alignment = gtLabel.AlignMent.Right;
            lblMusicInputGain.BackColor = Color.Transparent;
            lblMusicInputGain.ForeColor = Color.FromArgb(224, 224, 224);
            lblMusicInputGain.Location = new Point(18, 227);
            lblMusicInputGain.Name = "lblMusicInputGain";
            lblMusicInputGain.Size = new Size(149, 25);
            lblMusicInputGain.TabIndex = 26;
            lblMusicInputGain.Text = "音乐输入增益";
            lblMusicInputGain.Visible = false;
            // 
            // cmbMusicInputPort
            // 
            cmbMusicInputPort.ArrowColor = Color.FromArgb(224, 224, 224);
            cmbMusicInputPort.BackColor = SystemColors.Window;
            cmbMusicInputPort.DropDownBtnColor = Color.FromArgb(168, 0, 0);
            cmbMusicInputPort.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbMusicInputPort.Font = new Font("Segoe UI", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            cmbMusicInputPort.ForeColor = Color.Black;
            cmbMusicInputPort.FormattingEnabled = true;
            cmbMusicInputPort.Location = new Point(173, 104);
            cmbMusicInputPort.Margin = new Padding(0);
            cmbMusicInputPort.Name = "cmbMusicInputPort";
            cmbMusicInputPort.Size = new Size(92, 27);
            cmbMusicInputPort.TabIndex = 27;
            cmbMusicInputPort.TabStop = false;
            // 
            // workModePanel
            // 
            workModePanel.BackColor = Color.Transparent;
            workModePanel.Font = new Font("Segoe UI", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            workModePanel.ForeColor = Color.LightGray;
            workModePanel.Location = new Point(575, 275);
            workModePanel.Margin = new Padding(0);
            workModePanel.Name = "workModePanel";
            workModePanel.Size = new Size(336, 32);
            workModePanel.TabIndex = 4;
            // 
            // eqResetAndByPassPanel
            // 
            eqResetAndByPassPanel.BackColor = Color.Transparent;
            eqResetAndByPassPanel.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            eqResetAndByPassPanel.isPass = false;
            eqResetAndByPassPanel.Location = new Point(370, 275);
            eqResetAndByPassPanel.Name = "eqResetAndByPassPanel";
            eqResetAndByPassPanel.Size = new Size(168, 33);
            eqResetAndByPassPanel.TabIndex = 3;
            // 
            // eqGroupPanel
            // 
            eqGroupPanel.BackColor = Color.Transparent;
            eqGroupPanel.BackgroundImageLayout = ImageLayout.Stretch;
            eqGroupPanel.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            eqGroupPanel.Location = new Point(370, 8);
            eqGroupPanel.Name = "eqGroupPanel";
            eqGroupPanel.Size = new Size(798, 258);
            eqGroupPanel.TabIndex = 0;
            // 
            // MXMusicPanel
            // 
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.Transparent;
            Controls.Add(panelMusicInput);
            Controls.Add(workModePanel);
            Controls.Add(eqResetAndByPassPanel);
            Controls.Add(eqGroupPanel);
            Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            Name = "MXMusicPanel";
            Size = new Size(1276, 312);
            panelMusicInput.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion
    }
}
