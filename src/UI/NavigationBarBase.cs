/*
 * Provides the shared behavior of the page navigation bars: it tracks the selected PageItem,
 * raises CheckedChanged when it changes, and shows each output's mute state as button text color.
 * Derived classes fill btn2ItemMap and item2BtnMap in their Init, and every lookup here goes
 * through those maps. Binding connects the bar to a controller and event bus. After that,
 * right-clicking an output button toggles that channel's mute flag on the model, announces it on
 * the bus and recolors the button, while mute messages from the panel recolor it as well.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GARDENIA.Common;
using GARDENIA.Core;
using GARDENIA.Misc;
using GARDENIA.Properties;

namespace GARDENIA.UI
{
    /**
     * 导航栏基类
     */
    [ToolboxItem(true), DefaultEvent("CheckedChanged")]
    public class NavigationBarBase : UserControl
    {
        /// <summary>
        /// Text color that marks a muted output button; unmuted buttons use white.
        /// </summary>
        public static readonly Color muteColor = Color.FromArgb(0xef, 0x53, 0x50);

        /// <summary>
        /// Backed by the private delegate cr, which both the pageItem setter and btn_CheckedChanged
        /// raise with this bar as sender.
        /// </summary>
        public event EventHandler<EventArgs> CheckedChanged
        {
            add { cr += value; }
            remove { cr -= value; }
        }

        /**
         * 当前页面
         */
        protected PageItem _pageItem;
        /// <summary>
        /// Setting a different page selects its button and raises CheckedChanged, and setting the
        /// same page does nothing. The value must be a key of item2BtnMap, filled by a derived
        /// Init, or the lookup throws.
        /// </summary>
        public PageItem pageItem
        {
            get
            {
                return this._pageItem;
            }
            set
            {
                if (this._pageItem != value)
                {
                    this._pageItem = value;
                    item2BtnMap[this._pageItem].isCheckInit = true;
                    if (cr != null)
                    {
                        cr(this, EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Same as pageItem but without raising CheckedChanged, for choosing the starting page
        /// quietly.
        /// </summary>
        public PageItem initPageItem
        {
            get
            {
                return this._pageItem;
            }
            set
            {
                if (this._pageItem != value)
                {
                    this._pageItem = value;
                    item2BtnMap[this._pageItem].isCheckInit = true;
                }
            }
        }

        /// <summary>
        /// Taken from the Config singleton when the field initializer runs, before the constructor
        /// body.
        /// </summary>
        protected Localization localization = Config.GetInstance().localization;
        public NavigationBarBase()
        {
            InitializeComponent();

            // User painting with double buffering and redraw on resize, so the transparent bar
            // repaints as one buffered frame.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.Selectable, true);
        }

        protected virtual void InitFont()
        {
            Font = FontHelper.CreateFont10();
        }
        /// <summary>
        /// Derived bars override this, call it first, and then build their maps and handlers.
        /// </summary>
        public virtual void Init()
        {
            InitFont();
        }


        private MController mController;
        private EffectorModelBase currEffectorModel; // 当前特效模型
        /// <summary>
        /// Filled only by a derived Init; both maps are null until then, which the mute methods
        /// check for.
        /// </summary>
        protected Dictionary<gtRadioButton, PageItem> btn2ItemMap;
        protected Dictionary<PageItem, gtRadioButton> item2BtnMap;

        private EventHandler<EventArgs> cr;
        private EventBus mainEventBus;

        private IContainer components = null;

        /// <summary>
        /// Subscribes to mute messages, captures the controller's effector model at this moment,
        /// and paints the current mute state. The model is not re-read later, so a model replaced
        /// on the controller afterwards is not seen here.
        /// </summary>
        public void Binding(MController mController_, EventBus eventBus_)
        {
            this.mController = mController_;
            this.mainEventBus = eventBus_;

            // 观察事件
            mainEventBus.RegisterHandler(MuteChangedHandler);

            this.currEffectorModel = mController.currEffectorModel;
            UpdateUIFromData();
        }

        // 响应各输出通道是否静音的消息
        private void MuteChangedHandler(object sender, EventBusArgs e)
        {
            // Other bus messages are ignored; a panel-side mute change only recolors the matching
            // button, and this handler posts nothing back.
            if (e.type == EventType.OutputMuteChangedFromPanel)
            {
                var t = e as OutputMuteChangedFromPanelArgs;
                switch (t.channel)
                {
                    case OutputChannelType.MainOutput:
                        UpdateMainOutputBtn();
                        break;
                    case OutputChannelType.Aux1Output:
                        UpdateAux1OutputBtn();
                        break;
                    case OutputChannelType.Aux2Output:
                        UpdateAux2OutputBtn();
                        break;
                    case OutputChannelType.SurOutput:
                        UpdateSurOutputBtn();
                        break;
                }
            }
        }

        // 根据数据更新UI
        public void UpdateUIFromData()
        {
            // Before Binding there is no model to read, so nothing is recolored.
            if (currEffectorModel == null)
            {
                return;
            }

            // 更新静音按钮
            UpdateMainOutputBtn();
            UpdateAux1OutputBtn();
            UpdateAux2OutputBtn();
            UpdateSurOutputBtn();
        }

        // 鼠标点击事件（其中，右键按下输出通道相关按钮，将实现对该输出通道进行静音操作）
        protected void NavigationBar_MouseClick(object sender, MouseEventArgs e)
        {
            // 数据对象是否存在
            if (currEffectorModel == null || mainEventBus == null || item2BtnMap == null)
            {
                return;
            }
            // map是否存在key
            if (!item2BtnMap.ContainsKey(PageItem.MainOutput)
                || !item2BtnMap.ContainsKey(PageItem.Aux1Output)
                || !item2BtnMap.ContainsKey(PageItem.Aux2Output)
                || !item2BtnMap.ContainsKey(PageItem.SurOutput))
            {
                return;
            }


            // Only the right button mutes; left clicks are left to the radio buttons' own check
            // handling. Each branch flips the model flag, then notifies the bus, then recolors, so
            // listeners read the new value.
            if (e.Button == MouseButtons.Right)
            {
                // sender is compared with the button objects held in the map to find which channel
                // was clicked.
                if (sender.Equals(item2BtnMap[PageItem.MainOutput]))
                {
                    currEffectorModel.mainOutputIsMute = !currEffectorModel.mainOutputIsMute;
                    mainEventBus.NotifyObeserver(new OutputMuteChangedFromNavigatorArgs(OutputChannelType.MainOutput));
                    UpdateMainOutputBtn();
                }
                else if (sender.Equals(item2BtnMap[PageItem.Aux1Output]))
                {
                    currEffectorModel.aux1OutputIsMute = !currEffectorModel.aux1OutputIsMute;
                    mainEventBus.NotifyObeserver(new OutputMuteChangedFromNavigatorArgs(OutputChannelType.Aux1Output));
                    UpdateAux1OutputBtn();
                }
                else if (sender.Equals(item2BtnMap[PageItem.Aux2Output]))
                {
                    currEffectorModel.aux2OutputIsMute = !currEffectorModel.aux2OutputIsMute;
                    mainEventBus.NotifyObeserver(new OutputMuteChangedFromNavigatorArgs(OutputChannelType.Aux2Output));
                    UpdateAux2OutputBtn();
                }
                else if (sender.Equals(item2BtnMap[PageItem.SurOutput]))
                {
                    currEffectorModel.surOutputIsMute = !currEffectorModel.surOutputIsMute;
                    mainEventBus.NotifyObeserver(new OutputMuteChangedFromNavigatorArgs(OutputChannelType.SurOutput));
                    UpdateSurOutputBtn();
                }
            }
        }

        // 更新「主输出」按钮
        private void UpdateMainOutputBtn()
        {
            if (item2BtnMap != null && item2BtnMap.ContainsKey(PageItem.MainOutput))
            {
                // Mute shows only as text color, muteColor when muted and white otherwise; the
                // check state is untouched.
                item2BtnMap[PageItem.MainOutput].ForeColor = currEffectorModel.mainOutputIsMute ? muteColor : Color.White;
            }
        }
        // 更新「辅助输出一」按钮
        private void UpdateAux1OutputBtn()
        {
            if (item2BtnMap != null && item2BtnMap.ContainsKey(PageItem.Aux1Output))
            {
                item2BtnMap[PageItem.Aux1Output].ForeColor = currEffectorModel.aux1OutputIsMute ? muteColor : Color.White;
            }
        }
        // 更新「辅助输出二」按钮
        private void UpdateAux2OutputBtn()
        {
            if (item2BtnMap != null && item2BtnMap.ContainsKey(PageItem.Aux2Output))
            {
                item2BtnMap[PageItem.Aux2Output].ForeColor = currEffectorModel.aux2OutputIsMute ? muteColor : Color.White;
            }
        }
        // 更新「后置输出」按钮
        private void UpdateSurOutputBtn()
        {
            if (item2BtnMap != null && item2BtnMap.ContainsKey(PageItem.SurOutput))
            {
                item2BtnMap[PageItem.SurOutput].ForeColor = currEffectorModel.surOutputIsMute ? muteColor : Color.White;
            }
        }

        protected void btn_CheckedChanged(object sender, EventArgs e)
        {
            gtRadioButton btn = sender as gtRadioButton;
            // Events from a button that became unchecked are ignored, so only the newly selected
            // button updates the page. _pageItem is set directly, bypassing the setter's
            // isCheckInit step, and then CheckedChanged is raised.
            if (btn.isChecked && btn2ItemMap.ContainsKey(btn))
            {
                this._pageItem = btn2ItemMap[btn];
                if (cr != null)
                {
                    cr(this, EventArgs.Empty);
                }
            }
        }


        /// <summary>
        /// Does nothing here; derived bars override it to reload button captions.
        /// </summary>
        public virtual void UpdateDisplayLanguage()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Defaults that a derived designer can override, e.g. the MX bar resizes itself to 580×31;
        /// AutoScaleMode None keeps pixel positions fixed.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.Transparent;
            this.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.Name = "NavigationBarBase";
            this.Size = new Size(528, 31);
            this.ResumeLayout(false);
        }
    }
}
