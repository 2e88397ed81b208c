// Stand-in for eLinker_Communication's port descriptors (CommPort, HIDCommPort, RS232CommPort,
// CommPortType) that the firmware programmer hands to FirmwareUpgradeService. They only describe
// a port; opening it is left to GARDENIA's own HID and serial devices.
namespace eLinker_Communication
{
    public enum CommPortType
    {
        HIDD,
        RS232,
    }

    public abstract class CommPort
    {
        protected CommPort(CommPortType type, string displayName)
        {
            this.type = type;
            this.displayName = displayName;
        }

        public CommPortType type { get; private set; }
        public string displayName { get; private set; }
    }

    public class HIDCommPort : CommPort
    {
        public HIDCommPort(string devicePath, string displayName) : base(CommPortType.HIDD, displayName)
        {
            this.devicePath = devicePath;
        }

        public string devicePath { get; private set; }
    }

    public class RS232CommPort : CommPort
    {
        public RS232CommPort(string portName) : base(CommPortType.RS232, portName)
        {
            this.portName = portName;
        }

        public string portName { get; private set; }
    }
}
