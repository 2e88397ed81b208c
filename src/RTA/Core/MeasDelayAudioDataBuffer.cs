/*
 * Accumulates a fixed-length stereo capture for delay measurement, then slices it into repeatTimes
 * overlapping windows of fftSize samples. StartRecvAudioData arms it, and RecvData appends
 * incoming chunks until the total reaches audioLength and reports completion. GetMonoData then
 * copies out one window of one channel. Capture length and window starts both derive from fftSize,
 * repeatTimes and the overlap, so the last window ends exactly at the end of the capture.
 */
using System;
using GARDENIA.RTA.Utils;

namespace GARDENIA.RTA.Core
{
    public class MeasDelayAudioDataBuffer
    {

        private bool _isRecvData = false;
        private int _audioLengthToCalcDelay;
        private int _recvDataLength;
        public StereoBuffer _audioDataBuffer = null;

        private int _repeatTimes = 4;

        public enum MeasDelayOverlap
        {
            Overlap_0Percent = 0,
            Overlap_25Percent = 1,
            Overlap_50Percent = 2,
            Overlap_75Percent = 3
        }
        /// <summary>
        /// The enum value counts quarters of fftSize shared by neighbouring windows; it is read
        /// both in the constructor and in GetMonoData.
        /// </summary>
        private MeasDelayOverlap _overlap = MeasDelayOverlap.Overlap_25Percent;

        private int _fftSize = 32768;

        public MeasDelayAudioDataBuffer()
        {
            // With the defaults: 32768 × 4 − 3 × 1 × 32768 / 4 = 131072 − 24576 = 106496 samples.
            this._audioLengthToCalcDelay = this._fftSize * this._repeatTimes - (this._repeatTimes - 1 )* (int)this._overlap * this._fftSize / 4;
            this._audioDataBuffer = new StereoBuffer(this._audioLengthToCalcDelay);
        }

        public int audioLength { get { return this._audioLengthToCalcDelay; } }

        public int recvDataLength { get { return this._recvDataLength; } }

        /// <summary>
        /// Fraction of the capture received, from 0 to 1.
        /// </summary>
        public float progress { get { return (float)this._recvDataLength / this._audioLengthToCalcDelay; } }

        public int fftSize { get { return this._fftSize; } }

        public int repeatTimes { get { return this._repeatTimes; } }

        /// <summary>
        /// Resets the count only when idle, so a repeated call during a capture does not restart
        /// it.
        /// </summary>
        public void StartRecvAudioData()
        {
            if(!this._isRecvData)
            {
                this._recvDataLength = 0;
                this._isRecvData = true;
            }
        }

        public void StopRecvAudioData()
        {
            this._isRecvData = false;
            this._recvDataLength = 0;
        }

        /// <summary>
        /// Returns true when idle or when this chunk completes the capture, false while more
        /// samples are needed.
        /// </summary>
        public bool RecvData(double[] leftCh, double[] rightCh, int length)
        {
            if( !this._isRecvData)
            {
                return true;
            }

            if (length < this._audioLengthToCalcDelay)
            {

                // The whole chunk is appended while the total stays below the capture length.
                if (this._recvDataLength + length < this._audioLengthToCalcDelay)
                {
                    Utility.CopyData2ArrayEnd(leftCh, _audioDataBuffer.left);
                    Utility.CopyData2ArrayEnd(rightCh, _audioDataBuffer.right);
                    this._recvDataLength += length;
                    return false;
                }
                else
                {
                    // Only the samples still missing are taken: with 100000 received and an 8192
                    // chunk, 6496 are copied and the rest is dropped.
                    int len = this._audioLengthToCalcDelay - this._recvDataLength;

                    if (len < length)
                    {
                        double[] tmp_left = new double[len];
                        double[] tmp_right = new double[len];
                        Array.Copy(leftCh, tmp_left, len);
                        Array.Copy(rightCh, tmp_right, len);
                        Utility.CopyData2ArrayEnd(tmp_left, _audioDataBuffer.left);
                        Utility.CopyData2ArrayEnd(tmp_right, _audioDataBuffer.right);
                    }
                    else
                    {
                        // Reached only when the chunk fills the capture exactly.
                        Utility.CopyData2ArrayEnd(leftCh, _audioDataBuffer.left);
                        Utility.CopyData2ArrayEnd(rightCh, _audioDataBuffer.right);
                    }
                    this._recvDataLength = this._audioLengthToCalcDelay;
                    this._isRecvData = false;
                    return true;
                }
            }
            else
            {
                // A chunk at least as long as the capture supplies its first audioLength samples
                // in one step and overwrites the buffer from the start.
                Array.Copy(leftCh, this._audioDataBuffer.left, this._audioLengthToCalcDelay);
                Array.Copy(rightCh, this._audioDataBuffer.right, this._audioLengthToCalcDelay);
                this._isRecvData = false;
                return true;
            }        
        }

        public double[] GetMonoData(int index ,AudioChannel channel)
        {
            if(index >= this._repeatTimes)
            {
                return null;
            }

            // Window starts advance by fftSize minus the overlap quarters; the defaults give 0,
            // 24576, 49152 and 73728, and the last window ends at 106496.
            int start = (this._fftSize - this._fftSize / 4 * (int)this._overlap) * index;
            double[] tmp = new double[this._fftSize];
            // A channel whose value is 0 selects left; any other value selects right.
            double[] src = ((int)channel == 0) ? this._audioDataBuffer.left : this._audioDataBuffer.right;
            Array.Copy(src, start, tmp, 0, this._fftSize);

            return tmp;
        }

        public bool isRecvData { get { return this._isRecvData; } }
    }
}
