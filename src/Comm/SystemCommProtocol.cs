/*
 * Converts between .NET strings and the byte form used for device parameters. Text is encoded as
 * ASCII and each byte is shifted down by a fixed offset: 32 for general strings and 48 for
 * passwords. Decoding shifts each byte back up and then decodes it as ASCII. The nested enums give
 * parameter addresses, connection flags and the four custom device-info fields, and the length
 * constants fix the size of each field. Every method is static and keeps no state.
 */
using System;
using System.Linq;
using System.Text;

namespace GARDENIA.Comm
{
    #region Definitions

    /// <summary>
    /// 系统命令集
    /// </summary>
    public class SystemCommProtocol
    {
        #region 数据加解密

        /// <summary>
        /// ASCII码偏移量
        /// </summary>
        private const byte ASCIICodeOffset = 32;

        /// <summary>
        /// 密码偏移量
        /// </summary>
        private const byte PasswordOffset = 48;

        /// <summary>
        /// 据ID定义的系统参数地址
        /// </summary>
        public enum SystemParamAddr : int
        {
            //常规参数
            deviceModeName = 0x00,
            deviceModeSave = 0x01,
            deviceModeCall = 0x02,
            musicInputGain = 0x03,
            systemPassword = 0x04,
            keyboardLockPassword = 0x05,
            musicStartVolume = 0x06,
            musicMaxVolume = 0x07,
            micStartVolume = 0x08,
            micMaxVolume = 0x09,
            effectStartVolume = 0x0A,
            effectMaxVolume = 0x0B,
            user = 0x0C,
            isLockKeyboard = 0x0D,
            musicInputPort = 0x0E,
            pcDataDownload2Device = 0x0F,
            deviceDataUpload2Pc = 0x10,
            isEnableRomoteControl = 0x11,

            //在线参数
            musicVolume = 0x20,
            micVolume = 0x21,
            effectVolume = 0x22,
            timbre = 0x23,
            musicMute = 0x26,
            micMute = 0x27,
            effectMute = 0x28,
            systemStatus = 0x29,

            //系统状态参数
            connectionState = 0x30,

            //设备固有信息
            deviceId = 0x40,
            activationCode = 0x48,
            randKey = 0x4E,
            deviceModel = 0x50,

            //新增加2019年4月16日-1个字节，5字节
            prototypeModel = 0x70,
            firmwareVersion = 0x71,
            firmwareBuildNumbers = 0x72,
            customDeviceInfoEnable = 0x74,
            customDeviceInfoData = 0x75
        }

        /// <summary>
        /// 连接标识
        /// </summary>
        public enum ConnectionFlag : int
        {
            Connect = 0x11,
            Disconnect = 0xAA,
            Online = 0x66
        }

        /// <summary>
        /// 设备原型号数据长度
        /// </summary>
        public const byte PrototypeModelLength = 16;

        /// <summary>
        /// 固件版本号数据长度
        /// </summary>
        public const byte FirmwareVersionLength = 4;

        /// <summary>
        /// 固件构建版本数据长度
        /// </summary>
        public const byte FirmwareBuildVersionLength = 4;

        /// <summary>
        /// 使能扩展功能数据长度
        /// </summary>
        public const byte EnableExtendedFunctionLength = 2;

        /// <summary>
        /// 自定义厂商名称数据长度
        /// </summary>
        public const byte CustomManufacturerLength = 20;

        /// <summary>
        /// 自定义设备型号数据长度
        /// </summary>
        public const byte CustomDeviceModelLength = 20;

        /// <summary>
        /// 自定义设备版本数据长度
        /// </summary>
        public const byte CustomDeviceVersionLength = 20;

        /// <summary>
        /// 自定义设备说明数据长度
        /// </summary>
        public const byte CustomDeviceDescriptionLength = 20;

        /// <summary>
        /// 自定义设备信息数据
        /// </summary>
        public enum SystemCustomDeviceInfoData : int
        {
            custom_manufacturer_data = 0,
            custom_device_model_data = 1,
            custom_device_version_data = 2,
            custom_device_description_data = 3
        }

        /// <summary>
        /// 自定义设备信息数据转换为数据帧格式的二进制数据
        /// </summary>
        /// <param name="efd">自定义设备信息数据枚举类</param>
        /// <param name="data">数据</param>
        public static byte[] CustomDeviceInfoDataConvertToBytes(SystemCustomDeviceInfoData efd, object data)
        {
            // Stays null unless the matching case finds a string, so a non-string data value gives
            // null for every field.
            byte[] result = null;
            switch (efd)
            {
                case SystemCustomDeviceInfoData.custom_manufacturer_data:
                    {
                        // All four custom fields are 20 bytes long, so each case yields exactly 20
                        // bytes whatever the string length.
                        if (data is string str)
                            result = String2Binary(str, CustomManufacturerLength);
                    }
                    break;
                case SystemCustomDeviceInfoData.custom_device_model_data:
                    {
                        if (data is string str)
                            result = String2Binary(str, CustomDeviceModelLength);
                    }
                    break;
                case SystemCustomDeviceInfoData.custom_device_version_data:
                    {
                        if (data is string str)
                            result = String2Binary(str, CustomDeviceVersionLength);
                    }
                    break;
                case SystemCustomDeviceInfoData.custom_device_description_data:
                    {
                        if (data is string str)
                            result = String2Binary(str, CustomDeviceDescriptionLength);
                    }
                    break;
                // Any value outside the four named fields, such as an integer cast to the enum,
                // returns null.
                default: return null;
            }
            return result;
        }

        /// <summary>
        /// 二进制字符串转字符串
        /// </summary>
        public static string Binary2String(byte[] data)
        {
            // The ASCII decoder turns bytes above 127 into '?' rather than failing; a null array
            // throws on data.Length.
            System.Text.Decoder d = System.Text.Encoding.ASCII.GetDecoder();
            int nbChars = d.GetCharCount(data, 0, data.Length);
            Char[] chars = new Char[nbChars];
            d.GetChars(data, 0, data.Length, chars, 0);
            return new string(chars);
        }

        /// <summary>
        /// 字符串转二进制数组 - 固定长度
        /// </summary>
        public static byte[] String2Binary(string str, int target_length)
        {
            // The new array starts as zero bytes, so "ABC" with length 20 gives 3 letter bytes and
            // 17 zeros, while a 25-character string keeps only its first 20 bytes.
            byte[] result = new byte[target_length];
            byte[] bytes = String2Binary(str);
            int min = Math.Min(bytes.Length, target_length);
            Array.Copy(bytes, result, min);
            return result;
        }

        /// <summary>
        /// 字符串转二进制数组
        /// </summary>
        public static byte[] String2Binary(string str)
        {
            // Encoding.ASCII writes '?' for characters outside ASCII, and a null string throws.
            return System.Text.Encoding.ASCII.GetBytes(str);
        }

        /// <summary>
        /// 字符串编码
        /// </summary>
        public static byte[] StringEncode2BinaryData(string str)
        {
            // Example: 'A' (65) minus 32 gives 33; StringDataDecode2String adds the 32 back.
            byte[] data = String2Binary(str);
            return DataEncode(data, ASCIICodeOffset);
        }

        /// <summary>
        /// 密码编码
        /// </summary>
        public static byte[] PassowrdEncode2PassowrdData(string password)
        {
            // With offset 48 the digits map to their values: "123" (49, 50, 51) becomes 1, 2, 3.
            byte[] data = String2Binary(password);
            return DataEncode(data, PasswordOffset);
        }

        /// <summary>
        /// 密码解码
        /// </summary>
        public static string PasswordDataDecode2Password(byte[] data)
        {
            // Reverses PassowrdEncode2PassowrdData by adding 48 to each byte before ASCII
            // decoding, so bytes 1, 2, 3 give "123".
            byte[] bytes = DataDecode(data, PasswordOffset);
            return Binary2String(bytes);
        }

        /// <summary>
        /// 字符串数据解码
        /// </summary>
        public static string StringDataDecode2String(byte[] data)
        {
            byte[] bytes = DataDecode(data, ASCIICodeOffset);
            return Binary2String(bytes);
        }

        /// <summary>
        /// Same shift as PassowrdEncode2PassowrdData for data already in byte form; the result is a
        /// new array, so the input is left unchanged.
        /// </summary>
        public static byte[] PasswordDataEncode2Data(byte[] data)
        {
            return DataEncode(data, PasswordOffset);
        }

        /// <summary>
        /// Byte-level counterpart of StringEncode2BinaryData, shifting by 32.
        /// </summary>
        public static byte[] StringDataEncode2Data(byte[] data)
        {
            return DataEncode(data, ASCIICodeOffset);
        }

        /// <summary>
        /// Adds the offset into a new array; the byte cast keeps the low 8 bits, so 234 + 32 = 266
        /// becomes 10.
        /// </summary>
        private static byte[] DataDecode(byte[] data, byte offset)
        {
            byte[] bytes = new byte[data.Length];
            for (int i = 0; i < data.Length; i++)
            {
                bytes[i] = (byte)(data[i] + offset);
            }
            return bytes;
        }

        /// <summary>
        /// Subtracts the offset into a new array. In an unchecked context, results below zero wrap:
        /// 10 - 32 gives 234, which DataDecode turns back into 10, so each byte round-trips.
        /// </summary>
        private static byte[] DataEncode(byte[] data, byte offset)
        {
            byte[] bytes = new byte[data.Length];
            for (int i = 0; i < data.Length; i++)
            {
                bytes[i] = (byte)(data[i] - offset);
            }
            return bytes;
        }

        #endregion//数据加解密
    }
    #endregion
}
