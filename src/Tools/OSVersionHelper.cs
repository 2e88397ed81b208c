/*
 * Classifies the running Windows by the major and minor numbers of Environment.OSVersion.
 */
using System;

namespace GARDENIA.Tools
{
    public class OSVersionHelper
    {
#region OS Version
        /// <summary>
        /// 判断操作系统是否为Windows XP
        /// </summary>
        public static bool isWinXP()
        {
            Version version = Environment.OSVersion.Version;
            // True only when major is at most 5 and minor at most 1, e.g. 5.1; 5.2 returns false.
            if (version.Major <= 5 && version.Minor <= 1)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 判断操作系统是否为Windows Vista或Windows 7
        /// </summary>
        public static bool isWin7()
        {
            Version version = Environment.OSVersion.Version;
            // Major 6 with minor 0 or 1, that is 6.0 and 6.1.
            if (version.Major == 6 && version.Minor <= 1)
                return true;
            else
                return false;
        }
#endregion
    }
}
