/*
 * Converts between strings and UTF-8 bytes. The ranged overload lets FrameDecoder read the name
 * directly from inside the receive buffer without copying it out first.
 */
using GARDENIA.Tools;
using System.Text;

namespace GARDENIA.RemoteControl.Protocol
{
    class StringBufferHelper
    {
        public static byte[] StringEncodeToBytes(string str)
        {
            return Encoding.UTF8.GetBytes(str);
        }

        public static string BytesDncodeToString(byte[] buffer)
        {
            return Encoding.UTF8.GetString(buffer);
        }

        public static string BytesDncodeToString(byte[] buffer, int index, int count)
        {
            return Encoding.UTF8.GetString(buffer, index, count);
        }
    }
}
