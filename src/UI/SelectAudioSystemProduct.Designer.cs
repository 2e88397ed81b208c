using GARDENIA.AudioProducts;
using GARDENIA.Misc;

namespace GARDENIA.UI
{
    partial class SelectAudioSystemProduct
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.panelWithTitle = new PanelWithTitle();
            this.vScrollbar = new VScrollbar();
            this.lblSelectedItem = new System.Windows.Forms.Label();
            this.linkLabelClearMic = new System.Windows.Forms.LinkLabel();
            this.linkLabelClearPA = new System.Windows.Forms.LinkLabel();
            this.linkLabelClearLS = new System.Windows.Forms.LinkLabel();
            this.lblNoMatchFound = new gtLabel();
            this.audioSystemListBox = new AudioSystemListBox();
            this.cmbPAPower = new gtComboBox();
            this.cmbLSPower = new gtComboBox();
            this.cmbMicModel = new gtComboBox();
            this.cmbPAModel = new gtComboBox();
            this.cmbLSModel = new gtComboBox();
            this.cmbMicBrand = new gtComboBox();
            this.cmbPABrand = new gtComboBox();
            this.lblPAPower = new gtLabel();
            this.cmbLSBrand = new gtComboBox();
            this.lblMicModel = new gtLabel();
            this.lblLSPower = new gtLabel();
            this.lblPAModel = new gtLabel();
            this.lblPA = new gtLabel();
            this.lblMicBrand = new gtLabel();
            this.lblLSModel = new gtLabel();
            this.lblPABrand = new gtLabel();
            this.lblMic = new gtLabel();
            this.lblLSBrand = new gtLabel();
            this.lblLS = new gtLabel();
            this.panelWithTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelWithTitle
            // 
            this.panelWithTitle.BackColor = System.Drawing.Color.Transparent;
            this.panelWithTitle.Controls.Add(this.vScrollbar);
            this.panelWithTitle.Controls.Add(this.lblSelectedItem);
            this.panelWithTitle.Controls.Add(this.linkLabelClearMic);
            this.panelWithTitle.Controls.Add(this.linkLabelClearPA);
            this.panelWithTitle.Controls.Add(this.linkLabelClearLS);
            this.panelWithTitle.Controls.Add(this.lblNoMatchFound);
            this.panelWithTitle.Controls.Add(this.audioSystemListBox);
            this.panelWithTitle.Controls.Add(this.cmbPAPower);
            this.panelWithTitle.Controls.Add(this.cmbLSPower);
            this.panelWithTitle.Controls.Add(this.cmbMicModel);
            this.panelWithTitle.Controls.Add(this.cmbPAModel);
            this.panelWithTitle.Controls.Add(this.cmbLSModel);
            this.panelWithTitle.Controls.Add(this.cmbMicBrand);
            this.panelWithTitle.Controls.Add(this.cmbPABrand);
            this.panelWithTitle.Controls.Add(this.lblPAPower);
            this.panelWithTitle.Controls.Add(this.cmbLSBrand);
            this.panelWithTitle.Controls.Add(this.lblMicModel);
            this.panelWithTitle.Controls.Add(this.lblLSPower);
            this.panelWithTitle.Controls.Add(this.lblPAModel);
            this.panelWithTitle.Controls.Add(this.lblPA);
            this.panelWithTitle.Controls.Add(this.lblMicBrand);
            this.panelWithTitle.Controls.Add(this.lblLSModel);
            this.panelWithTitle.Controls.Add(this.lblPABrand);
            this.panelWithTitle.Controls.Add(this.lblMic);
            this.panelWithTitle.Controls.Add(this.lblLSBrand);
            this.panelWithTitle.Controls.Add(this.lblLS);
            this.panelWithTitle.Font = new System.Drawing.Font("Segoe UI", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.panelWithTitle.Location = new System.Drawing.Point(0, 0);
            this.panelWithTitle.Margin = new System.Windows.Forms.Padding(0);
            this.panelWithTitle.Name = "panelWithTitle";
            this.panelWithTitle.Padding = new System.Windows.Forms.Padding(0, 10, 2, 0);
            this.panelWithTitle.Size = new System.Drawing.Size(1260, 568);
            this.panelWithTitle.TabIndex = 2;
            this.panelWithTitle.title = "系统选择";
            this.panelWithTitle.titleHeight = 32;
            // 
            // vScrollbar
            // 
            this.vScrollbar.BtnHeight = 18;
            this.vScrollbar.ConerRadius = 2;
            this.vScrollbar.FillColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.vScrollbar.IsRadius = true;
            this.vScrollbar.IsShowRect = false;
            this.vScrollbar.LargeChange = 10;
            this.vScrollbar.Location = new System.Drawing.Point(1242, 118);
            this.vScrollbar.Maximum = 100;
            this.vScrollbar.Minimum = 0;
            this.vScrollbar.Name = "vScrollbar";
            this.vScrollbar.RectColor = System.Drawing.Color.FromArgb(96, 96, 96);
            this.vScrollbar.RectWidth = 1;
            this.vScrollbar.Size = new System.Drawing.Size(18, 408);
            this.vScrollbar.SmallChange = 1;
            this.vScrollbar.TabIndex = 32;
            this.vScrollbar.Text = "vScrollbar";
            this.vScrollbar.ThumbColor = System.Drawing.Color.FromArgb(142, 142, 142);
            this.vScrollbar.Value = 0;
            this.vScrollbar.Visible = false;
            this.vScrollbar.wheelStep = 1;
            // 
            // lblSelectedItem
            // 
            this.lblSelectedItem.AutoSize = true;
            this.lblSelectedItem.BackColor = System.Drawing.Color.Transparent;
            this.lblSelectedItem.Font = new System.Drawing.Font("Segoe UI", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblSelectedItem.Location = new System.Drawing.Point(27, 535);
            this.lblSelectedItem.Name = "lblSelectedItem";
            this.lblSelectedItem.Size = new System.Drawing.Size(81, 21);
            this.lblSelectedItem.TabIndex = 31;
            this.lblSelectedItem.Text = "选中项 : ...";
            // 
            // linkLabelClearMic
            // 
            this.linkLabelClearMic.AutoSize = true;
            this.linkLabelClearMic.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.linkLabelClearMic.LinkColor = System.Drawing.Color.FromArgb(0, 151, 251);
            this.linkLabelClearMic.Location = new System.Drawing.Point(1137, 50);
            this.linkLabelClearMic.Name = "linkLabelClearMic";
            this.linkLabelClearMic.Size = new System.Drawing.Size(37, 19);
            this.linkLabelClearMic.TabIndex = 30;
            this.linkLabelClearMic.TabStop = true;
            this.linkLabelClearMic.Text = "清除";
            this.linkLabelClearMic.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // linkLabelClearPA
            // 
            this.linkLabelClearPA.AutoSize = true;
            this.linkLabelClearPA.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.linkLabelClearPA.LinkColor = System.Drawing.Color.FromArgb(0, 151, 251);
            this.linkLabelClearPA.Location = new System.Drawing.Point(679, 50);
            this.linkLabelClearPA.Name = "linkLabelClearPA";
            this.linkLabelClearPA.Size = new System.Drawing.Size(37, 19);
            this.linkLabelClearPA.TabIndex = 30;
            this.linkLabelClearPA.TabStop = true;
            this.linkLabelClearPA.Text = "清除";
            this.linkLabelClearPA.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // linkLabelClearLS
            // 
            this.linkLabelClearLS.AutoSize = true;
            this.linkLabelClearLS.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.linkLabelClearLS.LinkColor = System.Drawing.Color.FromArgb(0, 151, 251);
            this.linkLabelClearLS.Location = new System.Drawing.Point(283, 50);
            this.linkLabelClearLS.Name = "linkLabelClearLS";
            this.linkLabelClearLS.Size = new System.Drawing.Size(37, 19);
            this.linkLabelClearLS.TabIndex = 30;
            this.linkLabelClearLS.TabStop = true;
            this.linkLabelClearLS.Text = "清除";
            this.linkLabelClearLS.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // lblNoMatchFound
            // 
            this.lblNoMatchFound.alignment = gtLabel.AlignMent.Left;
            this.lblNoMatchFound.BackColor = System.Drawing.Color.Transparent;
            this.lblNoMatchFound.Font = new System.Drawing.Font("Segoe UI", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblNoMatchFound.Location = new System.Drawing.Point(25, 117);
            this.lblNoMatchFound.Name = "lblNoMatchFound";
            this.lblNoMatchFound.Size = new System.Drawing.Size(256, 21);
            this.lblNoMatchFound.TabIndex = 29;
            this.lblNoMatchFound.Text = "找不到完全匹配项";
            // 
            // audioSystemListBox
            // 
            this.audioSystemListBox.BackColor = System.Drawing.Color.Transparent;
            this.audioSystemListBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.audioSystemListBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.audioSystemListBox.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.audioSystemListBox.FormattingEnabled = true;
            this.audioSystemListBox.ItemHeight = 64;
            this.audioSystemListBox.Location = new System.Drawing.Point(0, 118);
            this.audioSystemListBox.Margin = new System.Windows.Forms.Padding(0);
            this.audioSystemListBox.Name = "audioSystemListBox";
            this.audioSystemListBox.Size = new System.Drawing.Size(1260, 408);
            this.audioSystemListBox.TabIndex = 27;
            // 
            // cmbPAPower
            // 
            this.cmbPAPower.ArrowColor = System.Drawing.Color.Gray;
            this.cmbPAPower.DropDownBtnColor = System.Drawing.Color.White;
            this.cmbPAPower.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPAPower.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cmbPAPower.FormattingEnabled = true;
            this.cmbPAPower.Location = new System.Drawing.Point(780, 76);
            this.cmbPAPower.Margin = new System.Windows.Forms.Padding(0);
            this.cmbPAPower.Name = "cmbPAPower";
            this.cmbPAPower.Size = new System.Drawing.Size(87, 27);
            this.cmbPAPower.TabIndex = 26;
            this.cmbPAPower.SelectedIndexChanged += new System.EventHandler(this.cmb_SelectedIndexChanged);
            // 
            // cmbLSPower
            // 
            this.cmbLSPower.ArrowColor = System.Drawing.Color.Gray;
            this.cmbLSPower.DropDownBtnColor = System.Drawing.Color.White;
            this.cmbLSPower.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLSPower.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cmbLSPower.FormattingEnabled = true;
            this.cmbLSPower.Location = new System.Drawing.Point(335, 78);
            this.cmbLSPower.Margin = new System.Windows.Forms.Padding(0);
            this.cmbLSPower.Name = "cmbLSPower";
            this.cmbLSPower.Size = new System.Drawing.Size(87, 27);
            this.cmbLSPower.TabIndex = 26;
            this.cmbLSPower.SelectedIndexChanged += new System.EventHandler(this.cmb_SelectedIndexChanged);
            // 
            // cmbMicModel
            // 
            this.cmbMicModel.ArrowColor = System.Drawing.Color.Gray;
            this.cmbMicModel.DropDownBtnColor = System.Drawing.Color.White;
            this.cmbMicModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMicModel.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cmbMicModel.FormattingEnabled = true;
            this.cmbMicModel.Location = new System.Drawing.Point(1141, 77);
            this.cmbMicModel.Margin = new System.Windows.Forms.Padding(0);
            this.cmbMicModel.Name = "cmbMicModel";
            this.cmbMicModel.Size = new System.Drawing.Size(87, 27);
            this.cmbMicModel.TabIndex = 26;
            this.cmbMicModel.SelectedIndexChanged += new System.EventHandler(this.cmb_SelectedIndexChanged);
            // 
            // cmbPAModel
            // 
            this.cmbPAModel.ArrowColor = System.Drawing.Color.Gray;
            this.cmbPAModel.DropDownBtnColor = System.Drawing.Color.White;
            this.cmbPAModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPAModel.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cmbPAModel.FormattingEnabled = true;
            this.cmbPAModel.Location = new System.Drawing.Point(647, 77);
            this.cmbPAModel.Margin = new System.Windows.Forms.Padding(0);
            this.cmbPAModel.Name = "cmbPAModel";
            this.cmbPAModel.Size = new System.Drawing.Size(87, 27);
            this.cmbPAModel.TabIndex = 26;
            this.cmbPAModel.SelectedIndexChanged += new System.EventHandler(this.cmb_SelectedIndexChanged);
            // 
            // cmbLSModel
            // 
            this.cmbLSModel.ArrowColor = System.Drawing.Color.Gray;
            this.cmbLSModel.DropDownBtnColor = System.Drawing.Color.White;
            this.cmbLSModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLSModel.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cmbLSModel.FormattingEnabled = true;
            this.cmbLSModel.Location = new System.Drawing.Point(202, 78);
            this.cmbLSModel.Margin = new System.Windows.Forms.Padding(0);
            this.cmbLSModel.Name = "cmbLSModel";
            this.cmbLSModel.Size = new System.Drawing.Size(87, 27);
            this.cmbLSModel.TabIndex = 26;
            this.cmbLSModel.SelectedIndexChanged += new System.EventHandler(this.cmb_SelectedIndexChanged);
            // 
            // cmbMicBrand
            // 
            this.cmbMicBrand.ArrowColor = System.Drawing.Color.Gray;
            this.cmbMicBrand.DropDownBtnColor = System.Drawing.Color.White;
            this.cmbMicBrand.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMicBrand.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cmbMicBrand.FormattingEnabled = true;
            this.cmbMicBrand.Location = new System.Drawing.Point(1008, 78);
            this.cmbMicBrand.Margin = new System.Windows.Forms.Padding(0);
            this.cmbMicBrand.Name = "cmbMicBrand";
            this.cmbMicBrand.Size = new System.Drawing.Size(87, 27);
            this.cmbMicBrand.TabIndex = 26;
            this.cmbMicBrand.SelectedIndexChanged += new System.EventHandler(this.cmb_SelectedIndexChanged);
            // 
            // cmbPABrand
            // 
            this.cmbPABrand.ArrowColor = System.Drawing.Color.Gray;
            this.cmbPABrand.DropDownBtnColor = System.Drawing.Color.White;
            this.cmbPABrand.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPABrand.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cmbPABrand.FormattingEnabled = true;
            this.cmbPABrand.Location = new System.Drawing.Point(512, 77);
            this.cmbPABrand.Margin = new System.Windows.Forms.Padding(0);
            this.cmbPABrand.Name = "cmbPABrand";
            this.cmbPABrand.Size = new System.Drawing.Size(87, 27);
            this.cmbPABrand.TabIndex = 26;
            this.cmbPABrand.SelectedIndexChanged += new System.EventHandler(this.cmb_SelectedIndexChanged);
            // 
            // lblPAPower
            // 
            this.lblPAPower.alignment = gtLabel.AlignMent.Center;
            this.lblPAPower.BackColor = System.Drawing.Color.Transparent;
            this.lblPAPower.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblPAPower.Location = new System.Drawing.Point(737, 80);
            this.lblPAPower.Name = "lblPAPower";
            this.lblPAPower.Size = new System.Drawing.Size(40, 23);
            this.lblPAPower.TabIndex = 1;
            this.lblPAPower.Text = "功率:";
            // 
            // cmbLSBrand
            // 
            this.cmbLSBrand.ArrowColor = System.Drawing.Color.Gray;
            this.cmbLSBrand.DropDownBtnColor = System.Drawing.Color.White;
            this.cmbLSBrand.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLSBrand.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cmbLSBrand.FormattingEnabled = true;
            this.cmbLSBrand.Location = new System.Drawing.Point(69, 78);
            this.cmbLSBrand.Margin = new System.Windows.Forms.Padding(0);
            this.cmbLSBrand.Name = "cmbLSBrand";
            this.cmbLSBrand.Size = new System.Drawing.Size(87, 27);
            this.cmbLSBrand.TabIndex = 26;
            this.cmbLSBrand.SelectedIndexChanged += new System.EventHandler(this.cmb_SelectedIndexChanged);
            // 
            // lblMicModel
            // 
            this.lblMicModel.alignment = gtLabel.AlignMent.Center;
            this.lblMicModel.BackColor = System.Drawing.Color.Transparent;
            this.lblMicModel.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblMicModel.Location = new System.Drawing.Point(1098, 81);
            this.lblMicModel.Name = "lblMicModel";
            this.lblMicModel.Size = new System.Drawing.Size(40, 23);
            this.lblMicModel.TabIndex = 1;
            this.lblMicModel.Text = "型号:";
            // 
            // lblLSPower
            // 
            this.lblLSPower.alignment = gtLabel.AlignMent.Center;
            this.lblLSPower.BackColor = System.Drawing.Color.Transparent;
            this.lblLSPower.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblLSPower.Location = new System.Drawing.Point(292, 81);
            this.lblLSPower.Name = "lblLSPower";
            this.lblLSPower.Size = new System.Drawing.Size(40, 23);
            this.lblLSPower.TabIndex = 1;
            this.lblLSPower.Text = "功率:";
            // 
            // lblPAModel
            // 
            this.lblPAModel.alignment = gtLabel.AlignMent.Center;
            this.lblPAModel.BackColor = System.Drawing.Color.Transparent;
            this.lblPAModel.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblPAModel.Location = new System.Drawing.Point(602, 80);
            this.lblPAModel.Name = "lblPAModel";
            this.lblPAModel.Size = new System.Drawing.Size(40, 23);
            this.lblPAModel.TabIndex = 1;
            this.lblPAModel.Text = "型号:";
            // 
            // lblPA
            // 
            this.lblPA.alignment = gtLabel.AlignMent.Center;
            this.lblPA.BackColor = System.Drawing.Color.Transparent;
            this.lblPA.Font = new System.Drawing.Font("Segoe UI", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblPA.Location = new System.Drawing.Point(582, 47);
            this.lblPA.Name = "lblPA";
            this.lblPA.Size = new System.Drawing.Size(96, 23);
            this.lblPA.TabIndex = 1;
            this.lblPA.Text = "功放";
            // 
            // lblMicBrand
            // 
            this.lblMicBrand.alignment = gtLabel.AlignMent.Center;
            this.lblMicBrand.BackColor = System.Drawing.Color.Transparent;
            this.lblMicBrand.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblMicBrand.Location = new System.Drawing.Point(965, 81);
            this.lblMicBrand.Name = "lblMicBrand";
            this.lblMicBrand.Size = new System.Drawing.Size(40, 23);
            this.lblMicBrand.TabIndex = 1;
            this.lblMicBrand.Text = "品牌:";
            // 
            // lblLSModel
            // 
            this.lblLSModel.alignment = gtLabel.AlignMent.Center;
            this.lblLSModel.BackColor = System.Drawing.Color.Transparent;
            this.lblLSModel.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblLSModel.Location = new System.Drawing.Point(159, 81);
            this.lblLSModel.Name = "lblLSModel";
            this.lblLSModel.Size = new System.Drawing.Size(40, 23);
            this.lblLSModel.TabIndex = 1;
            this.lblLSModel.Text = "型号:";
            // 
            // lblPABrand
            // 
            this.lblPABrand.alignment = gtLabel.AlignMent.Center;
            this.lblPABrand.BackColor = System.Drawing.Color.Transparent;
            this.lblPABrand.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblPABrand.Location = new System.Drawing.Point(469, 80);
            this.lblPABrand.Name = "lblPABrand";
            this.lblPABrand.Size = new System.Drawing.Size(40, 23);
            this.lblPABrand.TabIndex = 1;
            this.lblPABrand.Text = "品牌:";
            // 
            // lblMic
            // 
            this.lblMic.alignment = gtLabel.AlignMent.Center;
            this.lblMic.BackColor = System.Drawing.Color.Transparent;
            this.lblMic.Font = new System.Drawing.Font("Segoe UI", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblMic.Location = new System.Drawing.Point(1057, 48);
            this.lblMic.Name = "lblMic";
            this.lblMic.Size = new System.Drawing.Size(75, 23);
            this.lblMic.TabIndex = 1;
            this.lblMic.Text = "麦克风";
            // 
            // lblLSBrand
            // 
            this.lblLSBrand.alignment = gtLabel.AlignMent.Center;
            this.lblLSBrand.BackColor = System.Drawing.Color.Transparent;
            this.lblLSBrand.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblLSBrand.Location = new System.Drawing.Point(28, 81);
            this.lblLSBrand.Name = "lblLSBrand";
            this.lblLSBrand.Size = new System.Drawing.Size(40, 23);
            this.lblLSBrand.TabIndex = 1;
            this.lblLSBrand.Text = "品牌:";
            // 
            // lblLS
            // 
            this.lblLS.alignment = gtLabel.AlignMent.Center;
            this.lblLS.BackColor = System.Drawing.Color.Transparent;
            this.lblLS.Font = new System.Drawing.Font("Segoe UI", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblLS.Location = new System.Drawing.Point(202, 48);
            this.lblLS.Name = "lblLS";
            this.lblLS.Size = new System.Drawing.Size(75, 23);
            this.lblLS.TabIndex = 1;
            this.lblLS.Text = "音箱";
            // 
            // SelectAudioSystemProduct
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panelWithTitle);
            this.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.Name = "SelectAudioSystemProduct";
            this.Size = new System.Drawing.Size(1260, 568);
            this.panelWithTitle.ResumeLayout(false);
            this.panelWithTitle.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private gtLabel lblLS;
        private gtLabel lblPA;
        private gtLabel lblMic;
        private PanelWithTitle panelWithTitle;
        private gtLabel lblLSBrand;
        private gtComboBox cmbLSModel;
        private gtComboBox cmbLSBrand;
        private gtLabel lblLSModel;
        private gtComboBox cmbLSPower;
        private gtLabel lblLSPower;
        private gtComboBox cmbPAPower;
        private gtComboBox cmbMicModel;
        private gtComboBox cmbPAModel;
        private gtComboBox cmbMicBrand;
        private gtComboBox cmbPABrand;
        private gtLabel lblPAPower;
        private gtLabel lblMicModel;
        private gtLabel lblPAModel;
        private gtLabel lblMicBrand;
        private gtLabel lblPABrand;
        private AudioSystemListBox audioSystemListBox;
        private gtLabel lblNoMatchFound;
        private System.Windows.Forms.LinkLabel linkLabelClearMic;
        private System.Windows.Forms.LinkLabel linkLabelClearPA;
        private System.Windows.Forms.LinkLabel linkLabelClearLS;
        private System.Windows.Forms.Label lblSelectedItem;
        private VScrollbar vScrollbar;
    }
}
