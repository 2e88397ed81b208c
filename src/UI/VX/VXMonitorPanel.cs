/*
 * Builds four framed output sub-panels side by side and keeps their limiter readings current while
 * the controller is connected. BindingController hands each sub-panel its output model from
 * vxEffectorModel, the shared event bus and the effector threshold, then registers
 * CommEventHandler, which passes each event through the SynchronizationContext captured at
 * construction. A WinForms timer calls ReadSystemSatatus, and the OutputLimiterStatusLoaded event
 * that results is split by OutputChannelType and given to each sub-panel. CommStateChanged
 * switches the sub-panels' monitor state and the timer on or off together, and the remaining
 * Update overrides pass each call to the four sub-panels in turn.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using GARDENIA.Core;
using GARDENIA.Effectors;
using Timer = System.Windows.Forms.Timer;

namespace GARDENIA.UI.VX
{
    /// <summary>
    /// Limiter meters, delays and mutes of the four VX outputs. While connected the output limiter
    /// status is read every readSystemStatusInterval ms; the readings arrive as
    /// OutputLimiterStatusLoaded in channel order main, aux1, aux2, sur.
    /// </summary>
    public class VXMonitorPanel : PanelBase
    {
        /// <summary>
        /// Poll period in ms, so there are at most about 15 status reads per second (1000 / 64)
        /// while the page is shown.
        /// </summary>
        const int readSystemStatusInterval = 64;

        private readonly SynchronizationContext syncContext;
        /// <summary>
        /// Created by the first StartReadSystemStatus and afterwards only enabled or disabled, so
        /// repeated connects reuse one timer and one Tick subscription.
        /// </summary>
        private Timer readSystemStatusTimer;

        private readonly VXMonitorDualChOutputPanel panelMainOutput = new VXMonitorDualChOutputPanel();
        private readonly VXMonitorSingleChOutputPanel panelAux1Output = new VXMonitorSingleChOutputPanel();
        private readonly VXMonitorSingleChOutputPanel panelAux2Output = new VXMonitorSingleChOutputPanel();
        private readonly VXMonitorDualChOutputPanel panelSurOutput = new VXMonitorDualChOutputPanel();
        /// <summary>
        /// Rounded frames that carry the localized titles; indexes 0 to 3 follow the order of the
        /// panels array in the constructor, which UpdateDisplayLanguage relies on.
        /// </summary>
        private readonly gtPanel[] framePanels = new gtPanel[4];

        public VXMonitorPanel()
        {
            Control[] panels = { panelMainOutput, panelAux1Output, panelAux2Output, panelSurOutput };
            // Frames start 56 px from the left at y 8 and run left to right with 16 px gaps. Each
            // frame is its sub-panel plus 8 px at each side, 36 px above (32 px title plus 4) and
            // 8 px below, so a 200x300 sub-panel gets a 216x344 frame.
            int x = 56;
            for (int i = 0; i < panels.Length; i++)
            {
                framePanels[i] = new gtPanel();
                framePanels[i].FillColor = Color.FromArgb(64, 64, 64);
                framePanels[i].RectColor = Color.Black;
                framePanels[i].Radius = 16;
                framePanels[i].titleHeight = 32;
                framePanels[i].Location = new Point(x, 8);
                framePanels[i].Size = new Size(panels[i].Width + 16, panels[i].Height + 44);
                panels[i].Location = new Point(8, 36);
                framePanels[i].Controls.Add(panels[i]);
                Controls.Add(framePanels[i]);
                x += framePanels[i].Width + 16;
            }
            BackColor = Color.Transparent;
            Font = FontHelper.CreateFont10();
            Size = new Size(1276, 648);
            // Device events are posted back to this thread, so the panel is built on the UI thread.
            syncContext = SynchronizationContext.Current;
        }

        /// <summary>
        /// Write-only switch for all four sub-panels. It is set only alongside starting or stopping
        /// the timer, so the shown state matches whether readings are being requested.
        /// </summary>
        private bool monitorIsON
        {
            set
            {
                panelMainOutput.monitorIsON = value;
                panelAux1Output.monitorIsON = value;
                panelAux2Output.monitorIsON = value;
                panelSurOutput.monitorIsON = value;
            }
        }

        public override void BindingController(MController mController_, EventBus eventBus_)
        {
            base.BindingController(mController_, eventBus_);

            // Each sub-panel binds to its own output model but shares the event bus and the
            // controller's threshold object.
            panelMainOutput.Binding(mController.vxEffectorModel.mainOutput, eventBus_, mController.mEffectorThreshold);
            panelAux1Output.Binding(mController.vxEffectorModel.aux1Output, eventBus_, mController.mEffectorThreshold);
            panelAux2Output.Binding(mController.vxEffectorModel.aux2Output, eventBus_, mController.mEffectorThreshold);
            panelSurOutput.Binding(mController.vxEffectorModel.surOutput, eventBus_, mController.mEffectorThreshold);
            // Runs once after binding and before the handler below is registered.
            UpdateEffectorModel();

            mController.controllerEvent.RegisterHandler(CommEventHandler);

            // An existing connection raises no CommStateChanged, so polling starts here.
            if (mController.isConnected)
            {
                monitorIsON = true;
                StartReadSystemStatus();
            }
        }

        private void CommEventHandler(object sender, EventBusArgs e)
        {
            // Runs on whatever thread raises the event. Post queues the callback without waiting,
            // so this returns at once and the sub-panels are touched only on the captured
            // context's thread.
            syncContext.Post(CommEventHandlerCallback, e);
        }

        private void CommEventHandlerCallback(object state)
        {
            // Any other event type falls through both branches and is ignored.
            EventBusArgs e = state as EventBusArgs;
            if (e.type == EventType.OutputLimiterStatusLoaded)
            {
                // The array is indexed by OutputChannelType, so it must hold an entry for every
                // channel up to SurOutput.
                var status = (e as OutputLimiterStatusLoadedArgs).limiterStatus;
                panelMainOutput.UpdateStatus(status[(int)OutputChannelType.MainOutput]);
                panelAux1Output.UpdateStatus(status[(int)OutputChannelType.Aux1Output]);
                panelAux2Output.UpdateStatus(status[(int)OutputChannelType.Aux2Output]);
                panelSurOutput.UpdateStatus(status[(int)OutputChannelType.SurOutput]);
            }
            else if (e.type == EventType.CommStateChanged)
            {
                // isConnected is read when the posted callback runs, not when the event was
                // raised, so a quick connect and disconnect leaves both callbacks applying the
                // latest state.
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

        public override void UpdateUIFromData()
        {
            panelMainOutput.UpdateUIFromData();
            panelAux1Output.UpdateUIFromData();
            panelAux2Output.UpdateUIFromData();
            panelSurOutput.UpdateUIFromData();
        }

        public override void UpdateEffectorModel()
        {
            panelMainOutput.UpdateEffectorModel();
            panelAux1Output.UpdateEffectorModel();
            panelAux2Output.UpdateEffectorModel();
            panelSurOutput.UpdateEffectorModel();
        }

        public override void UpdateDisplayLanguage()
        {
            framePanels[0].title = localization["formProMode.mainOutput"];
            framePanels[1].title = localization["formProMode.aux1"];
            framePanels[2].title = localization["formProMode.aux2"];
            framePanels[3].title = localization["formProMode.sur"];
            panelMainOutput.UpdateDisplayLanguage();
            panelAux1Output.UpdateDisplayLanguage();
            panelAux2Output.UpdateDisplayLanguage();
            panelSurOutput.UpdateDisplayLanguage();
        }

        void StartReadSystemStatus()
        {
            // Enabling a timer that is already running changes nothing. A start from
            // BindingController followed by a start from CommStateChanged therefore still leaves
            // one timer.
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
            // A disconnect before any start finds no timer and does nothing.
            if (readSystemStatusTimer != null)
            {
                readSystemStatusTimer.Enabled = false;
            }
        }

        private void readSystemStatusTimer_Tick(object sender, EventArgs e)
        {
            // Reads only while VX is the active family and this page is shown.
            if (mController.currEffectorFamily == MEffectorFamily.VX && Visible)
            {
                // The readings come back later as OutputLimiterStatusLoaded through
                // CommEventHandler, not as a return value.
                mController.ReadSystemSatatus();
            }
        }
    }
}
