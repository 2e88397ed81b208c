/*
 * Bundles three caller-supplied callbacks for a communication protocol. One sorts a raw command's
 * bytes into a CommCmdType. The other two decide, from the bytes received so far, whether a read
 * response or a write response is complete. The class only stores the callbacks: callers invoke
 * the readonly fields directly, and none of them is checked for null.
 */
using System.Collections.Generic;
using GARDENIA.Core;

namespace GARDENIA.Comm
{
    /// <summary>
    /// 通信协议探测器
    /// </summary>
    public class CommProtocolDetector
    {
        public delegate CommCmdType CheckCommCmdTypeDelegate(byte[] data);
        public delegate bool CheckResponseIsCompleteDelegate(List<byte> buffer);
        public readonly CheckCommCmdTypeDelegate checkCommCmdType;

        public readonly CheckResponseIsCompleteDelegate checkReadResponseIsCompleted;

        public readonly CheckResponseIsCompleteDelegate checkWriteResponseIsCompleted; 
        public CommProtocolDetector(CheckCommCmdTypeDelegate checkCommCmdType_, CheckResponseIsCompleteDelegate checkReadResponseIsCompleted_, CheckResponseIsCompleteDelegate checkWriteResponseIsCompleted_)
        {
            checkCommCmdType = checkCommCmdType_;
            checkReadResponseIsCompleted = checkReadResponseIsCompleted_;
            checkWriteResponseIsCompleted = checkWriteResponseIsCompleted_;
        }
    }
}
