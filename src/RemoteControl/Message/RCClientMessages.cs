/*
 * Declares the protocol-buffer messages for the relay handshake, for linking a local client to a
 * remote client, for named command requests and responses, and for configuration and audio-device
 * lists. Each message lists its fields once as FieldSpec entries giving wire tag, proto name, type
 * and whether the field is required, optional or repeated. Getters read a field by tag through the
 * base indexer and cast it, and each nested Builder writes by the same tags. A tag change
 * therefore has to be made in the spec, getter and setter together and must match the peer's.
 */
using pb = global::Google.ProtocolBuffers;
using scg = global::System.Collections.Generic;

// The relay and remote-control messages; their fields follow the use in RCClient, LocalClient and
// RemoteClient.
namespace GARDENIA.RemoteControl.Message
{
    public sealed class HandshakeRequest : pb::GeneratedMessage<HandshakeRequest, HandshakeRequest.Builder>
    {
        /// <summary>
        /// Tags 1 to 3 are what go on the wire; renaming a field keeps compatibility, renumbering
        /// it does not.
        /// </summary>
        private static readonly pb::FieldSpec[] fields =
        {
            pb::FieldSpec.Required(1, "version", typeof(uint)),
            pb::FieldSpec.Required(2, "client_type", typeof(Types.ClientType)),
            pb::FieldSpec.Required(3, "signature_code", typeof(uint)),
        };
        protected override pb::FieldSpec[] Fields { get { return fields; } }

        /// <summary>
        /// This cast unboxes, so it throws InvalidCastException unless the stored object is a boxed
        /// uint.
        /// </summary>
        public uint Version { get { return (uint)this[1]; } }
        public Types.ClientType ClientType { get { return (Types.ClientType)this[2]; } }
        public uint SignatureCode { get { return (uint)this[3]; } }

        public static class Types
        {
            /// <summary>
            /// Serialized as the numbers 0 and 1, so these values must stay in step with the peer's
            /// enum.
            /// </summary>
            public enum ClientType { LocalClient = 0, RemoteClient = 1 }
        }

        public sealed class Builder : pb::GeneratedBuilder<HandshakeRequest, Builder>
        {
            /// <summary>
            /// Each setter returns a Builder, so calls can be chained before the message is built.
            /// </summary>
            public Builder SetVersion(uint value) { return Set(1, value); }
            public Builder SetClientType(Types.ClientType value) { return Set(2, value); }
            public Builder SetSignatureCode(uint value) { return Set(3, value); }
        }
    }

    public sealed class HandshakeResponse : pb::GeneratedMessage<HandshakeResponse, HandshakeResponse.Builder>
    {
        /// <summary>
        /// Only status is required; client_id and ip_address can be absent.
        /// </summary>
        private static readonly pb::FieldSpec[] fields =
        {
            pb::FieldSpec.Required(1, "status", typeof(Types.StatusCode)),
            pb::FieldSpec.Optional(2, "client_id", typeof(uint)),
            pb::FieldSpec.Optional(3, "ip_address", typeof(string)),
        };
        protected override pb::FieldSpec[] Fields { get { return fields; } }

        public Types.StatusCode Status { get { return (Types.StatusCode)this[1]; } }
        /// <summary>
        /// Check HasClientId before reading ClientId, whose cast assumes a stored uint.
        /// </summary>
        public bool HasClientId { get { return Has(2); } }
        public uint ClientId { get { return (uint)this[2]; } }
        public bool HasIpAddress { get { return Has(3); } }
        public string IpAddress { get { return (string)this[3]; } }

        public static class Types
        {
            public enum StatusCode { Successful = 0, Failed = 1 }
        }

        public sealed class Builder : pb::GeneratedBuilder<HandshakeResponse, Builder>
        {
            public Builder SetStatus(Types.StatusCode value) { return Set(1, value); }
            public Builder SetClientId(uint value) { return Set(2, value); }
            public Builder SetIpAddress(string value) { return Set(3, value); }
        }
    }

    /// <summary>
    /// Carries the ids of the requesting and target clients with a verification code; all three
    /// must be set.
    /// </summary>
    public sealed class LcConnectToRcRequest : pb::GeneratedMessage<LcConnectToRcRequest, LcConnectToRcRequest.Builder>
    {
        private static readonly pb::FieldSpec[] fields =
        {
            pb::FieldSpec.Required(1, "source_client_id", typeof(uint)),
            pb::FieldSpec.Required(2, "target_client_id", typeof(uint)),
            pb::FieldSpec.Required(3, "verification_code", typeof(uint)),
        };
        protected override pb::FieldSpec[] Fields { get { return fields; } }

        public uint SourceClientId { get { return (uint)this[1]; } }
        public uint TargetClientId { get { return (uint)this[2]; } }
        public uint VerificationCode { get { return (uint)this[3]; } }

        public sealed class Builder : pb::GeneratedBuilder<LcConnectToRcRequest, Builder>
        {
            public Builder SetSourceClientId(uint value) { return Set(1, value); }
            public Builder SetTargetClientId(uint value) { return Set(2, value); }
            public Builder SetVerificationCode(uint value) { return Set(3, value); }
        }
    }

    // The relay answers TargetNotOnline itself, so the other two fields are optional.
    public sealed class LcConnectToRcToLcResponse : pb::GeneratedMessage<LcConnectToRcToLcResponse, LcConnectToRcToLcResponse.Builder>
    {
        /// <summary>
        /// This class has no Has members, so a reader has to go by Status to know whether fields 2
        /// and 3 were sent.
        /// </summary>
        private static readonly pb::FieldSpec[] fields =
        {
            pb::FieldSpec.Required(1, "status", typeof(Types.StatusCode)),
            pb::FieldSpec.Optional(2, "source_client_id", typeof(uint)),
            pb::FieldSpec.Optional(3, "target_ip", typeof(string)),
        };
        protected override pb::FieldSpec[] Fields { get { return fields; } }

        public Types.StatusCode Status { get { return (Types.StatusCode)this[1]; } }
        public uint SourceClientId { get { return (uint)this[2]; } }
        public string TargetIp { get { return (string)this[3]; } }

        public static class Types
        {
            /// <summary>
            /// The numbers are sent on the wire, so reordering these values changes their meaning
            /// for the peer.
            /// </summary>
            public enum StatusCode { Unknown = 0, Accept = 1, TargetNotOnline = 2, VerificationCodeError = 3, NotAllowedToBeControlled = 4, RemoteClientBusy = 5 }
        }

        public sealed class Builder : pb::GeneratedBuilder<LcConnectToRcToLcResponse, Builder>
        {
            /// <summary>
            /// Unlike the Set methods, this property lets a caller read back or assign Status on a
            /// Builder; the setter drops the Builder that Set returns.
            /// </summary>
            public Types.StatusCode Status { get { return result.Status; } set { Set(1, value); } }
            public Builder SetStatus(Types.StatusCode value) { return Set(1, value); }
            public Builder SetSourceClientId(uint value) { return Set(2, value); }
            public Builder SetTargetIp(string value) { return Set(3, value); }
        }
    }

    /// <summary>
    /// Both fields are required: the source client's id and its IP as a string.
    /// </summary>
    public sealed class LcConnectToRcToRcResponse : pb::GeneratedMessage<LcConnectToRcToRcResponse, LcConnectToRcToRcResponse.Builder>
    {
        private static readonly pb::FieldSpec[] fields =
        {
            pb::FieldSpec.Required(1, "source_client_id", typeof(uint)),
            pb::FieldSpec.Required(2, "source_ip", typeof(string)),
        };
        protected override pb::FieldSpec[] Fields { get { return fields; } }

        public uint SourceClientId { get { return (uint)this[1]; } }
        public string SourceIp { get { return (string)this[2]; } }

        public sealed class Builder : pb::GeneratedBuilder<LcConnectToRcToRcResponse, Builder>
        {
            public Builder SetSourceClientId(uint value) { return Set(1, value); }
            public Builder SetSourceIp(string value) { return Set(2, value); }
        }
    }

    /// <summary>
    /// A command is named by cmd_name; its argument bytes in data are optional, so test HasData
    /// first.
    /// </summary>
    public sealed class RCRequest : pb::GeneratedMessage<RCRequest, RCRequest.Builder>
    {
        private static readonly pb::FieldSpec[] fields =
        {
            pb::FieldSpec.Required(1, "cmd_name", typeof(string)),
            pb::FieldSpec.Optional(2, "data", typeof(pb::ByteString)),
        };
        protected override pb::FieldSpec[] Fields { get { return fields; } }

        public string CmdName { get { return (string)this[1]; } }
        public bool HasData { get { return Has(2); } }
        public pb::ByteString Data { get { return (pb::ByteString)this[2]; } }

        public sealed class Builder : pb::GeneratedBuilder<RCRequest, Builder>
        {
            public Builder SetCmdName(string value) { return Set(1, value); }
            public Builder SetData(pb::ByteString value) { return Set(2, value); }
        }
    }

    /// <summary>
    /// Same two tags and types as RCRequest, so the two messages differ only in type.
    /// </summary>
    public sealed class RCResponse : pb::GeneratedMessage<RCResponse, RCResponse.Builder>
    {
        private static readonly pb::FieldSpec[] fields =
        {
            pb::FieldSpec.Required(1, "cmd_name", typeof(string)),
            pb::FieldSpec.Optional(2, "data", typeof(pb::ByteString)),
        };
        protected override pb::FieldSpec[] Fields { get { return fields; } }

        public string CmdName { get { return (string)this[1]; } }
        public bool HasData { get { return Has(2); } }
        public pb::ByteString Data { get { return (pb::ByteString)this[2]; } }

        public sealed class Builder : pb::GeneratedBuilder<RCResponse, Builder>
        {
            public Builder SetCmdName(string value) { return Set(1, value); }
            public Builder SetData(pb::ByteString value) { return Set(2, value); }
        }
    }

    /// <summary>
    /// All six fields are required, mixing string, int, bool and uint values under tags 1 to 6.
    /// </summary>
    public sealed class Configuration : pb::GeneratedMessage<Configuration, Configuration.Builder>
    {
        private static readonly pb::FieldSpec[] fields =
        {
            pb::FieldSpec.Required(1, "lang", typeof(string)),
            pb::FieldSpec.Required(2, "comm_connection_method", typeof(int)),
            pb::FieldSpec.Required(3, "comm_default_serial_port", typeof(string)),
            pb::FieldSpec.Required(4, "comm_sp_manual_mode", typeof(bool)),
            pb::FieldSpec.Required(5, "comm_tcp_ip", typeof(string)),
            pb::FieldSpec.Required(6, "comm_tcp_port", typeof(uint)),
        };
        protected override pb::FieldSpec[] Fields { get { return fields; } }

        public string Lang { get { return (string)this[1]; } }
        /// <summary>
        /// A plain int with no enum type, so the meaning of each value is left to the code that
        /// reads it.
        /// </summary>
        public int CommConnectionMethod { get { return (int)this[2]; } }
        public string CommDefaultSerialPort { get { return (string)this[3]; } }
        public bool CommSpManualMode { get { return (bool)this[4]; } }
        public string CommTcpIp { get { return (string)this[5]; } }
        public uint CommTcpPort { get { return (uint)this[6]; } }

        public sealed class Builder : pb::GeneratedBuilder<Configuration, Builder>
        {
            public Builder SetLang(string value) { return Set(1, value); }
            public Builder SetCommConnectionMethod(int value) { return Set(2, value); }
            public Builder SetCommDefaultSerialPort(string value) { return Set(3, value); }
            public Builder SetCommSpManualMode(bool value) { return Set(4, value); }
            public Builder SetCommTcpIp(string value) { return Set(5, value); }
            public Builder SetCommTcpPort(uint value) { return Set(6, value); }
        }
    }

    public sealed class AudioDevice : pb::GeneratedMessage<AudioDevice, AudioDevice.Builder>
    {
        /// <summary>
        /// Both fields are repeated string lists, possibly empty.
        /// </summary>
        private static readonly pb::FieldSpec[] fields =
        {
            pb::FieldSpec.Repeated(1, "input_devices", typeof(string)),
            pb::FieldSpec.Repeated(2, "output_devices", typeof(string)),
        };
        protected override pb::FieldSpec[] Fields { get { return fields; } }

        /// <summary>
        /// GetList returns the list kept for the tag; the Builder offers no single-item add for
        /// these fields, only AddRange.
        /// </summary>
        public scg::IList<string> InputDevicesList { get { return GetList<string>(1); } }
        public scg::IList<string> OutputDevicesList { get { return GetList<string>(2); } }

        public sealed class Builder : pb::GeneratedBuilder<AudioDevice, Builder>
        {
            /// <summary>
            /// AddRange appends, so calling it twice adds both sequences.
            /// </summary>
            public Builder AddRangeInputDevices(scg::IEnumerable<string> values) { return AddRange(1, values); }
            public Builder AddRangeOutputDevices(scg::IEnumerable<string> values) { return AddRange(2, values); }
        }
    }
}
