namespace GARDENIA.UI
{
    partial class WorkModePanel
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panelWorkMode = new System.Windows.Forms.Panel();
            this.rdoAuto = new gtRadioButton();
            this.rdoManual = new gtRadioButton();
            this.panelWrokSelect = new System.Windows.Forms.Panel();
            this.rdoDisco = new gtRadioButton();
            this.rdoSing = new gtRadioButton();
            this.panelWorkMode.SuspendLayout();
            this.panelWrokSelect.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelWorkMode
            // 
            this.panelWorkMode.BackColor = System.Drawing.Color.Transparent;
            this.panelWorkMode.Controls.Add(this.rdoAuto);
            this.panelWorkMode.Controls.Add(this.rdoManual);
            this.panelWorkMode.ForeColor = System.Drawing.SystemColors.ControlText;
            this.panelWorkMode.Location = new System.Drawing.Point(2, 0);
            this.panelWorkMode.Margin = new System.Windows.Forms.Padding(0);
            this.panelWorkMode.Name = "panelWorkMode";
            this.panelWorkMode.Size = new System.Drawing.Size(168, 32);
            this.panelWorkMode.TabIndex = 0;
            // 
            // rdoAuto
            // 
            this.rdoAuto.backChecked = GARDENIA.Properties.Resources.btn_pressed;
            this.rdoAuto.BackColor = System.Drawing.Color.Transparent;
            this.rdoAuto.backDisabled = GARDENIA.Properties.Resources.btn_disabled;
            this.rdoAuto.backHover = GARDENIA.Properties.Resources.btn_hover;
            this.rdoAuto.backNormal = GARDENIA.Properties.Resources.btn_normal;
            this.rdoAuto.ForeColor = System.Drawing.Color.LightGray;
            this.rdoAuto.isAutoCheck = false;
            this.rdoAuto.isChecked = false;
            this.rdoAuto.isCheckInit = false;
            this.rdoAuto.isShowCheckedBackWhenDsiabled = false;
            this.rdoAuto.isStretch = true;
            this.rdoAuto.Location = new System.Drawing.Point(84, 1);
            this.rdoAuto.Margin = new System.Windows.Forms.Padding(0);
            this.rdoAuto.Name = "rdoAuto";
            this.rdoAuto.Size = new System.Drawing.Size(80, 30);
            this.rdoAuto.TabIndex = 0;
            this.rdoAuto.Text = "自动";
            // 
            // rdoManual
            // 
            this.rdoManual.backChecked = GARDENIA.Properties.Resources.btn_pressed;
            this.rdoManual.BackColor = System.Drawing.Color.Transparent;
            this.rdoManual.backDisabled = GARDENIA.Properties.Resources.btn_disabled;
            this.rdoManual.backHover = GARDENIA.Properties.Resources.btn_hover;
            this.rdoManual.backNormal = GARDENIA.Properties.Resources.btn_normal;
            this.rdoManual.ForeColor = System.Drawing.Color.LightGray;
            this.rdoManual.isAutoCheck = false;
            this.rdoManual.isChecked = false;
            this.rdoManual.isCheckInit = false;
            this.rdoManual.isShowCheckedBackWhenDsiabled = false;
            this.rdoManual.isStretch = true;
            this.rdoManual.Location = new System.Drawing.Point(4, 1);
            this.rdoManual.Margin = new System.Windows.Forms.Padding(0);
            this.rdoManual.Name = "rdoManual";
            this.rdoManual.Size = new System.Drawing.Size(80, 30);
            this.rdoManual.TabIndex = 0;
            this.rdoManual.Text = "手动";
            // 
            // panelWrokSelect
            // 
            this.panelWrokSelect.BackColor = System.Drawing.Color.Transparent;
            this.panelWrokSelect.Controls.Add(this.rdoDisco);
            this.panelWrokSelect.Controls.Add(this.rdoSing);
            this.panelWrokSelect.ForeColor = System.Drawing.SystemColors.ControlText;
            this.panelWrokSelect.Location = new System.Drawing.Point(170, 0);
            this.panelWrokSelect.Margin = new System.Windows.Forms.Padding(0);
            this.panelWrokSelect.Name = "panelWrokSelect";
            this.panelWrokSelect.Size = new System.Drawing.Size(168, 32);
            this.panelWrokSelect.TabIndex = 0;
            // 
            // rdoDisco
            // 
            this.rdoDisco.backChecked = GARDENIA.Properties.Resources.btn_pressed;
            this.rdoDisco.BackColor = System.Drawing.Color.Transparent;
            this.rdoDisco.backDisabled = GARDENIA.Properties.Resources.btn_disabled;
            this.rdoDisco.backHover = GARDENIA.Properties.Resources.btn_hover;
            this.rdoDisco.backNormal = GARDENIA.Properties.Resources.btn_normal;
            this.rdoDisco.ForeColor = System.Drawing.Color.LightGray;
            this.rdoDisco.isAutoCheck = false;
            this.rdoDisco.isChecked = false;
            this.rdoDisco.isCheckInit = false;
            this.rdoDisco.isShowCheckedBackWhenDsiabled = false;
            this.rdoDisco.isStretch = true;
            this.rdoDisco.Location = new System.Drawing.Point(84, 1);
            this.rdoDisco.Margin = new System.Windows.Forms.Padding(0);
            this.rdoDisco.Name = "rdoDisco";
            this.rdoDisco.Size = new System.Drawing.Size(80, 30);
            this.rdoDisco.TabIndex = 0;
            this.rdoDisco.Text = "热舞";
            // 
            // rdoSing
            // 
            this.rdoSing.backChecked = GARDENIA.Properties.Resources.btn_pressed;
            this.rdoSing.BackColor = System.Drawing.Color.Transparent;
            this.rdoSing.backDisabled = GARDENIA.Properties.Resources.btn_disabled;
            this.rdoSing.backHover = GARDENIA.Properties.Resources.btn_hover;
            this.rdoSing.backNormal = GARDENIA.Properties.Resources.btn_normal;
            this.rdoSing.ForeColor = System.Drawing.Color.LightGray;
            this.rdoSing.isAutoCheck = false;
            this.rdoSing.isChecked = false;
            this.rdoSing.isCheckInit = false;
            this.rdoSing.isShowCheckedBackWhenDsiabled = false;
            this.rdoSing.isStretch = true;
            this.rdoSing.Location = new System.Drawing.Point(4, 1);
            this.rdoSing.Margin = new System.Windows.Forms.Padding(0);
            this.rdoSing.Name = "rdoSing";
            this.rdoSing.Size = new System.Drawing.Size(80, 30);
            this.rdoSing.TabIndex = 0;
            this.rdoSing.Text = "唱歌";
            // 
            // WorkModePanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panelWrokSelect);
            this.Controls.Add(this.panelWorkMode);
            this.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "WorkModePanel";
            this.Size = new System.Drawing.Size(336, 32);
            this.panelWorkMode.ResumeLayout(false);
            this.panelWrokSelect.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panelWorkMode;
        private gtRadioButton rdoManual;
        private gtRadioButton rdoAuto;
        private System.Windows.Forms.Panel panelWrokSelect;
        private gtRadioButton rdoDisco;
        private gtRadioButton rdoSing;
    }
}
