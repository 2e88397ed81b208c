/*
 * Collects the message-name strings as constants. Every value is plain ASCII, so each one's
 * character count equals its UTF-8 byte count. That keeps the two-byte name length written by
 * CommMessage.ToByteBuf consistent with the bytes FrameDecoder reads. Being const, the values are
 * copied into the compiled code of every caller, so changing one means rebuilding those callers
 * too.
 */
namespace GARDENIA.RemoteControl.Message
{
    class MessageType
    {
        /// <summary>
        /// Most dotted names come in request and response pairs. LcConnectToRc.request has two
        /// response names, while remoteClientUpdate.request and queryServerStatus.request have no
        /// response name in this list.
        /// </summary>
        public const string HandshakeRequest                    = "handshake.request";
        public const string HandshakeResponse                   = "handshake.response";
        public const string HeartbeatRequest                    = "heartbeat.request";
        public const string HeartbeatResponse                   = "heartbeat.response";
        public const string RemoteClientUpdateRequest           = "remoteClientUpdate.request";
        public const string LcConnectToRcRequest                = "LcConnectToRc.request";
        public const string LcConnectToRcToLcResponse           = "LcConnectToRcToLc.response";
        public const string LcConnectToRcToRcResponse           = "LcConnectToRcToRc.response";
        public const string LcDisconnectFromRcRequest           = "LcDisconnectFromRc.request";
        public const string LcDisconnectFromRcResponse          = "LcDisconnectFromRc.response";
        public const string RemoteControlRequest                = "remoteControl.request";
        public const string RemoteControlResponse               = "remoteControl.response";
        /// <summary>
        /// From here the names carry no dot suffix, and rcCommEventRequest and rcCommEventResponse
        /// spell the direction into the name itself.
        /// </summary>
        public const string RCSwapData                          = "rcSwapData";
        public const string RCForcedDisconnect                  = "rcForcedDisconnect";
        public const string RCReadSystemSatatus                 = "rcReadSystemSatatus";
        public const string RCProModeConnectAndLoadData         = "rcProModeConnectAndLoadData";
        public const string RCEasyModeConnectAndLoadData        = "rcEasyModeConnectAndLoadData";
        public const string RCProModeCallDeviceMode             = "rcProModeCallDeviceMode";
        public const string RCEasyModeCallDeviceMode            = "rcEasyModeCallDeviceMode";
        public const string RCProModeUpdateToBeUploadedData     = "rcProModeUpdateToBeUploadedData";
        public const string RCProModeUploadData                 = "rcProModeUploadData";
        public const string RCEasyModeUploadMultiPresetData     = "rcEasyModeUploadMultiPresetData";
        public const string RCCommEventRequest                  = "rcCommEventRequest";
        public const string RCCommEventResponse                 = "rcCommEventResponse";

        public const string QueryServerStatusRequest            = "queryServerStatus.request";
    }
}
