using System.Collections.Generic;
using GARDENIA.AudioProducts;

namespace GARDENIA.Common
{
    /// <summary>
    /// One device mode: the effector data and the name it is saved under.
    /// </summary>
    public class MDeviceMode
    {
        public readonly EffectorModelBase effector;
        public readonly string modeName;

        public MDeviceMode(EffectorModelBase effector_, string modeName_)
        {
            effector = effector_;
            modeName = modeName_;
        }
    }

    /// <summary>
    /// A preset: the audio system it was made for and its device modes.
    /// </summary>
    public class MPresetDeviceMode
    {
        public readonly IGetAudioSystem getAudioSystem;
        public readonly List<MDeviceMode> deviceModeList;

        public MPresetDeviceMode(IGetAudioSystem getAudioSystem_, List<MDeviceMode> deviceModeList_)
        {
            getAudioSystem = getAudioSystem_;
            deviceModeList = deviceModeList_;
        }
    }

    /// <summary>
    /// A mode data file and the mode name it is exported under.
    /// </summary>
    public class FilePathModeNamePair
    {
        public readonly string filePath;
        public readonly string modeName;

        public FilePathModeNamePair(string filePath_, string modeName_)
        {
            filePath = filePath_;
            modeName = modeName_;
        }
    }
}
