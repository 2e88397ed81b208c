/*
 * Holds the system-level state of an effector device and reports changes on an EventBus. The
 * constructor builds one ShortParam or BoolParam per setting, each tagged with the module index
 * and a parameter number. Every one except the two mode-index params is wired to OnParamChanged,
 * which forwards the change args to the bus. Passwords, device-mode saves and custom device info
 * skip those params and post their own args directly. The three mute params stay null here for
 * subclasses to create. Values are written through initV and read through v.
 */
using System;
using System.Text;
using GARDENIA.Core;
using GARDENIA.Comm;

namespace GARDENIA.Common
{
    /// <summary>
    /// 系统模块类
    /// </summary>
    public class SystemModuleBase
    {
        public const int DefModuleIndex = 10;//千万注意不要更改

        /// <summary>
        /// Default number of device modes; it sizes the mode name list and sets the top index,
        /// count - 1, of the save and call index params.
        /// </summary>
        public const int DefDeviceModeCount = 18;

        public const int DeviceModeNameLength = 20;

        public const int KeyLockPasswordLength = 4;
        public const int SystemPasswordLength = 6;

        public const int DeviceIdLength = 4;

        /// <summary>
        /// Ceilings passed to the volume params as their maximums; the max-volume params also start
        /// at these values.
        /// </summary>
        public const short MusicVolumeMax = 82;
        public const short MicVolumeMax = 82;
        public const short EffectVolumeMax = 70;

        public const short TimbreMax = 99;

        /// <summary>
        /// Defaults for the input gain and input port maximums when a subclass supplies none.
        /// </summary>
        public const short DefMusicInputGainMax = 2;
        public const short DefMusicInputPortMax = 1;

        /// <summary>
        /// Parameter numbers sent in PasswordChangedArgs when a password is set through its
        /// notifying property.
        /// </summary>
        private const int SystemPasswordParam = 4;
        private const int KeyboardLockPasswordParam = 5;

        #region 模块变量
        public readonly byte moduleIndex;//模块索引
        public readonly int deviceModeCount;
        public readonly short musicInputGainMax;
        public readonly short musicInputPortMax;
        private string[] _deviceModeList;
        private readonly EventBus effectorEvent;
        #endregion

        #region 模块参数
        public readonly ShortParam deviceModeSaveIndex;
        public readonly ShortParam deviceModeCallIndex;

        public readonly ShortParam musicInputGain;
        public readonly ShortParam musicStartVolume;
        public readonly ShortParam musicMaxVolume;
        public readonly ShortParam micStartVolume;
        public readonly ShortParam micMaxVolume;
        public readonly ShortParam effectStartVolume;
        public readonly ShortParam effectMaxVolume;
        public readonly ShortParam user;
        public readonly BoolParam isLockKeyboard;
        public readonly ShortParam musicInputPort;
        public readonly BoolParam isEnableRemote;//使能遥控
        public readonly ShortParam musicVolume;
        public readonly ShortParam micVolume;
        public readonly ShortParam effectVolume;

        public readonly ShortParam timbreControl;

        private const string DefSystemPassword = "000000";
        private const string DefKeyLockPassword = "0000";

        /// <summary>
        /// Passwords are kept as fixed-length char arrays so that new values are copied in place;
        /// the getters build a fresh string from them each time.
        /// </summary>
        private readonly char[] _systemPassword = DefSystemPassword.ToCharArray();
        private readonly char[] _keyboardPassword = DefKeyLockPassword.ToCharArray();

        protected short _deviceModelIdentify;
        public string devicePrototypeModel;

        public readonly ExtendedFunctionState extendedFunctionState;
        public readonly ExtendedFunctionData extendedFunctionData;

        public bool dataIsPrivate;

        /// <summary>
        /// Four identity bytes, shown as hex by deviceIdCode and copied byte by byte in CopyFrom.
        /// </summary>
        public readonly byte[] deviceId = new byte[DeviceIdLength];
        public bool deviceIsActivated = true;
        /// <summary>
        /// A value with all bits set marks a firmware version or build number that has not been
        /// received; the string properties return empty while it holds.
        /// </summary>
        private const uint DefaultFirmwareVersion = 0xFFFFFFFF;
        private const uint DefaultFirmwareBuildNumber = 0xFFFFFFFF;
        public uint deviceFirmwareVersion = DefaultFirmwareVersion;
        public uint deviceFirmwareBuildNumber = DefaultFirmwareBuildNumber;

        public string firmwareVersion { get
        {
            if (deviceFirmwareVersion != DefaultFirmwareVersion)
            {
                // BitConverter follows the machine's byte order. On a little-endian host byte 3 is
                // the top byte, so 0x01020003 gives major 1, minor 2 and a patch of 3 from the low
                // two bytes, which reads "1.2.3".
                byte[] temp = BitConverter.GetBytes(deviceFirmwareVersion);
                byte major = temp[3];
                byte minor = temp[2];
                UInt16 patch = BitConverter.ToUInt16(temp, 0);
                return String.Format("{0}.{1}.{2}", major, minor, patch);
            }
            return String.Empty;
        } }

        public string firmwareBuildNumber { get {
            if (deviceFirmwareBuildNumber != DefaultFirmwareBuildNumber)                
            {
                return deviceFirmwareBuildNumber.ToString();
            }
            return String.Empty;
        } }

        #endregion

        public SystemModuleBase(byte index, EventBus effectorEvent_, int modeCount = DefDeviceModeCount, short musicInputGainMax_ = DefMusicInputGainMax, short musicInputPortMax_ = DefMusicInputPortMax)
        {
            moduleIndex = index;
            effectorEvent = effectorEvent_;
            deviceModeCount = modeCount;
            musicInputGainMax = musicInputGainMax_;
            musicInputPortMax = musicInputPortMax_;
            // Mode names start as empty strings rather than null.
            _deviceModeList = new string[modeCount];
            for (int i = 0; i < _deviceModeList.Length; i++)
            {
                _deviceModeList[i] = string.Empty;
            }
            // The save and call index params range from 0 to count - 1 and get no change handler,
            // so their changes do not go through OnParamChanged.
            deviceModeSaveIndex = new ShortParam(moduleIndex, (byte)1, (short)(deviceModeCount - 1), null);
            deviceModeCallIndex = new ShortParam(moduleIndex, (byte)2, (short)(deviceModeCount - 1), null);
            musicInputGain = new ShortParam(moduleIndex, (byte)3, musicInputGainMax, OnParamChanged);
            musicStartVolume = new ShortParam(moduleIndex, (byte)6, MusicVolumeMax, OnParamChanged);
            musicMaxVolume = new ShortParam(moduleIndex, (byte)7, MusicVolumeMax, OnParamChanged);
            micStartVolume = new ShortParam(moduleIndex, (byte)8, MicVolumeMax, OnParamChanged);
            micMaxVolume = new ShortParam(moduleIndex, (byte)9, MicVolumeMax, OnParamChanged);
            effectStartVolume = new ShortParam(moduleIndex, (byte)10, EffectVolumeMax, OnParamChanged);
            effectMaxVolume = new ShortParam(moduleIndex, (byte)11, EffectVolumeMax, OnParamChanged);
            user = new ShortParam(moduleIndex, (byte)12, (short)1, OnParamChanged);
            isLockKeyboard = new BoolParam(moduleIndex, (byte)13, OnParamChanged);
            musicInputPort = new ShortParam(moduleIndex, (byte)14, musicInputPortMax, OnParamChanged);
            isEnableRemote = new BoolParam(moduleIndex, (byte)17, OnParamChanged);
            musicVolume = new ShortParam(moduleIndex, (byte)32, MusicVolumeMax, OnParamChanged);
            micVolume = new ShortParam(moduleIndex, (byte)33, MicVolumeMax, OnParamChanged);
            effectVolume = new ShortParam(moduleIndex, (byte)34, EffectVolumeMax, OnParamChanged);
            timbreControl = new ShortParam(moduleIndex, (byte)35, TimbreMax, OnParamChanged);

            // Each max-volume param starts at its ceiling, for example 82 for music.
            musicMaxVolume.initV = MusicVolumeMax;
            micMaxVolume.initV = MicVolumeMax;
            effectMaxVolume.initV = EffectVolumeMax;

            devicePrototypeModel = string.Empty;
            extendedFunctionState = new ExtendedFunctionState();
            extendedFunctionData = new ExtendedFunctionData();
        }

        #region 模块参数获取值
        #region 消音
        public BoolParam musicMute
        {
            get;
            protected set;
        }
        public BoolParam micMute
        {
            get;
            protected set;
        }
        public BoolParam effectMute
        {
            get;
            protected set;
        }
        #endregion
        #region 其他

        /// <summary>
        /// 默认实现：派生类重载时提供实际的接口
        /// </summary>
        public virtual bool isSupportDataEncryption
        {
            get { return false; }
        }

        public bool isLockUserOperation
        {
            get
            {
                // Only the normal user is locked; any non-zero user value counts as admin.
                return currUser == User.Normal;
            }
        }

        public virtual bool dataIsCustom
        {
            get { return false; }
        }

        #endregion

        #endregion

        #region 模块参数设置
        #region 系统
        /// <summary>
        /// Shared change handler for the params. It does nothing when no bus was supplied, and it
        /// is virtual so that subclasses can change how changes are reported.
        /// </summary>
        protected virtual void OnParamChanged(object sender, DataParamChangedArgs e)
        {
            if (effectorEvent != null)
            {
                effectorEvent.NotifyObeserver(e);
            }
        }

        protected virtual void OnKeyLockPasswordChanged(object sender, EventArgs e)
        {
        }

        protected virtual void OnSystemPasswordChanged(object sender, EventArgs e)
        {
        }
        #endregion
        #endregion

        #region 模块其他方法或属性

        #region 音量控制
        public void ConstraintParam()
        {
            // Clamps each start volume and each current volume to its maximum without touching the
            // maximums; for example, a music volume of 70 with a maximum of 60 becomes 60.
            musicStartVolume.initV = Utils.ConstrainMax(musicStartVolume.v, musicMaxVolume.v);
            micStartVolume.initV = Utils.ConstrainMax(micStartVolume.v, micMaxVolume.v);
            effectStartVolume.initV = Utils.ConstrainMax(effectStartVolume.v, effectMaxVolume.v);

            musicVolume.initV = Utils.ConstrainMax(musicVolume.v, musicMaxVolume.v);
            micVolume.initV = Utils.ConstrainMax(micVolume.v, micMaxVolume.v);
            effectVolume.initV = Utils.ConstrainMax(effectVolume.v, effectMaxVolume.v);
        }
        public void UpdateCurrVolume()
        {
            // After clamping the start volumes, this method, unlike ConstraintParam, sets each
            // current volume to its start volume.
            musicStartVolume.initV = Utils.ConstrainMax(musicStartVolume.v, musicMaxVolume.v);
            micStartVolume.initV = Utils.ConstrainMax(micStartVolume.v, micMaxVolume.v);
            effectStartVolume.initV = Utils.ConstrainMax(effectStartVolume.v, effectMaxVolume.v);

            musicVolume.initV = musicStartVolume.v;
            micVolume.initV = micStartVolume.v;
            effectVolume.initV = effectStartVolume.v;
        }
        #endregion
        #region 密码
        public string keyboardLockPassword
        {
            get
            {
                return new string(_keyboardPassword);
            }
            set
            {
                // The Init setter validates and stores the value first, so a wrong length throws
                // before any event is sent. The event then carries the stored value, read back
                // through the getter.
                keyboardLockPasswordInit = value;
                if (effectorEvent != null)
                {
                    effectorEvent.NotifyObeserver(new PasswordChangedArgs(KeyboardLockPasswordParam, keyboardLockPassword));
                }
            }
        }

        public string keyboardLockPasswordInit
        {
            set
            {
                // A null value throws on Length, and any wrong length throws. A value of the right
                // length that contains a non-digit makes the stored password a default value
                // instead of throwing.
                if (value.Length == KeyLockPasswordLength)//长度合法性验证
                {
                    if (StringIsDigit(value))//数字合法性验证
                    {
                        Array.Copy(value.ToCharArray(), _keyboardPassword, KeyLockPasswordLength);
                    }
                    else
                    {
                        Array.Copy(DefSystemPassword.ToCharArray(), _keyboardPassword, KeyLockPasswordLength);
                    }
                }
                else
                {
                    throw new Exception("键盘密码长度应该为 " + KeyLockPasswordLength + " 位");
                }
            }
        }

        public string systemPassword
        {
            get
            {
                return new string(_systemPassword);
            }
            set
            {
                // As with the keyboard password, the Init setter validates first, and the stored
                // value is then posted under parameter number 4.
                systemPasswordInit = value;
                if (effectorEvent != null)
                {
                    effectorEvent.NotifyObeserver(new PasswordChangedArgs(SystemPasswordParam, systemPassword));
                }
            }
        }

        public string systemPasswordInit
        {
            get
            {
                return new string(_systemPassword);
            }
            set
            {
                // Six digits are copied in. Six characters that include a non-digit reset the
                // password to DefSystemPassword. Any other length throws.
                if (value.Length == SystemPasswordLength)//长度合法性验证
                {
                    if (StringIsDigit(value))//数字合法性验证
                    {
                        Array.Copy(value.ToCharArray(), _systemPassword, SystemPasswordLength);
                    }
                    else
                    {
                        Array.Copy(DefSystemPassword.ToCharArray(), _systemPassword, SystemPasswordLength);
                    }

                }
                else
                {
                    throw new Exception("系统密码长度应该为 " + SystemPasswordLength + " 位");
                }

            }
        }


        
        public User currUser
        {
            set
            {
                // Stored in the user param as 0 for Normal and 1 for every other User value; the
                // getter maps any non-zero value back to Admin.
                if (value == User.Normal)
                {
                    user.v = 0;
                }
                else
                {
                    user.v = 1;
                }
            }
            get
            {
                if (user.v != 0)
                {
                    return User.Admin;
                }
                else
                {
                    return User.Normal;
                }
            }
        }

        #endregion

        #region 标识
        public string deviceIdCode
        {
            get
            { 
				// Hex text of the four deviceId bytes, built by Utils.ByteToHexStr.
				return Utils.ByteToHexStr(deviceId);
            }
        }

        private static bool StringIsDigit(string password)
        {
            // The flag is set when a non-digit is found, and the result is its negation, so an
            // empty string counts as all digits. Char.IsDigit accepts any Unicode decimal digit,
            // not only 0 to 9.
            bool StrIsDigit = false;
            char[] charArr = password.ToCharArray();
            foreach (char c in charArr)
            {
                if (!Char.IsDigit(c))
                {
                    StrIsDigit = true;
                }
            }
            return !StrIsDigit;
        }
        #endregion

        #region 工厂模式 & 自定义模式
        public string[] deviceModeList
        {
            get
            {
                return _deviceModeList;
            }
        }

        public void SaveDeviceMode(short modeIndex, string name)
        {
            // An index outside the range is ignored and no event is sent; a null name throws on
            // Length.
            if (modeIndex >= 0 && modeIndex < deviceModeCount)
            {
                deviceModeSaveIndex.initV = modeIndex;
                // Names longer than 20 characters are cut, so a 25-character name keeps its first
                // 20 characters.
                if (name.Length > DeviceModeNameLength)
                {
                    name = name.Substring(0, DeviceModeNameLength);
                }
                _deviceModeList[modeIndex] = name;
                if (effectorEvent != null)
                {
                    // The event carries the stored name, which may have been shortened.
                    effectorEvent.NotifyObeserver(new SaveDeviceModeArgs(modeIndex, _deviceModeList[modeIndex]));
                }
            }
        }
        #endregion

        public virtual void CopyFrom(SystemModuleBase other, bool isCopyAllSystem)
        {
            // Volumes, timbre, input port, and later the model, firmware and extended function
            // data, are copied in every case; the isCopyAllSystem branch adds everything else.
            musicStartVolume.initV = other.musicStartVolume.v;
            musicMaxVolume.initV = other.musicMaxVolume.v;
            micStartVolume.initV = other.micStartVolume.v;
            micMaxVolume.initV = other.micMaxVolume.v;
            effectStartVolume.initV = other.effectStartVolume.v;
            effectMaxVolume.initV = other.effectMaxVolume.v;

            musicVolume.initV = other.musicVolume.v;
            micVolume.initV = other.micVolume.v;
            effectVolume.initV = other.effectVolume.v;

            timbreControl.initV = other.timbreControl.v;
            
            musicInputPort.initV = other.musicInputPort.v;

            if (isCopyAllSystem)
            {
                // The loop runs over this module's mode count, so the other module's mode list
                // must be at least as long.
                for (int i = 0; i < deviceModeCount; i++)
                {
                    _deviceModeList[i] = other._deviceModeList[i];
                }
                // A mute is copied only when both modules created it, since the base class leaves
                // the mutes null.
                if (musicMute != null && other.musicMute != null)
                {
                    musicMute.initV = other.musicMute.v;
                }
                if (micMute != null && other.micMute != null)
                {
                    micMute.initV = other.micMute.v;
                }
                if (effectMute != null && other.effectMute != null)
                {
                    effectMute.initV = other.effectMute.v;
                }
                deviceModeSaveIndex.initV = other.deviceModeSaveIndex.v;
                deviceModeCallIndex.initV = other.deviceModeCallIndex.v;
                // Passwords are copied as raw chars, which skips the length and digit checks and
                // sends no password event.
                Array.Copy(other._systemPassword, _systemPassword, _systemPassword.Length);
                Array.Copy(other._keyboardPassword, _keyboardPassword, _keyboardPassword.Length);
                user.initV = other.user.v;
                isLockKeyboard.initV = other.isLockKeyboard.v;
                
                musicInputGain.initV = other.musicInputGain.v;
                isEnableRemote.initV = other.isEnableRemote.v;

                deviceIsActivated = other.deviceIsActivated;
                Array.Copy(other.deviceId, deviceId, DeviceIdLength);
            }
            devicePrototypeModel = other.devicePrototypeModel;
            deviceFirmwareVersion = other.deviceFirmwareVersion;
            deviceFirmwareBuildNumber = other.deviceFirmwareBuildNumber;
            // The extended function state and data copy themselves through their own CopyFrom
            // methods.
            extendedFunctionState.CopyFrom(other.extendedFunctionState);
            extendedFunctionData.CopyFrom(other.extendedFunctionData);
        }
        #region 自定义设备信息
        /// <summary>
        /// 更新自定义设备信息使能(是否开启自更新设备信息, true:自定义设备信息, false:默认设备信息)
        /// </summary>
        /// <param name="enable">是否开启, true:开启,false:关闭</param>
        public void UpdateCustomDeviceInfoEnable(bool enable)
        {
            // Like the custom device info updates below, this only posts an event and stores
            // nothing; without a bus it does nothing.
            if (effectorEvent != null)
            {
                effectorEvent.NotifyObeserver(new UpdateCustomDeviceInfoEnableArgs(enable));
            }
        }

        /// <summary>
        /// 更新自定义厂商数据
        /// </summary>
        /// <param name="manufacturer">数据</param>
        public void UpdateDeviceInfoCustomManufacturer(string manufacturer)
        {
            // Each of the four update methods picks a SystemCustomDeviceInfoData slot and passes
            // its string to UpdateCustomDeviceInfoData.
            UpdateCustomDeviceInfoData(SystemCommProtocol.SystemCustomDeviceInfoData.custom_manufacturer_data, manufacturer);
        }

        /// <summary>
        /// 更新自定义模型数据
        /// </summary>
        /// <param name="model">数据</param>
        public void UpdateDeviceInfoCustomModel(string model)
        {
            UpdateCustomDeviceInfoData(SystemCommProtocol.SystemCustomDeviceInfoData.custom_device_model_data, model);
        }

        /// <summary>
        /// 更新自定义版本数据
        /// </summary>
        /// <param name="version">数据</param>
        public void UpdateDeviceInfoCustomVersion(string version)
        {
            UpdateCustomDeviceInfoData(SystemCommProtocol.SystemCustomDeviceInfoData.custom_device_version_data, version);
        }
    
        /// <summary>
        /// 更新自定义描述数据
        /// </summary>
        /// <param name="description">数据</param>
        public void UpdateDeviceInfoCustomDescription(string description)
        {
            UpdateCustomDeviceInfoData(SystemCommProtocol.SystemCustomDeviceInfoData.custom_device_description_data, description);
        }

        private void UpdateCustomDeviceInfoData(SystemCommProtocol.SystemCustomDeviceInfoData efd, object data)
        {
            if (effectorEvent != null)
            {
                effectorEvent.NotifyObeserver(new UpdateCustomDeviceInfoDataArgs(efd, data));
            }
        }
        #endregion
        #endregion
    }
}
