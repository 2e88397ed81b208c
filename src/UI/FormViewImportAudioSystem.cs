/*
 * Shows the loudspeaker, power amplifier and microphone details of an AudioSystem in a borderless
 * dialog, then asks whether to import using the listed device modes. The constructor stores the
 * system and mode list, builds the controls, binds the custom title bar, sets fonts and fills the
 * value labels through InitLabel. The Load handler later fills the localized captions and the
 * window text. Both buttons share one click handler that sets DialogResult to OK or Cancel and
 * closes, so the choice is read from DialogResult once the dialog has closed.
 */
using System;
using System.Windows.Forms;
using GARDENIA.UI.Skin;
using GARDENIA.UI;
using GARDENIA.UI.Utility;
using System.Drawing;
using GARDENIA.AudioProducts;
using System.Collections.Generic;
using GARDENIA.Common;
using GARDENIA.Misc;

namespace GARDENIA.UI
{
	/// <summary>
	/// 导入数据视图
	/// </summary>
	public class FormViewImportAudioSystem : Form
	{
		/// <summary>
		/// 音响系统
		/// </summary>
		private readonly AudioSystem audioSystem;

		/// <summary>
		/// 导出模式
		/// </summary>
		private readonly List<MDeviceMode> deviceModeList;

		/// <summary>
		/// Disposed in Dispose only when it is non-null.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private gtButton btnOK;
		private Title title;
		private SplitLine splitLine2;
		private SplitLine splitLine1;
		private gtLabel lblLSImpedance;
		private gtLabel lblPAImpedance;
		private gtLabel lblLSSize;
		private gtLabel lblPAPower;
		private gtLabel lblLSPower;
		private gtLabel lblSensitivity;
		private gtLabel lblRecommendedVolume;
		private gtLabel lblMicModel;
		private gtLabel lblPAModel;
		private gtLabel lblLSModel;
		private gtLabel lblPABrand;
		private gtLabel lblMicBrand;
		private gtLabel lblPA;
		private gtLabel lblMic;
		private gtLabel lblLSBrand;
		private gtLabel lblSL;
		private gtPanel panelAudioSystem;
		private gtLabel lsModel;
		private gtLabel lsBrand;
		private gtLabel lsImpedance;
		private gtLabel paImpedance;
		private gtLabel lsSize;
		private gtLabel micBrand;
		private gtLabel paPower;
		private gtLabel paBrand;
		private gtLabel lsPower;
		private gtLabel paModel;
		private gtLabel paSensitivity;
		private gtLabel micModel;
		private gtLabel micVolume;
		private gtLabel lblDataAdaptedToSystem;
		private Label lblAskForImportMode;
		private gtButton btnCancel;

		/// <summary>
		/// 多语言
		/// </summary>
		private Localization localization = Config.GetInstance().localization;

		/// <summary>
		/// 导入数据视图
		/// </summary>
		public FormViewImportAudioSystem(AudioSystem audioSystem_, List<MDeviceMode> deviceModeList_)
		{
			// These must be assigned before InitLabel runs, because it dereferences both fields; a
			// null system or list throws there.
			audioSystem = audioSystem_;
			deviceModeList = deviceModeList_;
			InitializeComponent();

			this.title.BindingForm(this);
			this.InitFont();
			this.InitLabel();

			audioSystem = audioSystem_;
			deviceModeList = deviceModeList_;
		}

		/// <summary>
		/// 初始化字体
		/// </summary>
		private void InitFont()
		{
			// Overrides the fonts the designer gave these four controls.
			this.title.Font = FontHelper.CreateFont10();
			this.panelAudioSystem.Font = FontHelper.CreateFont10();
			this.lblDataAdaptedToSystem.Font = FontHelper.CreateFont10();
			this.lblAskForImportMode.Font = FontHelper.CreateFont10();
		}

		/// <summary>
		/// 设置标题文本
		/// </summary>
		public new string Text
		{
			// Hides Form.Text rather than overriding it, so the custom title bar is only updated
			// when the assignment goes through a reference typed as this class; assigning through
			// a Form reference skips it.
			set
			{
				base.Text = value;
				this.title.Text = value;
			}

			get
			{
				return base.Text;
			}
		}

		/// <summary>
		/// 初始化标签
		/// </summary>
		private void InitLabel()
		{
			this.lsBrand.Text = this.audioSystem.ls.brand;
			this.lsModel.Text = this.audioSystem.ls.model;
			this.lsPower.Text = this.audioSystem.ls.powerLabel;
			this.lsSize.Text = this.audioSystem.ls.sizeLabel;
			this.lsImpedance.Text = this.audioSystem.ls.impedanceLabel;
			this.paBrand.Text = this.audioSystem.pa.brand;
			this.paModel.Text = this.audioSystem.pa.model;
			this.paPower.Text = this.audioSystem.pa.powerLabel;
			this.paImpedance.Text = this.audioSystem.pa.impedanceLabel;
			this.paSensitivity.Text = this.audioSystem.pa.sensitivityLabel;
			this.micBrand.Text = this.audioSystem.mic.brand;
			this.micModel.Text = this.audioSystem.mic.model;
			// A recommended volume of zero or less hides both the caption and the value instead of
			// showing a number.
			if (this.audioSystem.mic.recommendedVolume > 0)
			{
				this.micVolume.Text = this.audioSystem.mic.recommendedVolume.ToString();
			}
			else
			{
				this.lblRecommendedVolume.Visible = false;
				this.micVolume.Visible = false;
			}

			// Example with modes A and B: modeNames becomes "A", "B" in quotes, and modeValue
			// becomes the localized prefix followed by 1, 2. For an empty list, modeNames stays
			// empty and modeValue is the prefix alone.
			string modeNames = "";
			string modeValue = this.localization["formViewImportAudioSystem.modes"];
			for (int i = 0; i < deviceModeList.Count; i++)
			{
				modeNames += "\"" + deviceModeList[i].modeName + "\"";
				modeValue += (i + 1).ToString();
				// The separator is added only between items, so neither string gets a trailing
				// comma.
				if (i < deviceModeList.Count - 1)
				{
					modeNames += ", ";
					modeValue += ", ";
				}
			}

			// The localized template receives the mode count as {0}, the quoted names as {1}, the
			// OK caption as {2} and the numbered list as {3}.
			this.lblAskForImportMode.Text = string.Format(this.localization["formViewImportAudioSystem.askForImportMode"], deviceModeList.Count, modeNames, this.localization["ok"], modeValue);
		}

		/// <summary>
		/// 自定义背景颜色
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			// Fills the whole client area with the skin colour, then draws a 1-pixel gray border.
			GDIHelper.FillRectangle(e.Graphics, this.ClientRectangle, SkinManager.CurrentSkin.easyModeBackgroundColor);
			int borderWidth = 1;
			using (Pen pen = new Pen(Color.FromArgb(168, 168, 168), borderWidth))
			{
				// Four points make three segments: the left, bottom and right edges. The top edge
				// is left undrawn. For a 640x512 form the points are (0,0), (0,511), (639,511) and
				// (639,0).
				Point[] points = new Point[]{
					new Point(borderWidth - 1, borderWidth - 1),
					new Point(borderWidth - 1, this.Height - borderWidth),
					new Point(this.Width - borderWidth, this.Height - borderWidth),
					new Point(this.Width - borderWidth, borderWidth - 1)
				};
				e.Graphics.DrawLines(pen, points);
			}
		}

		/// <summary>
		/// 按钮触发函数
		/// </summary>
		private void btn_Click(object sender, EventArgs e)
		{
			// Any sender other than btnOK, including btnCancel, results in Cancel.
			if (sender.Equals(this.btnOK))
			{
				this.DialogResult = DialogResult.OK;
			}
			else
			{
				this.DialogResult = DialogResult.Cancel;
			}
			// Close runs after DialogResult is set, so the chosen result is in place when the
			// dialog ends.
			this.Close();
		}

		/// <summary>
		/// 窗体加载
		/// </summary>
		private void FormViewImportAudioSystem_Load(object sender, EventArgs e)
		{
			// Runs after the constructor, so the localized text replaces the Chinese designer
			// defaults before the form is shown.
			this.UpdateDisplayLanguage();
		}

		/// <summary>
		/// 更新显示的语言
		/// </summary>
		private void UpdateDisplayLanguage()
		{
			// Goes through the hiding Text property, so the title bar gets the same caption.
			this.Text = this.localization["formViewImportAudioSystem"];
			this.lblDataAdaptedToSystem.Text = this.localization["formViewImportAudioSystem.dataAdaptedToAudioSystem"];
			this.panelAudioSystem.title = this.localization["formViewImportAudioSystem.audioSystem"];
			this.lblSL.Text = this.localization["panelSystemSelection.loudspeaker"];
			this.lblPA.Text = this.localization["panelSystemSelection.powerAmplifier"];
			this.lblMic.Text = this.localization["panelSystemSelection.microphone"];

			this.lblLSBrand.Text = this.localization["panelSystemSelection.brand"];
			this.lblLSModel.Text = this.localization["panelSystemSelection.model"];
			this.lblLSPower.Text = this.localization["panelSystemSelection.power"];
			this.lblLSSize.Text = this.localization["panelSystemSelection.size"];
			this.lblLSImpedance.Text = this.localization["panelSystemSelection.impedance"];
			this.lblPABrand.Text = this.localization["panelSystemSelection.brand"];
			this.lblPAModel.Text = this.localization["panelSystemSelection.model"];
			this.lblSensitivity.Text = this.localization["panelSystemSelection.sensitivity"];
			this.lblPAPower.Text = this.localization["panelSystemSelection.power"];
			this.lblPAImpedance.Text = this.localization["panelSystemSelection.impedance"];
			this.lblMicBrand.Text = this.localization["panelSystemSelection.brand"];
			this.lblMicModel.Text = this.localization["panelSystemSelection.model"];
			// Set even when InitLabel has hidden this label.
			this.lblRecommendedVolume.Text = this.localization["panelSystemSelection.recommendedVolume"];

			this.btnCancel.Text = this.localization["cancel"];
			this.btnOK.Text = this.localization["ok"];
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Releases the designer container only on an explicit dispose; finalizer calls go
			// straight to the base.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// 设计器支持所需的方法 - 不要
		/// 使用代码编辑器修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormViewImportAudioSystem));
			this.btnOK = new GARDENIA.UI.gtButton();
			this.title = new GARDENIA.UI.Title();
			this.splitLine2 = new GARDENIA.UI.SplitLine();
			this.splitLine1 = new GARDENIA.UI.SplitLine();
			this.lblLSImpedance = new GARDENIA.UI.gtLabel();
			this.lblPAImpedance = new GARDENIA.UI.gtLabel();
			this.lblLSSize = new GARDENIA.UI.gtLabel();
			this.lblPAPower = new GARDENIA.UI.gtLabel();
			this.lblLSPower = new GARDENIA.UI.gtLabel();
			this.lblSensitivity = new GARDENIA.UI.gtLabel();
			this.lblRecommendedVolume = new GARDENIA.UI.gtLabel();
			this.lblMicModel = new GARDENIA.UI.gtLabel();
			this.lblPAModel = new GARDENIA.UI.gtLabel();
			this.lblLSModel = new GARDENIA.UI.gtLabel();
			this.lblPABrand = new GARDENIA.UI.gtLabel();
			this.lblMicBrand = new GARDENIA.UI.gtLabel();
			this.lblPA = new GARDENIA.UI.gtLabel();
			this.lblMic = new GARDENIA.UI.gtLabel();
			this.lblLSBrand = new GARDENIA.UI.gtLabel();
			this.lblSL = new GARDENIA.UI.gtLabel();
			this.panelAudioSystem = new GARDENIA.UI.gtPanel();
			this.lsModel = new GARDENIA.UI.gtLabel();
			this.lsBrand = new GARDENIA.UI.gtLabel();
			this.lsImpedance = new GARDENIA.UI.gtLabel();
			this.paImpedance = new GARDENIA.UI.gtLabel();
			this.lsSize = new GARDENIA.UI.gtLabel();
			this.micBrand = new GARDENIA.UI.gtLabel();
			this.paPower = new GARDENIA.UI.gtLabel();
			this.paBrand = new GARDENIA.UI.gtLabel();
			this.lsPower = new GARDENIA.UI.gtLabel();
			this.paModel = new GARDENIA.UI.gtLabel();
			this.paSensitivity = new GARDENIA.UI.gtLabel();
			this.micModel = new GARDENIA.UI.gtLabel();
			this.micVolume = new GARDENIA.UI.gtLabel();
			this.lblDataAdaptedToSystem = new GARDENIA.UI.gtLabel();
			this.lblAskForImportMode = new System.Windows.Forms.Label();
			this.btnCancel = new GARDENIA.UI.gtButton();
			this.panelAudioSystem.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.BackColor = System.Drawing.Color.Transparent;
			this.btnOK.backDisabled = global::GARDENIA.Properties.Resources.btn_disabled;
			this.btnOK.backHover = global::GARDENIA.Properties.Resources.btn_hover;
			this.btnOK.backNormal = global::GARDENIA.Properties.Resources.btn_normal;
			this.btnOK.backPressed = global::GARDENIA.Properties.Resources.btn_pressed;
			this.btnOK.ForeColor = System.Drawing.Color.White;
			this.btnOK.isStretch = true;
			this.btnOK.Location = new System.Drawing.Point(542, 456);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 30);
			this.btnOK.TabIndex = 44;
			this.btnOK.Text = "确定";
			this.btnOK.userGDIPaint = true;
			this.btnOK.Click += new System.EventHandler(this.btn_Click);
			// 
			// title
			// 
			this.title.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.title.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(132)))), ((int)(((byte)(150)))));
			this.title.Font = new System.Drawing.Font("Microsoft YaHei UI", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.title.ForeColor = System.Drawing.Color.White;
			this.title.isAllowDoubleClickMaximize = false;
			this.title.isShowCloseButton = true;
			this.title.isShowSystemBtns = false;
			this.title.Location = new System.Drawing.Point(0, 0);
			this.title.Margin = new System.Windows.Forms.Padding(0);
			this.title.Name = "title";
			this.title.Size = new System.Drawing.Size(640, 32);
			this.title.TabIndex = 45;
			// 
			// splitLine2
			// 
			this.splitLine2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
			this.splitLine2.Location = new System.Drawing.Point(116, 208);
			this.splitLine2.Margin = new System.Windows.Forms.Padding(0);
			this.splitLine2.Name = "splitLine2";
			this.splitLine2.Size = new System.Drawing.Size(480, 1);
			this.splitLine2.TabIndex = 93;
			this.splitLine2.Text = "splitLine1";
			// 
			// splitLine1
			// 
			this.splitLine1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
			this.splitLine1.Location = new System.Drawing.Point(116, 116);
			this.splitLine1.Margin = new System.Windows.Forms.Padding(0);
			this.splitLine1.Name = "splitLine1";
			this.splitLine1.Size = new System.Drawing.Size(480, 1);
			this.splitLine1.TabIndex = 92;
			this.splitLine1.Text = "splitLine1";
			// 
			// lblLSImpedance
			// 
			this.lblLSImpedance.alignment = GARDENIA.UI.gtLabel.AlignMent.Right;
			this.lblLSImpedance.BackColor = System.Drawing.Color.Transparent;
			this.lblLSImpedance.ForeColor = System.Drawing.Color.Black;
			this.lblLSImpedance.Location = new System.Drawing.Point(468, 78);
			this.lblLSImpedance.Name = "lblLSImpedance";
			this.lblLSImpedance.Size = new System.Drawing.Size(72, 23);
			this.lblLSImpedance.TabIndex = 74;
			this.lblLSImpedance.Text = "阻抗:";
			// 
			// lblPAImpedance
			// 
			this.lblPAImpedance.alignment = GARDENIA.UI.gtLabel.AlignMent.Right;
			this.lblPAImpedance.BackColor = System.Drawing.Color.Transparent;
			this.lblPAImpedance.ForeColor = System.Drawing.Color.Black;
			this.lblPAImpedance.Location = new System.Drawing.Point(242, 170);
			this.lblPAImpedance.Name = "lblPAImpedance";
			this.lblPAImpedance.Size = new System.Drawing.Size(72, 23);
			this.lblPAImpedance.TabIndex = 72;
			this.lblPAImpedance.Text = "阻抗:";
			// 
			// lblLSSize
			// 
			this.lblLSSize.alignment = GARDENIA.UI.gtLabel.AlignMent.Right;
			this.lblLSSize.BackColor = System.Drawing.Color.Transparent;
			this.lblLSSize.ForeColor = System.Drawing.Color.Black;
			this.lblLSSize.Location = new System.Drawing.Point(270, 78);
			this.lblLSSize.Name = "lblLSSize";
			this.lblLSSize.Size = new System.Drawing.Size(44, 23);
			this.lblLSSize.TabIndex = 73;
			this.lblLSSize.Text = "尺寸:";
			// 
			// lblPAPower
			// 
			this.lblPAPower.alignment = GARDENIA.UI.gtLabel.AlignMent.Right;
			this.lblPAPower.BackColor = System.Drawing.Color.Transparent;
			this.lblPAPower.ForeColor = System.Drawing.Color.Black;
			this.lblPAPower.Location = new System.Drawing.Point(107, 170);
			this.lblPAPower.Name = "lblPAPower";
			this.lblPAPower.Size = new System.Drawing.Size(44, 23);
			this.lblPAPower.TabIndex = 72;
			this.lblPAPower.Text = "功率:";
			// 
			// lblLSPower
			// 
			this.lblLSPower.alignment = GARDENIA.UI.gtLabel.AlignMent.Right;
			this.lblLSPower.BackColor = System.Drawing.Color.Transparent;
			this.lblLSPower.ForeColor = System.Drawing.Color.Black;
			this.lblLSPower.Location = new System.Drawing.Point(107, 78);
			this.lblLSPower.Name = "lblLSPower";
			this.lblLSPower.Size = new System.Drawing.Size(44, 23);
			this.lblLSPower.TabIndex = 71;
			this.lblLSPower.Text = "功率:";
			// 
			// lblSensitivity
			// 
			this.lblSensitivity.alignment = GARDENIA.UI.gtLabel.AlignMent.Right;
			this.lblSensitivity.BackColor = System.Drawing.Color.Transparent;
			this.lblSensitivity.ForeColor = System.Drawing.Color.Black;
			this.lblSensitivity.Location = new System.Drawing.Point(473, 132);
			this.lblSensitivity.Name = "lblSensitivity";
			this.lblSensitivity.Size = new System.Drawing.Size(67, 23);
			this.lblSensitivity.TabIndex = 61;
			this.lblSensitivity.Text = "灵敏度:";
			// 
			// lblRecommendedVolume
			// 
			this.lblRecommendedVolume.alignment = GARDENIA.UI.gtLabel.AlignMent.Right;
			this.lblRecommendedVolume.BackColor = System.Drawing.Color.Transparent;
			this.lblRecommendedVolume.ForeColor = System.Drawing.Color.Black;
			this.lblRecommendedVolume.Location = new System.Drawing.Point(400, 228);
			this.lblRecommendedVolume.Name = "lblRecommendedVolume";
			this.lblRecommendedVolume.Size = new System.Drawing.Size(140, 23);
			this.lblRecommendedVolume.TabIndex = 70;
			this.lblRecommendedVolume.Text = "建议音量:";
			// 
			// lblMicModel
			// 
			this.lblMicModel.alignment = GARDENIA.UI.gtLabel.AlignMent.Right;
			this.lblMicModel.BackColor = System.Drawing.Color.Transparent;
			this.lblMicModel.ForeColor = System.Drawing.Color.Black;
			this.lblMicModel.Location = new System.Drawing.Point(270, 228);
			this.lblMicModel.Name = "lblMicModel";
			this.lblMicModel.Size = new System.Drawing.Size(44, 23);
			this.lblMicModel.TabIndex = 68;
			this.lblMicModel.Text = "型号:";
			// 
			// lblPAModel
			// 
			this.lblPAModel.alignment = GARDENIA.UI.gtLabel.AlignMent.Right;
			this.lblPAModel.BackColor = System.Drawing.Color.Transparent;
			this.lblPAModel.ForeColor = System.Drawing.Color.Black;
			this.lblPAModel.Location = new System.Drawing.Point(270, 132);
			this.lblPAModel.Name = "lblPAModel";
			this.lblPAModel.Size = new System.Drawing.Size(44, 23);
			this.lblPAModel.TabIndex = 67;
			this.lblPAModel.Text = "型号:";
			// 
			// lblLSModel
			// 
			this.lblLSModel.alignment = GARDENIA.UI.gtLabel.AlignMent.Right;
			this.lblLSModel.BackColor = System.Drawing.Color.Transparent;
			this.lblLSModel.ForeColor = System.Drawing.Color.Black;
			this.lblLSModel.Location = new System.Drawing.Point(270, 39);
			this.lblLSModel.Name = "lblLSModel";
			this.lblLSModel.Size = new System.Drawing.Size(44, 23);
			this.lblLSModel.TabIndex = 66;
			this.lblLSModel.Text = "型号:";
			// 
			// lblPABrand
			// 
			this.lblPABrand.alignment = GARDENIA.UI.gtLabel.AlignMent.Right;
			this.lblPABrand.BackColor = System.Drawing.Color.Transparent;
			this.lblPABrand.ForeColor = System.Drawing.Color.Black;
			this.lblPABrand.Location = new System.Drawing.Point(107, 132);
			this.lblPABrand.Name = "lblPABrand";
			this.lblPABrand.Size = new System.Drawing.Size(44, 23);
			this.lblPABrand.TabIndex = 65;
			this.lblPABrand.Text = "品牌:";
			// 
			// lblMicBrand
			// 
			this.lblMicBrand.alignment = GARDENIA.UI.gtLabel.AlignMent.Right;
			this.lblMicBrand.BackColor = System.Drawing.Color.Transparent;
			this.lblMicBrand.ForeColor = System.Drawing.Color.Black;
			this.lblMicBrand.Location = new System.Drawing.Point(107, 228);
			this.lblMicBrand.Name = "lblMicBrand";
			this.lblMicBrand.Size = new System.Drawing.Size(44, 23);
			this.lblMicBrand.TabIndex = 64;
			this.lblMicBrand.Text = "品牌:";
			// 
			// lblPA
			// 
			this.lblPA.alignment = GARDENIA.UI.gtLabel.AlignMent.Right;
			this.lblPA.BackColor = System.Drawing.Color.Transparent;
			this.lblPA.ForeColor = System.Drawing.Color.Black;
			this.lblPA.Location = new System.Drawing.Point(8, 151);
			this.lblPA.Name = "lblPA";
			this.lblPA.Size = new System.Drawing.Size(96, 23);
			this.lblPA.TabIndex = 63;
			this.lblPA.Text = "功放";
			// 
			// lblMic
			// 
			this.lblMic.alignment = GARDENIA.UI.gtLabel.AlignMent.Right;
			this.lblMic.BackColor = System.Drawing.Color.Transparent;
			this.lblMic.ForeColor = System.Drawing.Color.Black;
			this.lblMic.Location = new System.Drawing.Point(8, 228);
			this.lblMic.Name = "lblMic";
			this.lblMic.Size = new System.Drawing.Size(96, 23);
			this.lblMic.TabIndex = 62;
			this.lblMic.Text = "麦克风";
			// 
			// lblLSBrand
			// 
			this.lblLSBrand.alignment = GARDENIA.UI.gtLabel.AlignMent.Right;
			this.lblLSBrand.BackColor = System.Drawing.Color.Transparent;
			this.lblLSBrand.ForeColor = System.Drawing.Color.Black;
			this.lblLSBrand.Location = new System.Drawing.Point(107, 39);
			this.lblLSBrand.Name = "lblLSBrand";
			this.lblLSBrand.Size = new System.Drawing.Size(44, 23);
			this.lblLSBrand.TabIndex = 75;
			this.lblLSBrand.Text = "品牌:";
			// 
			// lblSL
			// 
			this.lblSL.alignment = GARDENIA.UI.gtLabel.AlignMent.Right;
			this.lblSL.BackColor = System.Drawing.Color.Transparent;
			this.lblSL.ForeColor = System.Drawing.Color.Black;
			this.lblSL.Location = new System.Drawing.Point(8, 59);
			this.lblSL.Name = "lblSL";
			this.lblSL.Size = new System.Drawing.Size(96, 23);
			this.lblSL.TabIndex = 76;
			this.lblSL.Text = "音箱";
			// 
			// panelAudioSystem
			// 
			this.panelAudioSystem.Controls.Add(this.lsModel);
			this.panelAudioSystem.Controls.Add(this.lblLSModel);
			this.panelAudioSystem.Controls.Add(this.splitLine2);
			this.panelAudioSystem.Controls.Add(this.lblSL);
			this.panelAudioSystem.Controls.Add(this.splitLine1);
			this.panelAudioSystem.Controls.Add(this.lsBrand);
			this.panelAudioSystem.Controls.Add(this.lsImpedance);
			this.panelAudioSystem.Controls.Add(this.lblLSBrand);
			this.panelAudioSystem.Controls.Add(this.lblLSImpedance);
			this.panelAudioSystem.Controls.Add(this.paImpedance);
			this.panelAudioSystem.Controls.Add(this.lblMic);
			this.panelAudioSystem.Controls.Add(this.lblPAImpedance);
			this.panelAudioSystem.Controls.Add(this.lsSize);
			this.panelAudioSystem.Controls.Add(this.lblPA);
			this.panelAudioSystem.Controls.Add(this.micBrand);
			this.panelAudioSystem.Controls.Add(this.lblLSSize);
			this.panelAudioSystem.Controls.Add(this.paPower);
			this.panelAudioSystem.Controls.Add(this.lblMicBrand);
			this.panelAudioSystem.Controls.Add(this.paBrand);
			this.panelAudioSystem.Controls.Add(this.lblPAPower);
			this.panelAudioSystem.Controls.Add(this.lsPower);
			this.panelAudioSystem.Controls.Add(this.lblPABrand);
			this.panelAudioSystem.Controls.Add(this.paModel);
			this.panelAudioSystem.Controls.Add(this.lblLSPower);
			this.panelAudioSystem.Controls.Add(this.paSensitivity);
			this.panelAudioSystem.Controls.Add(this.lblPAModel);
			this.panelAudioSystem.Controls.Add(this.micModel);
			this.panelAudioSystem.Controls.Add(this.lblSensitivity);
			this.panelAudioSystem.Controls.Add(this.micVolume);
			this.panelAudioSystem.Controls.Add(this.lblMicModel);
			this.panelAudioSystem.Controls.Add(this.lblRecommendedVolume);
			this.panelAudioSystem.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(200)))), ((int)(((byte)(231)))));
			this.panelAudioSystem.ForeColor = System.Drawing.Color.Black;
			this.panelAudioSystem.Location = new System.Drawing.Point(12, 80);
			this.panelAudioSystem.Name = "panelAudioSystem";
			this.panelAudioSystem.Padding = new System.Windows.Forms.Padding(0, 8, 0, 0);
			this.panelAudioSystem.Radius = 18;
			this.panelAudioSystem.RectColor = System.Drawing.Color.Gray;
			this.panelAudioSystem.ShowRect = true;
			this.panelAudioSystem.Size = new System.Drawing.Size(616, 270);
			this.panelAudioSystem.TabIndex = 94;
			this.panelAudioSystem.title = "音响系统";
			this.panelAudioSystem.titleHeight = 20;
			// 
			// lsModel
			// 
			this.lsModel.alignment = GARDENIA.UI.gtLabel.AlignMent.Left;
			this.lsModel.BackColor = System.Drawing.Color.Transparent;
			this.lsModel.ForeColor = System.Drawing.Color.Black;
			this.lsModel.Location = new System.Drawing.Point(320, 39);
			this.lsModel.Name = "lsModel";
			this.lsModel.Size = new System.Drawing.Size(93, 23);
			this.lsModel.TabIndex = 66;
			this.lsModel.Text = "...";
			// 
			// lsBrand
			// 
			this.lsBrand.alignment = GARDENIA.UI.gtLabel.AlignMent.Left;
			this.lsBrand.BackColor = System.Drawing.Color.Transparent;
			this.lsBrand.ForeColor = System.Drawing.Color.Black;
			this.lsBrand.Location = new System.Drawing.Point(157, 39);
			this.lsBrand.Name = "lsBrand";
			this.lsBrand.Size = new System.Drawing.Size(93, 23);
			this.lsBrand.TabIndex = 75;
			this.lsBrand.Text = "...";
			// 
			// lsImpedance
			// 
			this.lsImpedance.alignment = GARDENIA.UI.gtLabel.AlignMent.Left;
			this.lsImpedance.BackColor = System.Drawing.Color.Transparent;
			this.lsImpedance.ForeColor = System.Drawing.Color.Black;
			this.lsImpedance.Location = new System.Drawing.Point(546, 78);
			this.lsImpedance.Name = "lsImpedance";
			this.lsImpedance.Size = new System.Drawing.Size(64, 23);
			this.lsImpedance.TabIndex = 74;
			this.lsImpedance.Text = "...";
			// 
			// paImpedance
			// 
			this.paImpedance.alignment = GARDENIA.UI.gtLabel.AlignMent.Left;
			this.paImpedance.BackColor = System.Drawing.Color.Transparent;
			this.paImpedance.ForeColor = System.Drawing.Color.Black;
			this.paImpedance.Location = new System.Drawing.Point(320, 170);
			this.paImpedance.Name = "paImpedance";
			this.paImpedance.Size = new System.Drawing.Size(93, 23);
			this.paImpedance.TabIndex = 69;
			this.paImpedance.Text = "...";
			// 
			// lsSize
			// 
			this.lsSize.alignment = GARDENIA.UI.gtLabel.AlignMent.Left;
			this.lsSize.BackColor = System.Drawing.Color.Transparent;
			this.lsSize.ForeColor = System.Drawing.Color.Black;
			this.lsSize.Location = new System.Drawing.Point(320, 78);
			this.lsSize.Name = "lsSize";
			this.lsSize.Size = new System.Drawing.Size(93, 23);
			this.lsSize.TabIndex = 73;
			this.lsSize.Text = "...";
			// 
			// micBrand
			// 
			this.micBrand.alignment = GARDENIA.UI.gtLabel.AlignMent.Left;
			this.micBrand.BackColor = System.Drawing.Color.Transparent;
			this.micBrand.ForeColor = System.Drawing.Color.Black;
			this.micBrand.Location = new System.Drawing.Point(157, 228);
			this.micBrand.Name = "micBrand";
			this.micBrand.Size = new System.Drawing.Size(93, 23);
			this.micBrand.TabIndex = 64;
			this.micBrand.Text = "...";
			// 
			// paPower
			// 
			this.paPower.alignment = GARDENIA.UI.gtLabel.AlignMent.Left;
			this.paPower.BackColor = System.Drawing.Color.Transparent;
			this.paPower.ForeColor = System.Drawing.Color.Black;
			this.paPower.Location = new System.Drawing.Point(157, 170);
			this.paPower.Name = "paPower";
			this.paPower.Size = new System.Drawing.Size(93, 23);
			this.paPower.TabIndex = 72;
			this.paPower.Text = "...";
			// 
			// paBrand
			// 
			this.paBrand.alignment = GARDENIA.UI.gtLabel.AlignMent.Left;
			this.paBrand.BackColor = System.Drawing.Color.Transparent;
			this.paBrand.ForeColor = System.Drawing.Color.Black;
			this.paBrand.Location = new System.Drawing.Point(157, 132);
			this.paBrand.Name = "paBrand";
			this.paBrand.Size = new System.Drawing.Size(93, 23);
			this.paBrand.TabIndex = 65;
			this.paBrand.Text = "...";
			// 
			// lsPower
			// 
			this.lsPower.alignment = GARDENIA.UI.gtLabel.AlignMent.Left;
			this.lsPower.BackColor = System.Drawing.Color.Transparent;
			this.lsPower.ForeColor = System.Drawing.Color.Black;
			this.lsPower.Location = new System.Drawing.Point(157, 78);
			this.lsPower.Name = "lsPower";
			this.lsPower.Size = new System.Drawing.Size(93, 23);
			this.lsPower.TabIndex = 71;
			this.lsPower.Text = "...";
			// 
			// paModel
			// 
			this.paModel.alignment = GARDENIA.UI.gtLabel.AlignMent.Left;
			this.paModel.BackColor = System.Drawing.Color.Transparent;
			this.paModel.ForeColor = System.Drawing.Color.Black;
			this.paModel.Location = new System.Drawing.Point(320, 132);
			this.paModel.Name = "paModel";
			this.paModel.Size = new System.Drawing.Size(93, 23);
			this.paModel.TabIndex = 67;
			this.paModel.Text = "...";
			// 
			// paSensitivity
			// 
			this.paSensitivity.alignment = GARDENIA.UI.gtLabel.AlignMent.Left;
			this.paSensitivity.BackColor = System.Drawing.Color.Transparent;
			this.paSensitivity.ForeColor = System.Drawing.Color.Black;
			this.paSensitivity.Location = new System.Drawing.Point(546, 132);
			this.paSensitivity.Name = "paSensitivity";
			this.paSensitivity.Size = new System.Drawing.Size(64, 23);
			this.paSensitivity.TabIndex = 61;
			this.paSensitivity.Text = "...";
			// 
			// micModel
			// 
			this.micModel.alignment = GARDENIA.UI.gtLabel.AlignMent.Left;
			this.micModel.BackColor = System.Drawing.Color.Transparent;
			this.micModel.ForeColor = System.Drawing.Color.Black;
			this.micModel.Location = new System.Drawing.Point(320, 228);
			this.micModel.Name = "micModel";
			this.micModel.Size = new System.Drawing.Size(80, 23);
			this.micModel.TabIndex = 68;
			this.micModel.Text = "...";
			// 
			// micVolume
			// 
			this.micVolume.alignment = GARDENIA.UI.gtLabel.AlignMent.Left;
			this.micVolume.BackColor = System.Drawing.Color.Transparent;
			this.micVolume.ForeColor = System.Drawing.Color.Black;
			this.micVolume.Location = new System.Drawing.Point(546, 228);
			this.micVolume.Name = "micVolume";
			this.micVolume.Size = new System.Drawing.Size(64, 23);
			this.micVolume.TabIndex = 70;
			this.micVolume.Text = "...";
			// 
			// lblDataAdaptedToSystem
			// 
			this.lblDataAdaptedToSystem.alignment = GARDENIA.UI.gtLabel.AlignMent.Left;
			this.lblDataAdaptedToSystem.BackColor = System.Drawing.Color.Transparent;
			this.lblDataAdaptedToSystem.ForeColor = System.Drawing.Color.Black;
			this.lblDataAdaptedToSystem.Location = new System.Drawing.Point(24, 46);
			this.lblDataAdaptedToSystem.Name = "lblDataAdaptedToSystem";
			this.lblDataAdaptedToSystem.Size = new System.Drawing.Size(616, 23);
			this.lblDataAdaptedToSystem.TabIndex = 76;
			this.lblDataAdaptedToSystem.Text = "数据适配以下音响系统:";
			// 
			// lblAskForImportMode
			// 
			this.lblAskForImportMode.BackColor = System.Drawing.Color.Transparent;
			this.lblAskForImportMode.Location = new System.Drawing.Point(24, 368);
			this.lblAskForImportMode.Name = "lblAskForImportMode";
			this.lblAskForImportMode.Size = new System.Drawing.Size(592, 71);
			this.lblAskForImportMode.TabIndex = 95;
			this.lblAskForImportMode.Text = "...";
			// 
			// btnCancel
			// 
			this.btnCancel.BackColor = System.Drawing.Color.Transparent;
			this.btnCancel.backDisabled = global::GARDENIA.Properties.Resources.btn_disabled;
			this.btnCancel.backHover = global::GARDENIA.Properties.Resources.btn_hover;
			this.btnCancel.backNormal = global::GARDENIA.Properties.Resources.btn_normal;
			this.btnCancel.backPressed = global::GARDENIA.Properties.Resources.btn_pressed;
			this.btnCancel.ForeColor = System.Drawing.Color.White;
			this.btnCancel.isStretch = true;
			this.btnCancel.Location = new System.Drawing.Point(442, 456);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 30);
			this.btnCancel.TabIndex = 44;
			this.btnCancel.Text = "取消";
			this.btnCancel.userGDIPaint = true;
			this.btnCancel.Click += new System.EventHandler(this.btn_Click);
			// 
			// FormViewImportAudioSystem
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(208)))), ((int)(((byte)(189)))));
			this.ClientSize = new System.Drawing.Size(640, 512);
			this.Controls.Add(this.lblAskForImportMode);
			this.Controls.Add(this.panelAudioSystem);
			this.Controls.Add(this.title);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.lblDataAdaptedToSystem);
			this.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormViewImportAudioSystem";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "导入数据";
			this.Load += new System.EventHandler(this.FormViewImportAudioSystem_Load);
			this.panelAudioSystem.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
