/*
 * Holds the server address and port, which start at the compile-time defaults and can be restored
 * to them. RestoreToDefault leaves the heartbeat interval unchanged.
 */
namespace GARDENIA.RemoteControl
{
    public class RCConfig
    {
        public const int Kilo = 1000;

        public const string defServerIP = "203.0.113.10";
        public const int defServerPort = 7677;

        public string serverIP { get; set; }
        public int serverPort { get; set; }

        public int heartbeatInterval = 5;

        public RCConfig()
        {
            serverIP = defServerIP;
            serverPort = defServerPort;
        }

        public string ServerInfo
        {
            get
            {
                // Pads the result with a space on each side, so port 7677 appears as " <ip> : 7677
                // ".
                return string.Format(" {0} : {1} ", serverIP, serverPort);
            }
        }

        public void RestoreToDefault()
        {
            serverIP = defServerIP;
            serverPort = defServerPort;
        }
    }
}
