/*
 * Turns a queued CentralControlCmd into a system-parameter write frame and judges the device's
 * reply to it. Each Commmand value is the system-parameter address it writes, so GetCommand only
 * casts it back and hands the single data byte to the shared CommProtocolBase builder. A reply
 * counts as complete once two bytes have arrived, and as OK only when the frame sent was a write
 * and the write-response check accepts the reply.
 */
using System.Collections.Generic;

namespace GARDENIA.Comm.CentralControl
{
    // Central-control commands are the device's own system-parameter writes
    // (FC FA 06 00 A7 00 addr value 00 checksum), each acknowledged by FE BB.
    public static class CentralControlProtocol
    {
        /// <summary>
        /// Member values are the SystemParamAddr addresses themselves, so the cast in GetCommand
        /// maps each one exactly.
        /// </summary>
        public enum Commmand
        {
            SetMusicVolume = (int)SystemCommProtocol.SystemParamAddr.musicVolume,
            SetMicVolume = (int)SystemCommProtocol.SystemParamAddr.micVolume,
            SetEffectVolume = (int)SystemCommProtocol.SystemParamAddr.effectVolume,
            RecallPreset = (int)SystemCommProtocol.SystemParamAddr.deviceModeCall,
            SetMusicInputPort = (int)SystemCommProtocol.SystemParamAddr.musicInputPort,
        }

        private const int AckLength = 2;
        private static readonly CommProtocolBase protocol = new CommProtocolBase();

        public static byte[] GetCommand(CentralControlCmd cmd)
        {
            return protocol.GetWriteSystemDataCmd((SystemCommProtocol.SystemParamAddr)cmd.command, cmd.data);
        }

        public static bool CheckResponseIsCompleted(List<byte> buffer)
        {
            return buffer.Count >= AckLength;
        }

        public static bool CheckResponseIsOK(byte[] cmd, byte[] response)
        {
            return CommProtocolBase.CheckCommCmdType(cmd) == CommCmdType.Write
                && CommProtocolBase.CheckWriteResponseIsOk(new List<byte>(response));
        }
    }
}
