/*
 * Opens Windows Explorer, either on a file's folder with that file selected or on a folder itself.
 * Both check existence first and start explorer.exe without waiting for it.
 */
using System;
using System.IO;

namespace GARDENIA.Tools
{
    public class FileHelper
    {
        /// <summary>
        /// 打开文件资源管理器,定位到指定文件
        /// </summary>
        public static bool OpenFileLocation(string path)
        {
            if (File.Exists(path))
            {
                try
                {
                    System.Diagnostics.Process pcs = new System.Diagnostics.Process();
                    pcs.StartInfo.FileName = "explorer.exe";
                    // The path is quoted so spaces survive; /select makes Explorer highlight the
                    // file. A missing file or a failed start returns false.
                    pcs.StartInfo.Arguments = string.Format(" /select, \"{0}\"", path);
                    pcs.Start();
                }
                catch (Exception)
                {
                    return false;
                }
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 打开文件资源管理器
        /// </summary>
        public static void OpenDirectory(string dir)
        {
            if (Directory.Exists(dir))
            {
                // Failures here are swallowed, and the caller gets no result either way.
                try
                {
                    System.Diagnostics.Process pcs = new System.Diagnostics.Process();
                    pcs.StartInfo.FileName = "explorer.exe";
                    pcs.StartInfo.Arguments = "\"" + dir + "\"";
                    pcs.Start();
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
