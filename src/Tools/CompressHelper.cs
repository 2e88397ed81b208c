/*
 * Round-trips byte arrays through GZip in memory. Compress writes the input through a GZipStream
 * into a MemoryStream. Decompress reads a stream back in 1024-byte blocks into a growing output
 * buffer.
 */
using System.IO;
using System.IO.Compression;

namespace GARDENIA.Tools
{
    /// <summary>
    /// ZIP字节压缩帮助类
    /// </summary>
    public class CompressHelper
    {

        /// <summary>
        /// ZIP压缩
        /// </summary>
        public static byte[] Compress(byte[] rawData)
        {
            MemoryStream ms = new MemoryStream();
            // Closing the GZip stream before ms.ToArray flushes its final block and trailer into
            // ms; leaveOpen true leaves ms itself open.
            using (GZipStream compressedzipStream = new GZipStream(ms, CompressionMode.Compress, true))
            {
                compressedzipStream.Write(rawData, 0, rawData.Length);
                compressedzipStream.Close();
            }
            return ms.ToArray();
        }

        /// <summary>
        /// ZIP解压缩
        /// </summary>
        public static byte[] Decompress(byte[] zippedData)
        {
            MemoryStream ms = new MemoryStream(zippedData);
            using (GZipStream compressedzipStream = new GZipStream(ms, CompressionMode.Decompress))
            {
                using (MemoryStream outBuffer = new MemoryStream())
                {
                    byte[] block = new byte[1024];
                    while (true)
                    {
                        int bytesRead = compressedzipStream.Read(block, 0, block.Length);
                        // Read returns 0 once the compressed data is exhausted, which ends the
                        // loop.
                        if (bytesRead <= 0)
                            break;
                        else
                            outBuffer.Write(block, 0, bytesRead);
                    }
                    compressedzipStream.Close();
                    return outBuffer.ToArray();
                }
            }
        }
    }
}
