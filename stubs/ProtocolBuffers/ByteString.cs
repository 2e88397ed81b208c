// Stand-in for Google.ProtocolBuffers.ByteString (protobuf-csharp-port): an immutable byte string,
// kept as a Google.Protobuf.ByteString so the wire code can hand it over unchanged.
namespace Google.ProtocolBuffers
{
    public sealed class ByteString
    {
        public static readonly ByteString Empty = new ByteString(Protobuf.ByteString.Empty);

        internal readonly Protobuf.ByteString bytes;

        internal ByteString(Protobuf.ByteString bytes_)
        {
            bytes = bytes_;
        }

        public int Length
        {
            get { return bytes.Length; }
        }

        public static ByteString CopyFrom(byte[] data)
        {
            return new ByteString(Protobuf.ByteString.CopyFrom(data));
        }

        public byte[] ToByteArray()
        {
            return bytes.ToByteArray();
        }
    }
}
