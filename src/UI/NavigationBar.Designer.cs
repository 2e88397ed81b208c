namespace GARDENIA.UI {
    partial class VXNavigationBar {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (this.components!=null)) {
                this.components.Dispose();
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
			this.btnMonitor = new GARDENIA.UI.gtRadioButton();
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
			this.btnSystem.Location = new System.Drawing.Point(424, 1);
			this.btnSystem.Name = "btnSystem";
			this.btnSystem.Size = new System.Drawing.Size(44, 29);
			this.btnSystem.TabIndex = 13;
			this.btnSystem.Text = "系统";
			this.btnSystem.userGDIPaint = true;
			this.btnSystem.CheckedChanged += new System.EventHandler<System.EventArgs>(this.btn_CheckedChanged);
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
			this.btnSurOutput.Location = new System.Drawing.Point(358, 1);
			this.btnSurOutput.Name = "btnSurOutput";
			this.btnSurOutput.Size = new System.Drawing.Size(62, 29);
			this.btnSurOutput.TabIndex = 13;
			this.btnSurOutput.Text = "后置输出";
			this.btnSurOutput.userGDIPaint = true;
			this.btnSurOutput.CheckedChanged += new System.EventHandler<System.EventArgs>(this.btn_CheckedChanged);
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
			this.btnAux2Output.Location = new System.Drawing.Point(285, 1);
			this.btnAux2Output.Name = "btnAux2Output";
			this.btnAux2Output.Size = new System.Drawing.Size(69, 29);
			this.btnAux2Output.TabIndex = 13;
			this.btnAux2Output.Text = "辅助输出2";
			this.btnAux2Output.userGDIPaint = true;
			this.btnAux2Output.CheckedChanged += new System.EventHandler<System.EventArgs>(this.btn_CheckedChanged);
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
			this.btnAux1Output.Location = new System.Drawing.Point(212, 1);
			this.btnAux1Output.Name = "btnAux1Output";
			this.btnAux1Output.Size = new System.Drawing.Size(69, 29);
			this.btnAux1Output.TabIndex = 13;
			this.btnAux1Output.Text = "辅助输出1";
			this.btnAux1Output.userGDIPaint = true;
			this.btnAux1Output.CheckedChanged += new System.EventHandler<System.EventArgs>(this.btn_CheckedChanged);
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
			this.btnMainOutput.Location = new System.Drawing.Point(144, 1);
			this.btnMainOutput.Name = "btnMainOutput";
			this.btnMainOutput.Size = new System.Drawing.Size(64, 29);
			this.btnMainOutput.TabIndex = 13;
			this.btnMainOutput.Text = "主输出";
			this.btnMainOutput.userGDIPaint = true;
			this.btnMainOutput.CheckedChanged += new System.EventHandler<System.EventArgs>(this.btn_CheckedChanged);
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
			this.btnEffect.Location = new System.Drawing.Point(100, 1);
			this.btnEffect.Name = "btnEffect";
			this.btnEffect.Size = new System.Drawing.Size(40, 29);
			this.btnEffect.TabIndex = 13;
			this.btnEffect.Text = "效果";
			this.btnEffect.userGDIPaint = true;
			this.btnEffect.CheckedChanged += new System.EventHandler<System.EventArgs>(this.btn_CheckedChanged);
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
			this.btnMic.Location = new System.Drawing.Point(45, 1);
			this.btnMic.Name = "btnMic";
			this.btnMic.Size = new System.Drawing.Size(51, 29);
			this.btnMic.TabIndex = 13;
			this.btnMic.Text = "麦克风";
			this.btnMic.userGDIPaint = true;
			this.btnMic.CheckedChanged += new System.EventHandler<System.EventArgs>(this.btn_CheckedChanged);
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
			this.btnMusic.Location = new System.Drawing.Point(1, 1);
			this.btnMusic.Name = "btnMusic";
			this.btnMusic.Size = new System.Drawing.Size(40, 29);
			this.btnMusic.TabIndex = 13;
			this.btnMusic.Text = "音乐";
			this.btnMusic.userGDIPaint = true;
			this.btnMusic.CheckedChanged += new System.EventHandler<System.EventArgs>(this.btn_CheckedChanged);
			// 
			// btnMonitor
			// 
			this.btnMonitor.backChecked = global::GARDENIA.Properties.Resources.monitor_checked;
			this.btnMonitor.BackColor = System.Drawing.Color.Transparent;
			this.btnMonitor.backDisabled = global::GARDENIA.Properties.Resources.monitor_disabled;
			this.btnMonitor.backHover = global::GARDENIA.Properties.Resources.monitor_hover;
			this.btnMonitor.backNormal = global::GARDENIA.Properties.Resources.monitor_normal;
			this.btnMonitor.Font = new System.Drawing.Font("Microsoft YaHei UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.btnMonitor.ForeColor = System.Drawing.Color.White;
			this.btnMonitor.isAutoCheck = true;
			this.btnMonitor.isChecked = false;
			this.btnMonitor.isCheckInit = false;
			this.btnMonitor.isShowCheckedBackWhenDsiabled = true;
			this.btnMonitor.isStretch = false;
			this.btnMonitor.Location = new System.Drawing.Point(472, 1);
			this.btnMonitor.Name = "btnMonitor";
			this.btnMonitor.Size = new System.Drawing.Size(51, 29);
			this.btnMonitor.TabIndex = 13;
			this.btnMonitor.Text = "监视";
			this.btnMonitor.userGDIPaint = true;
			this.btnMonitor.CheckedChanged += new System.EventHandler<System.EventArgs>(this.btn_CheckedChanged);
			// 
			// NavigationBar
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.btnSystem);
			this.Controls.Add(this.btnSurOutput);
			this.Controls.Add(this.btnAux2Output);
			this.Controls.Add(this.btnAux1Output);
			this.Controls.Add(this.btnMainOutput);
			this.Controls.Add(this.btnEffect);
			this.Controls.Add(this.btnMonitor);
			this.Controls.Add(this.btnMic);
			this.Controls.Add(this.btnMusic);
			this.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.Name = "NavigationBar";
			this.Size = new System.Drawing.Size(528, 31);
			this.ResumeLayout(false);

		}

		#endregion

		private gtRadioButton btnMusic;
		private gtRadioButton btnMic;
		private gtRadioButton btnEffect;
		private gtRadioButton btnMainOutput;
		private gtRadioButton btnAux1Output;
		private gtRadioButton btnAux2Output;
		private gtRadioButton btnSurOutput;
		private gtRadioButton btnSystem;
		private gtRadioButton btnMonitor;
	}
}
