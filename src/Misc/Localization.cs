/*
 * Supplies the program's interface texts by key from one in-memory map, and switches them between
 * the two language codes in its lookup tables, zh_CN and en_US. Construction fills the map with
 * the built-in Chinese texts, picks a code from the current thread's culture, and lays that code's
 * embedded XML package over the built-ins. Callers read texts through the string indexer using the
 * public key constants. They change language through lang, which reloads the map and then notifies
 * langEventBus, or through langCode, which reloads without notifying. helpFileName derives a help
 * file name from the same code.
 */
using System.IO;
using System.Collections.Generic;
using System.Threading;
using System.Xml;
using GARDENIA.Core;

using GARDENIA.Properties;

namespace GARDENIA.Misc
{
    /// <summary>
    /// Each instance owns its own map, current code and event bus, while the three lookup tables
    /// and the key constants are static and shared. Two instances can therefore hold different
    /// languages at once, and a switch on one leaves the other untouched. Every change of the map's
    /// contents goes through InitStringMap and UpdateStringMap, which are reached from the
    /// constructor and from both language setters.
    /// </summary>
    public class Localization
    {
        /// <summary>
        /// Starts as zh_CN, but InitLangCode assigns it in both of its branches during
        /// construction, so after the constructor it holds the culture-derived code.
        /// UpdateStringMap reads this field to choose the package, which is why every path stores
        /// the new code here before reloading.
        /// </summary>
        private LanguageCode _lang = LanguageCode.zh_CN;

        /// <summary>
        /// There is one map for all languages. It uses the default ordinal comparer, so keys are
        /// case-sensitive. Each language load starts again from the built-in texts.
        /// </summary>
        private Dictionary<string, string> stringMap = new Dictionary<string, string>();

        /// <summary>
        /// Carries a LanguageChangedArgs only from the lang setter, and only after the map has been
        /// reloaded for the new code. The constructor and the langCode setter change the code and
        /// reload the map without publishing anything here, so a listener on this bus is not told
        /// about those changes.
        /// </summary>
        public readonly EventBus langEventBus = new EventBus();

        /// <summary>
        /// Returns the text stored for a key by the last load, using two dictionary reads. A key
        /// that neither InitStringMap nor the loaded package has written gives string.Empty instead
        /// of throwing, so a control given an unknown or misspelled key shows blank text and
        /// nothing fails. Keys must match exactly: "formProMode.Music" does not find the entry for
        /// formProMode_Music, whose value is "formProMode.music".
        /// </summary>
        public string this[string key]
        {
            get
            {
                // A null key throws ArgumentNullException from the dictionary here, so only
                // non-null keys ever reach the empty-string fallback below.
                if (stringMap.ContainsKey(key))
                {
                    return stringMap[key];
                }
                else
                {
                    // A package Item with value="" produces the same empty result, so callers
                    // cannot tell a missing key from a translation that is deliberately empty.
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Maps a culture name to a language code by exact, case-sensitive comparison. InitLangCode
        /// and the langCode setter look names up here. A name that is absent, for example "en-GB"
        /// or "zh-TW", is a miss: InitLangCode then uses en_US, and the langCode setter tries the
        /// current culture before falling back to en_US. Adding a language needs an entry here, in
        /// code2LangMap and in code2PackageMap, because UpdateStringMap indexes the package table
        /// directly.
        /// </summary>
        public static readonly Dictionary<string, LanguageCode> lang2CodeMap =
            new Dictionary<string, LanguageCode>() {
                {  "zh-CN",     LanguageCode.zh_CN  },
                {  "en-US",     LanguageCode.en_US  }
            };

        /// <summary>
        /// The reverse of lang2CodeMap, read only by the langCode getter. The two tables have to
        /// stay mirror images. A code that is present in lang2CodeMap but missing here makes
        /// langCode return an empty string once that code is set. A different name stored here
        /// would make langCode report a name other than the one used to set it.
        /// </summary>
        public static readonly Dictionary<LanguageCode, string> code2LangMap =
            new Dictionary<LanguageCode, string>() {
                {  LanguageCode.zh_CN,     "zh-CN"  },
                {  LanguageCode.en_US,     "en-US"  }
            };

        /// <summary>
        /// The static initializer reads each package once, when the type is first used. A null
        /// entry is tolerated by UpdateStringMap and leaves the built-in texts.
        /// </summary>
        public static readonly Dictionary<LanguageCode, byte[]> code2PackageMap =
            new Dictionary<LanguageCode, byte[]>() {
                {  LanguageCode.zh_CN,      Resources.lang_zh_CN  },
                {  LanguageCode.en_US,      Resources.lang_en_US  }
            };

        private const string RootNode = "Localization";

        /// <summary>
        /// Every constant below is a lookup key. Its string value, not the field name, is what
        /// InitStringMap stores under, and what an Item's key attribute in a package must equal
        /// character for character. Renaming a field therefore does no harm to the packages.
        /// Changing a value, however, cuts the key off from every package entry written for the old
        /// string, and the built-in text shows instead. The dots in the values are ordinary
        /// characters; nothing splits a key at them or treats the parts as a hierarchy.
        /// </summary>
        public const string formEasyMode = "formEasyMode";
        public const string formProMode = "formProMode";

        /// <summary>
        /// These values follow the form owner, dot, member, but only by convention. Two keys that
        /// share a prefix are unrelated entries, so translating "formMain.remoteControl" in a
        /// package leaves "formMain.controlTheOtherParty" at its built-in text.
        /// </summary>
        public const string formMain_RemoteControl = "formMain.remoteControl";
        public const string formMain_ControlTheOtherParty = "formMain.controlTheOtherParty";
        public const string formMain_ControlledRemotelyByTheOtherParty = "formMain.controlledRemotelyByTheOtherParty";

        public const string formMain_VideoTutorial = "formMain.videoTutorial";
        public const string formMain_OpenVideoTutorial = "formMain.openVideoTutorial";
        public const string formMain_ShowTutorialQRCode = "formMain.showTutorialQRCode";
        public const string formMain_ScanQRCode = "formMain.scanQRCode";

        /// <summary>
        /// The short keys "ok" and "cancel" are separate from panelSystem_OK and formComm_Ok, whose
        /// values are "panelSystem.ok" and "formComm.ok". InitStringMap gives all three of the ok
        /// keys the same built-in text, yet a package has to translate each one separately.
        /// Translating "ok" alone leaves the other two at the built-in text.
        /// </summary>
        public const string ok = "ok";
        public const string cancel = "cancel";

        public const string buttonConnection_Connect = "buttonConnection.connect";
        public const string buttonConnection_Disconnect = "buttonConnection.disconnect";

        public const string systemIsBusyAndTryAgain = "systemIsBusyAndTryAgain";
        public const string commInterrupted = "commInterrupted";

        /// <summary>
        /// musicVol, micVol and effectVol are short keys with no prefix. They are separate from
        /// comm_MusicVolume and the other comm volume keys, and from the panelSystem
        /// volume-management keys. Each has its own built-in text and needs its own package Item.
        /// </summary>
        public const string musicVol = "musicVol";
        public const string micVol = "micVol";
        public const string effectVol = "effectVol";

        public const string timbre = "timbre";

        /// <summary>
        /// Two values start their second part with a capital letter, "cylelinPresets.RAndB" and
        /// "cylelinPresets.Hiphop", while "cylelinPresets.jazz" and the rest are lower case. A
        /// package Item must copy that case exactly. Otherwise its text is stored under a key that
        /// no constant reads, and the built-in text stays in use.
        /// </summary>
        public const string cylelinPresets = "cylelinPresets";
        public const string cylelinPresets_Jazz = "cylelinPresets.jazz";
        public const string cylelinPresets_Rock = "cylelinPresets.rock";
        public const string cylelinPresets_RAndB = "cylelinPresets.RAndB";
        public const string cylelinPresets_Hiphop = "cylelinPresets.Hiphop";
        public const string cylelinPresets_Pop = "cylelinPresets.pop";
        public const string cylelinPresets_Dance = "cylelinPresets.dance";
        public const string cylelinPresets_Classical = "cylelinPresets.classical";
        /// <summary>
        /// The built-in text for this key holds one placeholder, {0}, inside the text itself. A
        /// package translation replaces the whole string, so it has to carry {0} as well for any
        /// value placed in that slot to appear.
        /// </summary>
        public const string cylelinPresets_CustomX = "cylelinPresets.customX";
        public const string cylelinPresets_Off = "cylelinPresets.off";

        /// <summary>
        /// These two values have no dot, "cylelinNoDeviceFound" and "cylelinDataBeenChanged".
        /// cylelin_Volume further down, by contrast, has the dotted value "cylelin.volume", so the
        /// package keys for this prefix come in both forms.
        /// </summary>
        public const string cylelinNoDeviceFound = "cylelinNoDeviceFound";
        public const string cylelinDataBeenChanged = "cylelinDataBeenChanged";

        public const string cylelinEQSelect = "cylelinEQSelect";
        public const string cylelinEQImport = "cylelinEQImport";
        public const string cylelinEQExport = "cylelinEQExport";
        public const string cylelinEQSave = "cylelinEQSave";

        public const string formProMode_Music = "formProMode.music";
        public const string formProMode_MusicDeq = "formProMode.musicDeq";
        public const string formProMode_Mic = "formProMode.mic";
        public const string formProMode_MicDeq = "formProMode.micDeq";
        public const string formProMode_Effect = "formProMode.effect";
        public const string formProMode_MainOutput = "formProMode.mainOutput";
        /// <summary>
        /// Three values are shorter than their field names: formProMode_Aux1Output is
        /// "formProMode.aux1", formProMode_Aux2Output is "formProMode.aux2" and
        /// formProMode_SurOutput is "formProMode.sur". A package whose keys are written from the
        /// field names, such as key="formProMode.aux1Output", would miss all three.
        /// </summary>
        public const string formProMode_Aux1Output = "formProMode.aux1";
        public const string formProMode_Aux2Output = "formProMode.aux2";
        public const string formProMode_SurOutput = "formProMode.sur";
        public const string formProMode_System = "formProMode.system";
        public const string formProMode_Monitor = "formProMode.monitor";
        public const string formProMode_DeviceModels = "formProMode.deviceModels";
        public const string formProMode_RTAOptions = "formProMode.rtaOptions";
        public const string formProMode_CommSettings = "formProMode.commSettings";
        public const string formProMode_Preferences = "formProMode.preferences";
        public const string formProMode_Language = "formProMode.language";
        public const string formProMode_Help = "formProMode.help";
        public const string formProMode_ViewHelp = "formProMode.viewHelp";
        public const string formProMode_OpenLogFileLocation = "formProMode.openLogFileLocation";
        public const string formProMode_About = "formProMode.about";

        public const string eq_Type = "eq.type";
        public const string eq_Gain = "eq.gain";
        public const string eq_Freq = "eq.freq";
        public const string eq_Q = "eq.q";

        public const string deq_CM = "deq.cm";
        public const string deq_AmpSen = "deq.ampSen";
        /// <summary>
        /// deq_Threshold, limiterPanel_Threshold and panelEffect_DEffect_Threshold all have the
        /// same built-in text. Each is still its own entry, though, so a package can word them
        /// differently and must list each one to translate all three.
        /// </summary>
        public const string deq_Threshold = "deq.threshold";
        public const string deq_Attack = "deq.attack";
        public const string deq_Release = "deq.release";
        public const string deq_Ratio = "deq.ratio";
        public const string deq_DM = "deq.dm";

        /// <summary>
        /// Both eqGroupPanel texts begin with a {0} slot ahead of the band wording. A translated
        /// text must keep that slot, or whatever value is placed there is not shown.
        /// </summary>
        public const string eqGroupPanel_XBandEq = "eqGroupPanel.xBandEq";
        public const string eqGroupPanel_XBandEchoEq = "eqGroupPanel.xBandEchoEq";
        public const string eqReset = "eqReset";
        public const string autoMode = "autoMode";
        public const string manualMode = "manualMode";
        public const string singMode = "singMode";
        public const string discoMode = "discoMode";
        public const string eqReset_Tips = "eqReset.tips";

        public const string deqReset = "deqReset";
        public const string deqReset_Tips = "deqReset.tips";

        public const string cylelin_Volume = "cylelin.volume";

        /// <summary>
        /// These values start with "drcdre.", not with "drcdrePanel." as the field names suggest.
        /// Package keys therefore take the form "drcdre.threshold".
        /// </summary>
        public const string drcdrePanel_Threshold = "drcdre.threshold";
        public const string drcdrePanel_Attack = "drcdre.attack";
        public const string drcdrePanel_Release = "drcdre.release";
        public const string drcdrePanel_Ratio = "drcdre.ratio";
        public const string drcdrePanel_Depth = "drcdre.depth";

        public const string compressorPanel_Threshold = "compressorPanel.threshold";
        public const string compressorPanel_Attack = "compressorPanel.attack";
        public const string compressorPanel_Release = "compressorPanel.release";
        public const string compressorPanel_Ratio = "compressorPanel.ratio";

        /// <summary>
        /// fastMode, mediumMode and slowMode have no prefix and are single shared entries, so
        /// wherever they are read, one package translation changes them all. The RTA average
        /// choices use keys of their own, formRTAOptions_AverageFast and
        /// formRTAOptions_AverageSlow, even though their built-in texts match fastMode and
        /// slowMode.
        /// </summary>
        public const string fastMode = "fastMode";
        public const string mediumMode = "mediumMode";
        public const string slowMode = "slowMode";

        /// <summary>
        /// "limiterPanel" is a key in its own right, next to the dotted keys beneath it. Giving it
        /// a text in a package has no effect on "limiterPanel.threshold" or the other limiter keys.
        /// </summary>
        public const string limiterPanel = "limiterPanel";
        public const string limiterPanel_Threshold = "limiterPanel.threshold";
        public const string limiterPanel_Attack = "limiterPanel.attack";
        public const string limiterPanel_Release = "limiterPanel.release";
        public const string limiterPanel_ClipThreshold = "limiterPanel.clipThreshold";
        public const string limiterPanel_ClipRelease = "limiterPanel.clipRelease";
        public const string limiterPanel_Ratio = "limiterPanel.ratio";
        public const string limiterPanel_Mode = "limiterPanel.mode";

        public const string mixerPanel_MusicLevel = "mixerPanel.musicLevel";
        public const string mixerPanel_MicLevel = "mixerPanel.micLevel";
        public const string mixerPanel_EchoLevel = "mixerPanel.echoLevel";
        public const string mixerPanel_ReverbLevel = "mixerPanel.reverbLevel";

        /// <summary>
        /// The music and microphone high-pass keys, "panelMusic.musicHpf" and "panelMic.micHpf",
        /// are separate entries from the reverb group's "panelEffect.reverb.musicHpf" and
        /// "panelEffect.reverb.micHpf", despite the similar final parts.
        /// </summary>
        public const string panelMusic_MusicInput = "panelMusic.musicInput";
        public const string panelMusic_MusicInputPort = "panelMusic.musicInputPort";
        public const string panelMusic_MusicInputGain = "panelMusic.musicInputGain";
        public const string panelMusic_MusicInputPort3Gain = "panelMusic.musicInputPort3Gain";
        public const string panelMusic_Port = "panelMusic.port";
        public const string panelMusic_FiberPort = "panelMusic.fiberPort";
        public const string panelMusic_MusicHpf = "panelMusic.musicHpf";
        public const string panelMic_MicInput = "panelMic.micInput";
        /// <summary>
        /// These three keys extend the dotted form to four or five parts, such as
        /// "panelMic.micInput.ab.mixed", all in lower case, even though the field names use
        /// capitals and underscores.
        /// </summary>
        public const string panelMic_MicInput_AB_MIXED = "panelMic.micInput.ab.mixed";
        public const string panelMic_MicInput_SINGLE_A = "panelMic.micInput.single.a";
        public const string panelMic_MicInput_SINGLE_B = "panelMic.micInput.single.b";
        public const string panelMic_MicFBE = "panelMic.micFBE";
        public const string panelMic_MicNoiseGate = "panelMic.micNoiseGate";
        public const string panelMic_MicHpf = "panelMic.micHpf";
        public const string panelMic_MicLpf = "panelMic.micLpf";
        public const string panelMic_MicLpfType = "panelMic.micLpfType";

        /// <summary>
        /// The echo keys take the three-part form "panelEffect.echo." followed by the member name.
        /// panelEffect_Echo_LpfQ and panelEffect_Echo_LpfType are distinct keys with identical
        /// built-in texts, so a package may word them differently.
        /// </summary>
        public const string panelEffect_Echo_EchoLevel = "panelEffect.echo.echoLevel";
        public const string panelEffect_Echo_EchoDirectLevel = "panelEffect.echo.echoDirectLevel";
        public const string panelEffect_Echo_Hpf = "panelEffect.echo.hpf";
        public const string panelEffect_Echo_HpfType = "panelEffect.echo.hpfType";
        public const string panelEffect_Echo_Lpf = "panelEffect.echo.lpf";
        public const string panelEffect_Echo_LpfQ = "panelEffect.echo.lpfQ";
        public const string panelEffect_Echo_LpfType = "panelEffect.echo.lpfType";
        public const string panelEffect_Echo_PreDelay = "panelEffect.echo.preDelay";
        public const string panelEffect_Echo_Delay = "panelEffect.echo.delay";
        public const string panelEffect_Echo_Repeat = "panelEffect.echo.repeat";
        public const string panelEffect_Echo_RChPreDelay = "panelEffect.echo.rChPreDelay";
        public const string panelEffect_Echo_RChDelay = "panelEffect.echo.rChDelay";
        
        /// <summary>
        /// The reverb keys sit under "panelEffect.reverb.", so panelEffect_Reverb_Hpf and
        /// panelEffect_Echo_Hpf share a final part but never collide.
        /// </summary>
        public const string panelEffect_Reverb_ReverbLevel = "panelEffect.reverb.reverbLevel";
        public const string panelEffect_Reverb_ReverbDirectLevel = "panelEffect.reverb.reverbDirectLevel";
        public const string panelEffect_Reverb_Hpf = "panelEffect.reverb.hpf";
        public const string panelEffect_Reverb_HpfType = "panelEffect.reverb.hpfType";
        public const string panelEffect_Reverb_Lpf = "panelEffect.reverb.lpf";
        public const string panelEffect_Reverb_LpfType = "panelEffect.reverb.lpfType";
        public const string panelEffect_Reverb_MicHpf = "panelEffect.reverb.micHpf";
        public const string panelEffect_Reverb_MicLpf = "panelEffect.reverb.micLpf";
        public const string panelEffect_Reverb_MusicHpf = "panelEffect.reverb.musicHpf";
        public const string panelEffect_Reverb_MusicLpf = "panelEffect.reverb.musicLpf";
        public const string panelEffect_Reverb_PreDelay = "panelEffect.reverb.preDelay";
        public const string panelEffect_Reverb_Delay = "panelEffect.reverb.delay";
        public const string panelEffect_Reverb_BassDamp = "panelEffect.reverb.bassDamp";
        public const string panelEffect_Reverb_TrebleDamp = "panelEffect.reverb.trebleDamp";
        public const string panelEffect_Reverb_MusicReverbLevel = "panelEffect.reverb.musicReverbLevel";

        public const string panelEffect_DEffect_Threshold = "panelEffect.dEffect.threshold";
        public const string panelEffect_DEffect_Gain = "panelEffect.dEffect.gain";

        /// <summary>
        /// The panelOutput keys come in left and right pairs, such as leftChDelay and rightChDelay,
        /// alongside the shared labels panelOutput_Delay, _Mute and _Phase further down. Every one
        /// of these is a separate entry.
        /// </summary>
        public const string panelOutput_HpfFreq = "panelOutput.hpfFreq";
        public const string panelOutput_HpfQ = "panelOutput.hpfQ";
        public const string panelOutput_HpfMode = "panelOutput.hpfMode";
        public const string panelOutput_LpfFreq = "panelOutput.lpfFreq";
        public const string panelOutput_LpfQ = "panelOutput.lpfQ";
        public const string panelOutput_LpfMode = "panelOutput.lpfMode";
        public const string panelOutput_LeftChDelay = "panelOutput.leftChDelay";
        public const string panelOutput_RightChDelay = "panelOutput.rightChDelay";
        public const string panelOutput_LeftChMute = "panelOutput.leftChMute";
        public const string panelOutput_RightChMute = "panelOutput.rightChMute";
        public const string panelOutput_LeftChPhase = "panelOutput.leftChPhase";
        public const string panelOutput_RightChPhase = "panelOutput.rightChPhase";

        public const string panelOutput_Delay = "panelOutput.delay";
        public const string panelOutput_Mute = "panelOutput.mute";
        public const string panelOutput_Phase = "panelOutput.phase";
        public const string panelOutput_Linkage = "panelOutput.linkage";
        public const string panelOutput_LeftCh = "panelOutput.leftCh";
        public const string panelOutput_RightCh = "panelOutput.rightCh";

        public const string panelSystem_VolMgt = "panelSystem.volMgt";
        public const string panelSystem_VolMgt_MusicStartVolume = "panelSystem.volMgt.musicStartVolume";
        public const string panelSystem_VolMgt_MusicMaxVolume = "panelSystem.volMgt.musicMaxVolume";
        public const string panelSystem_VolMgt_MicStartVolume = "panelSystem.volMgt.micStartVolume";
        public const string panelSystem_VolMgt_MicMaxVolume = "panelSystem.volMgt.micMaxVolume";
        public const string panelSystem_VolMgt_EffectStartVolume = "panelSystem.volMgt.effectStartVolume";
        public const string panelSystem_VolMgt_EffectMaxVolume = "panelSystem.volMgt.effectMaxVolume";
        public const string panelSystem_VolMgt_QuickSettings = "panelSystem.volMgt.quickSettings";
        public const string panelSystem_AutoLockKeyboard = "panelSystem.autoLockKeyboard";
        public const string panelSystem_Enabled = "panelSystem.enabled";
        public const string panelSystem_Disabled = "panelSystem.disabled";
        public const string panelSystem_SystemUser = "panelSystem.systemUser";
        public const string panelSystem_SystemPassword = "panelSystem.systemPassword";
        public const string panelSystem_OK = "panelSystem.ok";
        public const string panelSystem_NormalUser = "panelSystem.normalUser";
        public const string panelSystem_Admin = "panelSystem.admin";
        /// <summary>
        /// The password keys use the segment "passowrd" in their values, spelled the same way as in
        /// the field names. Package keys must use that exact spelling, as in
        /// "panelSystem.passowrd.oldPassowrd", while the two Ask keys end with "Password" in their
        /// last part.
        /// </summary>
        public const string panelSystem_Passowrd_ChangeKeyboardLockPassowrd = "panelSystem.passowrd.changeKeyboardLockPassowrd";
        public const string panelSystem_Passowrd_ChangeSystemUserPassowrd = "panelSystem.passowrd.changeSystemUserPassowrd";
        public const string panelSystem_Passowrd_OldPassowrd = "panelSystem.passowrd.oldPassowrd";
        public const string panelSystem_Passowrd_NewPassowrd = "panelSystem.passowrd.newPassowrd";
        public const string panelSystem_Passowrd_ConfirmPassowrd = "panelSystem.passowrd.confirmPassowrd";
        public const string panelSystem_Passowrd_InputError = "panelSystem.passowrd.inputError";
        public const string panelSystem_Passowrd_InvalidInput = "panelSystem.passowrd.invalidInput";
        public const string panelSystem_Passowrd_AskForChangeKeyboardPassword = "panelSystem.passowrd.askForChangeKeyboardPassword";
        public const string panelSystem_Passowrd_AskForChangeSystemPassword = "panelSystem.passowrd.askForChangeSystemPassword";

        /// <summary>
        /// Several backup texts carry a {0} slot, among them the built-in texts of
        /// AskForSaveAndOverwriteFile, FileNotExist and FailedToCopyFile, and a translation needs
        /// to keep it.
        /// </summary>
        public const string panelSystem_DataBackupMgt = "panelSystem.dataBackupMgt";
        public const string panelSystem_DataBackupMgt_Number = "panelSystem.dataBackupMgt.number";
        public const string panelSystem_DataBackupMgt_DataName = "panelSystem.dataBackupMgt.dataName";
        public const string panelSystem_DataBackupMgt_BackupFileName = "panelSystem.dataBackupMgt.backupFileName";
        public const string panelSystem_DataBackupMgt_Save = "panelSystem.dataBackupMgt.save";
        public const string panelSystem_DataBackupMgt_Load = "panelSystem.dataBackupMgt.load";
        public const string panelSystem_DataBackupMgt_LoadData = "panelSystem.dataBackupMgt.loadData";
        public const string panelSystem_DataBackupMgt_OpenFileLocation = "panelSystem.dataBackupMgt.openFileLocation";
        public const string panelSystem_DataBackupMgt_Delete = "panelSystem.dataBackupMgt.delete";
        public const string panelSystem_DataBackupMgt_FactoryMode = "panelSystem.dataBackupMgt.factoryMode";
        public const string panelSystem_DataBackupMgt_CustomerData = "panelSystem.dataBackupMgt.customerData";
        public const string panelSystem_DataBackupMgt_AskForSaveAndOverwriteFile = "panelSystem.dataBackupMgt.askForSaveAndOverwriteFile";
        public const string panelSystem_DataBackupMgt_FailedToLoadDataAndFileNotExist = "panelSystem.dataBackupMgt.failedToLoadDataAndFileNotExist";
        public const string panelSystem_DataBackupMgt_AskForLoadAndOverwriteData = "panelSystem.dataBackupMgt.askForLoadAndOverwriteData";
        public const string panelSystem_DataBackupMgt_AskForContinueLoadingData = "panelSystem.dataBackupMgt.askForContinueLoadingData";
        public const string panelSystem_DataBackupMgt_FailedToLoadDataAndFileDataError = "panelSystem.dataBackupMgt.failedToLoadDataAndFileDataError";
        public const string panelSystem_DataBackupMgt_FileNotExist = "panelSystem.dataBackupMgt.fileNotExist";
        public const string panelSystem_DataBackupMgt_AskForDeleteBackupFile = "panelSystem.dataBackupMgt.askForDeleteBackupFile";
        public const string panelSystem_DataBackupMgt_FileTypeError = "panelSystem.dataBackupMgt.fileTypeError";
        public const string panelSystem_DataBackupMgt_FileDataError = "panelSystem.dataBackupMgt.fileDataError";
        public const string panelSystem_DataBackupMgt_FailedToCopyFile = "panelSystem.dataBackupMgt.failedToCopyFile";
        public const string panelSystem_DataBackupMgt_DataIsEncryptedAndCannotBeExported = "panelSystem.dataBackupMgt.dataIsEncryptedAndCannotBeExported";
        public const string panelSystem_DataBackupMgt_FailedToSaveFile = "panelSystem.dataBackupMgt.failedToSaveFile";

        /// <summary>
        /// The built-in texts of AskForCallModeData and AskForSaveModeData each have two slots, {0}
        /// and {1}. A translation may place them in a different order, but it should keep both.
        /// </summary>
        public const string panelSystem_DeviceModeMgt = "panelSystem.deviceModeMgt";
        public const string panelSystem_DeviceModeMgt_DeviceMode = "panelSystem.deviceModeMgt.deviceMode";
        public const string panelSystem_DeviceModeMgt_CurrDeviceMode = "panelSystem.deviceModeMgt.currDeviceMode";
        public const string panelSystem_DeviceModeMgt_ModeName = "panelSystem.deviceModeMgt.modeName";
        public const string panelSystem_DeviceModeMgt_SaveMode = "panelSystem.deviceModeMgt.saveMode";
        public const string panelSystem_DeviceModeMgt_CallMode = "panelSystem.deviceModeMgt.callMode";
        public const string panelSystem_DeviceModeMgt_AskForCallModeData = "panelSystem.deviceModeMgt.askForCallModeData";
        public const string panelSystem_DeviceModeMgt_CannotSave = "panelSystem.deviceModeMgt.cannotSave";
        public const string panelSystem_DeviceModeMgt_AskForSaveModeData = "panelSystem.deviceModeMgt.askForSaveModeData";
        public const string panelSystem_DeviceModeMgt_AskForEncrpyData = "panelSystem.deviceModeMgt.askForEncrpyData";
        public const string panelSystem_DeviceModeMgt_EncrpyCurrModeData = "panelSystem.deviceModeMgt.encrpyCurrModeData";
        public const string panelSystem_InfraredRemoteControl = "panelSystem.infraredRemoteControl";
        
        /// <summary>
        /// The four texts from panelSystem_DeviceID onward end in a full-width colon that is part
        /// of the text itself. Since a package replaces the whole string, a translation has to
        /// bring its own punctuation.
        /// </summary>
        public const string panelSystem_DeviceInfo = "panelSystem.deviceInfo";
        public const string panelSystem_DeviceID = "panelSystem.deviceID";
        public const string panelSystem_DevicePrototype = "panelSystem.devicePrototype";
        public const string panelSystem_DeviceFirmwareVersion = "panelSystem.deviceFirmwareVersion";
        public const string panelSystem_DeviceFirmwareBuildNumber = "panelSystem.deviceFirmwareBuildNumber";

        /// <summary>
        /// Each popMenu text has a single {0} slot after its label.
        /// </summary>
        public const string popMenu_ThresholdUnit = "popMenu.thresholdUnit";
        public const string popMenu_MixerLevelUnit = "popMenu.mixerLevelUnit";
        public const string popMenu_ChannelDelayUnit = "popMenu.channelDelayUnit";

        public const string formModeQuickOperation = "formModeQuickOperation";

        public const string panelSystemSelection = "panelSystemSelection";
        public const string panelSystemSelection_Loudspeaker = "panelSystemSelection.loudspeaker";
        public const string panelSystemSelection_PowerAmplifier = "panelSystemSelection.powerAmplifier";
        public const string panelSystemSelection_Microphone = "panelSystemSelection.microphone";
        public const string panelSystemSelection_Brand = "panelSystemSelection.brand";
        public const string panelSystemSelection_Model = "panelSystemSelection.model";
        public const string panelSystemSelection_Power = "panelSystemSelection.power";
        public const string panelSystemSelection_Size = "panelSystemSelection.size";
        public const string panelSystemSelection_Impedance = "panelSystemSelection.impedance";
        public const string panelSystemSelection_Sensitivity = "panelSystemSelection.sensitivity";
        public const string panelSystemSelection_Wired = "panelSystemSelection.wired";
        public const string panelSystemSelection_Wireless = "panelSystemSelection.wireless";
        public const string panelSystemSelection_RecommendedVolume = "panelSystemSelection.recommendedVolume";
        public const string panelSystemSelection_Clear = "panelSystemSelection.clear";
        public const string panelSystemSelection_All = "panelSystemSelection.all";
        public const string panelSystemSelection_BuildIn = "panelSystemSelection.buildIn";
        public const string panelSystemSelection_Customer = "panelSystemSelection.customer";
        public const string panelSystemSelection_SelectedItem = "panelSystemSelection.selectedItem";
        public const string panelSystemSelection_TheExactMatchCouldNotBeFound = "panelSystemSelection.theExactMatchCouldNotBeFound";

        /// <summary>
        /// ModeFileNotExist, ExportPresetModeDataSuccessfully and FailedToExportPresetModeData
        /// carry a {0} slot in their built-in texts; the other keys of this form have none.
        /// </summary>
        public const string formExportPresetModeData = "formExportPresetModeData";
        public const string formExportPresetModeData_ModeFileName = "formExportPresetModeData.modeFileName";
        public const string formExportPresetModeData_ModeName = "formExportPresetModeData.modeName";
        public const string formExportPresetModeData_Export = "formExportPresetModeData.export";
        public const string formExportPresetModeData_OpenFileLocation = "formExportPresetModeData.openFileLocation";
        public const string formExportPresetModeData_CannotBeEmpty = "formExportPresetModeData.cannotBeEmpty";
        public const string formExportPresetModeData_LoudspeakerBrand = "formExportPresetModeData.loudspeakerBrand";
        public const string formExportPresetModeData_LoudspeakerModel = "formExportPresetModeData.loudspeakerModel";
        public const string formExportPresetModeData_PowerAmplifierBrand = "formExportPresetModeData.powerAmplifierBrand";
        public const string formExportPresetModeData_PowerAmplifierModel = "formExportPresetModeData.powerAmplifierModel";
        public const string formExportPresetModeData_PowerAmplifierSensitivity = "formExportPresetModeData.powerAmplifierSensitivity";
        public const string formExportPresetModeData_PowerAmplifierSensitivityInputError = "formExportPresetModeData.powerAmplifierSensitivityInputError";
        public const string formExportPresetModeData_MicrophoneBrand = "formExportPresetModeData.microphoneBrand";
        public const string formExportPresetModeData_MicrophoneModel = "formExportPresetModeData.microphoneModel";
        public const string formExportPresetModeData_WirelessMicrophoneRecommendedVolumeCannotBeZero = "formExportPresetModeData.wirelessMicrophoneRecommendedVolumeCannotBeZero";
        public const string formExportPresetModeData_SelectAtLeastOneModeFile = "formExportPresetModeData.selectAtLeastOneModeFile";
        public const string formExportPresetModeData_ModeFileNotExist = "formExportPresetModeData.modeFileNotExist";
        public const string formExportPresetModeData_AskForOverwriteFile = "formExportPresetModeData.askForOverwriteFile";
        public const string formExportPresetModeData_ExportPresetModeDataSuccessfully = "formExportPresetModeData.exportPresetModeDataSuccessfully";
        public const string formExportPresetModeData_FailedToExportPresetModeData = "formExportPresetModeData.failedToExportPresetModeData";

        /// <summary>
        /// formCommSettings_Off and formCommSettings_Close are separate from cylelinPresets_Off,
        /// formComm_Close and formRCSettings_Close, even though all five have the same built-in
        /// text. A package has to list each one it translates.
        /// </summary>
        public const string formCommSettings = "formCommSettings";
        public const string formCommSettings_AutoConnection = "formCommSettings.autoConnection";
        public const string formCommSettings_CommMethod = "formCommSettings.commMethod";
        public const string formCommSettings_SelectOneMethodAtLeast = "formCommSettings.selectOneMethodAtLeast";
        public const string formCommSettings_DefaultSerialPort = "formCommSettings.defaultSerialPort";
        public const string formCommSettings_CommRetransmission = "formCommSettings.commRetransmission";
        public const string formCommSettings_SerialPortManualMode = "formCommSettings.serialPortManualMode";
        public const string formCommSettings_On = "formCommSettings.on";
        public const string formCommSettings_Off = "formCommSettings.off";
        public const string formCommSettings_AutoMode = "formCommSettings.autoMode";
        public const string formCommSettings_ManualMode = "formCommSettings.manualMode";
        public const string formCommSettings_IPAddress = "formCommSettings.ipAddress";
        public const string formCommSettings_Port = "formCommSettings.port";
        public const string formCommSettings_RestoreToDefault = "formCommSettings.restoreToDefault";
        public const string formCommSettings_Close = "formCommSettings.close";

        public const string formPreferences = "formPreferences";
        public const string formPreferences_DeviceModelWhenStarts = "formPreferences.deviceModelWhenStarts";
        public const string formPreferences_UseLastConnectedDeviceModel = "formPreferences.useLastConnectedDeviceModel";

        public const string formAbout = "formAbout";

        /// <summary>
        /// Both rta values keep a capital letter after the dot, as in
        /// "rta.FailedToStartCapturingAudio", unlike most keys here. Both built-in texts end in a
        /// {0} slot.
        /// </summary>
        public const string rta_FailedToStartCapturingAudio = "rta.FailedToStartCapturingAudio";
        public const string rta_FailedToStartAudioOut = "rta.FailedToStartAudioOut";

        /// <summary>
        /// The RTA option keys all sit under "formRTAOptions.". The window, average, smooth and
        /// signal choices further down have one key per choice, so a new choice needs a new
        /// constant, a line in InitStringMap and an Item in each package.
        /// </summary>
        public const string formRTAOptions = "formRTAOptions";
        public const string formRTAOptions_Spectrum = "formRTAOptions.spectrum";
        public const string formRTAOptions_TransferFunction = "formRTAOptions.transferFunction";
        public const string formRTAOptions_AudioIO = "formRTAOptions.audioIO";
        public const string formRTAOptions_AudioInDevice = "formRTAOptions.audioInDevice";
        public const string formRTAOptions_SampleRate = "formRTAOptions.sampleRate";
        public const string formRTAOptions_SampleBitDepth = "formRTAOptions.sampleBitDepth";
        public const string formRTAOptions_AudioOutDevice = "formRTAOptions.audioOutDevice";
        public const string formRTAOptions_RTAParams = "formRTAOptions.rtaParams";
        public const string formRTAOptions_FftSize = "formRTAOptions.fftSize";
        public const string formRTAOptions_WindowFunction = "formRTAOptions.windowFunction";
        public const string formRTAOptions_Average = "formRTAOptions.average";
        public const string formRTAOptions_Smooth = "formRTAOptions.smooth";
        public const string formRTAOptions_Scale = "formRTAOptions.scale";
        public const string formRTAOptions_SpectrumGraph = "formRTAOptions.spectrumGraph";
        public const string formRTAOptions_DoubleCh = "formRTAOptions.doubleCh";
        public const string formRTAOptions_LeftCh = "formRTAOptions.leftCh";
        public const string formRTAOptions_RightCh = "formRTAOptions.rightCh";
        public const string formRTAOptions_AmpOffset = "formRTAOptions.ampOffset";
        public const string formRTAOptions_FreqRespGraph = "formRTAOptions.freqRespGraph";
        public const string formRTAOptions_AmpAndPhaseResp = "formRTAOptions.ampAndPhaseResp";
        public const string formRTAOptions_AmpResp = "formRTAOptions.ampResp";
        public const string formRTAOptions_PhaseResp = "formRTAOptions.phaseResp";
        public const string formRTAOptions_SignalLevel = "formRTAOptions.signalLevel";
        public const string formRTAOptions_SignalLeftCh = "formRTAOptions.signalLeftCh";
        public const string formRTAOptions_SignalRightCh = "formRTAOptions.signalRightCh";
        public const string formRTAOptions_Delay = "formRTAOptions.delay";
        public const string formRTAOptions_MeasDelay = "formRTAOptions.measDelay";
        public const string formRTAOptions_MeasDelayResult = "formRTAOptions.measDelayResult";
        public const string formRTAOptions_ApplyMeasResult = "formRTAOptions.applyMeasResult";
        public const string formRTAOptions_DeclineMeasResult = "formRTAOptions.declineMeasResult";
        public const string formRTAOptions_SignalGenerator = "formRTAOptions.signalGenerator";
        public const string formRTAOptions_Signal = "formRTAOptions.signal";
        public const string formRTAOptions_Level = "formRTAOptions.level";
        public const string formRTAOptions_SineFreq = "formRTAOptions.sineFreq";
        public const string formRTAOptions_Sine1Level = "formRTAOptions.sine1Level";
        public const string formRTAOptions_Sine1Freq = "formRTAOptions.sine1Freq";
        public const string formRTAOptions_Sine2Level = "formRTAOptions.sine2Level";
        public const string formRTAOptions_Sine2Freq = "formRTAOptions.sine2Freq";
        public const string formRTAOptions_RefTrace = "formRTAOptions.refTrace";
        public const string formRTAOptions_Capture = "formRTAOptions.capture";
        public const string formRTAOptions_Delete = "formRTAOptions.delete";
        public const string formRTAOptions_HannWindow = "formRTAOptions.hannWindow";
        public const string formRTAOptions_HammingWindow = "formRTAOptions.hammingWindow";
        public const string formRTAOptions_RectangleWindow = "formRTAOptions.rectangleWindow";
        public const string formRTAOptions_GaussianWindow = "formRTAOptions.gaussianWindow";
        public const string formRTAOptions_BlackmanWindow = "formRTAOptions.blackmanWindow";
        public const string formRTAOptions_BlackmanHarrisWindow = "formRTAOptions.blackmanHarrisWindow";
        public const string formRTAOptions_FlatTopWindow = "formRTAOptions.flatTopWindow";
        public const string formRTAOptions_AverageInf = "formRTAOptions.averageInf";
        public const string formRTAOptions_AverageFast = "formRTAOptions.averageFast";
        public const string formRTAOptions_AverageSlow = "formRTAOptions.averageSlow";
        public const string formRTAOptions_SmoothNone = "formRTAOptions.smoothNone";
        public const string formRTAOptions_Smooth3Pt = "formRTAOptions.smooth3Pt";
        public const string formRTAOptions_Smooth5Pt = "formRTAOptions.smooth5Pt";
        public const string formRTAOptions_Smooth7Pt = "formRTAOptions.smooth7Pt";
        public const string formRTAOptions_Smooth9Pt = "formRTAOptions.smooth9Pt";
        public const string formRTAOptions_PinkNoise = "formRTAOptions.pinkNoise";
        public const string formRTAOptions_PinkSweep = "formRTAOptions.pinkSweep";
        public const string formRTAOptions_Sine = "formRTAOptions.sine";
        public const string formRTAOptions_DualSine = "formRTAOptions.dualSine";

        public const string formComm = "formComm";
        public const string formComm_ConnectAndLoadData = "formComm.connectAndLoadData";
        public const string formComm_UploadData = "formComm.uploadData";
        public const string formComm_CallModeData = "formComm.callModeData";
        public const string formComm_DeviceIsNotActivated = "formComm.deviceIsNotActivated";
        public const string formComm_PleaseActivateTheDeviceFirst = "formComm.pleaseActivateTheDeviceFirst";
        public const string formComm_DeviceIsLocked = "formComm.deviceIsLocked";
        /// <summary>
        /// The built-in texts of this key and of formComm_InputAdminPassword each carry one {0}
        /// slot in the middle of the sentence.
        /// </summary>
        public const string formComm_PleaseInputPasswordToUnlockSystem = "formComm.pleaseInputPasswordToUnlockSystem";
        public const string formComm_InputAdminPassword = "formComm.inputAdminPassword";
        public const string formComm_InputPasswordError = "formComm.inputPasswordError";
        public const string formComm_Error = "formComm.error";
        public const string formComm_Password = "formComm.password";
        public const string formComm_Ok = "formComm.ok";
        public const string formComm_Close = "formComm.close";
        public const string formComm_Disconnect = "formComm.disconnect";

        /// <summary>
        /// comm_InitUdpClient, comm_InitTcpClient and comm_SaveXDataToYMode have two slots each,
        /// {0} and {1}. The other comm texts that have a slot, such as comm_OpenPort and
        /// comm_LoadXModuleData, have only {0}.
        /// </summary>
        public const string comm_NoUSBHIDAvailable = "comm.noUSBHIDAvailable";
        public const string comm_NoPortAvailable = "comm.noPortAvailable";
        public const string comm_Successful = "comm.successful";
        public const string comm_Failed = "comm.failed";
        public const string comm_OpenPort = "comm.openPort";
        public const string comm_InitUdpClient = "comm.initUdpClient";
        public const string comm_InitTcpClient = "comm.initTcpClient";
        public const string comm_SendConnectionRequest = "comm.sendConnectionRequest";
        public const string comm_CheckResponseSuccessful = "comm.checkResponseSuccessful";
        public const string comm_CheckResponseFailed = "comm.checkResponseFailed";
        public const string comm_LoadDeviceInfo = "comm.loadDeviceInfo";
        public const string comm_LoadXModuleData = "comm.loadXModuleData";
        public const string comm_FiiOEQModule = "comm.fiiOEQModule";
        public const string comm_CyleLinExtendedModule = "comm.cyleLinExtendedModule";
        public const string comm_MusicModule = "comm.musicModule";
        public const string comm_MicModule = "comm.micModule";
        public const string comm_MusicDeqModule = "comm.musicDeqModule";
        public const string comm_MicDeqModule = "comm.micDeqModule";
        public const string comm_DEffectModule = "comm.dEffectModule";
        public const string comm_EchoModule = "comm.echoModule";
        public const string comm_ReverbModule = "comm.reverbModule";
        public const string comm_MainOutputModule = "comm.mainOutputModule";
        public const string comm_Aux1OutputModule = "comm.aux1OutputModule";
        public const string comm_Aux2OutputModule = "comm.aux2OutputModule";
        public const string comm_SurOutputModule = "comm.surOutputModule";
        public const string comm_LoadSystemXData = "comm.loadSystemXData";
        public const string comm_MusicStartVolume = "comm.musicStartVolume";
        public const string comm_MusicMaxVolume = "comm.musicMaxVolume";
        public const string comm_MicStartVolume = "comm.micStartVolume";
        public const string comm_MicMaxVolume = "comm.micMaxVolume";
        public const string comm_EffectStartVolume = "comm.effectStartVolume";
        public const string comm_EffectMaxVolume = "comm.effectMaxVolume";
        public const string comm_MusicVolume = "comm.musicVolume";
        public const string comm_MicVolume = "comm.micVolume";
        public const string comm_EffectVolume = "comm.effectVolume";
        public const string comm_Timbre = "comm.timbre";
        public const string comm_MusicMute = "comm.musicMute";
        public const string comm_MicMute = "comm.micMute";
        public const string comm_EffectMute = "comm.effectMute";
        public const string comm_MusicInputGain = "comm.musicInputGain";
        public const string comm_MusicInputPort = "comm.musicInputPort";
        public const string comm_SystemPassword = "comm.systemPassword";
        public const string comm_KeyboardLockPassword = "comm.keyboardLockPassword";
        public const string comm_User = "comm.user";
        public const string comm_IsLockKeyboard = "comm.isLockKeyboard";
        public const string comm_IsEnableRomoteControl = "comm.isEnableRomoteControl";
        public const string comm_DeviceModeSave = "comm.deviceModeSave";
        public const string comm_DeviceModeCall = "comm.deviceModeCall";
        public const string comm_DeviceId = "comm.deviceId";
        public const string comm_DeviceModel = "comm.deviceModel";
        public const string comm_PrototypeModel = "comm.prototypeModel";
        public const string comm_FirmwareVersion = "comm.firmwareVersion";
        public const string comm_FirmwareBuildNumbers = "comm.firmwareBuildNumbers";
        public const string comm_IsEnableCustomDeviceInfo = "comm.isEnableCustomDeviceInfo";
        public const string comm_CustomDeviceInfoData = "comm.customDeviceInfoData";
        public const string comm_LoadSystemModeXNameData = "comm.loadSystemModeXNameData";
        public const string comm_LoadSystemData = "comm.loadSystemData";
        public const string comm_UploadXModuleData = "comm.uploadXModuleData";
        public const string comm_UploadSystemXData = "comm.uploadSystemXData";
        public const string comm_FailedToLoadData = "comm.failedToLoadData";
        public const string comm_FailedToUploadData = "comm.failedToUploadData";
        public const string comm_FailedToCallModeData = "comm.failedToCallModeData";
        public const string comm_UpdateDeviceModeIndexData = "comm.updateDeviceModeIndexData";
        public const string comm_UpdateXModeData = "comm.updateXModeData";
        public const string comm_SaveXDataToYMode = "comm.saveXDataToYMode";
        public const string comm_InitializingUI = "comm.initializingUI";
        /// <summary>
        /// The field names here spell "Devcie", but the values spell "Device", so a package must
        /// use "comm.unknownDeviceModelIdentity" and "comm.unsupportedDeviceModelIdentity".
        /// </summary>
        public const string comm_UnknownDevcieModelIdentity = "comm.unknownDeviceModelIdentity";
        public const string comm_UnsupportedDevcieModelIdentity = "comm.unsupportedDeviceModelIdentity";

        /// <summary>
        /// formControlTheOtherParty is both a key in its own right and the prefix of the keys below
        /// it. Its built-in text equals that of formMain_ControlTheOtherParty, just as
        /// formControlledRemotely's equals formMain_ControlledRemotelyByTheOtherParty's, but each
        /// pair is two entries that are translated separately.
        /// </summary>
        public const string formControlTheOtherParty = "formControlTheOtherParty";
        public const string formControlTheOtherParty_RemoteId = "formControlTheOtherParty.remoteId";
        public const string formControlTheOtherParty_RemoteVerificationCode = "formControlTheOtherParty.remoteVerificationCode";
        public const string formControlTheOtherParty_RemoteControlConnect = "formControlTheOtherParty.remoteControlConnect";
        public const string formControlTheOtherParty_RemoteControlConnecting = "formControlTheOtherParty.remoteControlConnecting";
        public const string formControlTheOtherParty_DisconnectRemoteControl = "formControlTheOtherParty.disconnectRemoteControl";
        public const string formControlTheOtherParty_DisconnectingRemoteControl = "formControlTheOtherParty.disconnectingRemoteControl";
        /// <summary>
        /// The built-in text has two slots, {0} and {1}.
        /// </summary>
        public const string formControlTheOtherParty_FailedToConnectToRemoteClient = "formControlTheOtherParty.failedToConnectToRemoteClient";
        public const string formControlTheOtherParty_RemoteControl = "formControlTheOtherParty.remoteControl";
        public const string formControlTheOtherParty_IdCodeError = "formControlTheOtherParty.idCodeError";
        public const string formControlTheOtherParty_VerificationCodeError = "formControlTheOtherParty.verificationCodeError";
        public const string formControlTheOtherParty_EnterNonLocalIdCode = "formControlTheOtherParty.enterNonLocalIdCode";

        public const string formControlledRemotely = "formControlledRemotely";
        public const string formControlledRemotely_LocalId = "formControlledRemotely.localId";
        public const string formControlledRemotely_LocalVerificationCode = "formControlledRemotely.localVerificationCode";
        public const string formControlledRemotely_DisconnectRemoteControl = "formControlledRemotely.disconnectRemoteControl";
        public const string formControlledRemotely_DisconnectingRemoteControl = "formControlledRemotely.disconnectingRemoteControl";
        public const string formControlledRemotely_AllowToBeControlled = "formControlledRemotely.allowToBeControlled";

        public const string formRCSettings = "formRCSettings";
        public const string formRCSettings_ServerIPAddress = "formRCSettings.serverIPAddress";
        public const string formRCSettings_ServerPort = "formRCSettings.serverPort";
        /// <summary>
        /// The values keep the spelling of the names, "formRCSettings.enterCorrentIP" and
        /// "formRCSettings.enterCorrentPort", and a package must match it.
        /// </summary>
        public const string formRCSettings_EnterCorrentIP = "formRCSettings.enterCorrentIP";
        public const string formRCSettings_EnterCorrentPort = "formRCSettings.enterCorrentPort";
        public const string formRCSettings_RestoreToDefault = "formRCSettings.restoreToDefault";
        public const string formRCSettings_Close = "formRCSettings.close";

        /// <summary>
        /// Among the network status texts, only FailedToConnectToTheServer has a slot, {0}; the
        /// rest are fixed.
        /// </summary>
        public const string panelNetworkConnectionStatus_NotConnectedToTheServer = "panelNetworkConnectionStatus.notConnectedToTheServer";
        public const string panelNetworkConnectionStatus_ConnectingToTheServer = "panelNetworkConnectionStatus.connectingToTheServer";
        public const string panelNetworkConnectionStatus_SuccessfullyConnectedToTheServer = "panelNetworkConnectionStatus.successfullyConnectedToTheServer";
        public const string panelNetworkConnectionStatus_FailedToConnectToTheServer = "panelNetworkConnectionStatus.failedToConnectToTheServer";
        public const string panelNetworkConnectionStatus_DisconnectFromTheServer = "panelNetworkConnectionStatus.disconnectFromTheServer";
        public const string panelNetworkConnectionStatus_ConnectionToTheServerIsInterrupted = "panelNetworkConnectionStatus.connectionToTheServerIsInterrupted";
        public const string panelNetworkConnectionStatus_ReconnectToTheServer = "panelNetworkConnectionStatus.reconnectToTheServer";

        public const string remoteControl_ConnectResponse_Unknown = "remoteControl.connectResponse.unknown";
        public const string remoteControl_ConnectResponse_TargetNotOnline = "remoteControl.connectResponse.targetNotOnline";
        public const string remoteControl_ConnectResponse_VerificationCodeError = "remoteControl.connectResponse.verificationCodeError";
        public const string remoteControl_ConnectResponse_NotAllowedToBeControlled = "remoteControl.connectResponse.notAllowedToBeControlled";
        public const string remoteControl_ConnectResponse_RemoteClientBusy = "remoteControl.connectResponse.remoteClientBusy";
        public const string remoteControl_RemoteClientDisconnect = "remoteControl.remoteClientDisconnect";
        /// <summary>
        /// This key and panelNetworkConnectionStatus_ConnectionToTheServerIsInterrupted start with
        /// the same built-in text, but they remain two keys.
        /// </summary>
        public const string remoteControl_ConnectionIsInterrupted = "remoteControl.connectionIsInterrupted";

        /// <summary>
        /// formEasyMode_FileDataError and panelSystem_DataBackupMgt_FileDataError are distinct keys
        /// with close but different built-in texts; the latter ends in an exclamation mark.
        /// </summary>
        public const string formEasyMode_ImportFromFile = "formEasyMode.importFromFile";
        public const string formEasyMode_Skip = "formEasyMode.skip";
        public const string formEasyMode_ImportData = "formEasyMode.importData";
        public const string formEasyMode_Back = "formEasyMode.back";
        public const string formEasyMode_Save = "formEasyMode.save";
        public const string formEasyMode_FileDataError = "formEasyMode.fileDataError";

        public const string formViewImportAudioSystem = "formViewImportAudioSystem";
        public const string formViewImportAudioSystem_DataAdaptedToAudioSystem = "formViewImportAudioSystem.dataAdaptedToAudioSystem";
        public const string formViewImportAudioSystem_AudioSystem = "formViewImportAudioSystem.audioSystem";
        public const string formViewImportAudioSystem_Modes = "formViewImportAudioSystem.modes";
        public const string formViewImportAudioSystem_AskForImportMode = "formViewImportAudioSystem.askForImportMode";

        /// <summary>
        /// easyModeControlPanel_StartVolume and _LimitVolume are separate from the panelSystem
        /// volume-management keys for start and maximum volume.
        /// </summary>
        public const string easyModeControlPanel_SystemStatus = "easyModeControlPanel.systemStatus";
        public const string easyModeControlPanel_CurrentVolume = "easyModeControlPanel.currentVolume";
        public const string easyModeControlPanel_StartVolume = "easyModeControlPanel.startVolume";
        public const string easyModeControlPanel_LimitVolume = "easyModeControlPanel.limitVolume";
        public const string easyModeControlPanel_Mute = "easyModeControlPanel.mute";
        public const string easyModeControlPanel_Preset = "easyModeControlPanel.preset";
        public const string easyModeControlPanel_Other = "easyModeControlPanel.other";
        /// <summary>
        /// The value ends in a lower-case "modex", "easyModeControlPanel.modex", even though the
        /// field name ends in ModeX. Its built-in text carries one {0} slot.
        /// </summary>
        public const string easyModeControlPanel_ModeX = "easyModeControlPanel.modex";
        public const string easyModeControlPanel_Empty = "easyModeControlPanel.empty";

        /// <summary>
        /// Runs InitStringMap and then InitLangCode. InitLangCode always ends in UpdateStringMap,
        /// which clears the map and runs InitStringMap again before the package overlay. The first
        /// fill is therefore replaced, and after construction the map holds the built-ins overlaid
        /// by the package for the culture's code. Nothing is sent on langEventBus during
        /// construction, so listeners added afterwards receive no event for the starting language.
        /// </summary>
        public Localization()
        {
            InitStringMap();
            InitLangCode();
        }

        /// <summary>
        /// Writes every built-in text through the dictionary's set indexer, which adds a missing
        /// key and overwrites one that is present, without throwing. It never removes anything. On
        /// a map that already holds package texts, it restores the built-in keys but leaves any key
        /// that only the package supplied, which is why UpdateStringMap clears the map first. A
        /// constant with no line here reads as an empty string unless the loaded package supplies
        /// it.
        /// </summary>
        private void InitStringMap()
        {
            // The writes follow the order of the constant groups above. Order does not matter for
            // lookups; its only effect is that a later write to the same key replaces an earlier
            // one.
            stringMap[formEasyMode] = "易调模式";
            stringMap[formProMode] = "专业模式";
            stringMap[formMain_RemoteControl] = "远程控制";
            stringMap[formMain_ControlTheOtherParty] = "远程控制对方";
            stringMap[formMain_ControlledRemotelyByTheOtherParty] = "请求对方远程控制本机";
            stringMap[formMain_VideoTutorial] = "视频教学";
            stringMap[formMain_OpenVideoTutorial] = "打开在线视频教程";
            stringMap[formMain_ShowTutorialQRCode] = "显示教程二维码";
            stringMap[formMain_ScanQRCode] = "扫一扫打开在线视频教程";

            stringMap[ok] = "确定";
            stringMap[cancel] = "取消";

            stringMap[buttonConnection_Connect] = "联机";
            stringMap[buttonConnection_Disconnect] = "断开";

            stringMap[systemIsBusyAndTryAgain] = "系统忙碌中,请稍后重试！";
            stringMap[commInterrupted] = "通讯中断！";

            stringMap[musicVol] = "音乐";
            stringMap[micVol] = "话筒";
            stringMap[effectVol] = "效果";
            stringMap[timbre] = "音色";

            stringMap[cylelinPresets] = "预设";
            stringMap[cylelinPresets_Jazz] = "爵士";
            stringMap[cylelinPresets_Rock] = "摇滚";
            stringMap[cylelinPresets_RAndB] = "R&B";
            stringMap[cylelinPresets_Hiphop] = "hip-hop";
            stringMap[cylelinPresets_Pop] = "流行";
            stringMap[cylelinPresets_Dance] = "舞曲";
            stringMap[cylelinPresets_Classical] = "古典";
            stringMap[cylelinPresets_CustomX] = "自定义{0}";
            stringMap[cylelinPresets_Off] = "关闭";

            stringMap[cylelinNoDeviceFound] = "未发现设备";
            stringMap[cylelinDataBeenChanged] = "数据未保存，是否退出？";

            stringMap[cylelinEQSelect] = "选择 EQ";
            stringMap[cylelinEQImport] = "导入 EQ";
            stringMap[cylelinEQExport] = "导出 EQ";
            stringMap[cylelinEQSave] = "保存 EQ";

            // formProMode was already given this same text at the top of the method. This second
            // write overwrites it with an identical value and adds no entry.
            stringMap[formProMode] = "专业模式";
            stringMap[formProMode_Music] = "音乐";
            stringMap[formProMode_MusicDeq] = "音乐Deq";
            stringMap[formProMode_Mic] = "麦克风";
            stringMap[formProMode_MicDeq] = "麦克风Deq";
            stringMap[formProMode_Effect] = "效果";
            stringMap[formProMode_MainOutput] = "主输出";
            stringMap[formProMode_Aux1Output] = "辅助输出1";
            stringMap[formProMode_Aux2Output] = "辅助输出2";
            stringMap[formProMode_SurOutput] = "后置输出";
            stringMap[formProMode_System] = "系统";
            stringMap[formProMode_Monitor] = "监视";
            stringMap[formProMode_DeviceModels] = "设备型号";
            stringMap[formProMode_RTAOptions] = "RTA 选项";
            stringMap[formProMode_CommSettings] = "通讯设置";
            stringMap[formProMode_Preferences] = "首选项";
            stringMap[formProMode_Language] = "语言/Language";
            stringMap[formProMode_Help] = "帮助";
            stringMap[formProMode_ViewHelp] = "查看帮助";
            stringMap[formProMode_OpenLogFileLocation] = "打开日志文件目录";
            stringMap[formProMode_About] = "关于";

            stringMap[eqGroupPanel_XBandEq] = "{0} 段EQ";
            stringMap[eqGroupPanel_XBandEchoEq] = "{0} 段回声EQ";

            stringMap[eq_Type] = "类型";
            stringMap[eq_Gain] = "增益";
            stringMap[eq_Freq] = "频率";
            stringMap[eq_Q] = "Q值";

            stringMap[deq_CM] = "模式";
            stringMap[deq_AmpSen] = "功放灵敏度";
            stringMap[deq_Threshold] = "启动电平";
            stringMap[deq_Attack] = "启动时间";
            stringMap[deq_Release] = "恢复时间";
            stringMap[deq_Ratio] = "动态比例";
            stringMap[deq_DM] = "动态模式";

            stringMap[fastMode] = "快速";
            stringMap[mediumMode] = "中速";
            stringMap[slowMode] = "慢速";

            stringMap[cylelin_Volume] = "音量";

            stringMap[drcdrePanel_Threshold] = "DRCDRE启动电平";
            stringMap[drcdrePanel_Attack] = "DRCDRE启动时间";
            stringMap[drcdrePanel_Release] = "DRCDRE恢复时间";
            stringMap[drcdrePanel_Ratio] = "DRCDRE比例";
            stringMap[drcdrePanel_Depth] = "DRCDRE深度";

            stringMap[compressorPanel_Threshold] = "压缩启动电平";
            stringMap[compressorPanel_Attack] = "压缩启动时间";
            stringMap[compressorPanel_Release] = "压缩恢复时间";
            stringMap[compressorPanel_Ratio] = "压缩比例";

            stringMap[limiterPanel] = "限幅器";
            stringMap[limiterPanel_Threshold] = "启动电平";
            stringMap[limiterPanel_Attack] = "启动时间";
            stringMap[limiterPanel_Release] = "恢复时间";
            stringMap[limiterPanel_ClipThreshold] = "削波启动电平";
            stringMap[limiterPanel_ClipRelease] = "削波恢复时间";
            stringMap[limiterPanel_Ratio] = "压限比例";
            stringMap[limiterPanel_Mode] = "压限模式";
            stringMap[mixerPanel_MusicLevel] = "音乐电平";
            stringMap[mixerPanel_MicLevel] = "麦克风电平";
            stringMap[mixerPanel_EchoLevel] = "回声电平";
            stringMap[mixerPanel_ReverbLevel] = "混响电平";

            stringMap[eqReset] = "EQ重置";
            stringMap[autoMode] = "自动";
            stringMap[manualMode] = "手动";
            stringMap[singMode] = "唱歌";
            stringMap[discoMode] = "热舞";
            stringMap[eqReset_Tips] = "确认重置您的均衡器？";

            stringMap[deqReset] = "DEQ重置";
            stringMap[deqReset_Tips] = "此操作将重置DEQ参数，是否继续？";

            stringMap[panelMusic_MusicInput] = "音乐输入";
            stringMap[panelMusic_MusicInputPort] = "音乐输入端口";
            stringMap[panelMusic_MusicInputGain] = "音乐输入增益";
            stringMap[panelMusic_MusicInputPort3Gain] = "端口 3 输入增益";
            stringMap[panelMusic_Port] = "端口";
            stringMap[panelMusic_FiberPort] = "光纤端口为自动识别";
            stringMap[panelMusic_MusicHpf] = "音乐高通";
            stringMap[panelMic_MicInput] = "麦克风输入";
            stringMap[panelMic_MicInput_AB_MIXED] = "A+B 混合";
            stringMap[panelMic_MicInput_SINGLE_A] = "单端 A";
            stringMap[panelMic_MicInput_SINGLE_B] = "单端 B";
            stringMap[panelMic_MicFBE] = "麦克风移频";
            stringMap[panelMic_MicNoiseGate] = "噪声门";
            stringMap[panelMic_MicHpf] = "麦克风高通";
            stringMap[panelMic_MicLpf] = "麦克风低通";
            stringMap[panelMic_MicLpfType] = "低通类型";

            stringMap[panelEffect_Echo_EchoLevel] = "回声效果电平";
            stringMap[panelEffect_Echo_EchoDirectLevel] = "回声直达电平";
            stringMap[panelEffect_Echo_Hpf] = "回声高通";
            stringMap[panelEffect_Echo_HpfType] = "回声高通斜率";
            stringMap[panelEffect_Echo_Lpf] = "回声低通";
            stringMap[panelEffect_Echo_LpfQ] = "回声低通斜率";
            stringMap[panelEffect_Echo_LpfType] = "回声低通斜率";
            stringMap[panelEffect_Echo_PreDelay] = "回声预延时";
            stringMap[panelEffect_Echo_Delay] = "回声延时";
            stringMap[panelEffect_Echo_Repeat] = "回声重复比例";
            stringMap[panelEffect_Echo_RChPreDelay] = "回声右通道预延时";
            stringMap[panelEffect_Echo_RChDelay] = "回声右通道延时";
            
            stringMap[panelEffect_Reverb_ReverbLevel] = "Mic混响效果电平";
            stringMap[panelEffect_Reverb_ReverbDirectLevel] = "Mic混响直达电平";
            stringMap[panelEffect_Reverb_Hpf] = "混响高通";
            stringMap[panelEffect_Reverb_HpfType] = "混响高通斜率";
            stringMap[panelEffect_Reverb_Lpf] = "混响低通";
            stringMap[panelEffect_Reverb_LpfType] = "混响低通斜率";
            stringMap[panelEffect_Reverb_MicHpf] = "混响麦克风高通";
            stringMap[panelEffect_Reverb_MicLpf] = "混响麦克风低通";
            stringMap[panelEffect_Reverb_MusicHpf] = "混响音乐高通";
            stringMap[panelEffect_Reverb_MusicLpf] = "混响音乐低通";
            stringMap[panelEffect_Reverb_PreDelay] = "混响预延时";
            stringMap[panelEffect_Reverb_Delay] = "混响延时";
            stringMap[panelEffect_Reverb_BassDamp] = "混响低音衰减";
            stringMap[panelEffect_Reverb_TrebleDamp] = "混响高音衰减";
            stringMap[panelEffect_Reverb_MusicReverbLevel] = "音乐至混响";

            stringMap[panelEffect_DEffect_Threshold] = "启动电平";
            stringMap[panelEffect_DEffect_Gain] = "动态增益";

            stringMap[panelOutput_HpfFreq] = "高通";
            stringMap[panelOutput_HpfQ] = "高通增益";
            stringMap[panelOutput_HpfMode] = "高通滤波器模式";
            stringMap[panelOutput_LpfFreq] = "低通";
            stringMap[panelOutput_LpfQ] = "低通Q值";
            stringMap[panelOutput_LpfMode] = "低通滤波器模式";
            stringMap[panelOutput_LeftChDelay] = "左通道延时";
            stringMap[panelOutput_RightChDelay] = "右通道延时";
            stringMap[panelOutput_LeftChMute] = "左通道静音";
            stringMap[panelOutput_RightChMute] = "右通道静音";
            stringMap[panelOutput_LeftChPhase] = "左通道反相";
            stringMap[panelOutput_RightChPhase] = "右通道反相";

            stringMap[panelOutput_Delay] = "延时";
            stringMap[panelOutput_Mute] = "静音";
            stringMap[panelOutput_Phase] = "反相";
            stringMap[panelOutput_Linkage] = "联调";
            stringMap[panelOutput_LeftCh] = "左";
            stringMap[panelOutput_RightCh] = "右";

            stringMap[panelSystem_VolMgt] = "音量管理";
            stringMap[panelSystem_VolMgt_MusicStartVolume] = "音乐起始音量";
            stringMap[panelSystem_VolMgt_MusicMaxVolume] = "音乐最大音量";
            stringMap[panelSystem_VolMgt_MicStartVolume] = "话筒起始音量";
            stringMap[panelSystem_VolMgt_MicMaxVolume] = "话筒最大音量";
            stringMap[panelSystem_VolMgt_EffectStartVolume] = "效果起始音量";
            stringMap[panelSystem_VolMgt_EffectMaxVolume] = "效果最大音量";
            stringMap[panelSystem_VolMgt_QuickSettings] = "快捷设置";
            stringMap[panelSystem_AutoLockKeyboard] = "自动键盘锁";
            stringMap[panelSystem_Enabled] = "开启";
            stringMap[panelSystem_Disabled] = "禁用";
            stringMap[panelSystem_SystemUser] = "系统用户设置";
            stringMap[panelSystem_SystemPassword] = "系统权限密码";
            stringMap[panelSystem_OK] = "确定";
            stringMap[panelSystem_NormalUser] = "用户";
            stringMap[panelSystem_Admin] = "管理员";
            stringMap[panelSystem_Passowrd_ChangeKeyboardLockPassowrd] = "修改键盘锁密码";
            stringMap[panelSystem_Passowrd_ChangeSystemUserPassowrd] = "修改系统密码";
            stringMap[panelSystem_Passowrd_OldPassowrd] = "旧密码";
            stringMap[panelSystem_Passowrd_NewPassowrd] = "新密码";
            stringMap[panelSystem_Passowrd_ConfirmPassowrd] = "确认新密码";
            stringMap[panelSystem_Passowrd_InputError] = "输入有误";
            stringMap[panelSystem_Passowrd_InvalidInput] = "无效输入 ！";
            stringMap[panelSystem_Passowrd_AskForChangeKeyboardPassword] = "是否修改键盘锁密码 ？";
            stringMap[panelSystem_Passowrd_AskForChangeSystemPassword] = "是否修改管理员密码 ？";

            stringMap[panelSystem_DataBackupMgt] = "数据备份管理";
            stringMap[panelSystem_DataBackupMgt_Number] = "序号";
            stringMap[panelSystem_DataBackupMgt_DataName] = "数据名称";
            stringMap[panelSystem_DataBackupMgt_BackupFileName] = "备份文件名";
            stringMap[panelSystem_DataBackupMgt_Save] = "保存数据到本地文件";
            stringMap[panelSystem_DataBackupMgt_Load] = "从本地文件加载数据";
            stringMap[panelSystem_DataBackupMgt_LoadData] = "加载数据";
            stringMap[panelSystem_DataBackupMgt_OpenFileLocation] = "打开所在目录";
            stringMap[panelSystem_DataBackupMgt_Delete] = "删除";
            stringMap[panelSystem_DataBackupMgt_FactoryMode] = "出厂模式";
            stringMap[panelSystem_DataBackupMgt_CustomerData] = "用户数据";
            stringMap[panelSystem_DataBackupMgt_AskForSaveAndOverwriteFile] = "模式文件 {0} 已经存在，是否覆盖现有文件 ？";
            stringMap[panelSystem_DataBackupMgt_FailedToLoadDataAndFileNotExist] = "加载数据失败，文件不存在！";
            stringMap[panelSystem_DataBackupMgt_AskForLoadAndOverwriteData] = "加载 {0} 数据将会覆盖当前数据，是否继续 ？";
            stringMap[panelSystem_DataBackupMgt_AskForContinueLoadingData] = "系统未联机，是否继续加载 {0} 数据 ？";
            stringMap[panelSystem_DataBackupMgt_FailedToLoadDataAndFileDataError] = "加载数据失败，文件数据错误！";
            stringMap[panelSystem_DataBackupMgt_FileNotExist] = "文件 {0} 不存在，可能已经被移除，是否从列表中删除 ？";
            stringMap[panelSystem_DataBackupMgt_AskForDeleteBackupFile] = "确实要删除模式备份文件 {0} ？";
            stringMap[panelSystem_DataBackupMgt_FileTypeError] = "文件类型错误 ！";
            stringMap[panelSystem_DataBackupMgt_FileDataError] = "文件数据错误 ！";
            stringMap[panelSystem_DataBackupMgt_FailedToCopyFile] = "拷贝文件失败：({0}) ！";
            stringMap[panelSystem_DataBackupMgt_DataIsEncryptedAndCannotBeExported] = "数据已经加密，无法导出！";
            stringMap[panelSystem_DataBackupMgt_FailedToSaveFile] = "保存文件失败：({0}) ！";

            stringMap[panelSystem_DeviceModeMgt] = "设备模式管理";
            stringMap[panelSystem_DeviceModeMgt_DeviceMode] = "设备模式";
            stringMap[panelSystem_DeviceModeMgt_CurrDeviceMode] = "当前模式：";
            stringMap[panelSystem_DeviceModeMgt_ModeName] = "模式名称";
            stringMap[panelSystem_DeviceModeMgt_SaveMode] = "保存设备模式";
            stringMap[panelSystem_DeviceModeMgt_CallMode] = "调用设备模式";
            stringMap[panelSystem_DeviceModeMgt_AskForCallModeData] = "是否调用模式{0}: {1} ?";
            stringMap[panelSystem_DeviceModeMgt_CannotSave] = "当前用户无法执行保存操作！";
            stringMap[panelSystem_DeviceModeMgt_AskForSaveModeData] = "是否保存 模式{0}: {1} ?";
            stringMap[panelSystem_DeviceModeMgt_AskForEncrpyData] = "建议先备份数据，此加密操作不可撤销，是否继续 ?";
            stringMap[panelSystem_DeviceModeMgt_EncrpyCurrModeData] = "加密当前模式数据";
            stringMap[panelSystem_InfraredRemoteControl] = "红外遥控管理";

            stringMap[panelSystem_DeviceInfo] = "设备信息";
            stringMap[panelSystem_DeviceID] = "设备ID：";
            stringMap[panelSystem_DevicePrototype] = "原型：";
            stringMap[panelSystem_DeviceFirmwareVersion] = "固件版本：";
            stringMap[panelSystem_DeviceFirmwareBuildNumber] = "构建号：";

            stringMap[popMenu_ThresholdUnit] = "启动电平单位：{0}";
            stringMap[popMenu_MixerLevelUnit] = "混音电平单位：{0}";
            stringMap[popMenu_ChannelDelayUnit] = "输出延时单位：{0}";

            stringMap[formModeQuickOperation] = "模式快捷操作";

            stringMap[panelSystemSelection] = "系统选择";
            stringMap[panelSystemSelection_Loudspeaker] = "音箱";
            stringMap[panelSystemSelection_PowerAmplifier] = "功放";
            stringMap[panelSystemSelection_Microphone] = "麦克风";
            stringMap[panelSystemSelection_Brand] = "品牌";
            stringMap[panelSystemSelection_Model] = "型号";
            stringMap[panelSystemSelection_Power] = "功率";
            stringMap[panelSystemSelection_Size] = "尺寸";
            stringMap[panelSystemSelection_Impedance] = "阻抗";
            stringMap[panelSystemSelection_Sensitivity] = "灵敏度";
            stringMap[panelSystemSelection_Wired] = "有线";
            stringMap[panelSystemSelection_Wireless] = "无线";
            stringMap[panelSystemSelection_RecommendedVolume] = "建议音量";
            stringMap[panelSystemSelection_Clear] = "清除";
            stringMap[panelSystemSelection_All] = "全部";
            stringMap[panelSystemSelection_BuildIn] = "内置";
            stringMap[panelSystemSelection_Customer] = "外部";
            stringMap[panelSystemSelection_SelectedItem] = "选中项";
            stringMap[panelSystemSelection_TheExactMatchCouldNotBeFound] = "找不到完全匹配项";

            stringMap[formExportPresetModeData] = "导出预设模式数据";
            stringMap[formExportPresetModeData_ModeFileName] = "模式文件名";
            stringMap[formExportPresetModeData_ModeName] = "模式名";
            stringMap[formExportPresetModeData_Export] = "导出";
            stringMap[formExportPresetModeData_OpenFileLocation] = "打开所在目录";
            stringMap[formExportPresetModeData_CannotBeEmpty] = "不能为空！";
            stringMap[formExportPresetModeData_LoudspeakerBrand] = "音箱品牌";
            stringMap[formExportPresetModeData_LoudspeakerModel] = "音箱型号";
            stringMap[formExportPresetModeData_PowerAmplifierBrand] = "功放品牌";
            stringMap[formExportPresetModeData_PowerAmplifierModel] = "功放型号";
            stringMap[formExportPresetModeData_PowerAmplifierSensitivity] = "功放灵敏度";
            stringMap[formExportPresetModeData_PowerAmplifierSensitivityInputError] = "功放灵敏度输入有误！";
            stringMap[formExportPresetModeData_MicrophoneBrand] = "麦克风品牌";
            stringMap[formExportPresetModeData_MicrophoneModel] = "麦克风型号";
            stringMap[formExportPresetModeData_WirelessMicrophoneRecommendedVolumeCannotBeZero] = "无线麦克风建议音量不能为0！";
            stringMap[formExportPresetModeData_SelectAtLeastOneModeFile] = "需要至少选择一个模式文件和模式名！";
            stringMap[formExportPresetModeData_ModeFileNotExist] = "模式文件 {0} 不存在！";
            stringMap[formExportPresetModeData_AskForOverwriteFile] = "此模式文件已经存在，是否覆盖现有文件？";
            stringMap[formExportPresetModeData_ExportPresetModeDataSuccessfully] = "导出预设模式文件 {0} 成功";
            stringMap[formExportPresetModeData_FailedToExportPresetModeData] = "导出预设模式文件 {0} 失败！";

            stringMap[formCommSettings] = "通讯设置";
            stringMap[formCommSettings_AutoConnection] = "启动后自动联机";
            stringMap[formCommSettings_CommMethod] = "通讯方式";
            stringMap[formCommSettings_SelectOneMethodAtLeast] = "请至少选择一种通讯方式！";
            stringMap[formCommSettings_CommRetransmission] = "通讯重传次数";
            stringMap[formCommSettings_DefaultSerialPort] = "RS232通讯默认端口号";
            stringMap[formCommSettings_SerialPortManualMode] = "RS232端口手动模式";
            stringMap[formCommSettings_On] = "打开";
            stringMap[formCommSettings_Off] = "关闭";
            stringMap[formCommSettings_AutoMode] = "自动";
            stringMap[formCommSettings_ManualMode] = "手动";
            stringMap[formCommSettings_IPAddress] = "IP地址";
            stringMap[formCommSettings_Port] = "端口";
            stringMap[formCommSettings_RestoreToDefault] = "恢复默认";
            stringMap[formCommSettings_Close] = "关闭";

            stringMap[formPreferences] = "首选项";
            stringMap[formPreferences_DeviceModelWhenStarts] = "启动时设备型号";
            stringMap[formPreferences_UseLastConnectedDeviceModel] = "最后一次联机设备型号";

            stringMap[formAbout] = "关于";

            stringMap[rta_FailedToStartCapturingAudio] = "启动捕捉音频数据失败:{0}";
            stringMap[rta_FailedToStartAudioOut] = "启动音频输出失败:{0}";

            stringMap[formRTAOptions] = "RTA 选项";
            stringMap[formRTAOptions_Spectrum] = "频谱";
            stringMap[formRTAOptions_TransferFunction] = "传递函数";
            stringMap[formRTAOptions_AudioIO] = "音频输入输出";
            stringMap[formRTAOptions_AudioInDevice] = "音频输入设备";
            stringMap[formRTAOptions_SampleRate] = "采样频率";
            stringMap[formRTAOptions_SampleBitDepth] = "采样位深度";
            stringMap[formRTAOptions_AudioOutDevice] = "音频输出设备";
            stringMap[formRTAOptions_RTAParams] = "RTA参数";
            stringMap[formRTAOptions_FftSize] = "FFT 长度";
            stringMap[formRTAOptions_WindowFunction] = "窗函数";
            stringMap[formRTAOptions_Average] = "均值处理";
            stringMap[formRTAOptions_Smooth] = "平滑处理";
            stringMap[formRTAOptions_Scale] = "刻度";
            stringMap[formRTAOptions_SpectrumGraph] = "频谱图";
            stringMap[formRTAOptions_DoubleCh] = "左右声道";
            stringMap[formRTAOptions_LeftCh] = "左声道";
            stringMap[formRTAOptions_RightCh] = "右声道";
            stringMap[formRTAOptions_AmpOffset] = "幅度偏移";
            stringMap[formRTAOptions_FreqRespGraph] = "频率响应曲线";
            stringMap[formRTAOptions_AmpAndPhaseResp] = "幅频和相频响应";
            stringMap[formRTAOptions_AmpResp] = "幅频响应";
            stringMap[formRTAOptions_PhaseResp] = "相频响应";
            stringMap[formRTAOptions_SignalLevel] = "信号电平";
            stringMap[formRTAOptions_SignalLeftCh] = "左声道（测量信号）";
            stringMap[formRTAOptions_SignalRightCh] = "右声道（参考信号）";
            stringMap[formRTAOptions_Delay] = "延时";
            stringMap[formRTAOptions_MeasDelay] = "测量延时";
            stringMap[formRTAOptions_MeasDelayResult] = "测量结果";
            stringMap[formRTAOptions_ApplyMeasResult] = "应用";
            stringMap[formRTAOptions_DeclineMeasResult] = "拒绝";
            stringMap[formRTAOptions_SignalGenerator] = "信号发生器";
            stringMap[formRTAOptions_Signal] = "信号";
            stringMap[formRTAOptions_Level] = "电平";
            stringMap[formRTAOptions_SineFreq] = "频率";
            stringMap[formRTAOptions_Sine1Level] = "电平1";
            stringMap[formRTAOptions_Sine1Freq] = "频率1";
            stringMap[formRTAOptions_Sine2Level] = "电平2";
            stringMap[formRTAOptions_Sine2Freq] = "频率2";
            stringMap[formRTAOptions_RefTrace] = "参考曲线";
            stringMap[formRTAOptions_Capture] = "捕捉";
            stringMap[formRTAOptions_Delete] = "删除";
            stringMap[formRTAOptions_HannWindow] = "汉宁窗";
            stringMap[formRTAOptions_HammingWindow] = "海明窗";
            stringMap[formRTAOptions_RectangleWindow] = "矩形窗";
            stringMap[formRTAOptions_GaussianWindow] = "高斯窗";
            stringMap[formRTAOptions_BlackmanWindow] = "布莱克曼窗";
            stringMap[formRTAOptions_BlackmanHarrisWindow] = "布莱克曼-哈里斯窗";
            stringMap[formRTAOptions_FlatTopWindow] = "平顶窗";
            stringMap[formRTAOptions_AverageInf] = "无限";
            stringMap[formRTAOptions_AverageFast] = "快速";
            stringMap[formRTAOptions_AverageSlow] = "慢速";
            stringMap[formRTAOptions_SmoothNone] = "无";
            stringMap[formRTAOptions_Smooth3Pt] = "3点";
            stringMap[formRTAOptions_Smooth5Pt] = "5点";
            stringMap[formRTAOptions_Smooth7Pt] = "7点";
            stringMap[formRTAOptions_Smooth9Pt] = "9点";
            stringMap[formRTAOptions_PinkNoise] = "粉噪声";
            stringMap[formRTAOptions_PinkSweep] = "粉扫频";
            stringMap[formRTAOptions_Sine] = "正弦";
            stringMap[formRTAOptions_DualSine] = "双正弦";

            stringMap[formComm_ConnectAndLoadData] = "联机加载数据";
            stringMap[formComm_UploadData] = "上传数据";
            stringMap[formComm_CallModeData] = "调用设备模式";
            stringMap[formComm_DeviceIsNotActivated] = "设备未激活";
            stringMap[formComm_PleaseActivateTheDeviceFirst] = "设备未激活，请先激活后再使用！";
            stringMap[formComm_DeviceIsLocked] = "设备已被锁";
            stringMap[formComm_PleaseInputPasswordToUnlockSystem] = "设备已被锁，请输入{0}位密码解锁";
            stringMap[formComm_InputAdminPassword] = "请输入{0}位管理员密码解锁";
            stringMap[formComm_InputPasswordError] = "输入的密码错误,请重试！";
            stringMap[formComm_Error] = "错误";
            stringMap[formComm_Password] = "密码";
            stringMap[formComm_Ok] = "确定";
            stringMap[formComm_Close] = "关闭";
            stringMap[formComm_Disconnect] = "断开连接";

            stringMap[comm_NoUSBHIDAvailable] = "系统没有检测到已连接的 USB-HID 设备！";
            stringMap[comm_NoPortAvailable] = "系统没有检测到可用 COM 端口！";
            stringMap[comm_Successful] = "成功";
            stringMap[comm_Failed] = "失败！";
            stringMap[comm_OpenPort] = "打开 {0} ...";
            stringMap[comm_InitUdpClient] = "初始化UDP，（目的IP:{0}, Port:{1}）";
            stringMap[comm_InitTcpClient] = "初始化TCP，（目的IP:{0}, Port:{1}）";
            stringMap[comm_SendConnectionRequest] = "发送联机握手请求...";
            stringMap[comm_CheckResponseSuccessful] = "检测响应成功.";
            stringMap[comm_CheckResponseFailed] = "检测响应失败！";
            stringMap[comm_LoadDeviceInfo] = "加载设备信息...";
            stringMap[comm_LoadXModuleData] = "加载 {0} 模块数据...";
            stringMap[comm_FiiOEQModule] = "EQ";
            stringMap[comm_CyleLinExtendedModule] = "扩展功能";
            stringMap[comm_MusicModule] = "音乐";
            stringMap[comm_MicModule] = "麦克风";
            stringMap[comm_MusicDeqModule] = "音乐DEQ";
            stringMap[comm_MicDeqModule] = "麦克风DEQ";
            stringMap[comm_DEffectModule] = "动态效果";
            stringMap[comm_EchoModule] = "回声";
            stringMap[comm_ReverbModule] = "混响";
            stringMap[comm_MainOutputModule] = "主输出";
            stringMap[comm_Aux1OutputModule] = "辅助输出1";
            stringMap[comm_Aux2OutputModule] = "辅助输出2";
            stringMap[comm_SurOutputModule] = "后置输出";
            stringMap[comm_LoadSystemXData] = "加载系统 {0} 数据...";
            stringMap[comm_MusicStartVolume] = "音乐起始音量";
            stringMap[comm_MusicMaxVolume] = "音乐最大音量";
            stringMap[comm_MicStartVolume] = "麦克风起始音量";
            stringMap[comm_MicMaxVolume] = "麦克风最大音量";
            stringMap[comm_EffectStartVolume] = "效果起始音量";
            stringMap[comm_EffectMaxVolume] = "效果最大音量";
            stringMap[comm_MusicVolume] = "音乐音量";
            stringMap[comm_MicVolume] = "麦克风音量";
            stringMap[comm_EffectVolume] = "效果音量";
            stringMap[comm_Timbre] = "音色";
            stringMap[comm_MusicMute] = "音乐静音";
            stringMap[comm_MicMute] = "麦克风静音";
            stringMap[comm_EffectMute] = "效果静音";
            stringMap[comm_MusicInputGain] = "音乐输入增益";
            stringMap[comm_MusicInputPort] = "音乐输入端口";
            stringMap[comm_SystemPassword] = "系统密码";
            stringMap[comm_KeyboardLockPassword] = "键盘锁密码";
            stringMap[comm_User] = "系统权限控制位";
            stringMap[comm_IsLockKeyboard] = "自动键盘锁控制位";
            stringMap[comm_IsEnableRomoteControl] = "遥控使能控制位";
            stringMap[comm_DeviceModeSave] = "设备模式（存储）";
            stringMap[comm_DeviceModeCall] = "设备模式（调用）";
            stringMap[comm_DeviceId] = "设备Id";
            stringMap[comm_DeviceModel] = "设备型号标识";
            stringMap[comm_PrototypeModel] = "设备原型";
            stringMap[comm_FirmwareVersion] = "固件版本";
            stringMap[comm_FirmwareBuildNumbers] = "固件构建号";
            stringMap[comm_IsEnableCustomDeviceInfo] = "设备信息使能";
            stringMap[comm_CustomDeviceInfoData] = "设备信息";
            stringMap[comm_LoadSystemModeXNameData] = "加载系统模式 {0} 名称数据...";
            stringMap[comm_LoadSystemData] = "加载系统数据...";
            stringMap[comm_UploadXModuleData] = "上传 {0} 模块数据...";
            stringMap[comm_UploadSystemXData] = "上传系统 {0} 数据...";
            stringMap[comm_FailedToLoadData] = "联机失败！";
            stringMap[comm_FailedToUploadData] = "上传数据失败！";
            stringMap[comm_FailedToCallModeData] = "调用设备模式失败！";
            stringMap[comm_UpdateDeviceModeIndexData] = "更新设备模式（调用）索引数据...";
            stringMap[comm_UpdateXModeData] = "上传 {0} 模式数据...";
            stringMap[comm_SaveXDataToYMode] = "保存 {0} 模式数据至第{1}个模式...";
            stringMap[comm_InitializingUI] = "界面初始化中...";
            stringMap[comm_UnknownDevcieModelIdentity] = "未知的设备型号标识：{0}！";
            stringMap[comm_UnsupportedDevcieModelIdentity] = "不支持的设备型号标识：{0}！";

            stringMap[formControlTheOtherParty] = "远程控制对方";
            stringMap[formControlTheOtherParty_RemoteId] = "对方识别码";
            stringMap[formControlTheOtherParty_RemoteVerificationCode] = "对方验证码";
            stringMap[formControlTheOtherParty_RemoteControlConnect] = "远程连接";
            stringMap[formControlTheOtherParty_RemoteControlConnecting] = "正在连接中...";
            stringMap[formControlTheOtherParty_DisconnectRemoteControl] = "断开远程连接";
            stringMap[formControlTheOtherParty_DisconnectingRemoteControl] = "正在断开连接...";
            stringMap[formControlTheOtherParty_FailedToConnectToRemoteClient] = "连接到远程客户端 {0} 失败:{1}";
            stringMap[formControlTheOtherParty_RemoteControl] = "远程控制";
            stringMap[formControlTheOtherParty_IdCodeError] = "识别码输入有误！";
            stringMap[formControlTheOtherParty_VerificationCodeError] = "验证码码输入有误！";
            stringMap[formControlTheOtherParty_EnterNonLocalIdCode] = "请输入非本机识别码！";

            stringMap[formControlledRemotely] = "请求对方远程控制本机";
            stringMap[formControlledRemotely_LocalId] = "本机识别码";
            stringMap[formControlledRemotely_LocalVerificationCode] = "本机验证码";
            stringMap[formControlledRemotely_DisconnectRemoteControl] = "断开远程连接";
            stringMap[formControlledRemotely_DisconnectingRemoteControl] = "正在断开...";
            stringMap[formControlledRemotely_AllowToBeControlled] = "允许被远程控制";

            stringMap[formRCSettings] = "设置";
            stringMap[formRCSettings_ServerIPAddress] = "服务器IP地址";
            stringMap[formRCSettings_ServerPort] = "端口";
            stringMap[formRCSettings_EnterCorrentIP] = "请输入正确的IP地址！";
            stringMap[formRCSettings_EnterCorrentPort] = "请输入正确的端口号！";
            stringMap[formRCSettings_RestoreToDefault] = "恢复默认";
            stringMap[formRCSettings_Close] = "关闭";

            stringMap[panelNetworkConnectionStatus_NotConnectedToTheServer] = "未连接到服务器";
            stringMap[panelNetworkConnectionStatus_ConnectingToTheServer] = "正在连接服务器...";
            stringMap[panelNetworkConnectionStatus_SuccessfullyConnectedToTheServer] = "连接服务器成功";
            stringMap[panelNetworkConnectionStatus_FailedToConnectToTheServer] = "连接服务器 {0} 失败!";
            stringMap[panelNetworkConnectionStatus_DisconnectFromTheServer] = "断开与服务器连接";
            stringMap[panelNetworkConnectionStatus_ConnectionToTheServerIsInterrupted] = "与服务器连接中断！";
            stringMap[panelNetworkConnectionStatus_ReconnectToTheServer] = "重连服务器";

            stringMap[remoteControl_ConnectResponse_Unknown] = "未知原因";
            stringMap[remoteControl_ConnectResponse_TargetNotOnline] = "远程主机不在线";
            stringMap[remoteControl_ConnectResponse_VerificationCodeError] = "验证码错误";
            stringMap[remoteControl_ConnectResponse_NotAllowedToBeControlled] = "远程主机不允许被远程控制";
            stringMap[remoteControl_ConnectResponse_RemoteClientBusy] = "远程主机忙碌中...";
            stringMap[remoteControl_RemoteClientDisconnect] = "远程客户端断开连接！";
            stringMap[remoteControl_ConnectionIsInterrupted] = "与服务器连接中断！";

            stringMap[formEasyMode_ImportFromFile] = "从本地文件导入数据";
            stringMap[formEasyMode_Skip] = "跳过";
            stringMap[formEasyMode_ImportData] = "生成数据";
            stringMap[formEasyMode_Back] = "返回";
            stringMap[formEasyMode_Save] = "保存";
            stringMap[formEasyMode_FileDataError] = "文件数据错误";

            stringMap[formViewImportAudioSystem] = "导入数据";
            stringMap[formViewImportAudioSystem_DataAdaptedToAudioSystem] = "数据适配以下音响系统:";
            stringMap[formViewImportAudioSystem_AudioSystem] = "音响系统";
            stringMap[formViewImportAudioSystem_Modes] = "模式-";
            // This text takes four slots, {0} to {3}. The escaped quotes are part of the text. In
            // a package whose value attribute is itself double-quoted, they must be written as
            // &quot; or the XML fails to parse and the whole package is skipped.
            stringMap[formViewImportAudioSystem_AskForImportMode] = "此组数据包含以下 {0} 个模式:{1}。点击 \"{2}\" 会将数据分别覆盖到设备:{3}， 是否继续？";

            stringMap[easyModeControlPanel_SystemStatus] = "系统状态";
            stringMap[easyModeControlPanel_CurrentVolume] = "当前音量";
            stringMap[easyModeControlPanel_StartVolume] = "最小音量";
            stringMap[easyModeControlPanel_LimitVolume] = "最大音量";
            stringMap[easyModeControlPanel_Mute] = "静音";
            stringMap[easyModeControlPanel_Preset] = "预设模式";
            stringMap[easyModeControlPanel_Other] = "其他模式";
            stringMap[easyModeControlPanel_ModeX] = "模式{0}";
            stringMap[easyModeControlPanel_Empty] = "（空）";
        }

        /// <summary>
        /// Chooses the starting code from the current thread's culture name and then loads that
        /// code's package. The name is looked up in lang2CodeMap: "zh-CN" gives zh_CN and "en-US"
        /// gives en_US. Any other name, such as "de-DE", "zh-TW" or the invariant culture's empty
        /// name, gives en_US. Unlike the langCode setter, this method has no step that keeps the
        /// field's earlier value.
        /// </summary>
        private void InitLangCode()
        {
            // CurrentCulture is the thread's formatting culture, not CurrentUICulture. On a system
            // whose display language differs from its regional format, the regional format decides
            // the starting language.
            string currCultureLanguage = Thread.CurrentThread.CurrentCulture.Name;
            if (lang2CodeMap.ContainsKey(currCultureLanguage))
            {
                _lang = lang2CodeMap[currCultureLanguage];
            }
            else
            {
                _lang = LanguageCode.en_US;
            }
            // Called unconditionally, even when the chosen code equals the field's initial zh_CN,
            // because the map still has to receive the package overlay.
            UpdateStringMap();
        }

        /// <summary>
        /// Rebuilds the map for the code held in _lang: the built-in texts first, then every usable
        /// Item of that code's package laid over them. It reads _lang instead of taking a
        /// parameter, so callers must store the new code before calling it. It returns nothing and
        /// reports no failure. A zero-length package also ends with only the built-in texts,
        /// because loading an empty document throws and the outer catch takes it.
        /// </summary>
        private void UpdateStringMap()
        {
            // Indexing the dictionary throws KeyNotFoundException for a code with no entry, and it
            // does so before the map is cleared. In the lang setter, the new code is already
            // stored in _lang by then, and no notification follows, because the exception leaves
            // the setter.
            byte[] package = code2PackageMap[_lang];
            // Back to the built-in texts first, so no text of the language left behind stays.
            stringMap.Clear();
            // The built-ins are written before the package is even parsed, so they are in place
            // whether the parse below succeeds or fails.
            InitStringMap();
            // A null package keeps the built-in texts and returns quietly. The caller still
            // completes its work, including the lang setter's notification.
            if (package == null) return;

            // The stream reads straight from the package array. Nothing here writes to it, so the
            // shared static bytes stay as they were for the next load.
            MemoryStream memStream = new MemoryStream(package);
            // The outer catch swallows any failure to parse the package. doc.Load reads the whole
            // document before a single entry is written, so malformed XML leaves the built-in
            // texts. By then the caller has already stored the new code in _lang, and the lang
            // setter still goes on to notify listeners.
            try
            {
                // XmlTextReader detects the package's encoding from a byte-order mark or from the
                // XML declaration. With XmlResolver set to null, it resolves no external URIs, so
                // a DTD or entity that points outside the package bytes is not fetched.
                XmlReader reader = new XmlTextReader(memStream) { XmlResolver = null };
                XmlDocument doc = new XmlDocument();
                //装载要解析的XML文件  
                doc.Load(reader);
                //获取XML文件根节点  
                XmlNode root = doc.DocumentElement;
               
                // The path is relative to the root element, whatever that element is named. It
                // takes each Content child of the root and then, in document order, each Item
                // child of those. In <Localization><Content><Item key="ok"
                // value="OK"/></Content></Localization> the single Item is found. An Item placed
                // directly under the root, or nested inside another Item, is not selected. When
                // there are several Content elements, all of them are read in order.
                XmlNodeList nodeItems = root.SelectNodes("Content/Item");
                foreach (XmlNode nodeItem in nodeItems)
                {
                    // This inner try/catch confines a failure to one Item. The loop moves on to
                    // the next Item and keeps everything stored before it.
                    try
                    {
                        // Both attributes are read by name on each Item, and XML attribute names
                        // are case-sensitive. An Item written with Key="ok" or VALUE="OK"
                        // therefore finds nothing and is skipped.
                        XmlNode nodeKey = nodeItem.SelectSingleNode("@key");
                        XmlNode nodeValue = nodeItem.SelectSingleNode("@value");
                        if (nodeKey != null && nodeValue != null)
                        {
                            // An attribute node's InnerText is its value with entity and character
                            // references already decoded. For example, value="a&amp;b" stores
                            // "a&b", and &quot; inside a value becomes a real quote mark.
                            string key = nodeKey.InnerText;
                            // Only the key has to be non-empty, so an Item with key="" is dropped.
                            // A key made only of spaces passes this test and becomes an entry of
                            // its own, which no constant reads.
                            if (!string.IsNullOrEmpty(key))
                            {
                                // A key the package lacks keeps its built-in text. When two Items
                                // carry the same key, the later one in document order wins. A key
                                // that matches none of the constants above is still stored and can
                                // be read through the indexer.
                                stringMap[key] = nodeValue.InnerText;
                            }
                        }
                    }
                    catch
                    {
                    }
                }
                reader.Close();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Gets or sets the current code. Setting a different code stores it, rebuilds the map and
        /// then publishes a LanguageChangedArgs on langEventBus. Setting the code that is already
        /// in force does nothing at all, not even a reload, so it cannot be used to refresh the
        /// texts.
        /// </summary>
        public LanguageCode lang
        {
            get
            {
                return _lang;
            }
            set
            {
                // Because of this comparison, assigning zh_CN while zh_CN is current neither
                // reloads the package nor notifies listeners.
                if (_lang != value)
                {
                    // The code is stored before UpdateStringMap runs, because that method reads
                    // _lang to choose the package. Swapping these two lines would reload the old
                    // language.
                    _lang = value;
                    UpdateStringMap();
                    // Published only after UpdateStringMap returns, so by the time the
                    // notification is sent, the indexer already returns the new language's texts.
                    langEventBus.NotifyObeserver(new LanguageChangedArgs());
                }
            }
        }

        /// <summary>
        /// Exposes the current code as a culture-style name, "zh-CN" or "en-US", and accepts such a
        /// name to switch language. It differs from lang in two ways. An unknown name falls back to
        /// another code instead of being ignored, and the setter changes the language without
        /// publishing anything on langEventBus.
        /// </summary>
        public string langCode
        {
            get
            {
                // A code missing from code2LangMap reads back as string.Empty. Setting that empty
                // string later would then fall back through the current culture.
                if (code2LangMap.ContainsKey(_lang))
                    return code2LangMap[_lang];
                else
                    return string.Empty;
            }
            // A null value throws ArgumentNullException from lang2CodeMap.ContainsKey before
            // anything has changed.
            set
            {
                // The zh_CN start value is overwritten on every path below, since each branch
                // assigns lang2.
                LanguageCode lang2 = LanguageCode.zh_CN;
                if (lang2CodeMap.ContainsKey(value))
                {
                    lang2 = lang2CodeMap[value];
                }
                else
                {
                    // Setting "fr-FR" on a thread whose culture is "zh-CN" gives zh_CN. On a
                    // thread whose culture is "en-GB", neither lookup matches and the result is
                    // en_US. A known name such as "en-US" always wins, whatever the culture.
                    string currCultureLanguage = Thread.CurrentThread.CurrentCulture.Name;
                    if (lang2CodeMap.ContainsKey(currCultureLanguage))
                    {
                        lang2 = lang2CodeMap[currCultureLanguage];
                    }
                    else
                    {
                        lang2 = LanguageCode.en_US;
                    }
                }
                // Only a real change reloads the map. If "fr-FR" falls back to the code already in
                // force, nothing happens, and no path in this setter notifies langEventBus.
                if (_lang != lang2)
                {
                    _lang = lang2;
                    UpdateStringMap();
                }
            }
        }

        /// <summary>
        /// Picks the help file by code alone: zh_CN gives the zh-CN file name, and every other code
        /// gives the en-US one. It does not consult code2LangMap, so the file names are not built
        /// from langCode.
        /// </summary>
        public string helpFileName
        {
            get
            {
                if (_lang == LanguageCode.zh_CN)
                    return "GARDENIA_zh-CN.chm";
                else
                    return "GARDENIA_en-US.chm";
            }
        }
    }
}
