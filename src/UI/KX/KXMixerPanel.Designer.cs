namespace GARDENIA.UI.KX
{
    partial class KXMixerPanel
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.levelReverb = new GARDENIA.UI.KX.KXOutputLevelPhase();
            this.levelEcho = new GARDENIA.UI.KX.KXOutputLevelPhase();
            this.levelMic = new GARDENIA.UI.KX.KXOutputLevelPhase();
            this.levelMusic = new GARDENIA.UI.KX.KXOutputLevelPhase();
            this.lblReverbLevel = new GARDENIA.UI.gtLabel();
            this.lblEchoLevel = new GARDENIA.UI.gtLabel();
            this.lblMicLevel = new GARDENIA.UI.gtLabel();
            this.lblMusicLevel = new GARDENIA.UI.gtLabel();
            this.btnSwitchUnit = new GARDENIA.UI.gtButton();
            this.SuspendLayout();
            // 
            // levelReverb
            // 
            this.levelReverb.BackColor = System.Drawing.Color.Transparent;
            this.levelReverb.backgroundDisabled = null;
            this.levelReverb.backgroundNormal = global::GARDENIA.Properties.Resources.main_output_mixer_level_back;
            this.levelReverb.backLeftTop = new System.Drawing.Point(5, 0);
            this.levelReverb.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.levelReverb.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.levelReverb.Location = new System.Drawing.Point(113, 97);
            this.levelReverb.Name = "levelReverb";
            this.levelReverb.Size = new System.Drawing.Size(210, 30);
            this.levelReverb.SliderWidth = 114;
            this.levelReverb.TabIndex = 25;
            this.levelReverb.thumbCenterY = 19;
            this.levelReverb.ThumbEndX = 100;
            // 
            // levelEcho
            // 
            this.levelEcho.BackColor = System.Drawing.Color.Transparent;
            this.levelEcho.backgroundDisabled = null;
            this.levelEcho.backgroundNormal = global::GARDENIA.Properties.Resources.main_output_mixer_level_back;
            this.levelEcho.backLeftTop = new System.Drawing.Point(5, 0);
            this.levelEcho.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.levelEcho.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.levelEcho.Location = new System.Drawing.Point(113, 65);
            this.levelEcho.Name = "levelEcho";
            this.levelEcho.Size = new System.Drawing.Size(210, 30);
            this.levelEcho.SliderWidth = 114;
            this.levelEcho.TabIndex = 25;
            this.levelEcho.thumbCenterY = 19;
            this.levelEcho.ThumbEndX = 100;
            // 
            // levelMic
            // 
            this.levelMic.BackColor = System.Drawing.Color.Transparent;
            this.levelMic.backgroundDisabled = null;
            this.levelMic.backgroundNormal = global::GARDENIA.Properties.Resources.main_output_mixer_level_back;
            this.levelMic.backLeftTop = new System.Drawing.Point(5, 0);
            this.levelMic.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.levelMic.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.levelMic.Location = new System.Drawing.Point(113, 33);
            this.levelMic.Name = "levelMic";
            this.levelMic.Size = new System.Drawing.Size(210, 30);
            this.levelMic.SliderWidth = 114;
            this.levelMic.TabIndex = 25;
            this.levelMic.thumbCenterY = 19;
            this.levelMic.ThumbEndX = 100;
            // 
            // levelMusic
            // 
            this.levelMusic.BackColor = System.Drawing.Color.Transparent;
            this.levelMusic.backgroundDisabled = null;
            this.levelMusic.backgroundNormal = global::GARDENIA.Properties.Resources.main_output_mixer_level_back;
            this.levelMusic.backLeftTop = new System.Drawing.Point(5, 0);
            this.levelMusic.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.levelMusic.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.levelMusic.Location = new System.Drawing.Point(113, 1);
            this.levelMusic.Name = "levelMusic";
            this.levelMusic.Size = new System.Drawing.Size(210, 30);
            this.levelMusic.SliderWidth = 114;
            this.levelMusic.TabIndex = 25;
            this.levelMusic.thumbCenterY = 19;
            this.levelMusic.ThumbEndX = 100;
            // 
            // lblReverbLevel
            // 
            this.lblReverbLevel.alignment = GARDENIA.UI.gtLabel.AlignMent.Right;
            this.lblReverbLevel.BackColor = System.Drawing.Color.Transparent;
            this.lblReverbLevel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblReverbLevel.Location = new System.Drawing.Point(21, 104);
            this.lblReverbLevel.Margin = new System.Windows.Forms.Padding(0);
            this.lblReverbLevel.Name = "lblReverbLevel";
            this.lblReverbLevel.Size = new System.Drawing.Size(88, 23);
            this.lblReverbLevel.TabIndex = 19;
            this.lblReverbLevel.Text = "混响电平";
            this.lblReverbLevel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.KXMixerPanel_MouseUp);
            // 
            // lblEchoLevel
            // 
            this.lblEchoLevel.alignment = GARDENIA.UI.gtLabel.AlignMent.Right;
            this.lblEchoLevel.BackColor = System.Drawing.Color.Transparent;
            this.lblEchoLevel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblEchoLevel.Location = new System.Drawing.Point(21, 72);
            this.lblEchoLevel.Margin = new System.Windows.Forms.Padding(0);
            this.lblEchoLevel.Name = "lblEchoLevel";
            this.lblEchoLevel.Size = new System.Drawing.Size(88, 23);
            this.lblEchoLevel.TabIndex = 20;
            this.lblEchoLevel.Text = "回声电平";
            this.lblEchoLevel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.KXMixerPanel_MouseUp);
            // 
            // lblMicLevel
            // 
            this.lblMicLevel.alignment = GARDENIA.UI.gtLabel.AlignMent.Right;
            this.lblMicLevel.BackColor = System.Drawing.Color.Transparent;
            this.lblMicLevel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblMicLevel.Location = new System.Drawing.Point(21, 40);
            this.lblMicLevel.Margin = new System.Windows.Forms.Padding(0);
            this.lblMicLevel.Name = "lblMicLevel";
            this.lblMicLevel.Size = new System.Drawing.Size(88, 23);
            this.lblMicLevel.TabIndex = 21;
            this.lblMicLevel.Text = "麦克风电平";
            this.lblMicLevel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.KXMixerPanel_MouseUp);
            // 
            // lblMusicLevel
            // 
            this.lblMusicLevel.alignment = GARDENIA.UI.gtLabel.AlignMent.Right;
            this.lblMusicLevel.BackColor = System.Drawing.Color.Transparent;
            this.lblMusicLevel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblMusicLevel.Location = new System.Drawing.Point(21, 12);
            this.lblMusicLevel.Margin = new System.Windows.Forms.Padding(0);
            this.lblMusicLevel.Name = "lblMusicLevel";
            this.lblMusicLevel.Size = new System.Drawing.Size(88, 23);
            this.lblMusicLevel.TabIndex = 22;
            this.lblMusicLevel.Text = "音乐电平";
            this.lblMusicLevel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.KXMixerPanel_MouseUp);
            // 
            // btnSwitchUnit
            // 
            this.btnSwitchUnit.BackColor = System.Drawing.Color.Transparent;
            this.btnSwitchUnit.backDisabled = global::GARDENIA.Properties.Resources.switch_unit_disabled;
            this.btnSwitchUnit.backHover = global::GARDENIA.Properties.Resources.switch_unit_hover;
            this.btnSwitchUnit.backNormal = global::GARDENIA.Properties.Resources.switch_unit_normal;
            this.btnSwitchUnit.backPressed = global::GARDENIA.Properties.Resources.switch_unit_pressed;
            this.btnSwitchUnit.ForeColor = System.Drawing.Color.White;
            this.btnSwitchUnit.isStretch = false;
            this.btnSwitchUnit.Location = new System.Drawing.Point(12, 14);
            this.btnSwitchUnit.Name = "btnSwitchUnit";
            this.btnSwitchUnit.Size = new System.Drawing.Size(18, 18);
            this.btnSwitchUnit.TabIndex = 26;
            this.btnSwitchUnit.userGDIPaint = false;
            this.btnSwitchUnit.Click += new System.EventHandler(this.btnSwitchUnit_Click);
            // 
            // KXMixerPanel
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.btnSwitchUnit);
            this.Controls.Add(this.levelReverb);
            this.Controls.Add(this.levelEcho);
            this.Controls.Add(this.levelMic);
            this.Controls.Add(this.levelMusic);
            this.Controls.Add(this.lblReverbLevel);
            this.Controls.Add(this.lblEchoLevel);
            this.Controls.Add(this.lblMicLevel);
            this.Controls.Add(this.lblMusicLevel);
            this.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "KXMixerPanel";
            this.Size = new System.Drawing.Size(331, 136);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.KXMixerPanel_MouseUp);
            this.ResumeLayout(false);

        }

        #endregion

        private GARDENIA.UI.gtLabel lblReverbLevel;
        private GARDENIA.UI.gtLabel lblEchoLevel;
        private GARDENIA.UI.gtLabel lblMicLevel;
        private GARDENIA.UI.gtLabel lblMusicLevel;
        private KXOutputLevelPhase levelMusic;
        private KXOutputLevelPhase levelMic;
        private KXOutputLevelPhase levelEcho;
        private KXOutputLevelPhase levelReverb;
        private GARDENIA.UI.gtButton btnSwitchUnit;
    }
}
