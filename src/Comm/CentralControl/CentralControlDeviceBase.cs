/*
 * Base for a central-control device link. A subclass supplies Open, Close and Send, and feeds
 * incoming bytes to AppendRecvData. AppendRecvData collects them in a caller-supplied list and
 * asks the completion callback whether a whole reply has arrived. SyncSend clears that list,
 * sends, then blocks on an auto-reset event until the callback reports a complete reply or the
 * timeout passes. A generation counter, raised on every clear, stops a check made on stale bytes
 * from waking a newer wait.
 */
using System.Collections.Generic;
using System.Threading;
using GARDENIA.Tools;
using GARDENIA.Core;

namespace GARDENIA.Comm.CentralControl {
    public abstract class CentralControlDeviceBase {
        /// <summary>
        /// Receives a snapshot of every byte received since the last clear and returns true once
        /// they form a complete reply.
        /// </summary>
        public delegate bool CheckResponseIsCompletedDelegate(List<byte> buffer);
        private CheckResponseIsCompletedDelegate checkResponseIsCompletedCallback { get; set; }
        private const int DefWaitTime = 2048;                                           //默认发送超时时间，单位ms. 

        protected static readonly int writeTimeout = 2048;                              //发送超时时间.
        private readonly List<byte> recvBuffer;
        private int recvGeneration;                                                     //guarded by recvBuffer

        public abstract bool Open();
        public abstract void Close();

        public virtual string connectionInfo { get { return string.Empty; } }

        #region 发送
        protected abstract void Send(byte[] data);
        private AutoResetEvent responseEvent = new AutoResetEvent(false); 

        public CentralControlDeviceBase(CheckResponseIsCompletedDelegate checkResponseIsCompletedCallback_, List<byte> recvBuffer_) {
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
            // The callback runs outside the lock on a copy. If a SyncSend clears the buffer
            // meanwhile, say generation 3 becomes 4, the test below sees 3 != 4 and raises no
            // signal. A null callback means SyncSend waits out its full timeout.
            if (checkResponseIsCompletedCallback != null && checkResponseIsCompletedCallback(recvBufferCopy)) {
                lock (recvBuffer) {
                    if (generation == recvGeneration)
                        responseEvent.Set();
                }
            }
        }

        public void SyncSend(byte[] data, int timeout = DefWaitTime) {
            responseEvent.Reset(); 
            ClearRecvBuffer();

            Send(data);
            if (timeout > 0) {
                // The result of the wait is not returned; callers judge the reply by reading the
                // shared buffer afterwards. With a timeout of 0 or less, SyncSend returns right
                // after sending.
                responseEvent.WaitOne(timeout); 
            }
        }

        public bool WaitResponse(int timeout) {
            return responseEvent.WaitOne(timeout);
        }

        public void CancelWait() {
            // Wakes a thread blocked in SyncSend or WaitResponse. The short sleep gives it time to
            // consume the signal before Reset clears any signal left unconsumed.
            responseEvent.Set();
            Thread.Sleep(32);
            responseEvent.Reset();
        }

        public void ResetResponseEvent() {
            responseEvent.Reset(); 
        }

        #endregion
    }
}
