namespace GARDENIA.Comm.CentralControl
{
    // One queued central-control command: what to set and its one-byte value.
    public class CentralControlCmd
    {
        public readonly CentralControlProtocol.Commmand command;
        public readonly byte data;

        public CentralControlCmd(CentralControlProtocol.Commmand command_, byte data_)
        {
            command = command_;
            data = data_;
        }
    }
}
