/*
 * Lists the two firmware-upgrade process kinds: programmer download and parameter upload.
 */
namespace GARDENIA.Comm.FirmwareUpgrade
{
    public enum FirmwareUpgradeProcess
    {
        DSPProgrammerDownload,
        DSPProgrammerParamsUpload,
    }
}
