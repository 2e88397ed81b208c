/*
 * Base for a communication device whose replies are recognised by a protocol detector rather than
 * by a single callback. SyncSend asks the detector whether the outgoing bytes are a read or a
 * write command, clears the shared receive buffer, sends, and then waits on an auto-reset event.
 * AppendRecvData is fed incoming bytes by a subclass and applies the detector's matching read or
 * write completion check to a snapshot of the buffer. If the check passes, it signals the event.
 * Generation numbers stop a reply to an earlier command from releasing a later wait.
 */
using System.Collections.Generic;
using System.Threading;
using GARDENIA.Tools;
using GARDENIA.Core;

namespace GARDENIA.Comm.CommDevices {
    public abstract class CommDevice {
        private const int DefWaitTime = 1024;                                           //默认发送超时时间，单位ms. 

        protected static readonly int writeTimeout = 2048;                              //发送超时时间.
        private readonly CommProtocolDetector detector;                                 //通信协议侦测对象
        private readonly List<byte> recvBuffer;                                         //接收缓冲区
        private int recvGeneration;                                                     //guarded by recvBuffer
        private CommCmdType currCmdType;                                                //当前发送的命令

        public abstract bool Open();
        public abstract void Close();

        public virtual string connectionInfo { get { return string.Empty; } }

        #region 发送
        protected abstract void Send(byte[] data);

        public CommDevice(CommProtocolDetector detector_, List<byte> recvBuffer_) 
        {
            detector = detector_;
            recvBuffer = recvBuffer_;
        }

        private void ClearRecvBuffer() {
            lock (recvBuffer) {
                recvBuffer.Clear();
                recvGeneration++;
                responseEvent.Reset();
            }
        }

        public void AppendRecvData(byte[] data) {
            List<byte> recvBufferCopy = null;
            int generation;
            lock (recvBuffer) {
                recvBuffer.AddRange(data);
                recvBufferCopy = new List<byte>(recvBuffer);
                generation = recvGeneration;
            }
            if (recvBufferCopy != null) {
                // Only the Read and Write command types can signal; for any other type, SyncSend
                // waits out its timeout.
                if (currCmdType == CommCmdType.Read && detector.checkReadResponseIsCompleted(recvBufferCopy)) {
                    SetResponseEvent(generation);
                }
                else if (currCmdType == CommCmdType.Write && detector.checkWriteResponseIsCompleted(recvBufferCopy)) {
                    SetResponseEvent(generation);
                }
            }
        }

        /// <summary>
        /// A reply to a command sent before the buffer was last cleared signals nothing.
        /// </summary>
        private void SetResponseEvent(int generation) {
            // The comparison and the Set share the lock used by ClearRecvBuffer, so a clear cannot
            // fall between them.
            lock (recvBuffer) {
                if (generation == recvGeneration)
                    responseEvent.Set();
            }
        }

        private AutoResetEvent responseEvent = new AutoResetEvent(false); 
        public void SyncSend(byte[] data, int timeout = DefWaitTime) {
            responseEvent.Reset();

            // Set before the buffer is cleared and the data sent, so the type is in place when the
            // first reply bytes arrive.
            currCmdType = detector.checkCommCmdType(data);

            ClearRecvBuffer();

            Send(data);
            if (timeout > 0) {
                responseEvent.WaitOne(timeout); 
            }
        }
        #endregion

    }
}
