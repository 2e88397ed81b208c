/*
 * Two pairs of radio buttons backed by a music module object: one pair picks manual or automatic
 * work mode, the other picks sing or disco. Init stores the module and event bus and paints both
 * pairs from the module's current values, and the other methods read music, so Init has to run
 * first. A click on an unchecked button writes the new value into the module and posts a change
 * event on the bus. The handler registered in Init then repaints the pair that matches the event
 * type. The chosen button is marked by giving its text checkedColor.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GARDENIA.UI
{
    public partial class WorkModePanel : UserControl
    {
        private GARDENIA.Common.MusicModuleBase music;
        private GARDENIA.Core.EventBus eventBus;
        /// <summary>
        /// Read once from the Config singleton when the panel is created.
        /// </summary>
        private GARDENIA.Misc.Localization localization = GARDENIA.Misc.Config.GetInstance().localization;
        public WorkModePanel()
        {
            InitializeComponent();
            InitFont();
            //双缓冲绘图
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.UpdateStyles();
            rdoManual.MouseClick += rdo_MouseClick;
            rdoAuto.MouseClick += rdo_MouseClick;
            rdoSing.MouseClick += rdo_MouseClick;
            rdoDisco.MouseClick += rdo_MouseClick;
        }
        private void InitFont()
        {
            this.rdoManual.Font = FontHelper.CreateFont10();
            this.rdoAuto.Font = FontHelper.CreateFont10();
            this.rdoSing.Font = FontHelper.CreateFont10();
            this.rdoDisco.Font = FontHelper.CreateFont10();
        }
        /// <summary>
        /// 选中按钮时的颜色
        /// </summary>
        public Color checkedColor = Color.LightGray;
        /// <summary>
        /// Both pairs are painted before the bus handler is registered, so the first display comes
        /// from the module, not from an event.
        /// </summary>
        public void Init(GARDENIA.Common.MusicModuleBase music_, GARDENIA.Core.EventBus eventBus_, Color checkedColor_)
        {
            music = music_;
            eventBus = eventBus_;
            checkedColor = checkedColor_;

            this.UpdateWrokModeRdoState();
            this.UpdateWrokSelectRdoState();

            if (this.eventBus != null)
            {
                this.eventBus.RegisterHandler(this.WorkModeOrWorkSelectChanged);
            }
        }
        public void UpdateUIFromData()
        {
            this.UpdateWrokModeRdoState();
            this.UpdateWrokSelectRdoState();
        }
        private void UpdateWrokModeRdoState()
        {
            

            // Any mode other than Manual is shown as automatic.
            if (this.music.workMode == GARDENIA.Core.WorkMode.Manual)
            {
                this.rdoManual.ForeColor = checkedColor;
                this.rdoAuto.ForeColor = this.ForeColor;
                rdoManual.isCheckInit = true;
            }
            else
            {
                this.rdoAuto.ForeColor = checkedColor;
                this.rdoManual.ForeColor = this.ForeColor;
                rdoAuto.isCheckInit = true;
            }

            // Sing and disco can be picked only in manual mode, so switching to automatic disables
            // that whole pair.
            panelWrokSelect.Enabled = music.workMode == GARDENIA.Core.WorkMode.Manual;
        }
        private void UpdateWrokSelectRdoState()
        {
            // Any value other than Sing is shown as disco.
            if (this.music.workSelect == GARDENIA.Core.WorkSelect.Sing)
            {
                rdoSing.ForeColor = checkedColor;
                rdoDisco.ForeColor = this.ForeColor;
                rdoSing.isCheckInit = true;
            }
            else
            {
                rdoDisco.ForeColor = checkedColor;
                rdoSing.ForeColor = this.ForeColor;
                rdoDisco.isCheckInit = true;
            }

        }
        private void rdo_MouseClick(Object sender,EventArgs e)
        {
            gtRadioButton rdo = sender as gtRadioButton;
            // A click on the button that is already checked changes nothing and posts no event.
            if(rdo.isChecked)
            {
                return ;
            }

            // Each branch changes only the module and the bus; the button colours change later,
            // when the bus handler runs.
            if(rdo.Equals(rdoManual))
            {
                music.workMode = GARDENIA.Core.WorkMode.Manual;
                FireWorkModeChanged();
            }
            else if (rdo.Equals(rdoAuto))
            {
                music.workMode = GARDENIA.Core.WorkMode.Auto;
                FireWorkModeChanged();
            }
            else if (rdo.Equals(rdoSing))
            {
                music.workSelect = GARDENIA.Core.WorkSelect.Sing;
                FireWorkSelectChanged();
            }
            else if (rdo.Equals(rdoDisco))
            {
                music.workSelect = GARDENIA.Core.WorkSelect.Disco;
                FireWorkSelectChanged();
            }
        }
        private void FireWorkModeChanged()
        {
            if (this.eventBus != null )
            {
                this.eventBus.NotifyObeserver(new GARDENIA.Core.WorkModeChangedArgs());
            }
        }
        private void FireWorkSelectChanged()
        {
            if ( this.eventBus != null )
            {
                this.eventBus.NotifyObeserver(new GARDENIA.Core.WorkSelectChangedArgs());
            }
        }

        /// <summary>
        /// A single handler serves both event types, and other event types are ignored.
        /// </summary>
        private void WorkModeOrWorkSelectChanged(Object sender ,GARDENIA.Core.EventBusArgs e)
        {
            if (e.type == GARDENIA.Core.EventType.WorkModeChanged)
            {
                this.UpdateWrokModeRdoState();
            }
            else if (e.type == GARDENIA.Core.EventType.WorkSelectChanged)
            {
                this.UpdateWrokSelectRdoState();
            }
        }
        /// <summary>
        /// The texts set in the designer are replaced by the localization entries for the four
        /// keys.
        /// </summary>
        public void UpdateDisplayLanguage()
        {
            this.rdoManual.Text = localization["manualMode"];
            this.rdoAuto.Text = localization["autoMode"];
            this.rdoSing.Text = localization["singMode"];
            this.rdoDisco.Text = localization["discoMode"];
        }
    }
}
