/*
 * Shows live signal levels for six signal paths of the KX effector model (music and mic inputs,
 * plus main, aux1, aux2 and surround outputs) in a row of child panels. BindingController ties
 * each child panel to its module in the controller's KX model, subscribes to controller events,
 * and starts a polling timer if the device is connected. Each timer tick lets every meter fall,
 * and every second tick asks the controller to read device status. The resulting
 * DeviceStatusLoaded event is posted onto the UI thread and its values are pushed into the panels.
 * CommStateChanged events switch the meters and the timer on or off with the connection.
 */
using GARDENIA.Common;
using GARDENIA.Core;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using GARDENIA.Effectors.KX.Modules;
using System.Threading;
using Timer = System.Windows.Forms.Timer;

namespace GARDENIA.UI.KX
{
    public class KXMonitorPanel : PanelBase
    {
        /// <summary>
        /// Timer period in milliseconds for the meter fall-off tick.
        /// </summary>
        const int readSystemStatusInterval = 32;
        /// <summary>
        /// A status read is requested on every ReadStatusCount-th tick, so with 32 ms ticks a read
        /// is asked for about every 64 ms.
        /// </summary>
        const int ReadStatusCount = 2;

        private MusicModule music;
        private MicModule mic;
        private StereoOutputModule mainOutput;
        private MonoOutputModule aux1Output;
        private MonoOutputModule aux2Output;
        private StereoOutputModule surOutput;
        
        /// <summary>
        /// Captured at construction so that controller events raised on other threads can be posted
        /// back to the thread that created this control.
        /// </summary>
        private SynchronizationContext syncContext;
        private Timer readSystemStatusTimer;
        /// <summary>
        /// Counts accepted ticks only; it is reset on each read, so it stays between 0 and
        /// ReadStatusCount.
        /// </summary>
        private int tickCount;

        private IContainer components;
        private KXMonitorStereoOutputControlPanel panelMonitorMainOutput;
        private KXMonitorMonoOutputControlPanel panelMonitorAux1Output;
        private KXMonitorStereoOutputControlPanel panelMonitorSurOutput;
        private KXMonitorMonoOutputControlPanel panelMonitorAux2Output;
        private KXMonitorMusicPanel panelMonitorMusicInput;
        private KXMonitorMicPanel panelMonitorMicInput;

        public KXMonitorPanel()
        {
            InitializeComponent();

            // Runs after InitializeComponent, so this font replaces the one the designer code
            // assigned to the panel itself.
            InitFont();

            syncContext = SynchronizationContext.Current;
        }

        private void InitFont()
        {
            this.Font = FontHelper.CreateFont10();
        }

        /// <summary>
        /// Write-only property that fans one on/off state out to all six child panels.
        /// </summary>
        private bool monitorIsON
        {
            set
            {
                panelMonitorMusicInput.monitorIsON = value;
                panelMonitorMicInput.monitorIsON = value;
                panelMonitorMainOutput.monitorIsON = value;
                panelMonitorAux1Output.monitorIsON = value;
                panelMonitorAux2Output.monitorIsON = value;
                panelMonitorSurOutput.monitorIsON = value;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Assumes BindingController has already set mController; otherwise this dereference
            // fails.
            if (mController.isConnected)
            {
                monitorIsON = true;
            }
        }

        public override void BindingController(MController mController_, EventBus eventBus_)
        {
            base.BindingController(mController_, eventBus_);

            music = mController.kxEffectorModel.music;
            mic = mController.kxEffectorModel.mic;
            mainOutput = mController.kxEffectorModel.mainOutput;
            aux1Output = mController.kxEffectorModel.aux1Output;
            aux2Output = mController.kxEffectorModel.aux2Output;
            surOutput = mController.kxEffectorModel.surOutput;

            // Input panels are bound to their module and threshold only, while output panels also
            // receive the event bus.
            panelMonitorMusicInput.BindingModule(music, mController.mEffectorThreshold);
            panelMonitorMicInput.BindingModule(mic, mController.mEffectorThreshold);
            panelMonitorMainOutput.Binding(mainOutput, eventBus_, mController.mEffectorThreshold);
            panelMonitorAux1Output.Binding(aux1Output, eventBus_, mController.mEffectorThreshold);
            panelMonitorAux2Output.Binding(aux2Output, eventBus_, mController.mEffectorThreshold);
            panelMonitorSurOutput.Binding(surOutput, eventBus_, mController.mEffectorThreshold);

            // Pushes the freshly bound modules into the child panels before any device status
            // arrives.
            UpdateEffectorModel();

            mController.controllerEvent.RegisterHandler(CommEventHandler);

            // Covers a controller that is already connected at binding time, since no
            // CommStateChanged event would arrive for that.
            if (mController.isConnected)
            {
                monitorIsON = true;
                StartReadSystemStatus();
            }

        }

        private void CommEventHandler(object sender, EventBusArgs e)
        {
            // Posts instead of handling inline, so the panels are only touched on the UI thread.
            syncContext.Post(CommEventHandlerCallback, e);
        }

        private void CommEventHandlerCallback(object state)
        {
            EventBusArgs e = state as EventBusArgs;
            if (e.type == EventType.DeviceStatusLoaded)
            {
                // Relies on DeviceStatusLoaded events always carrying a DeviceStatusLoadedArgs;
                // the cast yields null otherwise.
                SystemStatusLoadedHandler((e as DeviceStatusLoadedArgs).deviceStatus);
            }
            else if (e.type == EventType.CommStateChanged)
            {
                if (mController != null)
                {
                    // Meters follow the connection state, and polling starts or stops with it.
                    monitorIsON = mController.isConnected;
                    if (mController.isConnected)
                    {
                        StartReadSystemStatus();
                    }
                    else
                    {
                        StopReadSystemStatus();
                    }
                }
            }
        }

        private void SystemStatusLoadedHandler(DeviceStatus deviceStatus)
        {
            // A null status is ignored and leaves the meters at their previous levels.
            if (deviceStatus != null)
            {
                // Stereo panels take left and right levels; mono panels take one level; the mic
                // and output panels also take the compressor or limiter state.
                panelMonitorMusicInput.UpdateStatus(deviceStatus.musicInputLeft, deviceStatus.musicInputRight);
                panelMonitorMicInput.UpdateStatus(deviceStatus.micInputA, deviceStatus.micInputB, deviceStatus.micCompressor);
                panelMonitorMainOutput.UpdateStatus(deviceStatus.mainOutputLeft, deviceStatus.mainOutputRight, deviceStatus.mainOutputLimiter);
                panelMonitorAux1Output.UpdateStatus(deviceStatus.aux1Output, deviceStatus.aux1OutputLimiter);
                panelMonitorAux2Output.UpdateStatus(deviceStatus.aux2Output, deviceStatus.aux2OutputLimiter);
                panelMonitorSurOutput.UpdateStatus(deviceStatus.surOutputLeft, deviceStatus.surOutputRight, deviceStatus.surOutputLimiter);
            }
        }

        /// <summary>
        /// Forwards to every child panel in a fixed order.
        /// </summary>
        public override void UpdateUIFromData()
        {
            panelMonitorMusicInput.UpdateUIFromData();
            panelMonitorMicInput.UpdateUIFromData();
            panelMonitorMainOutput.UpdateUIFromData();
            panelMonitorAux1Output.UpdateUIFromData();
            panelMonitorAux2Output.UpdateUIFromData();
            panelMonitorSurOutput.UpdateUIFromData();
        }

        public override void UpdateEffectorModel()
        {
            panelMonitorMusicInput.UpdateEffectorModel();
            panelMonitorMicInput.UpdateEffectorModel();
            panelMonitorMainOutput.UpdateEffectorModel();
            panelMonitorAux1Output.UpdateEffectorModel();
            panelMonitorAux2Output.UpdateEffectorModel();
            panelMonitorSurOutput.UpdateEffectorModel();
        }

        /// <summary>
        /// All six captions come from localization keys and replace the designer's default texts.
        /// Only the four output panels have their own UpdateDisplayLanguage, and every panel is
        /// invalidated so the new caption is repainted.
        /// </summary>
        public override void UpdateDisplayLanguage()
        {
            panelMonitorMusicInput.Text = localization["formProMode.music"];
            panelMonitorMicInput.Text = localization["formProMode.mic"];
            panelMonitorMainOutput.Text = localization["formProMode.mainOutput"];
            panelMonitorAux1Output.Text = localization["formProMode.aux1"];
            panelMonitorAux2Output.Text = localization["formProMode.aux2"];
            panelMonitorSurOutput.Text = localization["formProMode.sur"];
            panelMonitorMainOutput.UpdateDisplayLanguage();
            panelMonitorAux1Output.UpdateDisplayLanguage();
            panelMonitorAux2Output.UpdateDisplayLanguage();
            panelMonitorSurOutput.UpdateDisplayLanguage();
            panelMonitorMusicInput.Invalidate();
            panelMonitorMicInput.Invalidate();
            panelMonitorMainOutput.Invalidate();
            panelMonitorAux1Output.Invalidate();
            panelMonitorAux2Output.Invalidate();
            panelMonitorSurOutput.Invalidate();
        }

        void StartReadSystemStatus()
        {
            // The timer is created and subscribed only once; later calls just re-enable it, so
            // Tick is never attached twice.
            if (readSystemStatusTimer == null)
            {
                readSystemStatusTimer = new Timer();
                readSystemStatusTimer.Interval = readSystemStatusInterval;
                readSystemStatusTimer.Tick += readSystemStatusTimer_Tick;
            }

            readSystemStatusTimer.Enabled = true;
        }

        void StopReadSystemStatus()
        {
            // Stopping only disables the timer and keeps it for the next StartReadSystemStatus.
            if (readSystemStatusTimer != null && readSystemStatusTimer.Enabled)
            {
                readSystemStatusTimer.Enabled = false;
            }
        }

        private void readSystemStatusTimer_Tick(object sender, EventArgs e)
        {
            // The timer keeps running while another effector family is active or the panel is
            // hidden; those ticks do nothing and do not advance tickCount.
            if (mController.currEffectorFamily != GARDENIA.Effectors.MEffectorFamily.KX || !this.Visible)
            {
                return;
            }


            panelMonitorMusicInput.DoLevelFreeFall();
            panelMonitorMicInput.DoLevelFreeFall();
            panelMonitorMainOutput.DoLevelFreeFall();
            panelMonitorAux1Output.DoLevelFreeFall();
            panelMonitorAux2Output.DoLevelFreeFall();
            panelMonitorSurOutput.DoLevelFreeFall();

            // Trace: the first tick sets tickCount to 1 and skips; the second sets it to 2, which
            // divides by 2, resets it to 0 and requests a read.
            if ((++tickCount) % ReadStatusCount == 0)
            {
                if (tickCount == ReadStatusCount)
                {
                    tickCount = 0;
                }

                mController.ReadSystemSatatus();
            }
        }

        private void panel_EQThumbnailMouseClick(object sender, EventArgs e)
        {
            // Raised by any child panel; the module it carries is published so another view can
            // jump to that module's EQ.
            KXMonitorModulePanelBase itemPanel = sender as KXMonitorModulePanelBase;
            if (itemPanel != null && itemPanel.module != null && _eventBus != null)
            {
                _eventBus.NotifyObeserver(new EQGraphicPanelJumpArgs(itemPanel.module));
            }

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void SetupModulePanel(Control panel, string name, Point location, Size size, int tabIndex, string text)
        {
            KXMonitorModulePanelBase modulePanel = panel as KXMonitorModulePanelBase;
            panel.BackColor = Color.Transparent;
            panel.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            panel.ForeColor = Color.FromArgb(224, 224, 224);
            panel.Location = location;
            panel.Margin = new Padding(4);
            panel.Name = name;
            panel.Size = size;
            panel.TabIndex = tabIndex;
            panel.Text = text;
        }

        /// <summary>
        /// Lays out the six panels left to right at y = 8 with fixed pixel sizes
        /// (AutoScaleMode.None). For example, music at x 56, width 128, ends at 184; mic starts at
        /// 192, leaving an 8 px gap. Every panel's EQThumbnailMouseClick is wired to
        /// panel_EQThumbnailMouseClick.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelMonitorSurOutput = new KXMonitorStereoOutputControlPanel();
            this.panelMonitorAux2Output = new KXMonitorMonoOutputControlPanel();
            this.panelMonitorAux1Output = new KXMonitorMonoOutputControlPanel();
            this.panelMonitorMainOutput = new KXMonitorStereoOutputControlPanel();
            this.panelMonitorMusicInput = new KXMonitorMusicPanel();
            this.panelMonitorMicInput = new KXMonitorMicPanel();
            this.SuspendLayout();
            // 
            // panelMonitorSurOutput
            // 
            this.panelMonitorSurOutput.BackColor = Color.Transparent;
            this.panelMonitorSurOutput.BorderColor = Color.Black;
            this.panelMonitorSurOutput.BorderWidth = 2F;
            this.panelMonitorSurOutput.fillColor = Color.FromArgb(64, 64, 64);
            this.panelMonitorSurOutput.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.panelMonitorSurOutput.ForeColor = Color.FromArgb(224, 224, 224);
            this.panelMonitorSurOutput.Location = new Point(960, 8);
            this.panelMonitorSurOutput.Margin = new Padding(4);
            this.panelMonitorSurOutput.Name = "panelMonitorSurOutput";
            this.panelMonitorSurOutput.Radius = 16;
            this.panelMonitorSurOutput.ShowBorder = true;
            this.panelMonitorSurOutput.ShowText = true;
            this.panelMonitorSurOutput.Size = new Size(260, 636);
            this.panelMonitorSurOutput.TabIndex = 2;
            this.panelMonitorSurOutput.Text = "后置输出";
            this.panelMonitorSurOutput.TextAlignment = ContentAlignment.TopCenter;
            this.panelMonitorSurOutput.TextPadding = new Padding(0, 8, 0, 0);
            this.panelMonitorSurOutput.EQThumbnailMouseClick += panel_EQThumbnailMouseClick;
            // 
            // panelMonitorAux2Output
            // 
            this.panelMonitorAux2Output.BackColor = Color.Transparent;
            this.panelMonitorAux2Output.BorderColor = Color.Black;
            this.panelMonitorAux2Output.BorderWidth = 2F;
            this.panelMonitorAux2Output.fillColor = Color.FromArgb(64, 64, 64);
            this.panelMonitorAux2Output.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.panelMonitorAux2Output.ForeColor = Color.FromArgb(224, 224, 224);
            this.panelMonitorAux2Output.Location = new Point(782, 8);
            this.panelMonitorAux2Output.Margin = new Padding(4);
            this.panelMonitorAux2Output.Name = "panelMonitorAux2Output";
            this.panelMonitorAux2Output.Radius = 16;
            this.panelMonitorAux2Output.ShowBorder = true;
            this.panelMonitorAux2Output.ShowText = true;
            this.panelMonitorAux2Output.Size = new Size(170, 636);
            this.panelMonitorAux2Output.TabIndex = 2;
            this.panelMonitorAux2Output.Text = "辅助输出2";
            this.panelMonitorAux2Output.TextAlignment = ContentAlignment.TopCenter;
            this.panelMonitorAux2Output.TextPadding = new Padding(0, 8, 0, 0);
            this.panelMonitorAux2Output.EQThumbnailMouseClick += panel_EQThumbnailMouseClick;
            // 
            // panelMonitorAux1Output
            // 
            this.panelMonitorAux1Output.BackColor = Color.Transparent;
            this.panelMonitorAux1Output.BorderColor = Color.Black;
            this.panelMonitorAux1Output.BorderWidth = 2F;
            this.panelMonitorAux1Output.fillColor = Color.FromArgb(64, 64, 64);
            this.panelMonitorAux1Output.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.panelMonitorAux1Output.ForeColor = Color.FromArgb(224, 224, 224);
            this.panelMonitorAux1Output.Location = new Point(604, 8);
            this.panelMonitorAux1Output.Margin = new Padding(4);
            this.panelMonitorAux1Output.Name = "panelMonitorAux1Output";
            this.panelMonitorAux1Output.Radius = 16;
            this.panelMonitorAux1Output.ShowBorder = true;
            this.panelMonitorAux1Output.ShowText = true;
            this.panelMonitorAux1Output.Size = new Size(170, 636);
            this.panelMonitorAux1Output.TabIndex = 2;
            this.panelMonitorAux1Output.Text = "辅助输出1";
            this.panelMonitorAux1Output.TextAlignment = ContentAlignment.TopCenter;
            this.panelMonitorAux1Output.TextPadding = new Padding(0, 8, 0, 0);
            this.panelMonitorAux1Output.EQThumbnailMouseClick += panel_EQThumbnailMouseClick;
            // 
            // panelMonitorMainOutput
            // 
            this.panelMonitorMainOutput.BackColor = Color.Transparent;
            this.panelMonitorMainOutput.BorderColor = Color.Black;
            this.panelMonitorMainOutput.BorderWidth = 2F;
            this.panelMonitorMainOutput.fillColor = Color.FromArgb(64, 64, 64);
            this.panelMonitorMainOutput.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.panelMonitorMainOutput.ForeColor = Color.FromArgb(224, 224, 224);
            this.panelMonitorMainOutput.Location = new Point(336, 8);
            this.panelMonitorMainOutput.Margin = new Padding(4);
            this.panelMonitorMainOutput.Name = "panelMonitorMainOutput";
            this.panelMonitorMainOutput.Radius = 16;
            this.panelMonitorMainOutput.ShowBorder = true;
            this.panelMonitorMainOutput.ShowText = true;
            this.panelMonitorMainOutput.Size = new Size(260, 636);
            this.panelMonitorMainOutput.TabIndex = 2;
            this.panelMonitorMainOutput.Text = "主输出";
            this.panelMonitorMainOutput.TextAlignment = ContentAlignment.TopCenter;
            this.panelMonitorMainOutput.TextPadding = new Padding(0, 8, 0, 0);
            this.panelMonitorMainOutput.EQThumbnailMouseClick += panel_EQThumbnailMouseClick;
            // 
            // panelMonitorMusicInput
            // 
            this.panelMonitorMusicInput.BackColor = Color.Transparent;
            this.panelMonitorMusicInput.BorderColor = Color.Black;
            this.panelMonitorMusicInput.BorderWidth = 2F;
            this.panelMonitorMusicInput.fillColor = Color.FromArgb(64, 64, 64);
            this.panelMonitorMusicInput.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.panelMonitorMusicInput.ForeColor = Color.FromArgb(224, 224, 224);
            this.panelMonitorMusicInput.Location = new Point(56, 8);
            this.panelMonitorMusicInput.Margin = new Padding(4);
            this.panelMonitorMusicInput.Name = "panelMonitorMusicInput";
            this.panelMonitorMusicInput.Radius = 16;
            this.panelMonitorMusicInput.ShowBorder = true;
            this.panelMonitorMusicInput.ShowText = true;
            this.panelMonitorMusicInput.Size = new Size(128, 636);
            this.panelMonitorMusicInput.TabIndex = 6;
            this.panelMonitorMusicInput.Text = "音乐";
            this.panelMonitorMusicInput.TextAlignment = ContentAlignment.TopCenter;
            this.panelMonitorMusicInput.TextPadding = new Padding(0, 8, 0, 0);
            this.panelMonitorMusicInput.EQThumbnailMouseClick += panel_EQThumbnailMouseClick;
            // 
            // panelMonitorMicInput
            // 
            this.panelMonitorMicInput.BackColor = Color.Transparent;
            this.panelMonitorMicInput.BorderColor = Color.Black;
            this.panelMonitorMicInput.BorderWidth = 2F;
            this.panelMonitorMicInput.fillColor = Color.FromArgb(64, 64, 64);
            this.panelMonitorMicInput.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.panelMonitorMicInput.ForeColor = Color.FromArgb(224, 224, 224);
            this.panelMonitorMicInput.Location = new Point(192, 8);
            this.panelMonitorMicInput.Margin = new Padding(4);
            this.panelMonitorMicInput.Name = "panelMonitorMicInput";
            this.panelMonitorMicInput.Radius = 16;
            this.panelMonitorMicInput.ShowBorder = true;
            this.panelMonitorMicInput.ShowText = true;
            this.panelMonitorMicInput.Size = new Size(128, 636);
            this.panelMonitorMicInput.TabIndex = 7;
            this.panelMonitorMicInput.Text = "麦克风";
            this.panelMonitorMicInput.TextAlignment = ContentAlignment.TopCenter;
            this.panelMonitorMicInput.TextPadding = new Padding(0, 8, 0, 0);
            this.panelMonitorMicInput.EQThumbnailMouseClick += panel_EQThumbnailMouseClick;
            // 
            // KXMonitorPanel
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.panelMonitorAux2Output);
            this.Controls.Add(this.panelMonitorAux1Output);
            this.Controls.Add(this.panelMonitorSurOutput);
            this.Controls.Add(this.panelMonitorMainOutput);
            this.Controls.Add(this.panelMonitorMicInput);
            this.Controls.Add(this.panelMonitorMusicInput);
            this.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.Name = "KXMonitorPanel";
            this.Size = new Size(1276, 648);
            this.ResumeLayout(false);
        }
 
    }
}
