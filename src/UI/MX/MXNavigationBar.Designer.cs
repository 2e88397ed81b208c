using GARDENIA.Properties;
using System.Windows.Forms;

namespace GARDENIA.UI.MX {
    partial class MXNavigationBar {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            this.btnSystem = new GARDENIA.UI.gtRadioButton();
            this.btnSurOutput = new GARDENIA.UI.gtRadioButton();
            this.btnAux2Output = new GARDENIA.UI.gtRadioButton();
            this.btnAux1Output = new GARDENIA.UI.gtRadioButton();
            this.btnMainOutput = new GARDENIA.UI.gtRadioButton();
            this.btnEffect = new GARDENIA.UI.gtRadioButton();
            this.btnMic = new GARDENIA.UI.gtRadioButton();
            this.btnMusic = new GARDENIA.UI.gtRadioButton();
            this.btnMusicDeq = new GARDENIA.UI.gtRadioButton();
            this.btnMicDeq = new GARDENIA.UI.gtRadioButton();
            this.SuspendLayout();
            // 
            // btnSystem
            // 
            this.btnSystem.backChecked = global::GARDENIA.Properties.Resources.system_checked;
            this.btnSystem.BackColor = System.Drawing.Color.Transparent;
            this.btnSystem.backDisabled = global::GARDENIA.Properties.Resources.system_disabled;
            this.btnSystem.backHover = global::GARDENIA.Properties.Resources.system_hover;
            this.btnSystem.backNormal = global::GARDENIA.Properties.Resources.system_normal;
            this.btnSystem.Font = new System.Drawing.Font("Microsoft YaHei UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnSystem.ForeColor = System.Drawing.Color.White;
            this.btnSystem.isAutoCheck = true;
            this.btnSystem.isChecked = false;
            this.btnSystem.isCheckInit = false;
            this.btnSystem.isShowCheckedBackWhenDsiabled = true;
            this.btnSystem.isStretch = false;
            this.btnSystem.Location = new System.Drawing.Point(531, 1);
            this.btnSystem.Name = "btnSystem";
            this.btnSystem.Size = new System.Drawing.Size(44, 29);
            this.btnSystem.TabIndex = 14;
            this.btnSystem.Text = "系统";
            this.btnSystem.userGDIPaint = true;
            // 
            // btnSurOutput
            // 
            this.btnSurOutput.backChecked = global::GARDENIA.Properties.Resources.sur_output_checked;
            this.btnSurOutput.BackColor = System.Drawing.Color.Transparent;
            this.btnSurOutput.backDisabled = global::GARDENIA.Properties.Resources.sur_output_disabled;
            this.btnSurOutput.backHover = global::GARDENIA.Properties.Resources.sur_output_hover;
            this.btnSurOutput.backNormal = global::GARDENIA.Properties.Resources.sur_output_normal;
            this.btnSurOutput.Font = new System.Drawing.Font("Microsoft YaHei UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnSurOutput.ForeColor = System.Drawing.Color.White;
            this.btnSurOutput.isAutoCheck = true;
            this.btnSurOutput.isChecked = false;
            this.btnSurOutput.isCheckInit = false;
            this.btnSurOutput.isShowCheckedBackWhenDsiabled = true;
            this.btnSurOutput.isStretch = false;
            this.btnSurOutput.Location = new System.Drawing.Point(458, 1);
            this.btnSurOutput.Name = "btnSurOutput";
            this.btnSurOutput.Size = new System.Drawing.Size(69, 29);
            this.btnSurOutput.TabIndex = 15;
            this.btnSurOutput.Text = "后置输出";
            this.btnSurOutput.userGDIPaint = true;
            // 
            // btnAux2Output
            // 
            this.btnAux2Output.backChecked = global::GARDENIA.Properties.Resources.aux2_output_checked;
            this.btnAux2Output.BackColor = System.Drawing.Color.Transparent;
            this.btnAux2Output.backDisabled = global::GARDENIA.Properties.Resources.aux2_output_disabled;
            this.btnAux2Output.backHover = global::GARDENIA.Properties.Resources.aux2_output_hover;
            this.btnAux2Output.backNormal = global::GARDENIA.Properties.Resources.aux2_output_normal;
            this.btnAux2Output.Font = new System.Drawing.Font("Microsoft YaHei UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnAux2Output.ForeColor = System.Drawing.Color.White;
            this.btnAux2Output.isAutoCheck = true;
            this.btnAux2Output.isChecked = false;
            this.btnAux2Output.isCheckInit = false;
            this.btnAux2Output.isShowCheckedBackWhenDsiabled = true;
            this.btnAux2Output.isStretch = false;
            this.btnAux2Output.Location = new System.Drawing.Point(385, 1);
            this.btnAux2Output.Name = "btnAux2Output";
            this.btnAux2Output.Size = new System.Drawing.Size(69, 29);
            this.btnAux2Output.TabIndex = 16;
            this.btnAux2Output.Text = "辅助输出2";
            this.btnAux2Output.userGDIPaint = true;
            // 
            // btnAux1Output
            // 
            this.btnAux1Output.backChecked = global::GARDENIA.Properties.Resources.aux1_output_checked;
            this.btnAux1Output.BackColor = System.Drawing.Color.Transparent;
            this.btnAux1Output.backDisabled = global::GARDENIA.Properties.Resources.aux1_output_disabled;
            this.btnAux1Output.backHover = global::GARDENIA.Properties.Resources.aux1_output_hover;
            this.btnAux1Output.backNormal = global::GARDENIA.Properties.Resources.aux1_output_normal;
            this.btnAux1Output.Font = new System.Drawing.Font("Microsoft YaHei UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnAux1Output.ForeColor = System.Drawing.Color.White;
            this.btnAux1Output.isAutoCheck = true;
            this.btnAux1Output.isChecked = false;
            this.btnAux1Output.isCheckInit = false;
            this.btnAux1Output.isShowCheckedBackWhenDsiabled = true;
            this.btnAux1Output.isStretch = false;
            this.btnAux1Output.Location = new System.Drawing.Point(312, 1);
            this.btnAux1Output.Name = "btnAux1Output";
            this.btnAux1Output.Size = new System.Drawing.Size(69, 29);
            this.btnAux1Output.TabIndex = 17;
            this.btnAux1Output.Text = "辅助输出1";
            this.btnAux1Output.userGDIPaint = true;
            // 
            // btnMainOutput
            // 
            this.btnMainOutput.backChecked = global::GARDENIA.Properties.Resources.main_output_checked;
            this.btnMainOutput.BackColor = System.Drawing.Color.Transparent;
            this.btnMainOutput.backDisabled = global::GARDENIA.Properties.Resources.main_output_disabled;
            this.btnMainOutput.backHover = global::GARDENIA.Properties.Resources.main_output_hover;
            this.btnMainOutput.backNormal = global::GARDENIA.Properties.Resources.main_output_normal;
            this.btnMainOutput.Font = new System.Drawing.Font("Microsoft YaHei UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnMainOutput.ForeColor = System.Drawing.Color.White;
            this.btnMainOutput.isAutoCheck = true;
            this.btnMainOutput.isChecked = false;
            this.btnMainOutput.isCheckInit = false;
            this.btnMainOutput.isShowCheckedBackWhenDsiabled = true;
            this.btnMainOutput.isStretch = false;
            this.btnMainOutput.Location = new System.Drawing.Point(244, 1);
            this.btnMainOutput.Name = "btnMainOutput";
            this.btnMainOutput.Size = new System.Drawing.Size(64, 29);
            this.btnMainOutput.TabIndex = 18;
            this.btnMainOutput.Text = "主输出";
            this.btnMainOutput.userGDIPaint = true;
            // 
            // btnEffect
            // 
            this.btnEffect.backChecked = global::GARDENIA.Properties.Resources.effect_checked;
            this.btnEffect.BackColor = System.Drawing.Color.Transparent;
            this.btnEffect.backDisabled = global::GARDENIA.Properties.Resources.effect_disabled;
            this.btnEffect.backHover = global::GARDENIA.Properties.Resources.effect_hover;
            this.btnEffect.backNormal = global::GARDENIA.Properties.Resources.effect_normal;
            this.btnEffect.Font = new System.Drawing.Font("Microsoft YaHei UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnEffect.ForeColor = System.Drawing.Color.White;
            this.btnEffect.isAutoCheck = true;
            this.btnEffect.isChecked = false;
            this.btnEffect.isCheckInit = false;
            this.btnEffect.isShowCheckedBackWhenDsiabled = true;
            this.btnEffect.isStretch = false;
            this.btnEffect.Location = new System.Drawing.Point(200, 1);
            this.btnEffect.Name = "btnEffect";
            this.btnEffect.Size = new System.Drawing.Size(40, 29);
            this.btnEffect.TabIndex = 19;
            this.btnEffect.Text = "效果";
            this.btnEffect.userGDIPaint = true;
            // 
            // btnMic
            // 
            this.btnMic.backChecked = global::GARDENIA.Properties.Resources.mic_checked;
            this.btnMic.BackColor = System.Drawing.Color.Transparent;
            this.btnMic.backDisabled = global::GARDENIA.Properties.Resources.mic_disabled;
            this.btnMic.backHover = global::GARDENIA.Properties.Resources.mic_hover;
            this.btnMic.backNormal = global::GARDENIA.Properties.Resources.mic_normal;
            this.btnMic.Font = new System.Drawing.Font("Microsoft YaHei UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnMic.ForeColor = System.Drawing.Color.White;
            this.btnMic.isAutoCheck = true;
            this.btnMic.isChecked = false;
            this.btnMic.isCheckInit = false;
            this.btnMic.isShowCheckedBackWhenDsiabled = true;
            this.btnMic.isStretch = false;
            this.btnMic.Location = new System.Drawing.Point(90, 1);
            this.btnMic.Name = "btnMic";
            this.btnMic.Size = new System.Drawing.Size(51, 29);
            this.btnMic.TabIndex = 21;
            this.btnMic.Text = "麦克风";
            this.btnMic.userGDIPaint = true;
            // 
            // btnMusic
            // 
            this.btnMusic.backChecked = global::GARDENIA.Properties.Resources.music_checked;
            this.btnMusic.BackColor = System.Drawing.Color.Transparent;
            this.btnMusic.backDisabled = global::GARDENIA.Properties.Resources.music_disabled;
            this.btnMusic.backHover = global::GARDENIA.Properties.Resources.music_hover;
            this.btnMusic.backNormal = global::GARDENIA.Properties.Resources.music_normal;
            this.btnMusic.Font = new System.Drawing.Font("Microsoft YaHei UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnMusic.ForeColor = System.Drawing.Color.White;
            this.btnMusic.isAutoCheck = true;
            this.btnMusic.isChecked = false;
            this.btnMusic.isCheckInit = false;
            this.btnMusic.isShowCheckedBackWhenDsiabled = true;
            this.btnMusic.isStretch = false;
            this.btnMusic.Location = new System.Drawing.Point(2, 1);
            this.btnMusic.Name = "btnMusic";
            this.btnMusic.Size = new System.Drawing.Size(40, 29);
            this.btnMusic.TabIndex = 22;
            this.btnMusic.Text = "音乐";
            this.btnMusic.userGDIPaint = true;
            // 
            // btnMusicDeq
            // 
            this.btnMusicDeq.backChecked = global::GARDENIA.Properties.Resources.music_checked;
            this.btnMusicDeq.BackColor = System.Drawing.Color.Transparent;
            this.btnMusicDeq.backDisabled = global::GARDENIA.Properties.Resources.music_disabled;
            this.btnMusicDeq.backHover = global::GARDENIA.Properties.Resources.music_hover;
            this.btnMusicDeq.backNormal = global::GARDENIA.Properties.Resources.music_normal;
            this.btnMusicDeq.Font = new System.Drawing.Font("Microsoft YaHei UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnMusicDeq.ForeColor = System.Drawing.Color.White;
            this.btnMusicDeq.isAutoCheck = true;
            this.btnMusicDeq.isChecked = false;
            this.btnMusicDeq.isCheckInit = false;
            this.btnMusicDeq.isShowCheckedBackWhenDsiabled = true;
            this.btnMusicDeq.isStretch = false;
            this.btnMusicDeq.Location = new System.Drawing.Point(46, 1);
            this.btnMusicDeq.Name = "btnMusicDeq";
            this.btnMusicDeq.Size = new System.Drawing.Size(40, 29);
            this.btnMusicDeq.TabIndex = 23;
            this.btnMusicDeq.Text = "DEQ";
            this.btnMusicDeq.userGDIPaint = true;
            // 
            // btnMicDeq
            // 
            this.btnMicDeq.backChecked = global::GARDENIA.Properties.Resources.mic_checked;
            this.btnMicDeq.BackColor = System.Drawing.Color.Transparent;
            this.btnMicDeq.backDisabled = global::GARDENIA.Properties.Resources.mic_disabled;
            this.btnMicDeq.backHover = global::GARDENIA.Properties.Resources.mic_hover;
            this.btnMicDeq.backNormal = global::GARDENIA.Properties.Resources.mic_normal;
            this.btnMicDeq.Font = new System.Drawing.Font("Microsoft YaHei UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnMicDeq.ForeColor = System.Drawing.Color.White;
            this.btnMicDeq.isAutoCheck = true;
            this.btnMicDeq.isChecked = false;
            this.btnMicDeq.isCheckInit = false;
            this.btnMicDeq.isShowCheckedBackWhenDsiabled = true;
            this.btnMicDeq.isStretch = false;
            this.btnMicDeq.Location = new System.Drawing.Point(145, 1);
            this.btnMicDeq.Name = "btnMicDeq";
            this.btnMicDeq.Size = new System.Drawing.Size(51, 29);
            this.btnMicDeq.TabIndex = 23;
            this.btnMicDeq.Text = "DEQ";
            this.btnMicDeq.userGDIPaint = true;
            // 
            // MXNavigationBar
            // 
            this.Controls.Add(this.btnMicDeq);
            this.Controls.Add(this.btnMusicDeq);
            this.Controls.Add(this.btnSystem);
            this.Controls.Add(this.btnSurOutput);
            this.Controls.Add(this.btnAux2Output);
            this.Controls.Add(this.btnAux1Output);
            this.Controls.Add(this.btnMainOutput);
            this.Controls.Add(this.btnEffect);
            this.Controls.Add(this.btnMic);
            this.Controls.Add(this.btnMusic);
            this.Name = "MXNavigationBar";
            this.Size = new System.Drawing.Size(580, 31);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
