/*
 * Builds file paths for one device model's mode and preset XML files under a startup directory.
 * The constructor fixes both directories, and falls back to the application base directory when
 * the given one does not exist. The path methods append a name and the .xml extension. Nothing
 * here creates directories or lists files, and nameList starts empty.
 */
using System.IO;
using System;
using System.Collections.Generic;

namespace GARDENIA.Common
{
    public class DataBackup
    {
        public const string BackupFileExtensionName = ".xml";

        public List<string> nameList
        {
            get { return _nameList; }
        }

        public List<string> filePathList
        {
            get
            {
                // A new list is built on each read, with one mode file path per entry in nameList,
                // so editing the returned list does not change nameList.
                List<string> filePathList = new List<string>();
                foreach (var name in _nameList)
                {
                    filePathList.Add(GetModeFileFullPath(name));
                }
                return filePathList;
            }
        }
        public List<string> presetPathList
        {
            get
            {
                return _presetPathList;
            }
        }
        private readonly string modeDir = string.Empty;
        private readonly string presetDataDir = string.Empty;

        private List<string> _nameList = new List<string>();
        private List<string> _presetPathList = new List<string>();
        public DataBackup(string deviceModel_,string startupPath)
        {
            if (!Directory.Exists(startupPath))
            {
                startupPath = AppDomain.CurrentDomain.BaseDirectory;
            }
            // Adds a trailing backslash so the subfolder names join correctly; for example App
            // becomes App\Mode\<model>\.
            if (!startupPath.EndsWith("\\"))
                startupPath += "\\";
            modeDir = startupPath + "Mode\\" + deviceModel_ + "\\";
            presetDataDir = startupPath + "Preset\\" + deviceModel_ + "\\";
        }

        public string GetModeFileFullPath(string name)
        {
            return modeDir + name + BackupFileExtensionName;
        }
        public string GetPresetFileFullPath(string name)
        {
            return presetDataDir + name + BackupFileExtensionName;
        }

        public string GetModeDir()
        {
            return modeDir;
        }

        public string GetPresetModeDir()
        {
            return presetDataDir;
        }
    }
}
