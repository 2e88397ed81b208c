using System;

namespace GARDENIA.RTA.Core
{
    /// <summary>
    /// A FIFO ring of fixed capacity. Write stores what fits and Read takes what is there; both
    /// return the count moved.
    /// </summary>
    public class CircularBuffer<T>
    {
        private readonly T[] buffer;
        private readonly object lockObject = new object();
        private int readPos;
        private int count;

        public CircularBuffer(int capacity)
        {
            buffer = new T[capacity];
        }

        public int Count
        {
            get { lock (lockObject) { return count; } }
        }

        public int Write(T[] data, int offset, int length)
        {
            lock (lockObject)
            {
                int n = Math.Min(length, buffer.Length - count);
                for (int i = 0; i < n; i++)
                {
                    buffer[(readPos + count + i) % buffer.Length] = data[offset + i];
                }
                count += n;
                return n;
            }
        }

        public int Read(T[] data, int offset, int length)
        {
            lock (lockObject)
            {
                int n = Math.Min(length, count);
                for (int i = 0; i < n; i++)
                {
                    data[offset + i] = buffer[(readPos + i) % buffer.Length];
                }
                readPos = (readPos + n) % buffer.Length;
                count -= n;
                return n;
            }
        }
    }

    /// <summary>
    /// Bytes queued between the signal generator and the play buffer; samples that do not fit are
    /// dropped.
    /// </summary>
    public class BufferedWaveProvider
    {
        private readonly CircularBuffer<byte> buffer;

        public BufferedWaveProvider(int bufferBytes)
        {
            buffer = new CircularBuffer<byte>(bufferBytes);
        }

        public int BufferedBytes
        {
            get { return buffer.Count; }
        }

        public void AddSamples(byte[] data, int offset, int count)
        {
            buffer.Write(data, offset, count);
        }

        /// <summary>
        /// The part of the request that no queued bytes fill is zeroed (silence).
        /// </summary>
        public int Read(byte[] data, int offset, int count)
        {
            int read = buffer.Read(data, offset, count);
            Array.Clear(data, offset + read, count - read);
            return read;
        }
    }
}
