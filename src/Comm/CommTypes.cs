/*
 * Enumerations for command kinds, read/write direction, port types, multi-step connect and upload
 * processes, connection state and retransmission count.
 */
namespace GARDENIA.Comm
{
    public enum CmdType
    {
        Normal,
        ReadSystemStatus,
        UpdateKey,
        Heartbeat,
    }

    public enum CommCmdType
    {
        Read,
        Write,
        Unknown,
    }

    public enum CommPortType
    {
        USB,
        RS232,
        UDP,
        TCP,
    }

    public enum CommProcess
    {
        ProModeConnectLoadData,
        ProModeCallDeviceMode,
        ProModeUploadData,
        EasyModeConnectLoadData,
        EasyModeUploadMultiModeData,
        EasyModeCallDeviceMode,
    }

    /// <summary>
    /// Disconnected is member zero, so an unassigned CommState field reads as Disconnected.
    /// </summary>
    public enum CommState
    {
        Disconnected,
        Connecting,
        Connected,
    }

    /// <summary>
    /// None, One and Two take the values 0, 1 and 2, so the number matches the name.
    /// </summary>
    public enum Retransmission
    {
        None,
        One,
        Two,
    }
}
