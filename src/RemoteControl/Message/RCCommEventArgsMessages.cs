/*
 * Declares protocol-buffer messages for events. RCCommEvent pairs an event name with optional
 * argument bytes, and the remaining classes are argument records for state and progress reports,
 * completions, limiter status, parameter and EQ changes, password changes and device modes. They
 * follow the same FieldSpec pattern as the other message classes: a static table of tag, name,
 * type and cardinality, getters that read and cast by tag, and a nested Builder whose setters
 * write by the same tag. Some builders also expose a read-write property, and list fields are read
 * through GetList and filled through Add or AddRange.
 */
using pb = global::Google.ProtocolBuffers;
using scg = global::System.Collections.Generic;

// The message classes of proto/RCCommEventArgs.proto; their fields follow the descriptor in
// RCCommEventArgs.cs.
namespace GARDENIA.RemoteControl.Message
{
    /// <summary>
    /// The envelope: event_name is required, and args is optional and kept as raw bytes.
    /// </summary>
    public sealed class RCCommEvent : pb::GeneratedMessage<RCCommEvent, RCCommEvent.Builder>
    {
        /// <summary>
        /// Tag 1 is required and tag 2 optional; a sender that leaves out args sends only the name.
        /// </summary>
        private static readonly pb::FieldSpec[] fields =
        {
            pb::FieldSpec.Required(1, "event_name", typeof(string)),
            pb::FieldSpec.Optional(2, "args", typeof(pb::ByteString)),
        };
        protected override pb::FieldSpec[] Fields { get { return fields; } }

        public string EventName { get { return (string)this[1]; } }
        /// <summary>
        /// There is no HasArgs member for telling a missing args field from a present one.
        /// </summary>
        public pb::ByteString Args { get { return (pb::ByteString)this[2]; } }

        public sealed class Builder : pb::GeneratedBuilder<RCCommEvent, Builder>
        {
            /// <summary>
            /// Lets code read back or assign the name on the Builder, reading through the base
            /// result member.
            /// </summary>
            public string EventName { get { return result.EventName; } set { Set(1, value); } }
            public Builder SetEventName(string value) { return Set(1, value); }
            public Builder SetArgs(pb::ByteString value) { return Set(2, value); }
        }
    }

    /// <summary>
    /// Carries one required uint whose values are given no names here.
    /// </summary>
    public sealed class RCCommStateChangedArgs : pb::GeneratedMessage<RCCommStateChangedArgs, RCCommStateChangedArgs.Builder>
    {
        private static readonly pb::FieldSpec[] fields =
        {
            pb::FieldSpec.Required(1, "comm_status", typeof(uint)),
        };
        protected override pb::FieldSpec[] Fields { get { return fields; } }

        /// <summary>
        /// Unboxes to uint, so the stored object for tag 1 must be a boxed uint or
        /// InvalidCastException follows.
        /// </summary>
        public uint CommStatus { get { return (uint)this[1]; } }

        public sealed class Builder : pb::GeneratedBuilder<RCCommStateChangedArgs, Builder>
        {
            /// <summary>
            /// Like the EventName property of RCCommEvent.Builder, gives a readable and assignable
            /// CommStatus on the Builder.
            /// </summary>
            public uint CommStatus { get { return result.CommStatus; } set { Set(1, value); } }
            public Builder SetCommStatus(uint value) { return Set(1, value); }
        }
    }

    /// <summary>
    /// All four fields are required, including end and failed, so a sender sets both flags on every
    /// report.
    /// </summary>
    public sealed class RCCommProgressUpdatedArgs : pb::GeneratedMessage<RCCommProgressUpdatedArgs, RCCommProgressUpdatedArgs.Builder>
    {
        private static readonly pb::FieldSpec[] fields =
        {
            pb::FieldSpec.Required(1, "msg", typeof(string)),
            pb::FieldSpec.Required(2, "end", typeof(bool)),
            pb::FieldSpec.Required(3, "progress_increment", typeof(float)),
            pb::FieldSpec.Required(4, "failed", typeof(bool)),
        };
        protected override pb::FieldSpec[] Fields { get { return fields; } }

        public string Msg { get { return (string)this[1]; } }
        public bool End { get { return (bool)this[2]; } }
        /// <summary>
        /// Read as a float, so the value stored for tag 3 must be a boxed float, not a double.
        /// </summary>
        public float ProgressIncrement { get { return (float)this[3]; } }
        public bool Failed { get { return (bool)this[4]; } }

        public sealed class Builder : pb::GeneratedBuilder<RCCommProgressUpdatedArgs, Builder>
        {
            public Builder SetMsg(string value) { return Set(1, value); }
            public Builder SetEnd(bool value) { return Set(2, value); }
            public Builder SetProgressIncrement(float value) { return Set(3, value); }
            public Builder SetFailed(bool value) { return Set(4, value); }
        }
    }

    public sealed class RCCommLoadEffectorModelCompletedArgs : pb::GeneratedMessage<RCCommLoadEffectorModelCompletedArgs, RCCommLoadEffectorModelCompletedArgs.Builder>
    {
        private static readonly pb::FieldSpec[] fields =
        {
            pb::FieldSpec.Required(1, "effector_model", typeof(uint)),
        };
        protected override pb::FieldSpec[] Fields { get { return fields; } }

        /// <summary>
        /// Returns the model number as a uint; no names are given for its values in this file.
        /// </summary>
        public uint EffectorModel { get { return (uint)this[1]; } }

        public sealed class Builder : pb::GeneratedBuilder<RCCommLoadEffectorModelCompletedArgs, Builder>
        {
            public Builder SetEffectorModel(uint value) { return Set(1, value); }
        }
    }

    /// <summary>
    /// Pairs a process number with a success flag; both are required.
    /// </summary>
    public sealed class RCCommCompletedArgs : pb::GeneratedMessage<RCCommCompletedArgs, RCCommCompletedArgs.Builder>
    {
        private static readonly pb::FieldSpec[] fields =
        {
            pb::FieldSpec.Required(1, "process", typeof(uint)),
            pb::FieldSpec.Required(2, "success", typeof(bool)),
        };
        protected override pb::FieldSpec[] Fields { get { return fields; } }

        /// <summary>
        /// Process is a uint, while the comm_process fields further down are ints, so values moved
        /// between them need a conversion.
        /// </summary>
        public uint Process { get { return (uint)this[1]; } }
        public bool Success { get { return (bool)this[2]; } }

        public sealed class Builder : pb::GeneratedBuilder<RCCommCompletedArgs, Builder>
        {
            public Builder SetProcess(uint value) { return Set(1, value); }
            public Builder SetSuccess(bool value) { return Set(2, value); }
        }
    }

    /// <summary>
    /// The limiter states are a repeated field of nested messages, one list entry per added
    /// LimiterStatus.
    /// </summary>
    public sealed class RCCommOutputLimiterStatusLoadedArgs : pb::GeneratedMessage<RCCommOutputLimiterStatusLoadedArgs, RCCommOutputLimiterStatusLoadedArgs.Builder>
    {
        private static readonly pb::FieldSpec[] fields =
        {
            pb::FieldSpec.Repeated(1, "status", typeof(Types.LimiterStatus)),
        };
        protected override pb::FieldSpec[] Fields { get { return fields; } }

        /// <summary>
        /// GetList gives the list for tag 1, typed to the nested LimiterStatus message.
        /// </summary>
        public scg::IList<Types.LimiterStatus> StatusList { get { return GetList<Types.LimiterStatus>(1); } }
        /// <summary>
        /// Counts through StatusList, so it reflects whatever GetList returns for tag 1.
        /// </summary>
        public int StatusCount { get { return StatusList.Count; } }

        public static class Types
        {
            /// <summary>
            /// A nested message type with its own tags 1 and 2; these tags are separate from those
            /// of the enclosing message.
            /// </summary>
            public sealed class LimiterStatus : pb::GeneratedMessage<LimiterStatus, LimiterStatus.Builder>
            {
                private static readonly pb::FieldSpec[] fields =
                {
                    pb::FieldSpec.Required(1, "level", typeof(float)),
                    pb::FieldSpec.Required(2, "ratio", typeof(float)),
                };
                protected override pb::FieldSpec[] Fields { get { return fields; } }

                /// <summary>
                /// Level and ratio are floats read by their own tags inside the nested message.
                /// </summary>
                public float Level { get { return (float)this[1]; } }
                public float Ratio { get { return (float)this[2]; } }

                public sealed class Builder : pb::GeneratedBuilder<LimiterStatus, Builder>
                {
                    public Builder SetLevel(float value) { return Set(1, value); }
                    public Builder SetRatio(float value) { return Set(2, value); }
                }
            }
        }

        public sealed class Builder : pb::GeneratedBuilder<RCCommOutputLimiterStatusLoadedArgs, Builder>
        {
            /// <summary>
            /// Add appends one entry; call it once per limiter in the order the reader should see
            /// them.
            /// </summary>
            public Builder AddStatus(Types.LimiterStatus value) { return Add(1, value); }
        }
    }

    /// <summary>
    /// All four fields are required ints, sent together for each change.
    /// </summary>
    public sealed class RCDataParamChangedArgs : pb::GeneratedMessage<RCDataParamChangedArgs, RCDataParamChangedArgs.Builder>
    {
        private static readonly pb::FieldSpec[] fields =
        {
            pb::FieldSpec.Required(1, "module_index", typeof(int)),
            pb::FieldSpec.Required(2, "addr", typeof(int)),
            pb::FieldSpec.Required(3, "max", typeof(int)),
            pb::FieldSpec.Required(4, "value", typeof(int)),
        };
        protected override pb::FieldSpec[] Fields { get { return fields; } }

        /// <summary>
        /// Each getter unboxes to int, so tags 1 to 4 must hold boxed ints.
        /// </summary>
        public int ModuleIndex { get { return (int)this[1]; } }
        public int Addr { get { return (int)this[2]; } }
        public int Max { get { return (int)this[3]; } }
        public int Value { get { return (int)this[4]; } }

        public sealed class Builder : pb::GeneratedBuilder<RCDataParamChangedArgs, Builder>
        {
            public Builder SetModuleIndex(int value) { return Set(1, value); }
            public Builder SetAddr(int value) { return Set(2, value); }
            public Builder SetMax(int value) { return Set(3, value); }
            public Builder SetValue(int value) { return Set(4, value); }
        }
    }

    /// <summary>
    /// Seven required ints describe one EQ band change: module, band index, and the type,
    /// frequency, gain, Q and S settings as plain ints with no scale given here.
    /// </summary>
    public sealed class RCEQChangedArgs : pb::GeneratedMessage<RCEQChangedArgs, RCEQChangedArgs.Builder>
    {
        private static readonly pb::FieldSpec[] fields =
        {
            pb::FieldSpec.Required(1, "module_index", typeof(int)),
            pb::FieldSpec.Required(2, "eq_index", typeof(int)),
            pb::FieldSpec.Required(3, "eq_type", typeof(int)),
            pb::FieldSpec.Required(4, "eq_freq", typeof(int)),
            pb::FieldSpec.Required(5, "eq_gain", typeof(int)),
            pb::FieldSpec.Required(6, "eq_q", typeof(int)),
            pb::FieldSpec.Required(7, "eq_s", typeof(int)),
        };
        protected override pb::FieldSpec[] Fields { get { return fields; } }

        public int ModuleIndex { get { return (int)this[1]; } }
        public int EqIndex { get { return (int)this[2]; } }
        public int EqType { get { return (int)this[3]; } }
        public int EqFreq { get { return (int)this[4]; } }
        public int EqGain { get { return (int)this[5]; } }
        public int EqQ { get { return (int)this[6]; } }
        public int EqS { get { return (int)this[7]; } }

        /// <summary>
        /// There is one setter per field; a change to a single band setting still needs all seven
        /// set, since each is required.
        /// </summary>
        public sealed class Builder : pb::GeneratedBuilder<RCEQChangedArgs, Builder>
        {
            public Builder SetModuleIndex(int value) { return Set(1, value); }
            public Builder SetEqIndex(int value) { return Set(2, value); }
            public Builder SetEqType(int value) { return Set(3, value); }
            public Builder SetEqFreq(int value) { return Set(4, value); }
            public Builder SetEqGain(int value) { return Set(5, value); }
            public Builder SetEqQ(int value) { return Set(6, value); }
            public Builder SetEqS(int value) { return Set(7, value); }
        }
    }

    /// <summary>
    /// Both fields are required: an int address and a string.
    /// </summary>
    public sealed class RCPasswordChangedArgs : pb::GeneratedMessage<RCPasswordChangedArgs, RCPasswordChangedArgs.Builder>
    {
        private static readonly pb::FieldSpec[] fields =
        {
            pb::FieldSpec.Required(1, "addr", typeof(int)),
            pb::FieldSpec.Required(2, "password", typeof(string)),
        };
        protected override pb::FieldSpec[] Fields { get { return fields; } }

        /// <summary>
        /// Addr is an int here, the same type as the addr of RCDataParamChangedArgs.
        /// </summary>
        public int Addr { get { return (int)this[1]; } }
        public string Password { get { return (string)this[2]; } }

        public sealed class Builder : pb::GeneratedBuilder<RCPasswordChangedArgs, Builder>
        {
            public Builder SetAddr(int value) { return Set(1, value); }
            public Builder SetPassword(string value) { return Set(2, value); }
        }
    }

    /// <summary>
    /// Index and name of a device mode, both required.
    /// </summary>
    public sealed class RCSaveDeviceModeArgs : pb::GeneratedMessage<RCSaveDeviceModeArgs, RCSaveDeviceModeArgs.Builder>
    {
        private static readonly pb::FieldSpec[] fields =
        {
            pb::FieldSpec.Required(1, "mode_index", typeof(int)),
            pb::FieldSpec.Required(2, "mode_name", typeof(string)),
        };
        protected override pb::FieldSpec[] Fields { get { return fields; } }

        public int ModeIndex { get { return (int)this[1]; } }
        public string ModeName { get { return (string)this[2]; } }

        public sealed class Builder : pb::GeneratedBuilder<RCSaveDeviceModeArgs, Builder>
        {
            public Builder SetModeIndex(int value) { return Set(1, value); }
            public Builder SetModeName(string value) { return Set(2, value); }
        }
    }

    /// <summary>
    /// module_index is required and data_list is a repeated int list, which may be empty.
    /// </summary>
    public sealed class RCUpdateModuleAllDataArgs : pb::GeneratedMessage<RCUpdateModuleAllDataArgs, RCUpdateModuleAllDataArgs.Builder>
    {
        private static readonly pb::FieldSpec[] fields =
        {
            pb::FieldSpec.Required(1, "module_index", typeof(int)),
            pb::FieldSpec.Repeated(2, "data_list", typeof(int)),
        };
        protected override pb::FieldSpec[] Fields { get { return fields; } }

        public int ModuleIndex { get { return (int)this[1]; } }
        public scg::IList<int> DataListList { get { return GetList<int>(2); } }
        public int DataListCount { get { return DataListList.Count; } }
        /// <summary>
        /// GetDataList reads DataListList[index], so index must be below DataListCount.
        /// </summary>
        public int GetDataList(int index) { return DataListList[index]; }

        public sealed class Builder : pb::GeneratedBuilder<RCUpdateModuleAllDataArgs, Builder>
        {
            public Builder SetModuleIndex(int value) { return Set(1, value); }
            /// <summary>
            /// AddRange appends every value from the sequence to tag 2.
            /// </summary>
            public Builder AddRangeDataList(scg::IEnumerable<int> values) { return AddRange(2, values); }
        }
    }

    /// <summary>
    /// Raw data bytes paired with a comm_process number; both are required.
    /// </summary>
    public sealed class RCLoadDataCompletedArgs : pb::GeneratedMessage<RCLoadDataCompletedArgs, RCLoadDataCompletedArgs.Builder>
    {
        private static readonly pb::FieldSpec[] fields =
        {
            pb::FieldSpec.Required(1, "data", typeof(pb::ByteString)),
            pb::FieldSpec.Required(2, "comm_process", typeof(int)),
        };
        protected override pb::FieldSpec[] Fields { get { return fields; } }

        /// <summary>
        /// Data is required here, unlike the optional data of RCRequest and RCResponse.
        /// </summary>
        public pb::ByteString Data { get { return (pb::ByteString)this[1]; } }
        public int CommProcess { get { return (int)this[2]; } }

        public sealed class Builder : pb::GeneratedBuilder<RCLoadDataCompletedArgs, Builder>
        {
            public Builder SetData(pb::ByteString value) { return Set(1, value); }
            public Builder SetCommProcess(int value) { return Set(2, value); }
        }
    }

    /// <summary>
    /// Same two fields and tags as RCLoadDataCompletedArgs, plus the called device-mode index at
    /// tag 3.
    /// </summary>
    public sealed class RCCallDeviceModeCompletedArgs : pb::GeneratedMessage<RCCallDeviceModeCompletedArgs, RCCallDeviceModeCompletedArgs.Builder>
    {
        private static readonly pb::FieldSpec[] fields =
        {
            pb::FieldSpec.Required(1, "data", typeof(pb::ByteString)),
            pb::FieldSpec.Required(2, "comm_process", typeof(int)),
            pb::FieldSpec.Required(3, "device_mode_call_index", typeof(int)),
        };
        protected override pb::FieldSpec[] Fields { get { return fields; } }

        public pb::ByteString Data { get { return (pb::ByteString)this[1]; } }
        public int CommProcess { get { return (int)this[2]; } }
        /// <summary>
        /// DeviceModeCallIndex sits at tag 3 after the same data and comm_process fields, so code
        /// that reads those two works for both completion messages.
        /// </summary>
        public int DeviceModeCallIndex { get { return (int)this[3]; } }

        public sealed class Builder : pb::GeneratedBuilder<RCCallDeviceModeCompletedArgs, Builder>
        {
            public Builder SetData(pb::ByteString value) { return Set(1, value); }
            public Builder SetCommProcess(int value) { return Set(2, value); }
            public Builder SetDeviceModeCallIndex(int value) { return Set(3, value); }
        }
    }

    public sealed class RCDeviceModeIndexArgs : pb::GeneratedMessage<RCDeviceModeIndexArgs, RCDeviceModeIndexArgs.Builder>
    {
        private static readonly pb::FieldSpec[] fields =
        {
            pb::FieldSpec.Required(1, "index", typeof(int)),
        };
        protected override pb::FieldSpec[] Fields { get { return fields; } }

        public int Index { get { return (int)this[1]; } }

        public sealed class Builder : pb::GeneratedBuilder<RCDeviceModeIndexArgs, Builder>
        {
            public Builder SetIndex(int value) { return Set(1, value); }
        }
    }

    /// <summary>
    /// Data bytes with a required flag saying whether they are encrypted.
    /// </summary>
    public sealed class RCDeviceModeDataArgs : pb::GeneratedMessage<RCDeviceModeDataArgs, RCDeviceModeDataArgs.Builder>
    {
        private static readonly pb::FieldSpec[] fields =
        {
            pb::FieldSpec.Required(1, "data", typeof(pb::ByteString)),
            pb::FieldSpec.Required(2, "encrypted", typeof(bool)),
        };
        protected override pb::FieldSpec[] Fields { get { return fields; } }

        /// <summary>
        /// Encrypted only flags the bytes; nothing in this class transforms them.
        /// </summary>
        public pb::ByteString Data { get { return (pb::ByteString)this[1]; } }
        public bool Encrypted { get { return (bool)this[2]; } }

        public sealed class Builder : pb::GeneratedBuilder<RCDeviceModeDataArgs, Builder>
        {
            public Builder SetData(pb::ByteString value) { return Set(1, value); }
            public Builder SetEncrypted(bool value) { return Set(2, value); }
        }
    }

    /// <summary>
    /// Holds the same data and encrypted fields as RCDeviceModeDataArgs plus a required name at tag
    /// 1, so here data is tag 2 and encrypted is tag 3.
    /// </summary>
    public sealed class RCDeviceModeArgs : pb::GeneratedMessage<RCDeviceModeArgs, RCDeviceModeArgs.Builder>
    {
        private static readonly pb::FieldSpec[] fields =
        {
            pb::FieldSpec.Required(1, "name", typeof(string)),
            pb::FieldSpec.Required(2, "data", typeof(pb::ByteString)),
            pb::FieldSpec.Required(3, "encrypted", typeof(bool)),
        };
        protected override pb::FieldSpec[] Fields { get { return fields; } }

        public string Name { get { return (string)this[1]; } }
        public pb::ByteString Data { get { return (pb::ByteString)this[2]; } }
        public bool Encrypted { get { return (bool)this[3]; } }

        public sealed class Builder : pb::GeneratedBuilder<RCDeviceModeArgs, Builder>
        {
            public Builder SetName(string value) { return Set(1, value); }
            public Builder SetData(pb::ByteString value) { return Set(2, value); }
            public Builder SetEncrypted(bool value) { return Set(3, value); }
        }
    }

    /// <summary>
    /// A repeated field of whole RCDeviceModeArgs messages, so several modes travel in one message.
    /// </summary>
    public sealed class RCMultiDeviceModesArgs : pb::GeneratedMessage<RCMultiDeviceModesArgs, RCMultiDeviceModesArgs.Builder>
    {
        private static readonly pb::FieldSpec[] fields =
        {
            pb::FieldSpec.Repeated(1, "device_mode", typeof(RCDeviceModeArgs)),
        };
        protected override pb::FieldSpec[] Fields { get { return fields; } }

        /// <summary>
        /// Each list entry is a full RCDeviceModeArgs message with its own name, data and encrypted
        /// flag.
        /// </summary>
        public scg::IList<RCDeviceModeArgs> DeviceModeList { get { return GetList<RCDeviceModeArgs>(1); } }

        public sealed class Builder : pb::GeneratedBuilder<RCMultiDeviceModesArgs, Builder>
        {
            /// <summary>
            /// Add appends one mode; the list keeps the order of the calls.
            /// </summary>
            public Builder AddDeviceMode(RCDeviceModeArgs value) { return Add(1, value); }
        }
    }
}
