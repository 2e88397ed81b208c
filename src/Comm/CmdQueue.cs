/*
 * Keeps outgoing communication commands in a first-in, first-out queue that producers push into
 * and a sender pops from. The sender is woken through the wait handle given to the constructor.
 * Every access to the inner queue locks on that queue. When a pushed command has the same identity
 * as one already queued, the queued command takes the new bytes in place, so repeated updates to
 * one setting become a single pending send.
 */
using System.Collections.Generic;
using System.Threading;
using GARDENIA.Tools;

namespace GARDENIA.Comm {
    internal class CmdQueue {
        private EventWaitHandle sendCmdEvent;
        private Queue<CommCmd> _cmds = new Queue<CommCmd>();

        public CmdQueue(EventWaitHandle eventWaitHandle) {
            sendCmdEvent = eventWaitHandle;
        }

        /// <summary>
        /// Both properties read count, which takes the same lock. Monitor locks are re-entrant, so
        /// IsContainNormalCmd and Pop can call them from inside lock(_cmds) without deadlocking.
        /// </summary>
        public bool isEmpty { get { return count == 0; } }
        public bool isNotEmpty { get { return count > 0; } }

        /// <summary>
        /// Returns true as soon as one queued command has type Normal, and logs that once. An empty
        /// queue returns false without scanning.
        /// </summary>
        public bool IsContainNormalCmd() {
            lock (_cmds) {
                if (isEmpty) { return false; }

                foreach(var c in _cmds) {
                    if (c.type == CmdType.Normal) {
                        LogHelper.WriteInfo("The queue contains general commands.");
                        return true;
                    }
                }

                return false;
            }
        }

        public void Clear() {
            lock (_cmds) {
                _cmds.Clear();
            }
        }

        /// <summary>
        /// ToArray copies only references, so writing lst[i].cmd changes the queued object itself.
        /// Matching uses identity alone: every queued match takes the new bytes but keeps its own
        /// type, param, wait time and callbacks. The event is set even when nothing was enqueued,
        /// so the sender also wakes for an updated command.
        /// </summary>
        public void Push(CommCmd cmd) {
            lock (_cmds) {
                bool flag2push = true;
                CommCmd[] lst = _cmds.ToArray();
                int count = lst.Length;
                for (int i = 0; i < count; i++) {
                    if (lst[i].identity == cmd.identity) {
                        lst[i].cmd = cmd.cmd;
                        flag2push = false;
                    }
                }
                if (flag2push) {
                    _cmds.Enqueue(cmd);
                }
            }
            sendCmdEvent.Set();
        }

        /// <summary>
        /// Returns null when the queue is empty, so callers must check the result before using it.
        /// </summary>
        public CommCmd Pop() {
            CommCmd cmd = null;
            lock (_cmds) {
                if (isNotEmpty) {
                    cmd = _cmds.Dequeue();
                }
            }
            return cmd;
        }

        public int count {
            get {
                int ret = 0;
                lock (_cmds) {
                    ret = _cmds.Count;
                }
                return ret;
            }
        }
    }
}
