using GARDENIA.Core;
using GARDENIA.Effectors;

namespace GARDENIA.RemoteControl
{
    /// <summary>
    /// Holds the two remote-control clients. The forms switch a mode on or off with
    /// RCOperationStatusChangedArgs on the client's own eventBus; every event of a client's eventBus
    /// is then passed on to rcLocalEvent or rcRemoteEvent.
    /// </summary>
    public class RCClientEngine
    {
        public readonly LocalClient localClient;
        public readonly RemoteClient remoteClient;

        private readonly EventBus rcLocalEvent;
        private readonly EventBus rcRemoteEvent;

        public bool localRCModeIsOn { get; private set; }
        public bool remoteRCModeIsOn { get; private set; }

        public RCClientEngine(EventBus rcLocalEvent_, EventBus rcRemoteEvent_, MEffectorSeralizer effectorSeralizer)
        {
            rcLocalEvent = rcLocalEvent_;
            rcRemoteEvent = rcRemoteEvent_;
            localClient = new LocalClient(rcLocalEvent, effectorSeralizer);
            remoteClient = new RemoteClient(rcRemoteEvent, effectorSeralizer);
            localClient.eventBus.RegisterHandler(LocalClientEventHandler);
            remoteClient.eventBus.RegisterHandler(RemoteClientEventHandler);
        }

        private void LocalClientEventHandler(object sender, EventBusArgs e)
        {
            // The mode is set before the event is passed on, so listeners already see the new mode.
            if (e.type == EventType.RCOperationStatusChanged)
                localRCModeIsOn = (e as RCOperationStatusChangedArgs).isOn;
            rcLocalEvent.NotifyObeserver(e);
        }

        private void RemoteClientEventHandler(object sender, EventBusArgs e)
        {
            if (e.type == EventType.RCOperationStatusChanged)
                remoteRCModeIsOn = (e as RCOperationStatusChangedArgs).isOn;
            rcRemoteEvent.NotifyObeserver(e);
        }
    }
}
