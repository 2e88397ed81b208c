/*
 * A horizontal bar of nine image-backed radio buttons, each bound to one PageItem. The constructor
 * builds and places the buttons, then sets the bar's own anchor, font and position. Init must run
 * after that: it builds a lookup in each direction between page and button and marks the current
 * page's button. It then routes every button's CheckedChanged and the four output buttons'
 * MouseClick to shared handlers. UpdateDisplayLanguage and InitFont later replace the designer's
 * default text and fonts.
 */
namespace GARDENIA.UI.KX
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class KXNavigationBar : NavigationBarBase
    {
        private IContainer components;
        /// <summary>
        /// Each button is created and placed in InitializeComponent, so all nine are non-null
        /// before Init puts them into the maps.
        /// </summary>
        private gtRadioButton btnSystem;
        private gtRadioButton btnSurOutput;
        private gtRadioButton btnAux2Output;
        private gtRadioButton btnAux1Output;
        private gtRadioButton btnMainOutput;
        private gtRadioButton btnEffect;
        private gtRadioButton btnMonitor;
        private gtRadioButton btnMic;
        private gtRadioButton btnMusic;

        public KXNavigationBar()
        {
            // This must come first, because the lines below and every later method use the buttons
            // it creates.
            this.InitializeComponent();
            this.Anchor = AnchorStyles.Left;
            this.BackColor = Color.Transparent;
            // Applies to the bar itself; each button keeps the font set on it in
            // InitializeComponent until InitFont replaces it.
            this.Font = new Font("Segoe UI", 12f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.Location = new Point(2, 2);
            this.Margin = new Padding(2);
        }

        /// <summary>
        /// Calls CreateFont10 once for the bar and once for each of the nine buttons, rather than
        /// sharing one result among them.
        /// </summary>
        protected override void InitFont()
        {
            this.Font = FontHelper.CreateFont10();
            this.btnMusic.Font = FontHelper.CreateFont10();
            this.btnMic.Font = FontHelper.CreateFont10();
            this.btnEffect.Font = FontHelper.CreateFont10();
            this.btnMainOutput.Font = FontHelper.CreateFont10();
            this.btnAux1Output.Font = FontHelper.CreateFont10();
            this.btnAux2Output.Font = FontHelper.CreateFont10();
            this.btnSurOutput.Font = FontHelper.CreateFont10();
            this.btnSystem.Font = FontHelper.CreateFont10();
            this.btnMonitor.Font = FontHelper.CreateFont10();
        }

        public override void Init()
        {
            // The base setup runs before the maps are assigned.
            base.Init();
            // This map and btn2ItemMap below are exact inverses. A new page needs an entry in
            // both, and a duplicate key in either initializer throws ArgumentException.
            base.item2BtnMap = new System.Collections.Generic.Dictionary<PageItem, gtRadioButton> {
                { 
                    PageItem.Music,
                    this.btnMusic
                },
                { 
                    PageItem.Mic,
                    this.btnMic
                },
                { 
                    PageItem.Effect,
                    this.btnEffect
                },
                { 
                    PageItem.MainOutput,
                    this.btnMainOutput
                },
                { 
                    PageItem.Aux1Output,
                    this.btnAux1Output
                },
                { 
                    PageItem.Aux2Output,
                    this.btnAux2Output
                },
                { 
                    PageItem.SurOutput,
                    this.btnSurOutput
                },
                { 
                    PageItem.System,
                    this.btnSystem
                },
                { 
                    PageItem.Monitor,
                    this.btnMonitor
                }
            };
            base.btn2ItemMap = new System.Collections.Generic.Dictionary<gtRadioButton, PageItem> {
                { 
                    this.btnMusic,
                    PageItem.Music
                },
                { 
                    this.btnMic,
                    PageItem.Mic
                },
                { 
                    this.btnEffect,
                    PageItem.Effect
                },
                { 
                    this.btnMainOutput,
                    PageItem.MainOutput
                },
                { 
                    this.btnAux1Output,
                    PageItem.Aux1Output
                },
                { 
                    this.btnAux2Output,
                    PageItem.Aux2Output
                },
                { 
                    this.btnSurOutput,
                    PageItem.SurOutput
                },
                { 
                    this.btnSystem,
                    PageItem.System
                },
                { 
                    this.btnMonitor,
                    PageItem.Monitor
                }
            };

            // If _pageItem has no button in the map, no button is marked and the bar starts with
            // none pre-checked.
            if (base.item2BtnMap.ContainsKey(_pageItem))
            {
                this.item2BtnMap[_pageItem].isCheckInit = true;
            }

            // Every mapped button feeds the same handler, which can recover the page from the
            // sender through btn2ItemMap.
            foreach (gtRadioButton button in base.btn2ItemMap.Keys)
            {
                button.CheckedChanged += new EventHandler<EventArgs>(this.btn_CheckedChanged);
            }
            // Only the four output buttons get the extra click handler. Indexing throws
            // KeyNotFoundException if any of these four pages is removed from item2BtnMap.
            this.item2BtnMap[PageItem.MainOutput].MouseClick += new MouseEventHandler(this.NavigationBar_MouseClick);
            this.item2BtnMap[PageItem.Aux1Output].MouseClick += new MouseEventHandler(this.NavigationBar_MouseClick);
            this.item2BtnMap[PageItem.Aux2Output].MouseClick += new MouseEventHandler(this.NavigationBar_MouseClick);
            this.item2BtnMap[PageItem.SurOutput].MouseClick += new MouseEventHandler(this.NavigationBar_MouseClick);
        }

        
        /// <summary>
        /// Replaces the designer's default button text with localized strings looked up by key.
        /// Invalidate then Update forces an immediate repaint instead of waiting for the next paint
        /// cycle.
        /// </summary>
        public override void UpdateDisplayLanguage()
        {
            this.btnMusic.Text = localization["formProMode.music"];
            this.btnMic.Text = localization["formProMode.mic"];
            this.btnEffect.Text = localization["formProMode.effect"];
            this.btnMainOutput.Text = localization["formProMode.mainOutput"];
            this.btnAux1Output.Text = localization["formProMode.aux1"];
            this.btnAux2Output.Text = localization["formProMode.aux2"];
            this.btnSurOutput.Text = localization["formProMode.sur"];
            this.btnSystem.Text = localization["formProMode.system"];
            this.btnMonitor.Text = localization["formProMode.monitor"];
            base.Invalidate();
            base.Update();
        }

        protected override void Dispose(bool disposing)
        {
            // components is disposed only when disposing is true and it has been assigned; the
            // base class handles the rest.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The buttons sit left to right at y = 1, each 0x1d (29) pixels high. For example, Music
        /// spans x = 3 to 43 and Mic starts at 0x2f (47). Monitor starts at 0x1e1 (481) and, at
        /// 0x33 (51) wide, ends at 532, inside the bar's 0x217 (535) pixel width.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnSystem = new gtRadioButton();
            this.btnSurOutput = new gtRadioButton();
            this.btnAux2Output = new gtRadioButton();
            this.btnAux1Output = new gtRadioButton();
            this.btnMainOutput = new gtRadioButton();
            this.btnEffect = new gtRadioButton();
            this.btnMonitor = new gtRadioButton();
            this.btnMic = new gtRadioButton();
            this.btnMusic = new gtRadioButton();
            base.SuspendLayout();
            this.btnSystem.backChecked = GARDENIA.Properties.Resources.system_checked;
            this.btnSystem.BackColor = Color.Transparent;
            this.btnSystem.backDisabled = GARDENIA.Properties.Resources.system_disabled;
            this.btnSystem.backHover = GARDENIA.Properties.Resources.system_hover;
            this.btnSystem.backNormal = GARDENIA.Properties.Resources.system_normal;
            this.btnSystem.Font = new Font("Microsoft YaHei UI", 12f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.btnSystem.ForeColor = Color.White;
            this.btnSystem.isAutoCheck = true;
            this.btnSystem.isChecked = false;
            this.btnSystem.isCheckInit = false;
            this.btnSystem.isShowCheckedBackWhenDsiabled = true;
            this.btnSystem.isStretch = false;
            this.btnSystem.Location = new System.Drawing.Point(0x1b1, 1);
            this.btnSystem.Name = "btnSystem";
            this.btnSystem.Size = new Size(0x2c, 0x1d);
            this.btnSystem.TabIndex = 14;
            this.btnSystem.Text = "系统";
            this.btnSystem.userGDIPaint = true;
            this.btnSurOutput.backChecked = GARDENIA.Properties.Resources.sur_output_checked;
            this.btnSurOutput.BackColor = Color.Transparent;
            this.btnSurOutput.backDisabled = GARDENIA.Properties.Resources.sur_output_disabled;
            this.btnSurOutput.backHover = GARDENIA.Properties.Resources.sur_output_hover;
            this.btnSurOutput.backNormal = GARDENIA.Properties.Resources.sur_output_normal;
            this.btnSurOutput.Font = new Font("Microsoft YaHei UI", 12f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.btnSurOutput.ForeColor = Color.White;
            this.btnSurOutput.isAutoCheck = true;
            this.btnSurOutput.isChecked = false;
            this.btnSurOutput.isCheckInit = false;
            this.btnSurOutput.isShowCheckedBackWhenDsiabled = true;
            this.btnSurOutput.isStretch = false;
            this.btnSurOutput.Location = new System.Drawing.Point(0x168, 1);
            this.btnSurOutput.Name = "btnSurOutput";
            this.btnSurOutput.Size = new Size(0x45, 0x1d);
            this.btnSurOutput.TabIndex = 15;
            this.btnSurOutput.Text = "后置输出";
            this.btnSurOutput.userGDIPaint = true;
            this.btnAux2Output.backChecked = GARDENIA.Properties.Resources.aux2_output_checked;
            this.btnAux2Output.BackColor = Color.Transparent;
            this.btnAux2Output.backDisabled = GARDENIA.Properties.Resources.aux2_output_disabled;
            this.btnAux2Output.backHover = GARDENIA.Properties.Resources.aux2_output_hover;
            this.btnAux2Output.backNormal = GARDENIA.Properties.Resources.aux2_output_normal;
            this.btnAux2Output.Font = new Font("Microsoft YaHei UI", 12f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.btnAux2Output.ForeColor = Color.White;
            this.btnAux2Output.isAutoCheck = true;
            this.btnAux2Output.isChecked = false;
            this.btnAux2Output.isCheckInit = false;
            this.btnAux2Output.isShowCheckedBackWhenDsiabled = true;
            this.btnAux2Output.isStretch = false;
            this.btnAux2Output.Location = new System.Drawing.Point(0x11f, 1);
            this.btnAux2Output.Name = "btnAux2Output";
            this.btnAux2Output.Size = new Size(0x45, 0x1d);
            this.btnAux2Output.TabIndex = 0x10;
            this.btnAux2Output.Text = "辅助输出2";
            this.btnAux2Output.userGDIPaint = true;
            this.btnAux1Output.backChecked = GARDENIA.Properties.Resources.aux1_output_checked;
            this.btnAux1Output.BackColor = Color.Transparent;
            this.btnAux1Output.backDisabled = GARDENIA.Properties.Resources.aux1_output_disabled;
            this.btnAux1Output.backHover = GARDENIA.Properties.Resources.aux1_output_hover;
            this.btnAux1Output.backNormal = GARDENIA.Properties.Resources.aux1_output_normal;
            this.btnAux1Output.Font = new Font("Microsoft YaHei UI", 12f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.btnAux1Output.ForeColor = Color.White;
            this.btnAux1Output.isAutoCheck = true;
            this.btnAux1Output.isChecked = false;
            this.btnAux1Output.isCheckInit = false;
            this.btnAux1Output.isShowCheckedBackWhenDsiabled = true;
            this.btnAux1Output.isStretch = false;
            this.btnAux1Output.Location = new System.Drawing.Point(0xd6, 1);
            this.btnAux1Output.Name = "btnAux1Output";
            this.btnAux1Output.Size = new Size(0x45, 0x1d);
            this.btnAux1Output.TabIndex = 0x11;
            this.btnAux1Output.Text = "辅助输出1";
            this.btnAux1Output.userGDIPaint = true;
            this.btnMainOutput.backChecked = GARDENIA.Properties.Resources.main_output_checked;
            this.btnMainOutput.BackColor = Color.Transparent;
            this.btnMainOutput.backDisabled = GARDENIA.Properties.Resources.main_output_disabled;
            this.btnMainOutput.backHover = GARDENIA.Properties.Resources.main_output_hover;
            this.btnMainOutput.backNormal = GARDENIA.Properties.Resources.main_output_normal;
            this.btnMainOutput.Font = new Font("Microsoft YaHei UI", 12f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.btnMainOutput.ForeColor = Color.White;
            this.btnMainOutput.isAutoCheck = true;
            this.btnMainOutput.isChecked = false;
            this.btnMainOutput.isCheckInit = false;
            this.btnMainOutput.isShowCheckedBackWhenDsiabled = true;
            this.btnMainOutput.isStretch = false;
            this.btnMainOutput.Location = new System.Drawing.Point(0x92, 1);
            this.btnMainOutput.Name = "btnMainOutput";
            this.btnMainOutput.Size = new Size(0x40, 0x1d);
            this.btnMainOutput.TabIndex = 0x12;
            this.btnMainOutput.Text = "主输出";
            this.btnMainOutput.userGDIPaint = true;
            this.btnEffect.backChecked = GARDENIA.Properties.Resources.effect_checked;
            this.btnEffect.BackColor = Color.Transparent;
            this.btnEffect.backDisabled = GARDENIA.Properties.Resources.effect_disabled;
            this.btnEffect.backHover = GARDENIA.Properties.Resources.effect_hover;
            this.btnEffect.backNormal = GARDENIA.Properties.Resources.effect_normal;
            this.btnEffect.Font = new Font("Microsoft YaHei UI", 12f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.btnEffect.ForeColor = Color.White;
            this.btnEffect.isAutoCheck = true;
            this.btnEffect.isChecked = false;
            this.btnEffect.isCheckInit = false;
            this.btnEffect.isShowCheckedBackWhenDsiabled = true;
            this.btnEffect.isStretch = false;
            this.btnEffect.Location = new System.Drawing.Point(0x66, 1);
            this.btnEffect.Name = "btnEffect";
            this.btnEffect.Size = new Size(40, 0x1d);
            this.btnEffect.TabIndex = 0x13;
            this.btnEffect.Text = "效果";
            this.btnEffect.userGDIPaint = true;
            this.btnMonitor.backChecked = GARDENIA.Properties.Resources.monitor_checked;
            this.btnMonitor.BackColor = Color.Transparent;
            this.btnMonitor.backDisabled = GARDENIA.Properties.Resources.monitor_disabled;
            this.btnMonitor.backHover = GARDENIA.Properties.Resources.monitor_hover;
            this.btnMonitor.backNormal = GARDENIA.Properties.Resources.monitor_normal;
            this.btnMonitor.Font = new Font("Microsoft YaHei UI", 12f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.btnMonitor.ForeColor = Color.White;
            this.btnMonitor.isAutoCheck = true;
            this.btnMonitor.isChecked = false;
            this.btnMonitor.isCheckInit = false;
            this.btnMonitor.isShowCheckedBackWhenDsiabled = true;
            this.btnMonitor.isStretch = false;
            this.btnMonitor.Location = new System.Drawing.Point(0x1e1, 1);
            this.btnMonitor.Name = "btnMonitor";
            this.btnMonitor.Size = new Size(0x33, 0x1d);
            this.btnMonitor.TabIndex = 20;
            this.btnMonitor.Text = "监视";
            this.btnMonitor.userGDIPaint = true;
            this.btnMic.backChecked = GARDENIA.Properties.Resources.mic_checked;
            this.btnMic.BackColor = Color.Transparent;
            this.btnMic.backDisabled = GARDENIA.Properties.Resources.mic_disabled;
            this.btnMic.backHover = GARDENIA.Properties.Resources.mic_hover;
            this.btnMic.backNormal = GARDENIA.Properties.Resources.mic_normal;
            this.btnMic.Font = new Font("Microsoft YaHei UI", 12f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.btnMic.ForeColor = Color.White;
            this.btnMic.isAutoCheck = true;
            this.btnMic.isChecked = false;
            this.btnMic.isCheckInit = false;
            this.btnMic.isShowCheckedBackWhenDsiabled = true;
            this.btnMic.isStretch = false;
            this.btnMic.Location = new System.Drawing.Point(0x2f, 1);
            this.btnMic.Name = "btnMic";
            this.btnMic.Size = new Size(0x33, 0x1d);
            this.btnMic.TabIndex = 0x15;
            this.btnMic.Text = "麦克风";
            this.btnMic.userGDIPaint = true;
            this.btnMusic.backChecked = GARDENIA.Properties.Resources.music_checked;
            this.btnMusic.BackColor = Color.Transparent;
            this.btnMusic.backDisabled = GARDENIA.Properties.Resources.music_disabled;
            this.btnMusic.backHover = GARDENIA.Properties.Resources.music_hover;
            this.btnMusic.backNormal = GARDENIA.Properties.Resources.music_normal;
            this.btnMusic.Font = new Font("Microsoft YaHei UI", 12f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.btnMusic.ForeColor = Color.White;
            this.btnMusic.isAutoCheck = true;
            this.btnMusic.isChecked = false;
            this.btnMusic.isCheckInit = false;
            this.btnMusic.isShowCheckedBackWhenDsiabled = true;
            this.btnMusic.isStretch = false;
            this.btnMusic.Location = new System.Drawing.Point(3, 1);
            this.btnMusic.Name = "btnMusic";
            this.btnMusic.Size = new Size(40, 0x1d);
            this.btnMusic.TabIndex = 0x16;
            this.btnMusic.Text = "音乐";
            this.btnMusic.userGDIPaint = true;
            base.Controls.Add(this.btnSystem);
            base.Controls.Add(this.btnSurOutput);
            base.Controls.Add(this.btnAux2Output);
            base.Controls.Add(this.btnAux1Output);
            base.Controls.Add(this.btnMainOutput);
            base.Controls.Add(this.btnEffect);
            base.Controls.Add(this.btnMonitor);
            base.Controls.Add(this.btnMic);
            base.Controls.Add(this.btnMusic);
            base.Name = "VXNavigationBar";
            base.Size = new Size(0x217, 0x1f);
            base.ResumeLayout(false);
        }
    }
}
