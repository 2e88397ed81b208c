/*
 * Shared enumerations, a generic event-handler interface and a small interval struct for the core
 * layer. Most enums number their members from zero in declaration order, so the first member is
 * what a default-initialized field holds, and reordering members changes every later value.
 * FilterType is the only one narrowed to short, and MicInput the only one given explicit values
 * and the Flags attribute.
 */
namespace GARDENIA.Core
{
    /// <summary>
    /// Same three names in the same order as EQPointType, so their numeric values line up as 0, 1
    /// and 2.
    /// </summary>
    public enum ActiveItem
    {
        EQ,
        HPF,
        LPF,
    }

    public enum CompressorMode
    {
        Fast,
        Medium,
        Slow,
    }

    public enum DEQControlMode
    {
        Off,
        Below,
        Above,
    }

    public enum DeqParamType
    {
        DeqIsPass,
        DCM,
        Attack,
        Release,
        Threshold,
        Ratio,
        DM,
        BuildDeq,
    }

    /// <summary>
    /// Left and Right sit at 1 and 2, the same positions they hold in EffectCurveColor.
    /// </summary>
    public enum EQControlMode
    {
        Linkage,
        Left,
        Right,
    }

    public enum EQPointType
    {
        EQ,
        HPF,
        LPF,
    }

    public enum EQType
    {
        Peaking,
        LowShelf,
        HighShelf,
    }

    public enum EffectCurveColor
    {
        Def,
        Left,
        Right,
    }

    /// <summary>
    /// The volume members form three triples (max, start, current) for Music, Mic and Effect, and
    /// one unbroken run from RCMessage to LCNotConnectedToRC gathers the RC events.
    /// </summary>
    public enum EventType
    {
        LoadEffectorModelCompleted,
        LoadDataCompleted,
        UploadDataToDevice,
        UploadDataCompleted,
        CallDeviceMode,
        CallDeviceModeCompleted,
        ConnectStateChanged,
        ModeNameUpdated,
        DeviceIsNotActivated,
        KeyboardIsLocked,
        UnlockKeyLock,
        UnlockUserPermissions,
        EncryptModeData,
        DataParamChanged,
        DEQParamUpdated,
        DEQParamChanged,
        EQChanged,
        CommStateChanged,
        CommCompleted,
        CommSuccessful,
        CommInterrupted,
        ConnectionIsDisconnected,
        Disconnect,
        EQGraphicNeedToBeUpdated,
        CurrEQChangedFromGraphic,
        CurrEQIndexChangedFromGraphic,
        XPFChangedFromGraphic,
        WorkModeChanged,
        WorkSelectChanged,
        MusicMaxVolumeChanged,
        MicMaxVolumeChanged,
        EffectMaxVolumeChanged,
        MusicStartVolumeChanged,
        MicStartVolumeChanged,
        EffectStartVolumeChanged,
        MusicVolumeChanged,
        MicVolumeChanged,
        EffectVolumeChanged,
        OutputLimiterStatusLoaded,
        DeviceStatusLoaded,
        PasswordUpdated,
        PasswordChanged,
        SaveDeviceMode,
        UpdateCustomDeviceInfoEnable,
        UpdateCustomDeviceInfoData,
        UpdateModuleAllData,
        UpdateUIFromData,
        CommProgressUpdated,
        SystemUserChanged,
        StartSaveMode,
        SaveModeCompleted,
        OutputMuteChangedFromNavigator,
        OutputMuteChangedFromPanel,
        InputMuteChanged,
        OutputMuteChanged,
        UpdateRTADisplay,
        RTATryOperate,
        RTAOperateCompleted,
        AudioInputLevelUpdated,
        RecvMeasDelayDataProgressChanged,
        MeasDelayCompleted,
        LanguageChanged,
        EQGraphicPanelJump,
        OutputLimiterParamChanged,
        OutputParamChanged,
        LimiterThresholdUnitChanged,
        MixerLevelUnitChanged,
        ChannelDelayUnitChanged,
        RCMessage,
        RCConnectToServer,
        RCHandshakeCompleted,
        RCDisconnectFromServer,
        RCDisconnectedFromServer,
        RCLcConnectToRcToLcResp,
        RCLcConnectToRcToRcResp,
        RCDisconnectFromRc,
        RCDisconnectedFromRc,
        RCOperationStatusChanged,
        RCConnectionStatusChanged,
        RCProModeConnectAndLoadData,
        RCEasyModeConnectAndLoadData,
        RCProModeCallDeviceMode,
        RCEasyModeCallDeviceMode,
        RCProModeUpdateToBeUploadedData,
        RCProModeUploadData,
        RCEasyUploadMultiPresetData,
        RCForcedDisconnect,
        RCReadSystemSatatus,
        LCNotConnectedToRC,
        FirmwareUpgradeOutput,
        FirmwareUpgradeCompleted,
    }

    public enum FilterElement
    {
        Freq,
        Type,
        Q,
    }

    /// <summary>
    /// Backed by short, so each value fits in 16 bits; members run 0 to 19 with Bypass last, and
    /// inserting one shifts every value after it.
    /// </summary>
    public enum FilterType : short
    {
        FirstOrder,
        Bessel12dB,
        Butterworth12dB,
        LinkwitzRiley12dB,
        Bessel18dB,
        Butterworth18dB,
        Bessel24dB,
        Butterworth24dB,
        LinkwitzRiley24dB,
        Bessel36dB,
        Butterworth36dB,
        LinkwitzRiley36dB,
        Bessel48dB,
        Butterworth48dB,
        LinkwitzRiley48dB,
        User12dB,
        User24dB,
        TF_2,
        Biquad,
        Bypass,
    }

    /// <summary>
    /// EventBusHandler has the (object sender, TEventArgs e) shape, so an implementing method fits
    /// wherever an EventHandler&lt;TEventArgs&gt; delegate is expected.
    /// </summary>
    public interface IEventHanler<TEventArgs>
    {
        void EventBusHandler(object sender, TEventArgs e);
    }

    public enum InputMuteOperateSource
    {
        VolumePanel,
        MonitorPanel,
    }

    /// <summary>
    /// Mutable pair with public fields; nothing enforces start &lt;= end, and a default instance
    /// holds default(T) in both.
    /// </summary>
    public struct Interval<T>
    {
        public T start;
        public T end;
    }

    public enum LimiterParam
    {
        All,
        Threshold,
        Attack,
        Release,
        ClipThreshold,
        ClipRelease,
        Auto,
    }

    /// <summary>
    /// SINGLE_A is 0, so it is what a new MicInput field holds; SINGLE_B is 1 and MIXER_AB is 2.
    /// </summary>
    [System.Flags]
    public enum MicInput
    {
        SINGLE_A = 0,
        SINGLE_B = 1,
        MIXER_AB = 2,
    }

    public enum MuteSource
    {
        Music,
        Mic,
        Echo,
        Reverb,
    }

    public enum OutputChannelType
    {
        MainOutput,
        Aux1Output,
        Aux2Output,
        SurOutput,
    }

    /// <summary>
    /// Three groups of left channel, right channel and both, for delay, mute and phase in that
    /// order.
    /// </summary>
    public enum OutputParam
    {
        LeftChDelay,
        RightChDelay,
        Delay,
        LeftChMute,
        RightChMute,
        Mute,
        LeftChPhase,
        RightChPhase,
        Phase,
    }

    public enum OutputParamChangedSource
    {
        OutputPanel,
        MonitorPanel,
        HpfFreqChanged,
    }

    public enum RTAOperate
    {
        TurnOnRTA,
        TurnOffRTA,
        TurnOnOutput,
        TurnOffOutput,
    }

    /// <summary>
    /// Normal is zero, so a default User value is Normal, not Admin.
    /// </summary>
    public enum User
    {
        Normal,
        Admin,
    }

    public enum WorkMode
    {
        Auto,
        Manual,
    }

    public enum WorkSelect
    {
        Sing,
        Disco,
    }

    public enum XPFilterType
    {
        LowPass,
        HighPass,
    }

    public enum lockSystemType
    {
        deviceIsNotActivated,
        keyboardIsLocked,
        userIsNotAdmin,
        dataIsPrivate,
    }
}
