/*
 * Plain data holders for firmware programming. There are callback arguments that pair a process
 * value with caller state, a download task carrying parameters, file bytes, a port and a CRC image
 * path, and an upload task carrying parameters, a device ID and a port. They hold no logic and
 * only carry the values their users set.
 */
using System;
using System.Windows.Forms;
using GARDENIA.Comm.CommDevices;
using GARDENIA.Comm.FirmwareUpgrade;
using GARDENIA.Tools;
using eLinker_Communication;

namespace GARDENIA.Comm.FirmwareUpgrade {
    //封装回调函数所要传递的参数
    public class FirmwareUpgradeDSPProgrammerArgs {
        public readonly FirmwareUpgradeProcess firmwareUpgradeProcess;
        public readonly Object state;

        /// <summary>
        /// Both fields are readonly, so an instance stays fixed after construction.
        /// </summary>
        public FirmwareUpgradeDSPProgrammerArgs(FirmwareUpgradeProcess firmwareUpgradeProcess_, object state_) {
            this.firmwareUpgradeProcess = firmwareUpgradeProcess_;
            this.state = state_;
        }
    }

    //DSP下载任务参数封装
    public class DspProgrammerDownloadTask {
        public DspProgrammerDownloadParams dspProgrammerDownloadParams {          //下载新FR的参数
            get;
            set;
        }
        public byte[] FileBuffer {                            //FR的文件内容
            get;
            set;
        }
        public bool isOnlyDownloadParams {
            get;
            set;
        }


        public CommPort commPort {       //下载FR时可能会选择器件，不同器件所关注的参数不一样
            get;
            set;
        }
        public string CrcImageFilePath {       //CRC image 文件的位置。如果CRC image 文件同Debug下则不需要路径，否则需要指定路径 
            get;
            set;
        }
    }

    //参数上传任务参数封装
    public class DspProgrammerParamsUploadTask {
        /// <summary>
        /// Equals DeviceID.UID_LENGTH, the 16-byte UID size.
        /// </summary>
        public const int UID_LENGTH = 16;

        public DspProgrammerDownloadParams downloadParams {
            get;
            set;
        }

        public DeviceID deviceId {
            get;
            set;
        }

        public CommPort commPort {
            get;
            set;
        }
    }
}
