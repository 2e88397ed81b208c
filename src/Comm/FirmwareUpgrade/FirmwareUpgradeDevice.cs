/*
 * Base for a firmware-upgrade device: a subclass opens, closes and sends, and feeds received bytes
 * to AppendRecvData. AppendRecvData appends them to a caller-supplied buffer and asks the
 * completion callback about a snapshot. SyncSend clears the buffer, sends, and blocks on an
 * auto-reset event until the callback reports a complete reply or the default 1024 ms passes.
 * WaitResponse waits again on the same event. A generation count, raised on each clear, stops a
 * check on old bytes from signalling a newer send.
 */
using System.Collections.Generic;
using GARDENIA.Comm.CommDevices;
using GARDENIA.Tools;
using GARDENIA.Core;
using System.Threading;

namespace GARDENIA.Comm.FirmwareUpgrade {
    public abstract class FirmwareUpgradeDevice {
        public delegate bool CheckResponseIsCompletedDelegate(List<byte> buffer);
        private CheckResponseIsCompletedDelegate checkResponseIsCompletedCallback { get; set; }
        private const int DefWaitTime = 1024;                                           //默认发送超时时间，单位ms. 

        protected static readonly int writeTimeout = 2048;                              //发送超时时间.
        private readonly List<byte> recvBuffer;                                         //接收缓冲区
        private int recvGeneration;                                                     //guarded by recvBuffer

        public abstract bool Open();
        public abstract void Close();

        public virtual string connectionInfo { get { return string.Empty; } }

        #region 发送
        protected abstract void Send(byte[] data);

        public FirmwareUpgradeDevice(CheckResponseIsCompletedDelegate checkResponseIsCompletedCallback_, List<byte> recvBuffer_) 
        {
            checkResponseIsCompletedCallback = checkResponseIsCompletedCallback_;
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
            // The callback runs outside the lock on a copy. If the buffer was cleared meanwhile,
            // the generations differ, for example 5 against 6, and no signal is raised. A null
            // callback means SyncSend always waits the full timeout.
            if (checkResponseIsCompletedCallback != null && checkResponseIsCompletedCallback(recvBufferCopy)) {
                lock (recvBuffer) {
                    if (generation == recvGeneration)
                        responseEvent.Set();
                }
            }
        }

        private AutoResetEvent responseEvent = new AutoResetEvent(false); 
        public void SyncSend(byte[] data, int timeout = DefWaitTime) {
            responseEvent.Reset();

            ClearRecvBuffer();

            Send(data);
            if (timeout > 0) {
                responseEvent.WaitOne(timeout); 
            }
        }

        public bool WaitResponse(int timeout) {
            // Returns true if a complete reply was signalled within timeout ms. That signal is
            // consumed, so a second call waits for another.
            return responseEvent.WaitOne(timeout);
        }
        #endregion

    }
}
