/*
 * Manages per-model folders of mode and preset XML files under a startup directory, falling back
 * to the application base directory when the given one does not exist. Folder paths and file-name
 * lists are cached per model on first request. Folders are created at that point if absent, and
 * listings are sorted newest first by last write time. UpdateModeFile and DeleteModeFile keep the
 * cached mode list in step, while the preset list is not refreshed after it first loads.
 * File-system errors during creation, listing or deletion are swallowed, which leaves an empty
 * list or an undeleted file.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using GARDENIA.Comm;
using GARDENIA.Core;

namespace GARDENIA.Common
{
    /// <summary>
    /// Sorts file paths newest first: a later last write time compares as smaller and returns -1.
    /// </summary>
    class TimeComparer : IComparer
    {
        public int Compare(object info1, object info2)
        {

            FileInfo fileInfo1 = new FileInfo((string)info1);
            FileInfo fileInfo2 = new FileInfo((string)info2);

            DateTime LastWriteUp1 = (fileInfo1 == null) ? new DateTime() : fileInfo1.LastWriteTime;
            DateTime LastWriteUp2 = (fileInfo2 == null) ? new DateTime() : fileInfo2.LastWriteTime;
            if (LastWriteUp1 > LastWriteUp2)
            {
                return -1;
            }
            else if (LastWriteUp1 < LastWriteUp2)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }
    }
    public class CustomModeDataFileManager
    {
        public const string BackupFileExtensionName = ".xml";

        public const string ModeDataDir = "Mode\\";
        public const string PresetDataDir = "Preset\\";

        private readonly string startupPath = string.Empty;
        private readonly Dictionary<string, string> modeDataDirMap = new Dictionary<string, string>();
        private readonly Dictionary<string, string> presetDataDirMap = new Dictionary<string, string>();
        private readonly Dictionary<string, List<string>> modeDataFilesMap = new Dictionary<string, List<string>>();
        private readonly Dictionary<string, List<string>> presetDataFilesMap = new Dictionary<string, List<string>>();

        public CustomModeDataFileManager(string startupPath_)
        {
            startupPath = startupPath_;
            if (!Directory.Exists(startupPath))
            {
                startupPath = AppDomain.CurrentDomain.BaseDirectory;
            }
            // Adds a trailing backslash before the Mode\ or Preset\ subfolder is appended.
            if (!startupPath.EndsWith("\\"))
                startupPath += "\\";

        }

        public string GetModeDataFileDir(string model)
        {
            if (!modeDataDirMap.ContainsKey(model))
            {
                string dir = startupPath + ModeDataDir + model + "\\";
                // The path is cached before the create attempt, so a failed creation is not
                // retried on later calls for the same model.
                modeDataDirMap[model] = dir;
                try
                {
                    if (!Directory.Exists(dir))
                    {
                        Directory.CreateDirectory(dir);
                    }
                }
                catch
                {
                }
            }

            return modeDataDirMap[model];
        }

        public string GetPresetDataFileDir(string model)
        {
            if (!presetDataDirMap.ContainsKey(model))
            {
                string dir = startupPath + PresetDataDir + model + "\\";
                presetDataDirMap[model] = dir;
                try
                {
                    if (!Directory.Exists(dir))
                    {
                        Directory.CreateDirectory(dir);
                    }
                }
                catch
                {
                }
            }

            return presetDataDirMap[model];
        }

        public string GetModeFileFullPath(string model, string name)
        {
            string dir = GetModeDataFileDir(model);
            return dir + name + BackupFileExtensionName;
        }
        public string GetPresetFileFullPath(string model, string name)
        {
            string dir = GetPresetDataFileDir(model);
            return dir + name + BackupFileExtensionName;
        }

        public void UpdateModeFile(string model, string name)
        {
            // Changes only the cached list, not the disk: the name moves to the front to match the
            // newest-first order, and it never appears twice.
            List<string> userModeFileList = GetModeFileList(model);

            if (userModeFileList.Contains(name))
                userModeFileList.Remove(name);

            userModeFileList.Insert(0, name);
        }
        public void DeleteModeFile(string model, string name)
        {
            // The name leaves the cached list even if deleting the file later fails.
            string path = GetModeFileFullPath(model, name);
            List<string> fileList = GetModeFileList(model);
            if (fileList.Contains(name))
            {
                fileList.Remove(name);
            }
            if (File.Exists(path))
            {
                try
                {
                    System.IO.File.Delete(path);
                }
                catch (Exception)
                {
                }
            }
        }

        public List<string> GetModeFileList(string model)
        {
            if (!modeDataFilesMap.ContainsKey(model))
            {
                string dir = GetModeDataFileDir(model);

                List<string> fileList = new List<string>();

                try
                {
                    // GetFiles returns full paths, which the comparer needs for FileInfo; only
                    // afterwards are they trimmed to bare names.
                    string[] names = Directory.GetFiles(dir, "*.xml");
                    IComparer my_Icomparer = new TimeComparer();
                    Array.Sort(names, my_Icomparer);
                    foreach (string name in names)
                    {
                        string data = Path.GetFileNameWithoutExtension(name);
                        fileList.Add(data);
                    }
                }
                catch
                {
                }

                // A failed listing still caches an empty list, so later calls return that list
                // without rescanning.
                modeDataFilesMap[model] = fileList;
            }

            return modeDataFilesMap[model];
        }

        public List<string> GetPresetFileList(string model)
        {
            // Uses the same caching and newest-first listing as GetModeFileList, but no method
            // here updates this list after it first loads.
            if (!presetDataFilesMap.ContainsKey(model))
            {
                string dir = GetPresetDataFileDir(model);
                List<string> fileList = new List<string>();

                try
                {
                    string[] names = Directory.GetFiles(dir, "*.xml");
                    IComparer my_Icomparer = new TimeComparer();
                    Array.Sort(names, my_Icomparer);
                    foreach (string name in names)
                    {
                        string data = Path.GetFileNameWithoutExtension(name);
                        fileList.Add(data);
                    }
                }
                catch
                {
                }

                presetDataFilesMap[model] = fileList;
            }

            return presetDataFilesMap[model];
        }

        /// <summary>
        /// Orders files the same way as the namespace-level TimeComparer; inside this class the
        /// name resolves to this nested type.
        /// </summary>
        private class TimeComparer : IComparer
        {
            public int Compare(object info1, object info2)
            {
                FileInfo fileInfo1 = new FileInfo((string)info1);
                FileInfo fileInfo2 = new FileInfo((string)info2);

                DateTime LastWriteUp1 = (fileInfo1 == null) ? new DateTime() : fileInfo1.LastWriteTime;
                DateTime LastWriteUp2 = (fileInfo2 == null) ? new DateTime() : fileInfo2.LastWriteTime;
                if (LastWriteUp1 > LastWriteUp2)
                {
                    return -1;
                }
                else if (LastWriteUp1 < LastWriteUp2)
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            }
        }
    }
}
