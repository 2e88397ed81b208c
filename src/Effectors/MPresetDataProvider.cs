/*
 * Abstracts where preset mode data comes from: a built-in byte buffer or a custom file path. Each
 * concrete provider passes its source to MPresetDataManager.ParsePresetModeData, whose byte[] or
 * string overload does the parsing. isBuildInData tells callers which kind of provider they hold.
 */
using GARDENIA.Common;
using GARDENIA.AudioProducts;

namespace GARDENIA.Effectors {
    public abstract class MEffectorPresetDataProvider {
        public readonly IGetAudioSystem iGetAudioSystem;

        public MEffectorPresetDataProvider(IGetAudioSystem iGetAudioSystem_) {
            iGetAudioSystem = iGetAudioSystem_;
        }

        /// <summary>
        /// Parsing runs on every call; a provider keeps only its raw source, never a parsed result.
        /// </summary>
        public abstract MPresetDeviceMode Deseralize(MPresetDataManager mPresetDataManager);

        public abstract bool isBuildInData { get; }
    }

    public class MBuildInPresetDataProvider : MEffectorPresetDataProvider {
        private readonly byte[] buffer;

        public MBuildInPresetDataProvider(IGetAudioSystem iGetAudioSystem_, byte[] buffer_) : base(iGetAudioSystem_) {
            buffer = buffer_;
        }

        /// <summary>
        /// The same buffer is parsed again on each call.
        /// </summary>
        public override MPresetDeviceMode Deseralize(MPresetDataManager mPresetDataManager) {
            return mPresetDataManager.ParsePresetModeData(buffer);
        }

        public override bool isBuildInData { get { return true; } }
    }


    public class MCustomPresetDataProvider : MEffectorPresetDataProvider{
        public readonly string path;

        public MCustomPresetDataProvider(IGetAudioSystem iGetAudioSystem_, string path_) : base(iGetAudioSystem_) {
            path = path_;
        }

        /// <summary>
        /// The path is passed on without being read, so a missing or unreadable file shows up only
        /// when ParsePresetModeData runs.
        /// </summary>
        public override MPresetDeviceMode Deseralize(MPresetDataManager mPresetDataManager) {
            return mPresetDataManager.ParsePresetModeData(path);
        }

        public override bool isBuildInData { get { return false; } }
    }
}
