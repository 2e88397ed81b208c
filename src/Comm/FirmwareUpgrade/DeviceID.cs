/*
 * Holds a 16-byte device UID and formats it as hex, dropping trailing all-zero 4-byte words.
 */
using System;



namespace GARDENIA.Comm.FirmwareUpgrade 
{
    public class DeviceID
    {
        //16字节的UID，存储格式为小端模式，即按照低位到高位顺序存储（低位在低地址）
        public byte[] uid = new byte[UID_LENGTH];

        public const int UID_LENGTH = 16;

        //重写ToString()
        public override string ToString()
        {
            //确定最小UID长度
            int size = 3;

            // Checks words 3 down to 1 and stops at the first nonzero word. Word 0 is always kept,
            // so the result has 4 to 16 bytes; for example, with only bytes 4 to 7 set, the result
            // is 8 bytes.
            for (; size > 0; size--)
            {
                //每次取4个字节
                int preUI = BitConverter.ToInt32(uid, size * sizeof(UInt32));

                //若不为0,则跳出，得到最小UID长度
                if (preUI != 0)
                {
                    break;
                }
            }

            //获取最小长度的UID
            byte[] newUid = new byte[(size + 1) * sizeof(UInt32)];
            Array.Copy(uid, newUid, newUid.Length);

            return Utils.ByteArrayToHexStr(newUid, string.Empty);
        }

    }
}
