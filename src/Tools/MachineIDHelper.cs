using System;
using System.IO;
using System.Management;

namespace GARDENIA.Tools
{
    /// <summary>
    /// This machine's identity: /etc/machine-id on Linux, the SMBIOS product UUID on Windows.
    /// Empty when neither can be read.
    /// </summary>
    public class MachineIDHelper
    {
        private static byte[] value;

        public static byte[] Value
        {
            get
            {
                if (value == null)
                    value = ReadID();
                return value;
            }
        }

        private static byte[] ReadID()
        {
            try
            {
                // The 32 hex digits of machine-id parse as a Guid in its "N" form.
                if (Environment.OSVersion.Platform == PlatformID.Unix)
                    return Guid.Parse(File.ReadAllText("/etc/machine-id").Trim()).ToByteArray();
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT UUID FROM Win32_ComputerSystemProduct"))
                {
                    foreach (ManagementObject mo in searcher.Get())
                        return Guid.Parse((string)mo["UUID"]).ToByteArray();
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteDebug("MachineIDHelper.ReadID().... Exception: ", ex);
            }
            return new byte[0];
        }
    }
}
