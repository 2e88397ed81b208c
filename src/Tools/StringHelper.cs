using System;

namespace GARDENIA.Tools
{
    /// <summary>
    /// 字符串操作帮助类
    /// </summary>
    public class StringHelper
    {
        /// <summary>
        /// 时间字符串化
        /// </summary>
        /// <param name="dt">时间</param>
        /// <returns>字符串</returns>
        public static string DateTime2String(DateTime dt)
        {
            // The format sorts chronologically and has no separators that are invalid in file
            // names. Example: 20240105 134502.123.
            return dt.ToString("yyyyMMdd HHmmss.fff");
        }
    }
}
