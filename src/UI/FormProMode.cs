/*
 * Runs the professional-mode main window: it shows one page panel at a time for the current
 * effector family above a shared EQ graphic panel, and turns keyboard, menu, controller and RTA
 * events into connect, upload, lock and page-switch actions. FX uses a single control panel, while
 * KX, VX and MX each get a lazily built page-to-panel map, page-to-module map and navigation bar,
 * and currItem2PanelMap and currItem2ModuleMap point at the active family's maps. Controller,
 * remote-control and RTA events can arrive off the UI thread, so they are posted through the
 * SynchronizationContext captured in the constructor before they touch controls. Load builds the
 * starting family's pages before RegisterEventBus subscribes, and FormClosed unsubscribes, saves
 * the config and stops the controller's service last.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using GARDENIA.Comm;
using GARDENIA.Core;
using GARDENIA.Effectors;
using GARDENIA.Effectors.FX;
using GARDENIA.Effectors.KX;
using GARDENIA.Effectors.VX;
using GARDENIA.Effectors.MX;
using GARDENIA.Common;
using GARDENIA.Misc;
using GARDENIA.RTA;
using GARDENIA.Tools;
using GARDENIA.UI;
using GARDENIA.UI.FX;
using GARDENIA.UI.KX;
using GARDENIA.UI.MX;
using GARDENIA.UI.RTA;
using GARDENIA.UI.VX;
using GARDENIA.UI.Skin;
using GARDENIA.UI.Utility;
using System.IO;

namespace GARDENIA.UI
{
    /// <summary>
    /// Closing first hides the window and cancels the close only when isActuallyClose is false;
    /// Show auto-connects again on every show after the first one.
    /// </summary>
    public class FormProMode : Form
    {
        /// <summary>
        /// FormProMode_ProcessCmdKey compares the message id with this so that Tab and Escape act
        /// only on plain key-down messages.
        /// </summary>
        private const int WM_KEYDOWN = 0x100;
        /// <summary>
        /// Page panels sit under the 32-pixel title and the 35-pixel toolbar that starts at y 32,
        /// so 32 + 35 gives y 67.
        /// </summary>
        private static readonly Point controlPanelLeftTop = new Point(2, 67);

        /// <summary>
        /// FX hides the toolbar, so its single panel takes the toolbar's place right under the
        /// title at y 32.
        /// </summary>
        private static readonly Point fxCntrolPanelLeftTop = new Point(2, 32);

        private const int vhiNavigationBarWidth = 50;
        private const int vhiVolumeControlPanelWidth = 50;
        private const int vxNavigationBarWidth = 41;
        private const int vxVolumeControlPanelWidth = 59;

        /// <summary>
        /// FormProMode_KeyDown needs the system module's current volumes to equal these exact
        /// values, with each start volume one lower and each max volume one higher, before it opens
        /// the super-user dialog.
        /// </summary>
        private const short CriticalMusicVolumeValue = 76;
        private const short CriticalMicVolumeValue = 77;
        private const short CriticalEffectVolumeValue = 7;
        /// <summary>
        /// Title text color after the super-user dialog closes while mController.isSuperUserMode is
        /// true; otherwise the title goes back to white.
        /// </summary>
        private static readonly Color SuperUserColor = Color.FromArgb(118, 255, 3);

        /// <summary>
        /// Captured after InitializeComponent has created controls on this thread, so the callbacks
        /// posted to it by the event handlers run on the UI thread.
        /// </summary>
        private SynchronizationContext syncContext;
        private readonly MController mController;
        /// <summary>
        /// The family the UI is currently built for; it can lag behind
        /// mController.currEffectorFamily until UpdateUI sees the difference and rebuilds the
        /// pages.
        /// </summary>
        private MEffectorFamily currEffectorFamily;
        /// <summary>
        /// Created on the first FX use and kept afterwards; InitPage() adds it to the form's
        /// controls.
        /// </summary>
        private PanelBase fxControlPanel;

        /// <summary>
        /// Keeps the custom title control in step with the caption, because the form has no border
        /// and the title control is what draws the caption on screen; UpdateText sets the caption
        /// through this property.
        /// </summary>
        public string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                title.Text = value;
            }
        }

        /// <summary>
        /// KX maps are built on the first KX call of UpdateEffectorFamily; the reverse map has no
        /// Effect entry, so a graphic-panel jump from the echo module does nothing.
        /// </summary>
        private Dictionary<PageItem, PanelBase> kxItem2PanelMap;
        private Dictionary<PageItem, ModuleBase> kxItem2ModuleMap;
        private Dictionary<ModuleBase, PageItem> kxModule2ItemMap;

        /// <summary>
        /// VX maps are built on first use like the KX ones; here the reverse map covers only the
        /// four output modules.
        /// </summary>
        private Dictionary<PageItem, PanelBase> vxItem2PanelMap;
        private Dictionary<PageItem, ModuleBase> vxItem2ModuleMap;
        private Dictionary<ModuleBase, PageItem> vxModule2ItemMap;

        /// <summary>
        /// MX has no reverse module-to-page map, so JumpToGraphicPanle does nothing for MX.
        /// </summary>
        private Dictionary<PageItem, PanelBase> mxItem2PanelMap;
        private Dictionary<PageItem, ModuleBase> mxItem2ModuleMap;

        /// <summary>
        /// Aliases of the active family's maps. The keys of the module map decide which pages show
        /// the EQ graphic: System and Monitor are in the panel maps but not in the module maps.
        /// </summary>
        private Dictionary<PageItem, ModuleBase> currItem2ModuleMap;
        private Dictionary<PageItem, PanelBase> currItem2PanelMap;

        /// <summary>
        /// Valid only after a KX, VX or MX map has been made current; each of those maps holds
        /// mSystemPanel under System, so this returns that same shared instance.
        /// </summary>
        private PanelBase systemPanel
        {
            get
            {
                return currItem2PanelMap[PageItem.System];
            }
        }

        /// <summary>
        /// Built once in the constructor and put into every family's map; UpdateEffectorFamily
        /// rebinds it to the system module of the family being shown.
        /// </summary>
        private SystemPanel mSystemPanel;

        /// <summary>
        /// Points at the active family's bar, which is the only bar kept in toolbar cell (0,0);
        /// lock and page-switch code acts through it.
        /// </summary>
        private NavigationBarBase navigationBar;
        private KXNavigationBar kxNavigationBar;
        private VXNavigationBar vxNavigationBar;
        private MXNavigationBar mxNavigationBar;

        private delegate void KeyCallback(Keys keyData);
        /// <summary>
        /// Dispatch table that ProcessDialogKey uses for single keys; Tab and Escape are not listed
        /// here because ProcessCmdKey handles them first.
        /// </summary>
        private Dictionary<Keys, KeyCallback> key2EventMap;
        /// <summary>
        /// Shared by the page panels, navigation bars, system panels and comm form;
        /// MainEventBusHandler receives their requests.
        /// </summary>
        private EventBus eventBus = new EventBus();
        /// <summary>
        /// Given to audioAnalysis.Init in the Shown handler; RTA events come back through
        /// RTAEventBusHandler.
        /// </summary>
        private EventBus rtaEventBus = new EventBus();
        private AudioAnalysis audioAnalysis = AudioAnalysis.GetInstance();
        private Localization localization = Config.GetInstance().localization;
        /// <summary>
        /// Turns number keys into EQ band indices for ActiveEQ on pages that show the EQ graphic.
        /// </summary>
        private NumberKeysHelper keysHelper = new NumberKeysHelper();
        /// <summary>
        /// lastKey and lastKeydownTimestamp throttle repeats of the same key to one call per 250
        /// ms; OnKeyUp clears lastKey.
        /// </summary>
        private Keys lastKey;
        private DateTime lastKeydownTimestamp = DateTime.Now;
        /// <summary>
        /// The page currently shown; InitPage hides this page before it shows another one, and RTA
        /// redraws are skipped while it is System.
        /// </summary>
        private PageItem lastPageItem;

        /// <summary>
        /// The first Show skips auto-connect because FormProMode_Shown already does it.
        /// </summary>
        private bool isFirstStart = true;
        /// <summary>
        /// FormClosing cancels the close, leaving the window hidden, only when this is false; Close
        /// sets it to true.
        /// </summary>
        private bool isActuallyClose = true;

        public FXEffectorModel fxEffectorModel { get { return mController.fxEffectorModel; } }
        public KXEffectorModel kxEffectorModel { get { return mController.kxEffectorModel; } }
        public VXEffectorModel vxEffectorModel { get { return mController.vxEffectorModel; } }
        public MXEffectorModel mxEffectorModel { get { return mController.mxEffectorModel; } }

        /// <summary>
        /// Follows the controller's current model, which can already belong to a new family before
        /// UpdateUI rebuilds the pages.
        /// </summary>
        private EffectorModelBase currEffectorModel { get { return mController.currEffectorModel; } }

        /// <summary>
        /// Created lazily and created again once disposed; see ShowCommForm.
        /// </summary>
        private FormComm formComm;
        private FormRTAOptions formRTAOption;
        /// <summary>
        /// Holds at most one remote-control form; see ShowRCForm.
        /// </summary>
        private Form formRC;
        /// <summary>
        /// Gates LockSystem and UnlockSystem, so repeated lock calls do not stack and the first
        /// lock type stays in force until an unlock.
        /// </summary>
        private bool isLockeded = false;

        /// <summary>
        /// Controls must exist before InitFont and before the synchronization context is read; the
        /// page panels are not built here but in FormMain_Load through UpdateEffectorFamily.
        /// </summary>
        public FormProMode(MController mController_)
        {
            InitializeComponent();
            InitFont();

            #region support TableLayoutPanel Transparent
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.DoubleBuffered = true;
            this.UpdateStyles();
            #endregion

            syncContext = SynchronizationContext.Current;

            mController = mController_;
            // Kept as a separate copy so that UpdateUI can later detect a family change made by
            // the controller.
            currEffectorFamily = mController.currEffectorFamily;

            // A single system panel is bound here and shared by all three families' page maps.
            mSystemPanel = new SystemPanel();
            mSystemPanel.BindingController(mController, eventBus);

            InitKeyEvent();
        }

        private void InitFont()
        {
            title.Font = FontHelper.CreateFont10();
            btnConnect.Font = FontHelper.CreateFont10();
        }

        private void InitKeyEvent()
        {
            // Q, W and E raise the music, mic and effect volume and A, S and D lower them; Z
            // through M pick VX pages; F11 and F12 skip the repeat throttle in ProcessDialogKey.
            key2EventMap = new Dictionary<Keys, KeyCallback>(){
                {Keys.Prior, PageUpOperation},
                {Keys.Next, PageDownOperation},

                {Keys.F1, ShowHelpHandler},
                {Keys.F12, ShowFormCommSettings},
                {Keys.F11, ShowRTAOptionHandler},

                {Keys.Q, AdjuestVolume},
                {Keys.W, AdjuestVolume},
                {Keys.E, AdjuestVolume},
                {Keys.A, AdjuestVolume},
                {Keys.S, AdjuestVolume},
                {Keys.D, AdjuestVolume},

                {Keys.Z, SwitchPage},
                {Keys.X, SwitchPage},
                {Keys.C, SwitchPage},
                {Keys.V, SwitchPage},
                {Keys.B, SwitchPage},
                {Keys.N, SwitchPage},
                {Keys.M, SwitchPage},
            };
        }

        /// <summary>
        /// Called once from FormMain_Load; the size and mouse events are passed on to audioAnalysis
        /// only while its display or RTA is on.
        /// </summary>
        private void InitGraphicPanel()
        {
            eqGraphicPanel.InitPanelSize();
            eqGraphicPanel.RegisterSizeChangedHandler();
            eqGraphicPanel.SizeChanged += new EventHandler(eqGraphicPanel_SizeChanged);
            eqGraphicPanel.MouseMove += new MouseEventHandler(eqGraphicPanel_MouseMove);
            eqGraphicPanel.MouseLeave += new EventHandler(eqGraphicPanel_MouseLeave);
        }


        /// <summary>
        /// Builds or refreshes the pages for one family and makes its maps and navigation bar
        /// current. FX gets a single panel and a hidden toolbar. For KX, VX and MX the first call
        /// creates and binds the panels, the module maps and the bar; later calls refresh the
        /// non-System panels only while the model's data is not private. Every call then rebinds
        /// the shared system panel, swaps the bar into the toolbar, sets the column width and shows
        /// either the System page or the bar's current page.
        /// </summary>
        private void UpdateEffectorFamily(MEffectorFamily currEffectorFamily_, bool isNeedToSwitchToSystemPanel = false)
        {
            if (currEffectorFamily_ == MEffectorFamily.FX)
            {
                if (fxControlPanel == null)
                {
                    fxControlPanel = new FXControlPanel();
                    fxControlPanel.Location = fxCntrolPanelLeftTop;
                    fxControlPanel.BindingController(mController, eventBus);
                }

                // The FX panel is placed at the toolbar's position, so the toolbar is hidden
                // rather than drawn under it.
                panelToolBar.Visible = false;
                InitPage();
            }
            else
            {
                panelToolBar.Visible = true;
                if (currEffectorFamily_ == MEffectorFamily.KX)
                {
                    // A null map means KX is shown for the first time, so the panels are created
                    // and bound; otherwise the existing panels are refreshed.
                    if (kxItem2PanelMap == null)
                    {
                        kxItem2PanelMap = new Dictionary<PageItem, PanelBase>(){
                            {PageItem.Music, new KXMusicPanel()},
                            {PageItem.Mic, new KXMicPanel()},
                            {PageItem.Effect, new KXEffectPanel()},
                            {PageItem.MainOutput, new KXMainOutputPanel()},
                            {PageItem.Aux1Output, new KXAux1OutputPanel()},
                            {PageItem.Aux2Output, new KXAux2OutputPanel()},
                            {PageItem.SurOutput, new KXSurOutputPanel()},
                            {PageItem.System, mSystemPanel},
                            {PageItem.Monitor, new KXMonitorPanel() },
                        };

                        //binding controllor
                        foreach (PanelBase panel in kxItem2PanelMap.Values)
                        {
                            panel.Location = controlPanelLeftTop;
                            panel.BindingController(mController, eventBus);
                        }
                    }
                    else if (!kxEffectorModel.dataIsPrivate)//update data
                    {
                        foreach (PageItem item in kxItem2PanelMap.Keys)
                        {
                            if (item != PageItem.System)
                            {
                                kxItem2PanelMap[item].UpdateUIFromData();
                            }
                        }
                    }

                    // Done on every call, because the same panel object sits in every family map
                    // and may still be bound to another family's system module.
                    mSystemPanel.BindingSystemModel(kxEffectorModel.system);

                    // Built only on the first KX call, from the module objects the KX model holds
                    // at that time.
                    if (kxItem2ModuleMap == null)
                    {
                        kxItem2ModuleMap = new Dictionary<PageItem, ModuleBase>(){
                            {PageItem.Music, kxEffectorModel.music},
                            {PageItem.Mic, kxEffectorModel.mic},
                            {PageItem.Effect, kxEffectorModel.echo},
                            {PageItem.MainOutput, kxEffectorModel.mainOutput},
                            {PageItem.Aux1Output, kxEffectorModel.aux1Output},
                            {PageItem.Aux2Output, kxEffectorModel.aux2Output},
                            {PageItem.SurOutput, kxEffectorModel.surOutput},
                        };
                    }

                    if (kxModule2ItemMap == null)
                    {
                        kxModule2ItemMap = new Dictionary<ModuleBase, PageItem>(){
                            {kxEffectorModel.music, PageItem.Music},
                            {kxEffectorModel.mic, PageItem.Mic},
                            {kxEffectorModel.mainOutput, PageItem.MainOutput},
                            {kxEffectorModel.aux1Output, PageItem.Aux1Output},
                            {kxEffectorModel.aux2Output, PageItem.Aux2Output},
                            {kxEffectorModel.surOutput, PageItem.SurOutput},
                        };
                    }

                    // From here on InitPage, the key handlers and LockSystem act on the KX maps.
                    currItem2ModuleMap = kxItem2ModuleMap;
                    currItem2PanelMap = kxItem2PanelMap;
                    // On first creation the bar is initialised and its CheckedChanged is wired to
                    // navigationBar_CheckedChanged, which drives InitPage; later calls only
                    // refresh it.
                    if (kxNavigationBar == null)
                    {
                        kxNavigationBar = new KXNavigationBar();
                        kxNavigationBar.Init();
                        kxNavigationBar.CheckedChanged += navigationBar_CheckedChanged;
                        kxNavigationBar.Binding(mController, eventBus);
                    }
                    else
                    {
                        kxNavigationBar.UpdateUIFromData();
                    }

                    // The previous family's bar is removed so that cell (0,0) holds only this
                    // family's bar.
                    if (navigationBar != null && navigationBar != kxNavigationBar)
                    {
                        if (panelToolBar.Contains(navigationBar))
                        {
                            panelToolBar.Controls.Remove(navigationBar);
                        }
                    }
                    navigationBar = kxNavigationBar;
                    if (!panelToolBar.Contains(navigationBar))
                    {
                        panelToolBar.Controls.Add(navigationBar, 0, 0);
                    }
                }
                else if (currEffectorFamily_ == MEffectorFamily.VX)
                {
                    // The VX pages follow the same create-or-refresh pattern as KX.
                    if (vxItem2PanelMap == null)
                    {
                        vxItem2PanelMap = new Dictionary<PageItem, PanelBase>(){
                            {PageItem.Music, new VXMusicPanel()},
                            {PageItem.Mic, new VXMicPanel()},
                            {PageItem.Effect, new VXEffectPanel()},
                            {PageItem.MainOutput, new VXMainOutputPanel()},
                            {PageItem.Aux1Output, new VXAux1OutputPanel()},
                            {PageItem.Aux2Output, new VXAux2OutputPanel()},
                            {PageItem.SurOutput, new VXSurOutputPanel()},
                            {PageItem.System, mSystemPanel},
                            {PageItem.Monitor, new VXMonitorPanel() },
                        };

                        //binding controllor
                        foreach (PanelBase panel in vxItem2PanelMap.Values)
                        {
                            panel.Location = controlPanelLeftTop;
                            panel.BindingController(mController, eventBus);
                        }
                    }
                    else if (!vxEffectorModel.dataIsPrivate)//update data
                    {
                        foreach (PageItem item in vxItem2PanelMap.Keys)
                        {
                            if (item != PageItem.System)
                            {
                                vxItem2PanelMap[item].UpdateUIFromData();
                            }
                        }
                    }

                    mSystemPanel.BindingSystemModel(vxEffectorModel.system);

                    if (vxItem2ModuleMap == null)
                    {
                        vxItem2ModuleMap = new Dictionary<PageItem, ModuleBase>(){
                            {PageItem.Music, vxEffectorModel.music},
                            {PageItem.Mic, vxEffectorModel.mic},
                            {PageItem.Effect, vxEffectorModel.echo},
                            {PageItem.MainOutput, vxEffectorModel.mainOutput},
                            {PageItem.Aux1Output, vxEffectorModel.aux1Output},
                            {PageItem.Aux2Output, vxEffectorModel.aux2Output},
                            {PageItem.SurOutput, vxEffectorModel.surOutput},
                        };
                    }

                    if (vxModule2ItemMap == null)
                    {
                        // Only the output modules map back to pages, so a jump request from the
                        // music, mic or echo module is ignored for VX.
                        vxModule2ItemMap = new Dictionary<ModuleBase, PageItem>(){
                            {vxEffectorModel.mainOutput, PageItem.MainOutput},
                            {vxEffectorModel.aux1Output, PageItem.Aux1Output},
                            {vxEffectorModel.aux2Output, PageItem.Aux2Output},
                            {vxEffectorModel.surOutput, PageItem.SurOutput},
                        };
                    }

                    currItem2ModuleMap = vxItem2ModuleMap;
                    currItem2PanelMap = vxItem2PanelMap;
                    if (vxNavigationBar == null)
                    {
                        vxNavigationBar = new VXNavigationBar();
                        vxNavigationBar.Init();
                        vxNavigationBar.CheckedChanged += navigationBar_CheckedChanged;
                        vxNavigationBar.Binding(mController, eventBus);
                    }
                    else
                    {
                        vxNavigationBar.UpdateUIFromData();
                    }

                    if (navigationBar != null && navigationBar != vxNavigationBar)
                    {
                        if (panelToolBar.Contains(navigationBar))
                        {
                            panelToolBar.Controls.Remove(navigationBar);
                        }
                    }
                    navigationBar = vxNavigationBar;
                    if (!panelToolBar.Contains(navigationBar))
                    {
                        panelToolBar.Controls.Add(navigationBar, 0, 0);
                    }
                }
                else if (currEffectorFamily_ == MEffectorFamily.MX)
                {
                    // MX adds the MusicDeq and MicDeq pages and has no Monitor page.
                    if (mxItem2PanelMap == null)
                    {
                        mxItem2PanelMap = new Dictionary<PageItem, PanelBase>(){
                            {PageItem.Music, new MXMusicPanel()},
                            {PageItem.MusicDeq, new MXMusicDeqPanel()},
                            {PageItem.Mic, new MXMicPanel()},
                            {PageItem.MicDeq, new MXMicDeqPanel()},
                            {PageItem.Effect, new MXEffectPanel()},
                            {PageItem.MainOutput, new MXMainOutputPanel()},
                            {PageItem.Aux1Output, new MXAux1OutputPanel()},
                            {PageItem.Aux2Output, new MXAux2OutputPanel()},
                            {PageItem.SurOutput, new MXSurOutputPanel()},
                            {PageItem.System, mSystemPanel},
                        };

                        //binding controllor
                        foreach (PanelBase panel in mxItem2PanelMap.Values)
                        {
                            panel.Location = controlPanelLeftTop;
                            panel.BindingController(mController, eventBus);
                        }
                    }
                    else if (!mxEffectorModel.dataIsPrivate)//update data
                    {
                        foreach (PageItem item in mxItem2PanelMap.Keys)
                        {
                            if (item != PageItem.System)
                            {
                                mxItem2PanelMap[item].UpdateUIFromData();
                            }
                        }
                    }

                    mSystemPanel.BindingSystemModel(mxEffectorModel.system);

                    if (mxItem2ModuleMap == null)
                    {
                        mxItem2ModuleMap = new Dictionary<PageItem, ModuleBase>(){
                            {PageItem.Music, mxEffectorModel.music},
                            {PageItem.MusicDeq, mxEffectorModel.musicDeq},
                            {PageItem.Mic, mxEffectorModel.mic},
                            {PageItem.MicDeq, mxEffectorModel.micDeq},
                            {PageItem.Effect, mxEffectorModel.echo},
                            {PageItem.MainOutput, mxEffectorModel.mainOutput},
                            {PageItem.Aux1Output, mxEffectorModel.aux1Output},
                            {PageItem.Aux2Output, mxEffectorModel.aux2Output},
                            {PageItem.SurOutput, mxEffectorModel.surOutput},
                        };
                    }

                    currItem2ModuleMap = mxItem2ModuleMap;
                    currItem2PanelMap = mxItem2PanelMap;
                    if (mxNavigationBar == null)
                    {
                        mxNavigationBar = new MXNavigationBar();
                        mxNavigationBar.Init();
                        mxNavigationBar.CheckedChanged += navigationBar_CheckedChanged;
                        mxNavigationBar.Binding(mController, eventBus);
                    }
                    else
                    {
                        mxNavigationBar.UpdateUIFromData();
                    }

                    if (navigationBar != null && navigationBar != mxNavigationBar)
                    {
                        if (panelToolBar.Contains(navigationBar))
                        {
                            panelToolBar.Controls.Remove(navigationBar);
                        }
                    }
                    navigationBar = mxNavigationBar;
                    if (!panelToolBar.Contains(navigationBar))
                    {
                        panelToolBar.Controls.Add(navigationBar, 0, 0);
                    }
                }

                // Column 0 holds the navigation bar and column 1 takes the rest for the system
                // control panel: on the 1276-pixel toolbar that leaves 736 pixels for KX and VX
                // and 696 for MX.
                int volumeControlPanelWidth = (currEffectorFamily_ == MEffectorFamily.MX ? 580 : 540);
                panelToolBar.ColumnStyles[0] = new ColumnStyle(SizeType.Absolute, volumeControlPanelWidth);
                systemControlPanel.showTimbre = (currEffectorFamily_ == MEffectorFamily.KX);
                // lastPageItem is set to the target before InitPage, so InitPage hides nothing
                // through the new family's map; when the family changed, UpdateUI has already
                // hidden the old page through the old map.
                if (isNeedToSwitchToSystemPanel)
                {
                    navigationBar.initPageItem = PageItem.System;
                    lastPageItem = PageItem.System;
                    InitPage(lastPageItem);
                }
                else
                {
                    lastPageItem = navigationBar.pageItem;
                    InitPage(lastPageItem);
                }
            }
        }

        /// <summary>
        /// The order matters: the starting family's pages must exist before systemControlPanel is
        /// bound and before UpdateDisplayLanguage walks currItem2PanelMap, and the event
        /// subscriptions come only after the UI is built.
        /// </summary>
        private void FormMain_Load(object sender, EventArgs e)
        {
            title.BindingForm(this);
            title.btnMenu.MouseClick += new MouseEventHandler(btnMenu_MouseClick);

            InitSwitchDevcieModelMenuItems();

            InitGraphicPanel();

            UpdateEffectorFamily(currEffectorFamily);

            systemControlPanel.Binding(mController, eventBus);


            RegisterEventBus();
            UpdateConnectBtnStatus();
            UpdateTsmi();
            UpdateDisplayLanguage();
        }

        /// <summary>
        /// The device-model item is shown only when the config allows it and is enabled only while
        /// disconnected; its check marks are refreshed on each opening, and the menu drops 2 pixels
        /// below the menu button.
        /// </summary>
        private void btnMenu_MouseClick(object sender, MouseEventArgs e)
        {
            tsmiDeviceModels.Visible = AppConfig.IsShowSwitchDeviceModelMenuItem();
            tsmiDeviceModels.Enabled = (mController.commState == CommState.Disconnected);
            UpdateDevcieModelMenuItems();
            contextMenuStrip.Show(title.btnMenu, new Point(0, title.btnMenu.Height + 2));
        }

        private void FormProMode_FormClosing(object sender, FormClosingEventArgs e)
        {

            LogHelper.FlushBuffers();

            // A close during a connect is refused with a message, and the user has to try again
            // once the connect ends.
            if (mController.commState == CommState.Connecting)
            {
                gtMessageBox.ShowMessage(this, localization["systemIsBusyAndTryAgain"], "Cylelin DSP", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                e.Cancel = true;
                return;
            }
            // Only the FX model tracks user changes (the other families' flag is false), so only a
            // changed FX model asks for confirmation. The FX model exists only if FX was used.
            if (mController.isConnected && currEffectorModel.dataChangeedByUser)
            {
                if (gtMessageBox.ShowMessage(this,
                    localization["cylelinDataBeenChanged"],
                    "Cylelin DSP", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                {
                    e.Cancel = true;
                    return;
                }
            }

            // Disconnecting first lets UnlockSystem reset and refresh the pages before the RTA
            // capture and the side forms are put away.
            DisconnectDevice();

            if (audioAnalysis.rtaIsON)
            {
                audioAnalysis.TurnOffRTA();
                rtaSwitch.isOn = false;
            }
            if (formRTAOption != null)
            {
                formRTAOption.Hide();
            }
            HideCommForm();

            // The window is hidden before the cancel decision below, so a cancelled close leaves
            // it hidden instead of open.
            this.Hide();//hide

            // When the close is cancelled, FormProMode_FormClosed does not run, so the event
            // subscriptions and the controller's service stay alive.
            e.Cancel = !isActuallyClose;//取消关闭
        }

        //Occurs after the form is closed. (after Closed event)
        private void FormProMode_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Runs only when the close went through. The controller's service is stopped last,
            // after the event handlers are removed and the config is saved.
            if (formRTAOption != null)
            {
                formRTAOption.Close();
            }
            RemoveEventBus();
            CloseCommForm();
            audioAnalysis.StopWrok();
            Config.GetInstance().SaveToConfigFile();

            mController.StopService();
        }

        private void FormProMode_Shown(object sender, EventArgs e)
        {
            //utility to something when first started
            AutoConnectDevice();

            // The RTA switch stays disabled until audioAnalysis.Init has finished on the
            // background worker, and the completion handler re-enables it on the UI thread.
            rtaSwitch.Enabled = false;
            BackgroundWorker bwAudioAnalysis = new BackgroundWorker();
            bwAudioAnalysis.DoWork += delegate(object s, DoWorkEventArgs dwe)
            {
                audioAnalysis.Init(rtaEventBus);
            };

            bwAudioAnalysis.RunWorkerCompleted += delegate(object s, RunWorkerCompletedEventArgs rwce)
            {
                syncContext.Post(delegate(object state)
                {
                    rtaSwitch.Enabled = true;
                }, null);
            };

            bwAudioAnalysis.RunWorkerAsync();

            rtaEventBus.RegisterHandler(RTAEventBusHandler);
        }

        private void ControllerEventHandler(object sender, EventBusArgs e)
        {
            // Post returns at once, so the controller's thread is not blocked, and
            // CommEventHandlerCallback later runs on the UI thread.
            syncContext.Post(CommEventHandlerCallback, e);
        }

        public void RTAEventBusHandler(object sender, EventBusArgs e)
        {
            syncContext.Post(RTAEventBusHandlerCallback, e);
        }

        /// <summary>
        /// Declared with new, so only calls made through a FormProMode reference reach it; each
        /// show after the first one, for example after the window was hidden on closing, starts an
        /// auto-connect.
        /// </summary>
        public new void Show()
        {
            base.Show();

            if (isFirstStart)
            {
                isFirstStart = false;
            }
            else
            {
                AutoConnectDevice();
            }
        }
        public new void Close()
        {
            // Makes FormProMode_FormClosing let the close go through instead of only hiding the
            // window.
            isActuallyClose = true;
            base.Close();
        }

        private void AutoConnectDevice()
        {
            // The connect is posted rather than called, so it starts after the current message,
            // such as Show or Shown, has finished.
            if (Config.GetInstance().isAutoConnection)
            {
                syncContext.Post(AsyncConnectDevice, null);
            }
        }

        private void RTAEventBusHandlerCallback(object state)
        {
            EventBusArgs e = state as EventBusArgs;
            switch (e.type)
            {
                case EventType.RTATryOperate:
                    {
                        RTATryOperateCallback((e as RTATryOperateArgs).rtaOperate);
                        break;
                    }
                case EventType.RTAOperateCompleted:
                    {
                        RTAOperateCompletedCallback(e as RTAOperateCompletedArgs);
                        break;
                    }
                case EventType.UpdateRTADisplay:
                    {
                        // The EQ graphic is not redrawn while the window is minimized or the
                        // System page is shown, since the graphic is hidden on that page.
                        if (WindowState != FormWindowState.Minimized && lastPageItem != PageItem.System)
                        {
                            eqGraphicPanel.UpdateGraphic();
                        }
                        break;
                    }
            }
        }

        private void RTATryOperateCallback(RTAOperate rtaOperate)
        {
            switch (rtaOperate)
            {
                case RTAOperate.TurnOnRTA:
                    // The switch stays disabled until RTAOperateCompletedCallback re-enables it.
                    rtaSwitch.Enabled = false;
                    audioAnalysis.TurnOnRTA();
                    break;
                case RTAOperate.TurnOffRTA:
                    rtaSwitch.Enabled = false;
                    audioAnalysis.TurnOffRTA();
                    break;
                default:
                    break;
            }
        }

        private void RTAOperateCompletedCallback(RTAOperateCompletedArgs e)
        {
            switch (e.operate)
            {
                case RTAOperate.TurnOnRTA:
                    rtaSwitch.Enabled = true;
                    // After a turn-on the switch shows the result, so a failure leaves it off and
                    // shows the error. After a turn-off it shows on = !success, so a failed
                    // turn-off leaves it on.
                    rtaSwitch.isOn = e.result.success;
                    if (!e.result.success)
                    {
                        gtMessageBox.ShowMessage(this, string.Format(localization["rta.FailedToStartCapturingAudio"], e.result.error), "RTA", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    break;
                case RTAOperate.TurnOffRTA:
                    rtaSwitch.Enabled = true;
                    rtaSwitch.isOn = !e.result.success;
                    break;
                default: break;
            }
        }

        private void CommEventHandlerCallback(object state)
        {
            EventBusArgs e = state as EventBusArgs;
            switch (e.type)
            {
                case EventType.CommStateChanged:
                    CommStateChangedHandler();
                    break;
                case EventType.CommInterrupted:
                    CommInterrupted();
                    break;
                case EventType.CommCompleted:
                    CommCompletedHandler((e as CommCompletedArgs).commResult);
                    break;
                case EventType.StartSaveMode:
                    StartSaveModeHandler();
                    break;
                case EventType.SaveModeCompleted:
                    SaveModeCompletedHandler();
                    break;
                default: break;
            }
        }

        private void CommCompletedHandler(CommResult commResult)
        {
            // Failed operations change nothing here; only a successful connect-and-load,
            // device-mode call or upload rebuilds the UI and reapplies the lock rules.
            if (!commResult.success)
            {
                return;
            }
            if (commResult.process == CommProcess.ProModeConnectLoadData ||
                commResult.process == CommProcess.ProModeCallDeviceMode ||
                commResult.process == CommProcess.ProModeUploadData)
            {
                // The jump to the System page is requested only after a connect-and-load that
                // finds the device keys locked.
                UpdateUI(commResult.process == CommProcess.ProModeConnectLoadData && currEffectorModel.deviceKeyIsLocked);
                SystemProtected(commResult.process);
            }
        }

        //update FormProMode UI
        private void UpdateConnectBtnStatus()
        {
            if (mController.isConnected)
            {
                btnConnect.Text = localization["buttonConnection.disconnect"];
            }
            else
            {
                btnConnect.Text = localization["buttonConnection.connect"];
            }

            btnConnect.isConnected = mController.isConnected;

            // The button is disabled only while a connect is in progress.
            btnConnect.UpdateEnabled(mController.commState != CommState.Connecting);
        }

        /// <summary>
        /// Rebinds the panels to the controller's current model, rebuilds the pages if the family
        /// changed, and refreshes what is shown. FX refreshes its single panel and returns early.
        /// KX, VX and MX refresh their page panels only when the family is unchanged and the data
        /// is not private, and then refresh the navigation bar and the system control panel.
        /// </summary>
        private void UpdateUI(bool isNeedToSwitchToSystemPanel)
        {
            UpdateEffectorModel();

            // The old page (the single panel for FX) must be hidden through the current map before
            // UpdateEffectorFamily replaces currItem2PanelMap with the new family's map.
            bool familyChanged = currEffectorFamily != mController.currEffectorFamily;
            if (familyChanged)
            {
                (currEffectorFamily == MEffectorFamily.FX ? fxControlPanel : currItem2PanelMap[lastPageItem]).HidePanel();
                currEffectorFamily = mController.currEffectorFamily;
                UpdateEffectorFamily(currEffectorFamily, isNeedToSwitchToSystemPanel);
                // The new family's pages and bar still show their designer texts.
                UpdateDisplayLanguage();
            }

            // The FX path returns before the navigation bar and system control panel refresh
            // below.
            if (currEffectorFamily == MEffectorFamily.FX)
            {
                InitPage();
                fxControlPanel.UpdateUIFromData();
                return;
            }
            else if (!familyChanged && !currEffectorModel.dataIsPrivate)
            {
                // This runs only when the family is unchanged; after a family change
                // UpdateEffectorFamily has already handled the switch to the System page.
                if (isNeedToSwitchToSystemPanel && lastPageItem != PageItem.System)
                {
                    eqGraphicPanel.Visible = false;
                    if (currItem2PanelMap.ContainsKey(lastPageItem))
                    {
                        currItem2PanelMap[lastPageItem].HidePanel();
                    }
                    lastPageItem = PageItem.System;
                    navigationBar.initPageItem = PageItem.System;
                    InitPage(lastPageItem);
                }

                // Both current maps are set together by UpdateEffectorFamily, so a non-null module
                // map means the panel map is set as well.
                if (currItem2ModuleMap != null)
                {
                    foreach (PanelBase panel in currItem2PanelMap.Values)
                    {
                        if (panel != null)
                        {
                            panel.UpdateUIFromData();
                        }
                    }
                }

                // The graphic is hidden on System and Monitor, so it is refreshed only on pages
                // that have a module.
                if (eqGraphicPanel.Visible)
                {
                    eqGraphicPanel.UpdateUIFromData();
                }
            }

            if (navigationBar != null)
            {
                navigationBar.UpdateUIFromData();
            }

            if (systemControlPanel.Visible)
            {
                systemControlPanel.ReBindingSystem();
            }
        }

        /// <summary>
        /// FX-only refresh used for the UpdateUIFromData event; it needs fxControlPanel to exist
        /// and rebinds the graphic to the FX model's EQ module.
        /// </summary>
        private void UpdateUIFromData()
        {
            fxControlPanel.UpdateUIFromData();
            eqGraphicPanel.BindingModule(fxEffectorModel.eqModule, null);
        }

        private void SystemProtected(CommProcess commProcess)
        {
            // Reads the controller's current effector model, not the form's currEffectorFamily.
            EffectorModelBase tempEffectorModel = mController.currEffector.effectorModel;
            // After a connect-and-load the checks run in order and the first match wins: not
            // activated, then keys locked, then private data. Because LockSystem ignores calls
            // while locked, an earlier lock type is kept.
            if (commProcess == CommProcess.ProModeConnectLoadData)
            {
                if (!tempEffectorModel.deviceIsActivated)
                {
                    LockSystem(lockSystemType.deviceIsNotActivated);
                }
                else if (tempEffectorModel.deviceKeyIsLocked)
                {
                    LockSystem(lockSystemType.keyboardIsLocked);
                }
                else if (tempEffectorModel.dataIsPrivate)
                {
                    LockSystem(lockSystemType.dataIsPrivate);
                }
            }
            else
            {
                // After a mode call or an upload, private data locks the UI and anything else
                // unlocks it without resetting data.
                if (tempEffectorModel.dataIsPrivate)
                {
                    LockSystem(lockSystemType.dataIsPrivate);
                    return;
                }
                UnlockSystem(false);
            }
        }

        /// <summary>
        /// Its object parameter fits SynchronizationContext.Post. It locks the UI and opens the
        /// matching comm-form prompt only while connected.
        /// </summary>
        public void CheckDeviceStateHandler(object state)
        {
            if (mController.isConnected)
            {
                if (!mController.currEffectorModel.deviceIsActivated)
                {
                    LockSystem(lockSystemType.deviceIsNotActivated);
                    ShowCommFormDeviceNotActivated();
                }
                else if (mController.currEffectorModel.deviceKeyIsLocked)
                {
                    LockSystem(lockSystemType.keyboardIsLocked);
                    ShowCommFormInputKeyPassword();
                }
            }
        }

        /// <summary>
        /// Runs once until UnlockSystem. Each lock type disables the navigation bar. Not activated
        /// disables the current page and graphic, or the System panel, plus the system control
        /// panel. Keys locked forces the System page and disables it. Private data forces the
        /// System page but leaves it usable.
        /// </summary>
        private void LockSystem(lockSystemType lockType)
        {
            if (!isLockeded)
            {
                isLockeded = true;
                navigationBar.Enabled = false;
                if (lockType == lockSystemType.deviceIsNotActivated)
                {
                    if (navigationBar.pageItem != PageItem.System)
                    {
                        currItem2PanelMap[navigationBar.pageItem].Enabled = false;
                        eqGraphicPanel.Enabled = false;
                    }
                    else
                    {
                        systemPanel.Enabled = false;
                    }
                    systemControlPanel.Enabled = false;
                }
                else if (lockType == lockSystemType.keyboardIsLocked)
                {
                    if (navigationBar.pageItem != PageItem.System)
                    {
                        navigationBar.pageItem = PageItem.System;
                    }
                    systemPanel.Enabled = false;
                    systemControlPanel.Enabled = false;
                }
                else if (lockType == lockSystemType.dataIsPrivate)
                {
                    if (navigationBar.pageItem != PageItem.System)
                    {
                        navigationBar.pageItem = PageItem.System;
                    }
                    systemControlPanel.Enabled = true;
                    systemPanel.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Re-enables what LockSystem turned off. With isResetData it also resets the non-System
        /// module data and refreshes every page except System. Activate runs even when nothing was
        /// locked.
        /// </summary>
        private void UnlockSystem(bool isResetData)
        {
            if (isLockeded)
            {
                isLockeded = false;
                navigationBar.Enabled = true;
                systemControlPanel.Enabled = true;
                if (navigationBar.pageItem != PageItem.System)
                {
                    currItem2PanelMap[navigationBar.pageItem].Enabled = true;
                    eqGraphicPanel.Enabled = true;
                }
                else
                {
                    systemPanel.Enabled = true;
                }

                // Disconnect and comm interruption pass true, so pages do not keep showing device
                // data after the link is gone.
                if (isResetData)
                {
                    currEffectorModel.ResetNonSystemModuleData();
                    currEffectorModel.InitFreqRespAndEQGraphic();
                    foreach (PanelBase panel in currItem2PanelMap.Values)
                    {
                        if (panel != null && panel != systemPanel)
                        {
                            panel.UpdateUIFromData();
                        }
                    }
                }
            }

            this.Activate();
        }

        private void CommStateChangedHandler()
        {
            UpdateConnectBtnStatus();
            // Controls and the title's link info come back only on Disconnected. Other state
            // changes just update the button.
            if (mController.commState == CommState.Disconnected)
            {
                UpdateText();
                CommIdleHandler();
            }
        }

        private void CommInterrupted()
        {
            // Unlocking with a reset clears the device data from the pages, and UpdateText drops
            // the connection info from the caption.
            UnlockSystem(true);

            UpdateText();

            // The warning is skipped while the window is hidden.
            if (this.Visible)
            {
                gtMessageBox.ShowMessage(this, localization["commInterrupted"], "GARDENIA", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void StartSaveModeHandler()
        {
            // Stays disabled until SaveModeCompleted, or a disconnect, calls CommIdleHandler.
            systemControlPanel.Enabled = false;
            btnConnect.UpdateEnabled(false);
        }

        private void SaveModeCompletedHandler()
        {
            CommIdleHandler();
        }

        private void CommIdleHandler()
        {
            systemControlPanel.Enabled = true;
            btnConnect.UpdateEnabled(true);
        }

        //Occurs when a key is released while the control has focus.
        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            // Releasing the key clears lastKey, so the next press of the same key passes the 250
            // ms check at once, while a held key's auto-repeat stays throttled.
            if (e.KeyCode == lastKey)
            {
                lastKey = Keys.None;
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Tab opens the quick-operation dialog and Escape the mask; both are modal and are
            // handled here before normal dialog-key processing, and the base call is skipped for
            // them.
            if (msg.Msg == WM_KEYDOWN)
            {
                if (keyData == Keys.Tab)//相当于点击[Tab]键
                {
                    QuickOperation(keyData);
                    return false;
                }
                else if (keyData == Keys.Escape)//相当于点击[Esc]
                {
                    ShowMask();
                    return false;
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        //process key events
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Number keys go to the EQ band selection first, but only on pages that show the EQ
            // graphic; elsewhere they fall through to the map and the base handling.
            if (GetEQGraphicPanelIsVisible(lastPageItem) && NumberKeysHelper.IsNumber(keyData))
            {
                var list = this.keysHelper.GetIndex(keyData);
                if (list != null && currItem2PanelMap != null)
                {
                    // GetEQGraphicPanelIsVisible has passed, and every key of a family's module
                    // map also appears in its panel map, so this lookup finds a panel.
                    var panel = currItem2PanelMap[lastPageItem];
                    if (panel != null)
                    {
                        panel.ActiveEQ(list);
                    }
                }

                return false;
            }
            else if (key2EventMap.ContainsKey(keyData))
            {
                if (keyData == Keys.F11 || keyData == Keys.F12)
                {
                    key2EventMap[keyData](keyData);//call
                }
                else if (lastKey != keyData || (DateTime.Now - lastKeydownTimestamp).TotalMilliseconds >= 250)
                {
                    this.lastKey = keyData;
                    this.lastKeydownTimestamp = DateTime.Now;
                    key2EventMap[keyData](keyData);//call
                }

                return false;
            }

            return base.ProcessDialogKey(keyData);
        }

        //active prev or next EQ
        private void PageUpOperation(Keys keyData)
        {
            // Only pages with the EQ graphic have EQ bands to step through.
            if (!GetEQGraphicPanelIsVisible(lastPageItem))
            {
                return;
            }
            var panel = currItem2PanelMap[lastPageItem];
            if (panel != null)
            {
                panel.ActivePrevEQ();
            }
        }

        private void PageDownOperation(Keys keyData)
        {
            if (!GetEQGraphicPanelIsVisible(lastPageItem))
            {
                return;
            }
            var panel = currItem2PanelMap[lastPageItem];
            if (panel != null)
            {
                panel.ActiveNextEQ();
            }
        }

        /// <summary>
        /// Q, W and E raise a volume by 1 up to its max; A, S and D lower it by 1 down to 0. For
        /// example, with music at 10 and max 10, Q changes nothing and raises no event; otherwise
        /// the matching changed-event is raised on eventBus.
        /// </summary>
        private void AdjuestVolume(Keys keyData)
        {
            switch (keyData)
            {
                case Keys.Q:
                    {
                        if (currEffectorModel.system.musicVolume.v < currEffectorModel.system.musicMaxVolume.v)
                        {
                            currEffectorModel.system.musicVolume.v += 1;
                            eventBus.NotifyObeserver(new MusicVolumeChangedArgs());
                        }
                        break;
                    }
                case Keys.W:
                    {
                        if (currEffectorModel.system.micVolume.v < currEffectorModel.system.micMaxVolume.v)
                        {
                            currEffectorModel.system.micVolume.v += 1;
                            eventBus.NotifyObeserver(new MicVolumeChangedArgs());
                        }
                        break;
                    }
                case Keys.E:
                    {
                        if (currEffectorModel.system.effectVolume.v < currEffectorModel.system.effectMaxVolume.v)
                        {
                            currEffectorModel.system.effectVolume.v += 1;
                            eventBus.NotifyObeserver(new EffectVolumeChangedArgs());
                        }
                        break;
                    }
                case Keys.A:
                    {
                        if (currEffectorModel.system.musicVolume.v > 0)
                        {
                            currEffectorModel.system.musicVolume.v -= 1;
                            eventBus.NotifyObeserver(new MusicVolumeChangedArgs());
                        }
                        break;
                    }
                case Keys.S:
                    {
                        if (currEffectorModel.system.micVolume.v > 0)
                        {
                            currEffectorModel.system.micVolume.v -= 1;
                            eventBus.NotifyObeserver(new MicVolumeChangedArgs());
                        }
                        break;
                    }
                case Keys.D:
                    {
                        if (currEffectorModel.system.effectVolume.v > 0)
                        {
                            currEffectorModel.system.effectVolume.v -= 1;
                            eventBus.NotifyObeserver(new EffectVolumeChangedArgs());
                        }
                        break;
                    }
            }
        }

        private void SwitchPage(Keys keyData)
        {
            // Page hotkeys work only for VX, and not while LockSystem has disabled the bar.
            if (currEffectorFamily != MEffectorFamily.VX)
            {
                return;
            }
            if (!navigationBar.Enabled)
            {
                return;
            }
            var keysMap = new Dictionary<Keys, PageItem>(){
                {Keys.Z, PageItem.Music},
                {Keys.X, PageItem.Mic},
                {Keys.C, PageItem.Effect},
                {Keys.V, PageItem.MainOutput},
                {Keys.B, PageItem.Aux1Output},
                {Keys.N, PageItem.Aux2Output},
                {Keys.M, PageItem.SurOutput},
            };
            if (keysMap.ContainsKey(keyData))
            {
                navigationBar.pageItem = keysMap[keyData];
            }
        }

        private void QuickOperation(Keys keyData)
        {
            if (keyData == Keys.Tab)
            {
                // The dialog is bound to the current model's system module and blocks until it
                // closes.
                FormModeOperation formModeOperation = new FormModeOperation();
                formModeOperation.Binding(mController, currEffectorModel.system, eventBus);
                formModeOperation.ShowDialog();
            }
        }

        private void ShowMask()
        {
            // The mask opens only when this window is in the foreground, and it covers the form's
            // exact location and size as a modal owned dialog.
            if (Win32.GetForegroundWindow() == this.Handle)
            {
                Form mask = new FormMask();
                mask.Owner = this;
                mask.Location = this.Location;
                mask.Size = this.Size;
                mask.ShowDialog();
            }
        }

        private void ShowHelpHandler(Keys keyData)
        {
            ShowHelp();
        }

        private void ShowHelp()
        {
            // The help file is looked up next to the executable under the localized file name; a
            // missing file does nothing, and a failure to open it is only logged.
            string hlpNameAndFullPath = System.AppDomain.CurrentDomain.BaseDirectory + localization.helpFileName;
            if (File.Exists(hlpNameAndFullPath))
            {
                try
                {
                    Help.ShowHelp(this, hlpNameAndFullPath);
                }
                catch (Exception ex)
                {
                    LogHelper.WriteInfo("FromProMode.ShowHelp().... Exception: ", ex);
                }
            }
        }

        private void OpenLogFileLocation()
        {
            // Prefers opening the folder with the log file selected, falls back to the log folder,
            // and otherwise only writes a debug log.
            var logDir = System.AppDomain.CurrentDomain.BaseDirectory + "Logs\\";
            var logFileFullPath = logDir + "GARDENIA.log";
            if (File.Exists(logFileFullPath))
            {
                FileHelper.OpenFileLocation(logFileFullPath);
            }
            else if (Directory.Exists(logDir))
            {
                FileHelper.OpenDirectory(logDir);
            }
            else
            {
                LogHelper.WriteDebug("FormProMode.OpenLogFileLocation()...Log file Or directory does not Exist!");
            }
        }

        private void ShowFormCommSettings(Keys keyData)
        {
            ShowCommSettings();
        }

        private void ShowCommSettings()
        {
            FormCommSettings formCommSettings = new FormCommSettings();
            formCommSettings.ShowDialog();
        }

        private void ShowPreferences()
        {
            FormPreferences formPreferences = new FormPreferences();
            formPreferences.ShowDialog();
        }

        private void EncryptModeData()
        {
            // Already-private data is left alone. The flag is set before the upload, and
            // UploadDataToDevice sends nothing while disconnected.
            if (mController.currEffector.effectorModel.dataIsPrivate)
            {
                return;
            }
            mController.currEffector.effectorModel.dataIsPrivate = true;
            UploadDataToDevice(mController.currEffector.effectorModel);
        }

        private void RegisterEventBus()
        {
            // The same four handlers are removed in reverse order by RemoveEventBus in FormClosed.
            mController.controllerEvent.RegisterHandler(ControllerEventHandler);
            eventBus.RegisterHandler(MainEventBusHandler);
            localization.langEventBus.RegisterHandler(LangEventBusHandler);
            mController.rcLocalEvent.RegisterHandler(RCStatusChangedHandler);
        }

        private void RemoveEventBus()
        {
            mController.rcLocalEvent.RemoveHandler(RCStatusChangedHandler);
            localization.langEventBus.RemoveHandler(LangEventBusHandler);
            eventBus.RemoveHandler(MainEventBusHandler);
            mController.controllerEvent.RemoveHandler(ControllerEventHandler);
        }

        //The panle sends events to the main thread by eventBus
        public void MainEventBusHandler(object sender, EventBusArgs e)
        {
            switch (e.type)
            {
                case EventType.UploadDataToDevice:
                    {
                        var tempEffectorModel = (e as UploadDataToDeviceArgs).effectorModel;
                        UploadDataToDevice(tempEffectorModel);
                        break;
                    }
                case EventType.CallDeviceMode:
                    {
                        CallDeviceMode((e as CallDeviceModeArgs).modeIndex);
                        break;
                    }
                // Requested through eventBus, for example by the comm form; it unlocks without
                // resetting data.
                case EventType.UnlockKeyLock:
                    {
                        UnlockSystem(false);
                        break;
                    }
                case EventType.EncryptModeData:
                    {
                        EncryptModeData();
                        break;
                    }
                // The FX path needs fxControlPanel to exist; the other families go through
                // UpdateUI(false), which does not force the System page.
                case EventType.UpdateUIFromData:
                    {
                        // The FX panel raises this, and so does the KX, VX and MX Data Backup panel's offline load.
                        if (currEffectorFamily == MEffectorFamily.FX)
                        {
                            UpdateUIFromData();
                        }
                        else
                        {
                            UpdateUI(false);
                        }
                        break;
                    }
                case EventType.Disconnect:
                    {
                        DisconnectDevice();
                        break;
                    }

                case EventType.EQGraphicPanelJump:
                    {
                        JumpToGraphicPanle((e as EQGraphicPanelJumpArgs).module);
                        break;
                    }
                default: break;
            }
        }


        private void LangEventBusHandler(object sender, EventBusArgs e)
        {
            UpdateDisplayLanguage();
        }

        private void RCStatusChangedHandler(object sender, EventBusArgs e)
        {
            // Only the five remote-control status events are passed on, and they are posted so the
            // UI work runs on the UI thread.
            LogHelper.WriteInfo("FormProMode.RCStatusChangedHandler()...event type:{0}, {1}", e.type, mController.isConnected);
            if (e.type == GARDENIA.Core.EventType.RCOperationStatusChanged
                || e.type == GARDENIA.Core.EventType.RCConnectionStatusChanged
                || e.type == GARDENIA.Core.EventType.RCDisconnectedFromServer
                || e.type == GARDENIA.Core.EventType.RCDisconnectFromRc
                || e.type == GARDENIA.Core.EventType.RCDisconnectedFromRc)
            {
                syncContext.Post(RCStatusChangedHandlerCallback, null);
            }
        }

        private void RCStatusChangedHandlerCallback(object state)
        {
            // The caption is rebuilt, and when the link is down the connect button is reset
            // directly; the lock state is left as it is.
            this.UpdateText();
            if (!mController.isConnected)
            {
                btnConnect.Text = localization["buttonConnection.connect"];
                btnConnect.isConnected = false;
            }
        }

        private void JumpToGraphicPanle(ModuleBase module)
        {
            // Uses the controller's family; FX, MX and modules with no mapped page cause no jump.
            if (mController.currEffectorFamily == MEffectorFamily.VX && vxModule2ItemMap != null && module != null)
            {
                if (vxModule2ItemMap.ContainsKey(module))
                {
                    navigationBar.pageItem = vxModule2ItemMap[module];
                    eqGraphicPanel.Focus();
                }
            }
            else if (mController.currEffectorFamily == MEffectorFamily.KX && kxModule2ItemMap != null && module != null)
            {
                if (kxModule2ItemMap.ContainsKey(module))
                {
                    navigationBar.pageItem = kxModule2ItemMap[module];
                    eqGraphicPanel.Focus();
                }
            }
        }

        public void CallDeviceMode(Int16 modeIndex)
        {
            // Calls while disconnected are dropped silently.
            if (!mController.isConnected)
            {
                return;
            }

            // The comm form is shown before the async call starts, so it is up when CommCompleted
            // arrives.
            ShowCommForm(CommProcess.ProModeCallDeviceMode);
            mController.AsyncProModeCallDeviceMode(modeIndex);
        }

        //Set the current effector model data to device
        public void UploadDataToDevice(EffectorModelBase tempEffectorModel)
        {
            if (!mController.isConnected)
            {
                return;
            }

            // The model is staged on the controller first, and the upload that follows sends the
            // staged data.
            mController.UpdateToBeUploadedData(tempEffectorModel);
            ShowCommForm(CommProcess.ProModeUploadData);
            mController.AsyncProModeUploadData2Device();
        }

        /// <summary>
        /// Each of the three Show methods reuses one comm form and creates a new one only after the
        /// old one has been disposed.
        /// </summary>
        public void ShowCommForm(CommProcess process)
        {
            if (formComm == null || formComm.IsDisposed)
            {
                formComm = new FormComm();
                formComm.Binding(mController, eventBus);
            }
            formComm.ShowCommInfo(this, process, OperationMode.Professional);
        }

        public void ShowCommFormDeviceNotActivated()
        {
            if (formComm == null || formComm.IsDisposed)
            {
                formComm = new FormComm();
                formComm.Binding(mController, eventBus);
            }
            formComm.ShowDeviceNotActivated();
        }

        public void ShowCommFormInputKeyPassword()
        {
            if (formComm == null || formComm.IsDisposed)
            {
                formComm = new FormComm();
                formComm.Binding(mController, eventBus);
            }
            formComm.ShowDeviceKeyboradIsLocked(OperationMode.Professional);
        }

        public void CloseCommForm()
        {
            // Closing disposes the form, so the next Show call creates a new one; HideCommForm
            // below only hides it.
            if (formComm != null)
            {
                formComm.Close();
            }
        }
        private void HideCommForm()
        {
            if (formComm != null && !formComm.IsDisposed)
            {
                formComm.HideForm();
            }
        }

        private void navigationBar_CheckedChanged(object sender, EventArgs e)
        {
            // Every selection on the bar, whether made by the user or set by code, shows the
            // selected page through InitPage.
            InitPage(navigationBar.pageItem);
        }

        private bool GetEQGraphicPanelIsVisible(PageItem item)
        {
            // For example, KX Music is in the module map and shows the graphic, while System and
            // Monitor are not and hide it.
            return currItem2ModuleMap != null && currItem2ModuleMap.ContainsKey(item);
        }

        private void InitPage()
        {
            // Does nothing for other families or before the FX panel and FX model exist.
            if (currEffectorFamily != MEffectorFamily.FX || fxControlPanel == null || fxEffectorModel == null)
            {
                return;
            }

            if (!this.Controls.Contains(fxControlPanel))
            {
                this.Controls.Add(fxControlPanel);
            }
            fxControlPanel.ShowPanel();
            fxControlPanel.Invalidate();
            fxControlPanel.Update();

            // The last page of another family (System, Monitor) may have hidden these.
            eqGraphicPanel.Visible = rtaSwitch.Visible = true;
            eqGraphicPanel.BindingModule(fxEffectorModel.eqModule, null);
        }
        /// <summary>
        /// Shows one page of the active family. Pages the family lacks, such as MusicDeq outside
        /// MX, are ignored. The previous page is hidden. A module page shows its panel with the
        /// graphic bound to the module and its group siblings; System and Monitor show their panel
        /// with the graphic hidden.
        /// </summary>
        private void InitPage(PageItem item)
        {
            if (!currItem2PanelMap.ContainsKey(item))
            {
                return;
            }

            // The RTA switch is shown exactly when the EQ graphic can be shown.
            rtaSwitch.Visible = GetEQGraphicPanelIsVisible(item);

            // When callers have already set lastPageItem to the target, nothing is hidden here.
            if (lastPageItem != item)
            {
                if (currItem2PanelMap.ContainsKey(lastPageItem))
                {
                    currItem2PanelMap[lastPageItem].HidePanel();
                }
                lastPageItem = item;
            }

            if (currItem2ModuleMap.ContainsKey(item))
            {
                if (!this.Controls.Contains(currItem2PanelMap[item]))
                {
                    this.Controls.Add(currItem2PanelMap[item]);
                }
                currItem2PanelMap[item].ShowPanel();
                currItem2PanelMap[item].Invalidate();
                currItem2PanelMap[item].Update();
                eqGraphicPanel.BindingModule(currItem2ModuleMap[item],
                mController.currEffectorModel.GetOtherModulesInTheGroup(currItem2ModuleMap[item]));

                if (!eqGraphicPanel.Visible)
                {
                    eqGraphicPanel.Visible = true;
                }
            }
            else
            {
                eqGraphicPanel.Visible = false;
                currItem2PanelMap[item].Visible = true;
                if (!this.Controls.Contains(currItem2PanelMap[item]))
                {
                    this.Controls.Add(currItem2PanelMap[item]);
                }
            }
        }

        //ConnectButton Click EventHandler
        private void btnConnect_Click(object sender, EventArgs e)
        {
            // Clicks are ignored while the button is disabled, which is the case during a connect.
            if (!btnConnect.Enabled)
            {
                return;
            }

            SwitchConnectionState();
        }

        //FormProMode ctrls
        private void SwitchConnectionState()
        {
            if (mController.isConnected)
            {
                DisconnectDevice();
            }
            else
            {
                ConnectDevice();
            }
        }

        private void AsyncUpdate(object state)
        {
            this.Update();
        }
        /// <summary>
        /// Same signature as SendOrPostCallback, so AutoConnectDevice can post it.
        /// </summary>
        private void AsyncConnectDevice(object state)
        {
            ConnectDevice();
        }

        private void ConnectDevice()
        {
            if (!mController.isConnected)
            {
                // When CanConnectToDevice returns false, an error message box is shown and no
                // connect is started.
                if (!mController.CanConnectToDevice())
                {
                    gtMessageBox.ShowMessage(this, "当前处于远程控制模式，但是未连接到远程主机，请先连接到远程主机!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // The comm form is opened before the async connect starts, and the result comes
                // back as a CommCompleted event.
                ShowCommForm(CommProcess.ProModeConnectLoadData);
                mController.AsyncProModeConnectAndLoadData();
            }
        }

        private void DisconnectDevice()
        {
            // Does nothing when already disconnected. Otherwise the button is reset directly and
            // the UI is unlocked with a data reset, so the pages stop showing device values.
            if (mController.isConnected)
            {
                mController.ForcedDisconnect();
                btnConnect.Text = localization["buttonConnection.connect"];
                btnConnect.isConnected = false;

                UnlockSystem(true);

                UpdateText();

                LogHelper.WriteInfo("Disconnect from the device.");
            }
        }

        private void panelToolBar_Paint(object sender, PaintEventArgs e)
        {

        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Fills the whole client area with the current skin's background color; the UserPaint
            // and AllPaintingInWmPaint styles set in the constructor route painting here.
            GDIHelper.FillRectangle(e.Graphics, this.ClientRectangle, SkinManager.CurrentSkin.proModeBackgroundColor);
        }

        private void eqGraphicPanel_SizeChanged(object sender, EventArgs e)
        {
            // Keeps the analysis display size in step with the graphic panel, but only while the
            // display is on.
            if (audioAnalysis.displayIsOn)
            {
                audioAnalysis.UpdateDisplaySize();
            }
        }
        private void eqGraphicPanel_MouseMove(object sender, MouseEventArgs e)
        {
            if (audioAnalysis.rtaIsON)
            {
                audioAnalysis.MouseMove(e.Location);
            }
        }

        private void eqGraphicPanel_MouseLeave(object sender, EventArgs e)
        {
            if (audioAnalysis.rtaIsON)
            {
                audioAnalysis.MouseLeave();
            }
        }

        private void chkRTA_MouseClick(object sender, MouseEventArgs e)
        {
            // A left click asks for the opposite of the current RTA state through rtaEventBus, and
            // the request returns through RTAEventBusHandler; a right click opens the RTA options.
            if (e.Button == MouseButtons.Left)
            {
                if (!audioAnalysis.rtaIsON)
                {
                    rtaSwitch.Enabled = false;
                    rtaEventBus.NotifyObeserver(new RTATryOperateArgs(RTAOperate.TurnOnRTA));
                }
                else
                {
                    rtaSwitch.Enabled = false;
                    rtaEventBus.NotifyObeserver(new RTATryOperateArgs(RTAOperate.TurnOffRTA));
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                ShowRTAOption();
            }
        }

        private void ShowRTAOptionHandler(Keys keyData)
        {
            ShowRTAOption();
        }

        private void ShowRTAOption()
        {
            // A single modeless options window: created again after disposal, shown when hidden,
            // and otherwise brought to the front.
            if (formRTAOption == null || formRTAOption.IsDisposed)
            {
                formRTAOption = new FormRTAOptions();
            }

            if (!formRTAOption.Visible)
            {
                formRTAOption.Show();
            }
            else
            {
                formRTAOption.Activate();
            }
        }

        // One remote-control form at a time: this program either controls the other party or is controlled by it.
        // While it is offered for control its comm serves the controller, so that form is modal and this window
        // starts no connect of its own.
        private void ShowRCForm(Func<Form> create, bool modal = false)
        {
            // create runs only when no live form exists, so while one form is open either menu
            // item just brings that form forward. The modal form is disposed by the using block
            // when it closes, and the method returns before Activate.
            if (formRC == null || formRC.IsDisposed)
            {
                formRC = create();
                if (modal)
                {
                    using (formRC)
                    {
                        formRC.ShowDialog(this);
                    }
                    return;
                }
                formRC.Show(this);
            }
            formRC.Activate();
        }

        private void tsmi_Click(object sender, EventArgs e)
        {
            // Menu items are told apart by sender.
            if (sender.Equals(tsmiCommSettings))
            {
                ShowCommSettings();
            }
            else if (sender.Equals(tsmiPreferences))
            {
                ShowPreferences();
            }
            else if (sender.Equals(tsmiRTAOptions))
            {
                ShowRTAOption();
            }
            else if (sender.Equals(tsmiControlTheOtherParty))
            {
                ShowRCForm(() => new RemoteControl.FormControlTheOtherParty(mController.rcClientEngine.localClient));
            }
            else if (sender.Equals(tsmiControlledRemotelyByTheOtherParty))
            {
                ShowRCForm(() => new RemoteControl.FormControlledRemotelyByTheOtherParty(mController.rcClientEngine.remoteClient), true);
            }
            else if (sender.Equals(tsmizh_CN))
            {
                // Only the check marks are set here; the texts change in UpdateDisplayLanguage,
                // which LangEventBusHandler calls.
                Config.GetInstance().localization.lang = LanguageCode.zh_CN;
                UpdateTsmi();
            }
            else if (sender.Equals(tsmien_US))
            {
                localization.lang = LanguageCode.en_US;
                UpdateTsmi();
            }
            else if (sender.Equals(tsmiOpenLogFileLocation))
            {
                OpenLogFileLocation();
            }
            else if (sender.Equals(tsmiAbout))
            {
                FormAbout formAbout = new FormAbout();
                formAbout.ShowDialog();
            }
        }

        private void UpdateTsmi()
        {
            tsmizh_CN.Checked = (localization.lang == LanguageCode.zh_CN);
            tsmien_US.Checked = (localization.lang == LanguageCode.en_US);
        }

        private void UpdateText()
        {
            // The caption is a fixed prefix, the controller's remote-control message and the
            // version, with " - " and the connection info added while connected.
            string originalText = "CyleLin Audio DSP" + mController.RmoteControlMessage + VersionHelper.GetVersion();
            if (mController.isConnected)
            {
                originalText += String.Format(" - {0}", mController.connectionInfo);
            }
            Text = originalText;
        }

        /// <summary>
        /// For KX, VX and MX it walks currItem2PanelMap, so a non-FX family must have been built
        /// first, as FormMain_Load and UpdateUI do.
        /// </summary>
        private void UpdateDisplayLanguage()
        {
            UpdateText();

            if (navigationBar != null)
            {
                navigationBar.UpdateDisplayLanguage();
            }
            if (systemControlPanel != null)
            {
                systemControlPanel.UpdateDisplayLanguage();
            }
            btnConnect.UpdateDisplayLanguage();

            tsmiDeviceModels.Text = localization["formProMode.deviceModels"];
            tsmiRTAOptions.Text = localization["formProMode.rtaOptions"];
            tsmiCommSettings.Text = localization["formProMode.commSettings"];
            tsmiRemoteControl.Text = localization[Localization.formMain_RemoteControl];
            tsmiControlTheOtherParty.Text = localization[Localization.formMain_ControlTheOtherParty];
            tsmiControlledRemotelyByTheOtherParty.Text = localization[Localization.formMain_ControlledRemotelyByTheOtherParty];
            tsmiPreferences.Text = localization["formProMode.preferences"];
            tsmiLanguage.Text = localization["formProMode.language"];
            tsmiHelp.Text = localization["formProMode.help"];
            tsmiOpenLogFileLocation.Text = localization["formProMode.openLogFileLocation"];
            tsmiAbout.Text = localization["formProMode.about"];

            if (currEffectorFamily == MEffectorFamily.FX)
            {
                if (fxControlPanel != null)
                {
                    fxControlPanel.UpdateDisplayLanguage();
                }
            }
            else
            {
                foreach (PanelBase panel in currItem2PanelMap.Values)
                {
                    if (panel != null)
                    {
                        panel.UpdateDisplayLanguage();
                    }
                }
            }
        }

        /// <summary>
        /// The current family's page panels are rebound to the new effector model.
        /// </summary>
        public void UpdateEffectorModel()
        {
            UpdateText();
            // Chooses by the controller's family, not currEffectorFamily, and skips maps not yet
            // built; the shared system panel is in each map, so it is rebound too.
            if (mController.currEffectorFamily == MEffectorFamily.KX && kxItem2PanelMap != null)
            {
                foreach (PageItem item in kxItem2PanelMap.Keys)
                {
                    kxItem2PanelMap[item].UpdateEffectorModel();
                }
            }
            else if (mController.currEffectorFamily == MEffectorFamily.VX && vxItem2PanelMap != null)
            {
                foreach (PageItem item in vxItem2PanelMap.Keys)
                {
                    vxItem2PanelMap[item].UpdateEffectorModel();
                }
            }
            else if (mController.currEffectorFamily == MEffectorFamily.MX && mxItem2PanelMap != null)
            {
                foreach (PageItem item in mxItem2PanelMap.Keys)
                {
                    mxItem2PanelMap[item].UpdateEffectorModel();
                }
            }
            else if (mController.currEffectorFamily == MEffectorFamily.FX && fxControlPanel != null)
            {
                fxControlPanel.UpdateEffectorModel();
            }
        }

        private void FormProMode_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so this sees the combination even when a child control has focus.
            // It acts only on the System page.
            if (e.Shift && e.Control && e.Alt && e.KeyCode == Keys.F7)
            {//Shift + Ctrl + Alt + F7
                if (lastPageItem == PageItem.System)
                {
                    SystemModuleBase system = currEffectorModel.system;
                    // Passes, for example, with music 76, start 75, max 77; mic 77, 76, 78; effect
                    // 7, 6, 8; and the system panel's password matching. Otherwise the handler
                    // only beeps.
                    if (system.musicVolume.v == CriticalMusicVolumeValue
                        && system.micVolume.v == CriticalMicVolumeValue
                        && system.effectVolume.v == CriticalEffectVolumeValue
                        && system.musicStartVolume.v == system.musicVolume.v - 1
                        && system.micStartVolume.v == system.micVolume.v - 1
                        && system.effectStartVolume.v == system.effectVolume.v - 1
                        && system.musicMaxVolume.v == system.musicVolume.v + 1
                        && system.micMaxVolume.v == system.micVolume.v + 1
                        && system.effectMaxVolume.v == system.effectVolume.v + 1
                        && (systemPanel as SystemPanel).suPasswordIsMatch)
                    {
                        (systemPanel as SystemPanel).ClearSuPassword();
                        FormSuperUserPermission fsp = new FormSuperUserPermission(mController);
                        fsp.ShowDialog();

                        // The title color shows the super-user state the dialog left behind.
                        title.ForeColor = mController.isSuperUserMode ? SuperUserColor : Color.White;
                    }
                    else
                    {
                        Win32API.MessageBeep(0x00000010);
                    }
                }
            }
        }

        /// <summary>Set the supported product model options for the currently supported product models</summary>
        private void InitSwitchDevcieModelMenuItems()
        {
            // Called once from FormMain_Load; when the config hides the menu item, no model items
            // are added.
            if (AppConfig.IsShowSwitchDeviceModelMenuItem())
            {
                tsmiDeviceModels.DropDownItems.AddRange(CreateSupportedDeviceModelMenuItems());
            }
        }

        private void UpdateDevcieModelMenuItems()
        {
            ToolStripMenuItem modelItem;
            DeviceModel model;
            // Entries that are not menu items are skipped.
            foreach (var menuItem in tsmiDeviceModels.DropDownItems)
            {
                modelItem = menuItem as ToolStripMenuItem;
                if (modelItem != null)
                {
                    // model starts as BelreLioCorrespondingModel because it is passed by ref. Items
                    // whose text does not parse are left unchecked.
                    model = ProductsConfig.BelreLioCorrespondingModel;
                    if (ProductsConfig.GetDeviceModelFromText(modelItem.Text, ref model))
                    {
                        modelItem.Checked = mController.mEffectorModel.currModel == model;
                    }
                    else
                    {
                        modelItem.Checked = false;
                    }
                }
            }
        }

        private ToolStripItem[] CreateSupportedDeviceModelMenuItems()
        {
            List<ToolStripItem> items = new List<ToolStripItem>();
            string modelText;
            ToolStripMenuItem modelItem;
            // Models whose display text is empty get no menu item, and each created item's click
            // goes to tsmi_DeviceModel_Click.
            foreach (var model in AppConfig.supportedDeviceModelList)
            {
                modelText = ProductsConfig.GetDeviceModelText(model);
                if (!string.IsNullOrEmpty(modelText))
                {
                    modelItem = new ToolStripMenuItem();
                    modelItem.Checked = mController.mEffectorModel.currModel == model;
                    modelItem.CheckState = CheckState.Checked;
                    modelItem.Name = string.Format("tsmi_Model_{0}", modelText);
                    modelItem.Size = new Size(168, 22);
                    modelItem.Text = modelText;

                    modelItem.Click += new EventHandler(tsmi_DeviceModel_Click);

                    items.Add(modelItem);
                }
            }

            return items.ToArray();
        }
        /// <summary>
        /// The item's text is parsed back into a model, and the UI is rebuilt only when the model
        /// differs from the current one and the controller accepts the switch. The menu is enabled
        /// only while disconnected.
        /// </summary>
        private void tsmi_DeviceModel_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem tsm_DeviceModle = sender as ToolStripMenuItem;
            if (tsm_DeviceModle == null || string.IsNullOrEmpty(tsm_DeviceModle.Text))
            {
                return;
            }

            DeviceModel model = ProductsConfig.BelreLioCorrespondingModel;
            if (ProductsConfig.GetDeviceModelFromText(tsm_DeviceModle.Text, ref model)
                && model != mController.mEffectorModel.currModel && mController.SwitchCurrDeviceModel(model))
            {
                UpdateUI(false);
            }
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果释放托管资源，则为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // components owns the context menu strip, which was created with it in
            // InitializeComponent.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;
        private EQGraphicPanel eqGraphicPanel;
        private Title title;
        private TableLayoutPanel panelToolBar;
        private ConnectButton btnConnect;
        private SystemParamControlPanel systemControlPanel;
        private RTASwitch rtaSwitch;
        private ContextMenuStrip contextMenuStrip;
        private ToolStripMenuItem tsmiCommSettings;
        private ToolStripMenuItem tsmiRTAOptions;
        private ToolStripMenuItem tsmiHelp;
        private ToolStripMenuItem tsmiOpenLogFileLocation;
        private ToolStripMenuItem tsmiAbout;
        private ToolStripMenuItem tsmiLanguage;
        private ToolStripMenuItem tsmizh_CN;
        private ToolStripMenuItem tsmien_US;
        private ToolStripMenuItem tsmiPreferences;
        private ToolStripMenuItem tsmiDeviceModels;
        private ToolStripMenuItem tsmiRemoteControl;
        private ToolStripMenuItem tsmiControlTheOtherParty;
        private ToolStripMenuItem tsmiControlledRemotelyByTheOtherParty;

        /// <summary>
        /// KeyPreview is set here so that FormProMode_KeyDown sees keys from child controls. The
        /// menu texts set here are replaced by UpdateDisplayLanguage, and the 540-pixel first
        /// toolbar column is reset for each family.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormProMode));
            this.panelToolBar = new TableLayoutPanel();
            this.systemControlPanel = new SystemParamControlPanel();
            this.contextMenuStrip = new ContextMenuStrip(this.components);
            this.tsmiDeviceModels = new ToolStripMenuItem();
            this.tsmiRTAOptions = new ToolStripMenuItem();
            this.tsmiCommSettings = new ToolStripMenuItem();
            this.tsmiRemoteControl = new ToolStripMenuItem();
            this.tsmiControlTheOtherParty = new ToolStripMenuItem();
            this.tsmiControlledRemotelyByTheOtherParty = new ToolStripMenuItem();
            this.tsmiPreferences = new ToolStripMenuItem();
            this.tsmiLanguage = new ToolStripMenuItem();
            this.tsmizh_CN = new ToolStripMenuItem();
            this.tsmien_US = new ToolStripMenuItem();
            this.tsmiHelp = new ToolStripMenuItem();
            this.tsmiOpenLogFileLocation = new ToolStripMenuItem();
            this.tsmiAbout = new ToolStripMenuItem();
            this.btnConnect = new ConnectButton();
            this.rtaSwitch = new RTASwitch();
            this.title = new Title();
            this.eqGraphicPanel = new EQGraphicPanel();
            this.panelToolBar.SuspendLayout();
            this.contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelToolBar
            // 
            this.panelToolBar.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.panelToolBar.BackColor = Color.FromArgb(96, 96, 96);
            this.panelToolBar.ColumnCount = 2;
            this.panelToolBar.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 540F));
            this.panelToolBar.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.panelToolBar.Controls.Add(this.systemControlPanel, 1, 0);
            this.panelToolBar.Location = new Point(2, 32);
            this.panelToolBar.Name = "panelToolBar";
            this.panelToolBar.RowCount = 1;
            this.panelToolBar.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.panelToolBar.Size = new Size(1276, 35);
            this.panelToolBar.TabIndex = 6;
            this.panelToolBar.Paint += new PaintEventHandler(this.panelToolBar_Paint);
            // 
            // systemControlPanel
            // 
            this.systemControlPanel.BackColor = Color.Transparent;
            this.systemControlPanel.BorderColor = Color.FromArgb(47, 100, 189);
            this.systemControlPanel.BorderWidth = 1F;
            this.systemControlPanel.fillColor = Color.FromArgb(96, 96, 96);
            this.systemControlPanel.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.systemControlPanel.ForeColor = Color.FromArgb(224, 224, 224);
            this.systemControlPanel.Location = new Point(540, 0);
            this.systemControlPanel.Margin = new Padding(0);
            this.systemControlPanel.Name = "systemControlPanel";
            this.systemControlPanel.Radius = 0;
            this.systemControlPanel.ShowBorder = false;
            this.systemControlPanel.ShowText = false;
            this.systemControlPanel.Size = new Size(734, 32);
            this.systemControlPanel.TabIndex = 7;
            this.systemControlPanel.TextAlignment = ContentAlignment.TopCenter;
            this.systemControlPanel.TextPadding = new Padding(0, 8, 0, 0);
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new ToolStripItem[] {
                this.tsmiDeviceModels,
                this.tsmiRTAOptions,
                this.tsmiCommSettings,
                this.tsmiRemoteControl,
                this.tsmiPreferences,
                this.tsmiLanguage,
                this.tsmiHelp});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new Size(169, 136);
            // 
            // tsmiDeviceModels
            // 
            this.tsmiDeviceModels.Name = "tsmiDeviceModels";
            this.tsmiDeviceModels.Size = new Size(168, 22);
            this.tsmiDeviceModels.Text = "设备型号";
            // 
            // tsmiRTAOptions
            // 
            this.tsmiRTAOptions.Name = "tsmiRTAOptions";
            this.tsmiRTAOptions.Size = new Size(168, 22);
            this.tsmiRTAOptions.Text = "RTA 选项";
            this.tsmiRTAOptions.Click += new EventHandler(this.tsmi_Click);
            // 
            // tsmiCommSettings
            // 
            this.tsmiCommSettings.Name = "tsmiCommSettings";
            this.tsmiCommSettings.Size = new Size(168, 22);
            this.tsmiCommSettings.Text = "通讯设置";
            this.tsmiCommSettings.Click += new EventHandler(this.tsmi_Click);
            // 
            // tsmiRemoteControl
            // 
            this.tsmiRemoteControl.DropDownItems.AddRange(new ToolStripItem[] {
                this.tsmiControlTheOtherParty,
                this.tsmiControlledRemotelyByTheOtherParty});
            this.tsmiRemoteControl.Name = "tsmiRemoteControl";
            this.tsmiRemoteControl.Size = new Size(168, 22);
            this.tsmiControlTheOtherParty.Name = "tsmiControlTheOtherParty";
            this.tsmiControlTheOtherParty.Click += new EventHandler(this.tsmi_Click);
            this.tsmiControlledRemotelyByTheOtherParty.Name = "tsmiControlledRemotelyByTheOtherParty";
            this.tsmiControlledRemotelyByTheOtherParty.Click += new EventHandler(this.tsmi_Click);
            // 
            // tsmiPreferences
            // 
            this.tsmiPreferences.Name = "tsmiPreferences";
            this.tsmiPreferences.Size = new Size(168, 22);
            this.tsmiPreferences.Text = "首选项";
            this.tsmiPreferences.Click += new EventHandler(this.tsmi_Click);
            // 
            // tsmiLanguage
            // 
            this.tsmiLanguage.DropDownItems.AddRange(new ToolStripItem[] {
                this.tsmizh_CN,
                this.tsmien_US});
            this.tsmiLanguage.Name = "tsmiLanguage";
            this.tsmiLanguage.Size = new Size(168, 22);
            this.tsmiLanguage.Text = "语言/Languages";
            // 
            // tsmizh_CN
            // 
            this.tsmizh_CN.Checked = true;
            this.tsmizh_CN.CheckState = CheckState.Checked;
            this.tsmizh_CN.Name = "tsmizh_CN";
            this.tsmizh_CN.Size = new Size(117, 22);
            this.tsmizh_CN.Text = "中文";
            this.tsmizh_CN.Click += new EventHandler(this.tsmi_Click);
            // 
            // tsmien_US
            // 
            this.tsmien_US.Name = "tsmien_US";
            this.tsmien_US.Size = new Size(117, 22);
            this.tsmien_US.Text = "English";
            this.tsmien_US.Click += new EventHandler(this.tsmi_Click);
            // 
            // tsmiHelp
            // 
            this.tsmiHelp.DropDownItems.AddRange(new ToolStripItem[] {
                this.tsmiOpenLogFileLocation,
                this.tsmiAbout});
            this.tsmiHelp.Name = "tsmiHelp";
            this.tsmiHelp.Size = new Size(168, 22);
            this.tsmiHelp.Text = "帮助";
            // 
            // tsmiOpenLogFileLocation
            // 
            this.tsmiOpenLogFileLocation.Name = "tsmiOpenLogFileLocation";
            this.tsmiOpenLogFileLocation.Size = new Size(172, 22);
            this.tsmiOpenLogFileLocation.Text = "打开日志文件目录";
            this.tsmiOpenLogFileLocation.Click += new EventHandler(this.tsmi_Click);
            // 
            // tsmiAbout
            // 
            this.tsmiAbout.Name = "tsmiAbout";
            this.tsmiAbout.Size = new Size(172, 22);
            this.tsmiAbout.Text = "关于";
            this.tsmiAbout.Click += new EventHandler(this.tsmi_Click);
            // 
            // btnConnect
            // 
            this.btnConnect.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnConnect.BackColor = Color.Transparent;
            this.btnConnect.connectDisabled = GARDENIA.Properties.Resources.connect_disabled;
            this.btnConnect.connectHover = GARDENIA.Properties.Resources.connect_hover;
            this.btnConnect.connectNormal = GARDENIA.Properties.Resources.connect_normal;
            this.btnConnect.connectPressed = GARDENIA.Properties.Resources.connect_pressed;
            this.btnConnect.disconnectHover = GARDENIA.Properties.Resources.connected_hover;
            this.btnConnect.disconnectNormal = GARDENIA.Properties.Resources.connected_normal;
            this.btnConnect.ForeColor = Color.FromArgb(224, 224, 224);
            this.btnConnect.isConnected = false;
            this.btnConnect.isStretch = false;
            this.btnConnect.Location = new Point(1032, 2);
            this.btnConnect.Margin = new Padding(0);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new Size(59, 29);
            this.btnConnect.TabIndex = 6;
            this.btnConnect.Text = "联机";
            this.btnConnect.Click += new EventHandler(this.btnConnect_Click);
            // 
            // rtaSwitch
            // 
            this.rtaSwitch.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.rtaSwitch.BackColor = Color.Transparent;
            this.rtaSwitch.backDisabled = GARDENIA.Properties.Resources.rta_switch1_disabled;
            this.rtaSwitch.backHover = GARDENIA.Properties.Resources.rta_switch1_off_hover;
            this.rtaSwitch.backNormal = GARDENIA.Properties.Resources.rta_switch1_off_normal;
            this.rtaSwitch.backPressed = GARDENIA.Properties.Resources.rta_switch1_off_pressed;
            this.rtaSwitch.ForeColor = Color.White;
            this.rtaSwitch.isOn = false;
            this.rtaSwitch.isStretch = false;
            this.rtaSwitch.Location = new Point(1188, 339);
            this.rtaSwitch.Name = "rtaSwitch";
            this.rtaSwitch.offHover = GARDENIA.Properties.Resources.rta_switch1_off_hover;
            this.rtaSwitch.offNormal = GARDENIA.Properties.Resources.rta_switch1_off_normal;
            this.rtaSwitch.offPressed = GARDENIA.Properties.Resources.rta_switch1_off_pressed;
            this.rtaSwitch.onHover = GARDENIA.Properties.Resources.rta_switch1_on_hover;
            this.rtaSwitch.onNormal = GARDENIA.Properties.Resources.rta_switch1_on_normal;
            this.rtaSwitch.onPressed = GARDENIA.Properties.Resources.rta_switch1_on_pressed;
            this.rtaSwitch.Size = new Size(84, 36);
            this.rtaSwitch.TabIndex = 32;
            this.rtaSwitch.userGDIPaint = false;
            this.rtaSwitch.MouseClick += new MouseEventHandler(this.chkRTA_MouseClick);
            // 
            // title
            // 
            this.title.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.title.BackColor = Color.FromArgb(16, 16, 16);
            this.title.Font = new Font("Microsoft Sans Serif", 13.3F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.title.ForeColor = Color.White;
            this.title.isAllowDoubleClickMaximize = true;
            this.title.isShowCloseButton = true;
            this.title.isShowSystemBtns = true;
            this.title.Location = new Point(0, 0);
            this.title.Margin = new Padding(2, 3, 2, 3);
            this.title.Name = "title";
            this.title.Size = new Size(1280, 32);
            this.title.TabIndex = 3;
            // 
            // eqGraphicPanel
            // 
            this.eqGraphicPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.eqGraphicPanel.BackColor = Color.Black;
            this.eqGraphicPanel.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(134)));
            this.eqGraphicPanel.ImeMode = ImeMode.Disable;
            this.eqGraphicPanel.Location = new Point(2, 378);
            this.eqGraphicPanel.Margin = new Padding(0);
            this.eqGraphicPanel.Name = "eqGraphicPanel";
            this.eqGraphicPanel.Size = new Size(1276, 340);
            this.eqGraphicPanel.TabIndex = 0;
            this.eqGraphicPanel.Text = "eqGraphicPanel";
            // 
            // FormProMode
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.FromArgb(32, 32, 32);
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.ClientSize = new Size(1280, 720);
            this.Controls.Add(this.btnConnect);
            this.Controls.Add(this.rtaSwitch);
            this.Controls.Add(this.panelToolBar);
            this.Controls.Add(this.title);
            this.Controls.Add(this.eqGraphicPanel);
            this.DoubleBuffered = true;
            this.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = ImeMode.Disable;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "FormProMode";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "V5 GARDENIA 专业模式 v1.0.0";
            this.FormClosing += new FormClosingEventHandler(this.FormProMode_FormClosing);
            this.FormClosed += new FormClosedEventHandler(this.FormProMode_FormClosed);
            this.Load += new EventHandler(this.FormMain_Load);
            this.Shown += new EventHandler(this.FormProMode_Shown);
            this.KeyDown += new KeyEventHandler(this.FormProMode_KeyDown);
            this.panelToolBar.ResumeLayout(false);
            this.contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
