/*
 * Describes one queued command: the bytes to send, an identity that CmdQueue.Push uses to merge
 * duplicates, a type, a short parameter, a wait time that defaults to 2048, and optional callbacks
 * for the start and end of sending.
 */
namespace GARDENIA.Comm {
    public class CommCmd {
        public const int defWaitTime = 2048;
        /// <summary>
        /// Left writable so that CmdQueue.Push can replace the payload of an already queued command
        /// with the same identity.
        /// </summary>
        public byte[] cmd;
        public readonly int identity;
        public readonly CmdType type;
        public readonly int commWaitTime;
        public readonly short param;
        public readonly VoidCallback StartSendCmd;
        public readonly VoidCallback SendCmdComplete;

        public CommCmd(byte[] cmd_,
            int identity_,
            CmdType type_ = CmdType.Normal,
            short param_ = 0,
            int commWaitTime_ = defWaitTime,
            VoidCallback StartSendCmd_ = null,
            VoidCallback SendCmdComplete_ = null) {
                cmd = cmd_;
                identity = identity_;
                type = type_;
                param = param_;
                commWaitTime = commWaitTime_;
                StartSendCmd = StartSendCmd_;
                SendCmdComplete = SendCmdComplete_;
        }

        public delegate void VoidCallback();
    }
}
