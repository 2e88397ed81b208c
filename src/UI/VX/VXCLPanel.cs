/*
 * Builds the limiter panel's child controls (six captions, five value fields with up/down buttons,
 * an auto toggle and a unit switch) at fixed pixel positions in a 128 by 390 panel. It wires the
 * toggle and switch to their handlers, and Dispose frees the components container before the base
 * control.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using GARDENIA.Core;

namespace GARDENIA.UI.VX
{
    public partial class VXCLPanel
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never creates components, so it stays null and this check keeps
            // Dispose from throwing.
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
            this.lblClipRelease = new GARDENIA.UI.gtLabel();
            this.lblClipThreshold = new GARDENIA.UI.gtLabel();
            this.lblRelease = new GARDENIA.UI.gtLabel();
            this.lblAttack = new GARDENIA.UI.gtLabel();
            this.lblThreshold = new GARDENIA.UI.gtLabel();
            this.lblTtile = new GARDENIA.UI.gtLabel();
            this.paramClipRelease = new GARDENIA.UI.ParamLabel();
            this.paramClipThreshold = new GARDENIA.UI.ParamLabel();
            this.paramRelease = new GARDENIA.UI.ParamLabel();
            this.paramAttack = new GARDENIA.UI.ParamLabel();
            this.paramThreshold = new GARDENIA.UI.ParamLabel();
            this.chkAuto = new GARDENIA.UI.gtCheckBox();
            this.btnSwitchUnit = new GARDENIA.UI.gtButton();
            this.SuspendLayout();
            //
            // lblClipRelease
            //
            this.lblClipRelease.alignment = GARDENIA.UI.gtLabel.AlignMent.Center;
            this.lblClipRelease.BackColor = System.Drawing.Color.Transparent;
            this.lblClipRelease.ForeColor = Color.FromArgb(224, 224, 224);
            this.lblClipRelease.Location = new System.Drawing.Point(0, 320);
            this.lblClipRelease.Name = "lblClipRelease";
            this.lblClipRelease.Size = new System.Drawing.Size(108, 23);
            this.lblClipRelease.TabIndex = 0;
            this.lblClipRelease.Text = "削波恢复时间";
            //
            // lblClipThreshold
            //
            this.lblClipThreshold.alignment = GARDENIA.UI.gtLabel.AlignMent.Center;
            this.lblClipThreshold.BackColor = System.Drawing.Color.Transparent;
            this.lblClipThreshold.ForeColor = Color.FromArgb(224, 224, 224);
            this.lblClipThreshold.Location = new System.Drawing.Point(0, 258);
            this.lblClipThreshold.Name = "lblClipThreshold";
            this.lblClipThreshold.Size = new System.Drawing.Size(108, 23);
            this.lblClipThreshold.TabIndex = 0;
            this.lblClipThreshold.Text = "削波启动电平";
            //
            // lblRelease
            //
            this.lblRelease.alignment = GARDENIA.UI.gtLabel.AlignMent.Center;
            this.lblRelease.BackColor = System.Drawing.Color.Transparent;
            this.lblRelease.ForeColor = Color.FromArgb(224, 224, 224);
            this.lblRelease.Location = new System.Drawing.Point(0, 196);
            this.lblRelease.Name = "lblRelease";
            this.lblRelease.Size = new System.Drawing.Size(108, 23);
            this.lblRelease.TabIndex = 0;
            this.lblRelease.Text = "恢复时间";
            //
            // lblAttack
            //
            this.lblAttack.alignment = GARDENIA.UI.gtLabel.AlignMent.Center;
            this.lblAttack.BackColor = System.Drawing.Color.Transparent;
            this.lblAttack.ForeColor = Color.FromArgb(224, 224, 224);
            this.lblAttack.Location = new System.Drawing.Point(0, 134);
            this.lblAttack.Name = "lblAttack";
            this.lblAttack.Size = new System.Drawing.Size(108, 23);
            this.lblAttack.TabIndex = 0;
            this.lblAttack.Text = "启动时间";
            //
            // lblThreshold
            //
            this.lblThreshold.alignment = GARDENIA.UI.gtLabel.AlignMent.Center;
            this.lblThreshold.BackColor = System.Drawing.Color.Transparent;
            this.lblThreshold.ForeColor = Color.FromArgb(224, 224, 224);
            this.lblThreshold.Location = new System.Drawing.Point(0, 72);
            this.lblThreshold.Name = "lblThreshold";
            this.lblThreshold.Size = new System.Drawing.Size(108, 23);
            this.lblThreshold.TabIndex = 0;
            this.lblThreshold.Text = "启动电平";
            //
            // lblTtile
            //
            this.lblTtile.alignment = GARDENIA.UI.gtLabel.AlignMent.Center;
            this.lblTtile.BackColor = System.Drawing.Color.Transparent;
            this.lblTtile.ForeColor = Color.FromArgb(224, 224, 224);
            this.lblTtile.Location = new System.Drawing.Point(0, 4);
            this.lblTtile.Name = "lblTtile";
            this.lblTtile.Size = new System.Drawing.Size(108, 23);
            this.lblTtile.TabIndex = 0;
            this.lblTtile.Text = "压限";
            //
            // paramClipRelease
            //
            this.paramClipRelease.BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.paramClipRelease.disabledBack = global::GARDENIA.Properties.Resources.param_label_disabled;
            this.paramClipRelease.Font = new System.Drawing.Font("Microsoft YaHei UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.paramClipRelease.ForeColor = Color.White;
            this.paramClipRelease.initV = 0;
            this.paramClipRelease.isShowUpdownButton = true;
            this.paramClipRelease.Location = new System.Drawing.Point(9, 346);
            this.paramClipRelease.Margin = new System.Windows.Forms.Padding(0);
            this.paramClipRelease.Name = "paramClipRelease";
            this.paramClipRelease.normalBack = global::GARDENIA.Properties.Resources.param_label_normal;
            this.paramClipRelease.Padding = new System.Windows.Forms.Padding(2);
            this.paramClipRelease.Size = new System.Drawing.Size(90, 25);
            this.paramClipRelease.TabIndex = 6;
            this.paramClipRelease.upperLimit = 0;
            this.paramClipRelease.userGDIPaint = true;
            this.paramClipRelease.v = 0;
            //
            // paramClipThreshold
            //
            this.paramClipThreshold.BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.paramClipThreshold.disabledBack = global::GARDENIA.Properties.Resources.param_label_disabled;
            this.paramClipThreshold.Font = new System.Drawing.Font("Microsoft YaHei UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.paramClipThreshold.ForeColor = Color.White;
            this.paramClipThreshold.initV = 0;
            this.paramClipThreshold.isShowUpdownButton = true;
            this.paramClipThreshold.Location = new System.Drawing.Point(9, 284);
            this.paramClipThreshold.Margin = new System.Windows.Forms.Padding(0);
            this.paramClipThreshold.Name = "paramClipThreshold";
            this.paramClipThreshold.normalBack = global::GARDENIA.Properties.Resources.param_label_normal;
            this.paramClipThreshold.Padding = new System.Windows.Forms.Padding(2);
            this.paramClipThreshold.Size = new System.Drawing.Size(90, 25);
            this.paramClipThreshold.TabIndex = 6;
            this.paramClipThreshold.upperLimit = 0;
            this.paramClipThreshold.userGDIPaint = true;
            this.paramClipThreshold.v = 0;
            //
            // paramRelease
            //
            this.paramRelease.BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.paramRelease.disabledBack = global::GARDENIA.Properties.Resources.param_label_disabled;
            this.paramRelease.Font = new System.Drawing.Font("Microsoft YaHei UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.paramRelease.ForeColor = Color.White;
            this.paramRelease.initV = 0;
            this.paramRelease.isShowUpdownButton = true;
            this.paramRelease.Location = new System.Drawing.Point(9, 222);
            this.paramRelease.Margin = new System.Windows.Forms.Padding(0);
            this.paramRelease.Name = "paramRelease";
            this.paramRelease.normalBack = global::GARDENIA.Properties.Resources.param_label_normal;
            this.paramRelease.Padding = new System.Windows.Forms.Padding(2);
            this.paramRelease.Size = new System.Drawing.Size(90, 25);
            this.paramRelease.TabIndex = 6;
            this.paramRelease.upperLimit = 0;
            this.paramRelease.userGDIPaint = true;
            this.paramRelease.v = 0;
            //
            // paramAttack
            //
            this.paramAttack.BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.paramAttack.disabledBack = global::GARDENIA.Properties.Resources.param_label_disabled;
            this.paramAttack.Font = new System.Drawing.Font("Microsoft YaHei UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.paramAttack.ForeColor = Color.White;
            this.paramAttack.initV = 0;
            this.paramAttack.isShowUpdownButton = true;
            this.paramAttack.Location = new System.Drawing.Point(9, 160);
            this.paramAttack.Margin = new System.Windows.Forms.Padding(0);
            this.paramAttack.Name = "paramAttack";
            this.paramAttack.normalBack = global::GARDENIA.Properties.Resources.param_label_normal;
            this.paramAttack.Padding = new System.Windows.Forms.Padding(2);
            this.paramAttack.Size = new System.Drawing.Size(90, 25);
            this.paramAttack.TabIndex = 6;
            this.paramAttack.upperLimit = 0;
            this.paramAttack.userGDIPaint = true;
            this.paramAttack.v = 0;
            //
            // paramThreshold
            //
            this.paramThreshold.BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.paramThreshold.disabledBack = global::GARDENIA.Properties.Resources.param_label_disabled;
            this.paramThreshold.Font = new System.Drawing.Font("Microsoft YaHei UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.paramThreshold.ForeColor = Color.White;
            this.paramThreshold.initV = 0;
            this.paramThreshold.isShowUpdownButton = true;
            this.paramThreshold.Location = new System.Drawing.Point(9, 98);
            this.paramThreshold.Margin = new System.Windows.Forms.Padding(0);
            this.paramThreshold.Name = "paramThreshold";
            this.paramThreshold.normalBack = global::GARDENIA.Properties.Resources.param_label_normal;
            this.paramThreshold.Padding = new System.Windows.Forms.Padding(2);
            this.paramThreshold.Size = new System.Drawing.Size(90, 25);
            this.paramThreshold.TabIndex = 6;
            this.paramThreshold.upperLimit = 0;
            this.paramThreshold.userGDIPaint = true;
            this.paramThreshold.v = 0;
            //
            // chkAuto
            //
            this.chkAuto.BackColor = System.Drawing.Color.Transparent;
            this.chkAuto.backDisabled = global::GARDENIA.Properties.Resources.btn_disabled;
            this.chkAuto.backHover = global::GARDENIA.Properties.Resources.btn_hover;
            this.chkAuto.backNormal = global::GARDENIA.Properties.Resources.btn_normal;
            this.chkAuto.backPressed = global::GARDENIA.Properties.Resources.auto_btn_pressed;
            this.chkAuto.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.chkAuto.ForeColor = Color.LightGray;
            this.chkAuto.isAutoCheck = true;
            this.chkAuto.isChecked = false;
            this.chkAuto.isShowCheckedBackWhenDsiabled = false;
            this.chkAuto.isStretch = true;
            this.chkAuto.Location = new System.Drawing.Point(9, 30);
            this.chkAuto.Margin = new System.Windows.Forms.Padding(0);
            this.chkAuto.Name = "chkAuto";
            this.chkAuto.Size = new System.Drawing.Size(90, 30);
            this.chkAuto.TabIndex = 2;
            this.chkAuto.Text = "Auto";
            this.chkAuto.userGDIPaint = true;
            this.chkAuto.CheckedChanged += new EventHandler<System.EventArgs>(this.chkAuto_CheckedChanged);
            //
            // btnSwitchUnit
            //
            this.btnSwitchUnit.BackColor = System.Drawing.Color.Transparent;
            this.btnSwitchUnit.backDisabled = global::GARDENIA.Properties.Resources.switch_unit_disabled;
            this.btnSwitchUnit.backHover = global::GARDENIA.Properties.Resources.switch_unit_hover;
            this.btnSwitchUnit.backNormal = global::GARDENIA.Properties.Resources.switch_unit_normal;
            this.btnSwitchUnit.backPressed = global::GARDENIA.Properties.Resources.switch_unit_pressed;
            this.btnSwitchUnit.ForeColor = Color.White;
            this.btnSwitchUnit.isStretch = false;
            this.btnSwitchUnit.Location = new System.Drawing.Point(102, 102);
            this.btnSwitchUnit.Name = "btnSwitchUnit";
            this.btnSwitchUnit.Size = new System.Drawing.Size(18, 18);
            this.btnSwitchUnit.TabIndex = 7;
            this.btnSwitchUnit.userGDIPaint = false;
            this.btnSwitchUnit.Click += new EventHandler(this.btnSwitchUnit_Click);
            //
            // VXCLPanel
            //
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.Controls.Add(this.btnSwitchUnit);
            this.Controls.Add(this.paramClipRelease);
            this.Controls.Add(this.paramClipThreshold);
            this.Controls.Add(this.paramRelease);
            this.Controls.Add(this.lblClipRelease);
            this.Controls.Add(this.lblClipThreshold);
            this.Controls.Add(this.paramAttack);
            this.Controls.Add(this.lblRelease);
            this.Controls.Add(this.paramThreshold);
            this.Controls.Add(this.lblAttack);
            this.Controls.Add(this.chkAuto);
            this.Controls.Add(this.lblThreshold);
            this.Controls.Add(this.lblTtile);
            this.Name = "CLPanel";
            this.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.Size = new System.Drawing.Size(128, 390);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// InitializeComponent creates these, and the constructor runs it before InitFont and
        /// Binding touch them.
        /// </summary>
        private gtLabel lblTtile;
        private gtCheckBox chkAuto;
        private gtLabel lblThreshold;
        private ParamLabel paramThreshold;
        private gtLabel lblAttack;
        private ParamLabel paramAttack;
        private gtLabel lblRelease;
        private ParamLabel paramRelease;
        private gtLabel lblClipThreshold;
        private ParamLabel paramClipThreshold;
        private gtLabel lblClipRelease;
        private ParamLabel paramClipRelease;
        private gtButton btnSwitchUnit;
    }
}
