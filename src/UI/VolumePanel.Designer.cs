namespace GARDENIA.UI
{
    partial class VolumePanel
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
            this.lblTag = new gtLabel();
            this.volumeLabel = new VolumeLabel();
            this.hSlider = new VolumeSlider();
            this.SuspendLayout();
            // 
            // lblTag
            // 
            this.lblTag.alignment = gtLabel.AlignMent.Right;
            this.lblTag.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTag.BackColor = System.Drawing.Color.Transparent;
            this.lblTag.ForeColor = System.Drawing.Color.FromArgb(255, 168, 38);
            this.lblTag.Location = new System.Drawing.Point(0, 3);
            this.lblTag.Name = "lblTag";
            this.lblTag.Size = new System.Drawing.Size(44, 23);
            this.lblTag.TabIndex = 3;
            this.lblTag.Text = "音乐";
            // 
            // volumeLabel
            // 
            this.volumeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.volumeLabel.BackColor = System.Drawing.Color.Black;
            this.volumeLabel.disabledBack = null;
            this.volumeLabel.Font = new System.Drawing.Font("Microsoft YaHei UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.volumeLabel.ForeColor = System.Drawing.Color.White;
            this.volumeLabel.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.volumeLabel.initV = 0;
            this.volumeLabel.isShowUpdownButton = false;
            this.volumeLabel.Location = new System.Drawing.Point(146, 3);
            this.volumeLabel.Margin = new System.Windows.Forms.Padding(0);
            this.volumeLabel.muteBack = GARDENIA.Properties.Resources.volume_label_mute_back;
            this.volumeLabel.Name = "volumeLabel";
            this.volumeLabel.normalBack = GARDENIA.Properties.Resources.volume_label_normal_back;
            this.volumeLabel.Padding = new System.Windows.Forms.Padding(2);
            this.volumeLabel.Size = new System.Drawing.Size(32, 25);
            this.volumeLabel.TabIndex = 2;
            this.volumeLabel.upperLimit = 0;
            this.volumeLabel.userGDIPaint = true;
            this.volumeLabel.v = 0;
            // 
            // hSlider
            // 
            this.hSlider.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.hSlider.BackColor = System.Drawing.Color.Transparent;
            this.hSlider.backgroundDisabled = null;
            this.hSlider.backgroundNormal = GARDENIA.Properties.Resources.volume_slider_back;
            this.hSlider.backLeftTop = new System.Drawing.Point(0, 2);
            this.hSlider.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.hSlider.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.hSlider.levelLocation = new System.Drawing.Point(4, 5);
            this.hSlider.Location = new System.Drawing.Point(44, 3);
            this.hSlider.Margin = new System.Windows.Forms.Padding(0);
            this.hSlider.maximum = 100;
            this.hSlider.Name = "hSlider";
            this.hSlider.Size = new System.Drawing.Size(100, 23);
            this.hSlider.TabIndex = 1;
            this.hSlider.Text = "hSlider";
            this.hSlider.thumbCenterY = 10;
            this.hSlider.thumbDisabled = GARDENIA.Properties.Resources.volume_slider_thumb_disabled;
            this.hSlider.ThumbEndX = 90;
            this.hSlider.thumbHeight = 18;
            this.hSlider.thumbHover = GARDENIA.Properties.Resources.volume_slider_thumb_hover;
            this.hSlider.thumbNormal = GARDENIA.Properties.Resources.volume_slider_thumb_normal;
            this.hSlider.thumbPressed = GARDENIA.Properties.Resources.volume_slider_thumb_pressed;
            this.hSlider.thumbStartX = 13;
            this.hSlider.thumbWidth = 22;
            this.hSlider.upperLimit = 100;
            this.hSlider.userGDIPaint = false;
            this.hSlider.v = 0;
            // 
            // VolumePanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.lblTag);
            this.Controls.Add(this.volumeLabel);
            this.Controls.Add(this.hSlider);
            this.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.Name = "VolumePanel";
            this.Size = new System.Drawing.Size(178, 25);
            this.ResumeLayout(false);
        }

        private VolumeSlider hSlider;
        private VolumeLabel volumeLabel;
        private gtLabel lblTag;
    }
}
