/*
 * Builds and holds the protocol buffer schema for a set of remote-control event messages. The
 * schema is built from a Base64 blob embedded in the static constructor. The decoded bytes go to
 * the protocol buffers library along with an assigner callback. The library builds the file
 * descriptor and passes it to that callback. The callback stores it, takes each message descriptor
 * by its position in the schema, and pairs it with a field accessor table that names the C#
 * properties for that message's fields. The results sit in internal static fields for use inside
 * the assembly, so the positions and name lists must stay in step with the embedded schema. No
 * extensions are registered.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using pbc = global::Google.ProtocolBuffers.Collections;
using pbd = global::Google.ProtocolBuffers.Descriptors;
using scg = global::System.Collections.Generic;
namespace GARDENIA.RemoteControl.Message {
  #region Messages

  /// <summary>
  /// The debugger steps over code marked with this attribute, so stepping into a message type's
  /// setup does not stop inside the descriptor wiring below.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static class RCCommEventArgs {
    #region Static variables

    /// <summary>
    /// This field and every field paired with it stay null until the static constructor's assigner
    /// runs. Any access to a static member of this class starts the constructor first, so code
    /// reading them through this class sees them already filled in.
    /// </summary>
    internal static pbd::MessageDescriptor internal__static_GARDENIA_RemoteControl_Message_RCCommEvent__Descriptor;
    /// <summary>
    /// Field accessor tables let the library get and set a message's fields through its descriptor
    /// rather than through typed properties. Each table is tied to the message class and its
    /// Builder so it can work on both built and in-progress messages.
    /// </summary>
    internal static pb::FieldAccess.FieldAccessorTable<global::GARDENIA.RemoteControl.Message.RCCommEvent, global::GARDENIA.RemoteControl.Message.RCCommEvent.Builder> internal__static_GARDENIA_RemoteControl_Message_RCCommEvent__FieldAccessorTable;
    internal static pbd::MessageDescriptor internal__static_GARDENIA_RemoteControl_Message_RCCommStateChangedArgs__Descriptor;
    internal static pb::FieldAccess.FieldAccessorTable<global::GARDENIA.RemoteControl.Message.RCCommStateChangedArgs, global::GARDENIA.RemoteControl.Message.RCCommStateChangedArgs.Builder> internal__static_GARDENIA_RemoteControl_Message_RCCommStateChangedArgs__FieldAccessorTable;
    internal static pbd::MessageDescriptor internal__static_GARDENIA_RemoteControl_Message_RCCommProgressUpdatedArgs__Descriptor;
    internal static pb::FieldAccess.FieldAccessorTable<global::GARDENIA.RemoteControl.Message.RCCommProgressUpdatedArgs, global::GARDENIA.RemoteControl.Message.RCCommProgressUpdatedArgs.Builder> internal__static_GARDENIA_RemoteControl_Message_RCCommProgressUpdatedArgs__FieldAccessorTable;
    internal static pbd::MessageDescriptor internal__static_GARDENIA_RemoteControl_Message_RCCommLoadEffectorModelCompletedArgs__Descriptor;
    internal static pb::FieldAccess.FieldAccessorTable<global::GARDENIA.RemoteControl.Message.RCCommLoadEffectorModelCompletedArgs, global::GARDENIA.RemoteControl.Message.RCCommLoadEffectorModelCompletedArgs.Builder> internal__static_GARDENIA_RemoteControl_Message_RCCommLoadEffectorModelCompletedArgs__FieldAccessorTable;
    internal static pbd::MessageDescriptor internal__static_GARDENIA_RemoteControl_Message_RCCommCompletedArgs__Descriptor;
    internal static pb::FieldAccess.FieldAccessorTable<global::GARDENIA.RemoteControl.Message.RCCommCompletedArgs, global::GARDENIA.RemoteControl.Message.RCCommCompletedArgs.Builder> internal__static_GARDENIA_RemoteControl_Message_RCCommCompletedArgs__FieldAccessorTable;
    internal static pbd::MessageDescriptor internal__static_GARDENIA_RemoteControl_Message_RCCommOutputLimiterStatusLoadedArgs__Descriptor;
    internal static pb::FieldAccess.FieldAccessorTable<global::GARDENIA.RemoteControl.Message.RCCommOutputLimiterStatusLoadedArgs, global::GARDENIA.RemoteControl.Message.RCCommOutputLimiterStatusLoadedArgs.Builder> internal__static_GARDENIA_RemoteControl_Message_RCCommOutputLimiterStatusLoadedArgs__FieldAccessorTable;
    /// <summary>
    /// The limiter status descriptor belongs to a message nested inside
    /// RCCommOutputLimiterStatusLoadedArgs, not to a top-level message. The assigner therefore
    /// reads it from its parent's NestedTypes rather than from the file's MessageTypes list.
    /// </summary>
    internal static pbd::MessageDescriptor internal__static_GARDENIA_RemoteControl_Message_RCCommOutputLimiterStatusLoadedArgs_LimiterStatus__Descriptor;
    internal static pb::FieldAccess.FieldAccessorTable<global::GARDENIA.RemoteControl.Message.RCCommOutputLimiterStatusLoadedArgs.Types.LimiterStatus, global::GARDENIA.RemoteControl.Message.RCCommOutputLimiterStatusLoadedArgs.Types.LimiterStatus.Builder> internal__static_GARDENIA_RemoteControl_Message_RCCommOutputLimiterStatusLoadedArgs_LimiterStatus__FieldAccessorTable;
    /// <summary>
    /// Every descriptor/table pair from here to the end of the block follows the same pattern as
    /// the ones above: one pair per message type, 18 pairs in all, and each is filled in exactly
    /// once by the assigner.
    /// </summary>
    internal static pbd::MessageDescriptor internal__static_GARDENIA_RemoteControl_Message_RCDataParamChangedArgs__Descriptor;
    internal static pb::FieldAccess.FieldAccessorTable<global::GARDENIA.RemoteControl.Message.RCDataParamChangedArgs, global::GARDENIA.RemoteControl.Message.RCDataParamChangedArgs.Builder> internal__static_GARDENIA_RemoteControl_Message_RCDataParamChangedArgs__FieldAccessorTable;
    internal static pbd::MessageDescriptor internal__static_GARDENIA_RemoteControl_Message_RCEQChangedArgs__Descriptor;
    internal static pb::FieldAccess.FieldAccessorTable<global::GARDENIA.RemoteControl.Message.RCEQChangedArgs, global::GARDENIA.RemoteControl.Message.RCEQChangedArgs.Builder> internal__static_GARDENIA_RemoteControl_Message_RCEQChangedArgs__FieldAccessorTable;
    internal static pbd::MessageDescriptor internal__static_GARDENIA_RemoteControl_Message_RCPasswordChangedArgs__Descriptor;
    internal static pb::FieldAccess.FieldAccessorTable<global::GARDENIA.RemoteControl.Message.RCPasswordChangedArgs, global::GARDENIA.RemoteControl.Message.RCPasswordChangedArgs.Builder> internal__static_GARDENIA_RemoteControl_Message_RCPasswordChangedArgs__FieldAccessorTable;
    internal static pbd::MessageDescriptor internal__static_GARDENIA_RemoteControl_Message_RCSaveDeviceModeArgs__Descriptor;
    internal static pb::FieldAccess.FieldAccessorTable<global::GARDENIA.RemoteControl.Message.RCSaveDeviceModeArgs, global::GARDENIA.RemoteControl.Message.RCSaveDeviceModeArgs.Builder> internal__static_GARDENIA_RemoteControl_Message_RCSaveDeviceModeArgs__FieldAccessorTable;
    internal static pbd::MessageDescriptor internal__static_GARDENIA_RemoteControl_Message_RCUpdateModuleAllDataArgs__Descriptor;
    internal static pb::FieldAccess.FieldAccessorTable<global::GARDENIA.RemoteControl.Message.RCUpdateModuleAllDataArgs, global::GARDENIA.RemoteControl.Message.RCUpdateModuleAllDataArgs.Builder> internal__static_GARDENIA_RemoteControl_Message_RCUpdateModuleAllDataArgs__FieldAccessorTable;
    internal static pbd::MessageDescriptor internal__static_GARDENIA_RemoteControl_Message_RCLoadDataCompletedArgs__Descriptor;
    internal static pb::FieldAccess.FieldAccessorTable<global::GARDENIA.RemoteControl.Message.RCLoadDataCompletedArgs, global::GARDENIA.RemoteControl.Message.RCLoadDataCompletedArgs.Builder> internal__static_GARDENIA_RemoteControl_Message_RCLoadDataCompletedArgs__FieldAccessorTable;
    internal static pbd::MessageDescriptor internal__static_GARDENIA_RemoteControl_Message_RCCallDeviceModeCompletedArgs__Descriptor;
    internal static pb::FieldAccess.FieldAccessorTable<global::GARDENIA.RemoteControl.Message.RCCallDeviceModeCompletedArgs, global::GARDENIA.RemoteControl.Message.RCCallDeviceModeCompletedArgs.Builder> internal__static_GARDENIA_RemoteControl_Message_RCCallDeviceModeCompletedArgs__FieldAccessorTable;
    internal static pbd::MessageDescriptor internal__static_GARDENIA_RemoteControl_Message_RCDeviceModeIndexArgs__Descriptor;
    internal static pb::FieldAccess.FieldAccessorTable<global::GARDENIA.RemoteControl.Message.RCDeviceModeIndexArgs, global::GARDENIA.RemoteControl.Message.RCDeviceModeIndexArgs.Builder> internal__static_GARDENIA_RemoteControl_Message_RCDeviceModeIndexArgs__FieldAccessorTable;
    internal static pbd::MessageDescriptor internal__static_GARDENIA_RemoteControl_Message_RCDeviceModeDataArgs__Descriptor;
    internal static pb::FieldAccess.FieldAccessorTable<global::GARDENIA.RemoteControl.Message.RCDeviceModeDataArgs, global::GARDENIA.RemoteControl.Message.RCDeviceModeDataArgs.Builder> internal__static_GARDENIA_RemoteControl_Message_RCDeviceModeDataArgs__FieldAccessorTable;
    internal static pbd::MessageDescriptor internal__static_GARDENIA_RemoteControl_Message_RCDeviceModeArgs__Descriptor;
    internal static pb::FieldAccess.FieldAccessorTable<global::GARDENIA.RemoteControl.Message.RCDeviceModeArgs, global::GARDENIA.RemoteControl.Message.RCDeviceModeArgs.Builder> internal__static_GARDENIA_RemoteControl_Message_RCDeviceModeArgs__FieldAccessorTable;
    internal static pbd::MessageDescriptor internal__static_GARDENIA_RemoteControl_Message_RCMultiDeviceModesArgs__Descriptor;
    internal static pb::FieldAccess.FieldAccessorTable<global::GARDENIA.RemoteControl.Message.RCMultiDeviceModesArgs, global::GARDENIA.RemoteControl.Message.RCMultiDeviceModesArgs.Builder> internal__static_GARDENIA_RemoteControl_Message_RCMultiDeviceModesArgs__FieldAccessorTable;
    #endregion
    #region Extensions
    /// <summary>
    /// The body is empty, so the registry it receives comes back unchanged. The assigner below
    /// still calls it, so that schema-level extensions would be added to the registry returned to
    /// the library.
    /// </summary>
    public static void RegisterAllExtensions(pb::ExtensionRegistry registry) {
    }
    #endregion
    #region Static variables

    /// <summary>
    /// Returns the built file descriptor. It is null only while the static constructor is still
    /// running, before the library has called the assigner; once any static member has been touched
    /// it is set.
    /// </summary>
    public static pbd::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    /// <summary>
    /// Written by the assigner callback, not directly by the constructor. The library builds the
    /// descriptor and passes it back through the callback, so this field is set inside the call to
    /// InternalBuildGeneratedFileFrom.
    /// </summary>
    private static pbd::FileDescriptor descriptor;

    /// <summary>
    /// The runtime runs a static constructor once per application domain, before the first use of
    /// any static member. That gives all the descriptor fields a single point of setup with no
    /// locking in this code. If decoding or building throws here, the type fails to initialise and
    /// later uses of it keep failing.
    /// </summary>
    static RCCommEventArgs() {
      // The Base64 text is split into pieces joined with string.Concat only to keep the source
      // lines short. The joined string must be valid Base64, or FromBase64String throws a
      // FormatException and the type fails to initialise.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Chtwcm90by9SQ0NvbW1FdmVudEFyZ3MucHJvdG8SGUFFQy5SZW1vdGVDb250",
            "cm9sLk1lc3NhZ2UiQAoLUkNDb21tRXZlbnQSHQoKZXZlbnRfbmFtZRgBIAIo",
            "CVIJZXZlbnROYW1lEhIKBGFyZ3MYAiABKAxSBGFyZ3MiOQoWUkNDb21tU3Rh",
            "dGVDaGFuZ2VkQXJncxIfCgtjb21tX3N0YXR1cxgBIAIoDVIKY29tbVN0YXR1",
            "cyKGAQoZUkNDb21tUHJvZ3Jlc3NVcGRhdGVkQXJncxIQCgNtc2cYASACKAlS",
            "A21zZxIQCgNlbmQYAiACKAhSA2VuZBItChJwcm9ncmVzc19pbmNyZW1lbnQY",
            "AyACKAJSEXByb2dyZXNzSW5jcmVtZW50EhYKBmZhaWxlZBgEIAIoCFIGZmFp",
            "bGVkIk0KJFJDQ29tbUxvYWRFZmZlY3Rvck1vZGVsQ29tcGxldGVkQXJncxIl",
            "Cg5lZmZlY3Rvcl9tb2RlbBgBIAIoDVINZWZmZWN0b3JNb2RlbCJJChNSQ0Nv",
            "bW1Db21wbGV0ZWRBcmdzEhgKB3Byb2Nlc3MYASACKA1SB3Byb2Nlc3MSGAoH",
            "c3VjY2VzcxgCIAIoCFIHc3VjY2VzcyLIAQojUkNDb21tT3V0cHV0TGltaXRl",
            "clN0YXR1c0xvYWRlZEFyZ3MSZAoGc3RhdHVzGAEgAygLMkwuQUVDLlJlbW90",
            "ZUNvbnRyb2wuTWVzc2FnZS5SQ0NvbW1PdXRwdXRMaW1pdGVyU3RhdHVzTG9h",
            "ZGVkQXJncy5MaW1pdGVyU3RhdHVzUgZzdGF0dXMaOwoNTGltaXRlclN0YXR1",
            "cxIUCgVsZXZlbBgBIAIoAlIFbGV2ZWwSFAoFcmF0aW8YAiACKAJSBXJhdGlv",
            "IncKFlJDRGF0YVBhcmFtQ2hhbmdlZEFyZ3MSIQoMbW9kdWxlX2luZGV4GAEg",
            "AigFUgttb2R1bGVJbmRleBISCgRhZGRyGAIgAigFUgRhZGRyEhAKA21heBgD",
            "IAIoBVIDbWF4EhQKBXZhbHVlGAQgAigFUgV2YWx1ZSLAAQoPUkNFUUNoYW5n",
            "ZWRBcmdzEiEKDG1vZHVsZV9pbmRleBgBIAIoBVILbW9kdWxlSW5kZXgSGQoI",
            "ZXFfaW5kZXgYAiACKAVSB2VxSW5kZXgSFwoHZXFfdHlwZRgDIAIoBVIGZXFU",
            "eXBlEhcKB2VxX2ZyZXEYBCACKAVSBmVxRnJlcRIXCgdlcV9nYWluGAUgAigF",
            "UgZlcUdhaW4SEQoEZXFfcRgGIAIoBVIDZXFREhEKBGVxX3MYByACKAVSA2Vx",
            "UyJHChVSQ1Bhc3N3b3JkQ2hhbmdlZEFyZ3MSEgoEYWRkchgBIAIoBVIEYWRk",
            "chIaCghwYXNzd29yZBgCIAIoCVIIcGFzc3dvcmQiUgoUUkNTYXZlRGV2aWNl",
            "TW9kZUFyZ3MSHQoKbW9kZV9pbmRleBgBIAIoBVIJbW9kZUluZGV4EhsKCW1v",
            "ZGVfbmFtZRgCIAIoCVIIbW9kZU5hbWUiWwoZUkNVcGRhdGVNb2R1bGVBbGxE",
            "YXRhQXJncxIhCgxtb2R1bGVfaW5kZXgYASACKAVSC21vZHVsZUluZGV4EhsK",
            "CWRhdGFfbGlzdBgCIAMoBVIIZGF0YUxpc3QiUAoXUkNMb2FkRGF0YUNvbXBs",
            "ZXRlZEFyZ3MSEgoEZGF0YRgBIAIoDFIEZGF0YRIhCgxjb21tX3Byb2Nlc3MY",
            "AiACKAVSC2NvbW1Qcm9jZXNzIosBCh1SQ0NhbGxEZXZpY2VNb2RlQ29tcGxl",
            "dGVkQXJncxISCgRkYXRhGAEgAigMUgRkYXRhEiEKDGNvbW1fcHJvY2VzcxgC",
            "IAIoBVILY29tbVByb2Nlc3MSMwoWZGV2aWNlX21vZGVfY2FsbF9pbmRleBgD",
            "IAIoBVITZGV2aWNlTW9kZUNhbGxJbmRleCItChVSQ0RldmljZU1vZGVJbmRl",
            "eEFyZ3MSFAoFaW5kZXgYASACKAVSBWluZGV4IkgKFFJDRGV2aWNlTW9kZURh",
            "dGFBcmdzEhIKBGRhdGEYASACKAxSBGRhdGESHAoJZW5jcnlwdGVkGAIgAigI",
            "UgllbmNyeXB0ZWQiWAoQUkNEZXZpY2VNb2RlQXJncxISCgRuYW1lGAEgAigJ",
            "UgRuYW1lEhIKBGRhdGEYAiACKAxSBGRhdGESHAoJZW5jcnlwdGVkGAMgAigI",
            "UgllbmNyeXB0ZWQiZgoWUkNNdWx0aURldmljZU1vZGVzQXJncxJMCgtkZXZp",
            "Y2VfbW9kZRgBIAMoCzIrLkFFQy5SZW1vdGVDb250cm9sLk1lc3NhZ2UuUkNE",
            "ZXZpY2VNb2RlQXJnc1IKZGV2aWNlTW9kZUIrChpjb20ubWF1ZGlvLmFlYy5y",
            "Y3MubWVzc2FnZUINQ29tbUV2ZW50QXJncw=="));
      // The library calls this callback with the freshly built file descriptor. The callback must
      // store it first, because every following step reads it through the Descriptor property. If
      // the assignment on the next line were moved later, the MessageTypes lookups would hit a
      // null descriptor.
      pbd::FileDescriptor.InternalDescriptorAssigner assigner = delegate(pbd::FileDescriptor root) {
        descriptor = root;
        // MessageTypes lists only top-level messages, in the order they appear in the embedded
        // schema. Index 0 therefore has to be RCCommEvent; reordering the schema without changing
        // these indices would pair descriptors with the wrong classes.
        internal__static_GARDENIA_RemoteControl_Message_RCCommEvent__Descriptor = Descriptor.MessageTypes[0];
        // The string array names the properties for the descriptor's fields in field order. Here
        // "EventName" and "Args" line up with the first and second fields of RCCommEvent. A
        // misspelt or missing name would break property lookup when the table is built.
        internal__static_GARDENIA_RemoteControl_Message_RCCommEvent__FieldAccessorTable = 
            new pb::FieldAccess.FieldAccessorTable<global::GARDENIA.RemoteControl.Message.RCCommEvent, global::GARDENIA.RemoteControl.Message.RCCommEvent.Builder>(internal__static_GARDENIA_RemoteControl_Message_RCCommEvent__Descriptor,
                new string[] { "EventName", "Args", });
        internal__static_GARDENIA_RemoteControl_Message_RCCommStateChangedArgs__Descriptor = Descriptor.MessageTypes[1];
        internal__static_GARDENIA_RemoteControl_Message_RCCommStateChangedArgs__FieldAccessorTable = 
            new pb::FieldAccess.FieldAccessorTable<global::GARDENIA.RemoteControl.Message.RCCommStateChangedArgs, global::GARDENIA.RemoteControl.Message.RCCommStateChangedArgs.Builder>(internal__static_GARDENIA_RemoteControl_Message_RCCommStateChangedArgs__Descriptor,
                new string[] { "CommStatus", });
        // Index 2 pairs with a four-entry name list (Msg, End, ProgressIncrement, Failed). The
        // list length must match the number of fields in that message's descriptor.
        internal__static_GARDENIA_RemoteControl_Message_RCCommProgressUpdatedArgs__Descriptor = Descriptor.MessageTypes[2];
        internal__static_GARDENIA_RemoteControl_Message_RCCommProgressUpdatedArgs__FieldAccessorTable = 
            new pb::FieldAccess.FieldAccessorTable<global::GARDENIA.RemoteControl.Message.RCCommProgressUpdatedArgs, global::GARDENIA.RemoteControl.Message.RCCommProgressUpdatedArgs.Builder>(internal__static_GARDENIA_RemoteControl_Message_RCCommProgressUpdatedArgs__Descriptor,
                new string[] { "Msg", "End", "ProgressIncrement", "Failed", });
        internal__static_GARDENIA_RemoteControl_Message_RCCommLoadEffectorModelCompletedArgs__Descriptor = Descriptor.MessageTypes[3];
        internal__static_GARDENIA_RemoteControl_Message_RCCommLoadEffectorModelCompletedArgs__FieldAccessorTable = 
            new pb::FieldAccess.FieldAccessorTable<global::GARDENIA.RemoteControl.Message.RCCommLoadEffectorModelCompletedArgs, global::GARDENIA.RemoteControl.Message.RCCommLoadEffectorModelCompletedArgs.Builder>(internal__static_GARDENIA_RemoteControl_Message_RCCommLoadEffectorModelCompletedArgs__Descriptor,
                new string[] { "EffectorModel", });
        internal__static_GARDENIA_RemoteControl_Message_RCCommCompletedArgs__Descriptor = Descriptor.MessageTypes[4];
        internal__static_GARDENIA_RemoteControl_Message_RCCommCompletedArgs__FieldAccessorTable = 
            new pb::FieldAccess.FieldAccessorTable<global::GARDENIA.RemoteControl.Message.RCCommCompletedArgs, global::GARDENIA.RemoteControl.Message.RCCommCompletedArgs.Builder>(internal__static_GARDENIA_RemoteControl_Message_RCCommCompletedArgs__Descriptor,
                new string[] { "Process", "Success", });
        // Index 5 is the limiter-loaded message. Its nested LimiterStatus type is wired up
        // straight afterwards from this descriptor, so this line must run before the one that
        // reads NestedTypes[0].
        internal__static_GARDENIA_RemoteControl_Message_RCCommOutputLimiterStatusLoadedArgs__Descriptor = Descriptor.MessageTypes[5];
        internal__static_GARDENIA_RemoteControl_Message_RCCommOutputLimiterStatusLoadedArgs__FieldAccessorTable = 
            new pb::FieldAccess.FieldAccessorTable<global::GARDENIA.RemoteControl.Message.RCCommOutputLimiterStatusLoadedArgs, global::GARDENIA.RemoteControl.Message.RCCommOutputLimiterStatusLoadedArgs.Builder>(internal__static_GARDENIA_RemoteControl_Message_RCCommOutputLimiterStatusLoadedArgs__Descriptor,
                new string[] { "Status", });
        // NestedTypes[0] is the first message declared inside the limiter-loaded message. The
        // nested type gets its own accessor table with "Level" and "Ratio", separate from its
        // parent's table, which names only "Status".
        internal__static_GARDENIA_RemoteControl_Message_RCCommOutputLimiterStatusLoadedArgs_LimiterStatus__Descriptor = internal__static_GARDENIA_RemoteControl_Message_RCCommOutputLimiterStatusLoadedArgs__Descriptor.NestedTypes[0];
        internal__static_GARDENIA_RemoteControl_Message_RCCommOutputLimiterStatusLoadedArgs_LimiterStatus__FieldAccessorTable = 
            new pb::FieldAccess.FieldAccessorTable<global::GARDENIA.RemoteControl.Message.RCCommOutputLimiterStatusLoadedArgs.Types.LimiterStatus, global::GARDENIA.RemoteControl.Message.RCCommOutputLimiterStatusLoadedArgs.Types.LimiterStatus.Builder>(internal__static_GARDENIA_RemoteControl_Message_RCCommOutputLimiterStatusLoadedArgs_LimiterStatus__Descriptor,
                new string[] { "Level", "Ratio", });
        internal__static_GARDENIA_RemoteControl_Message_RCDataParamChangedArgs__Descriptor = Descriptor.MessageTypes[6];
        internal__static_GARDENIA_RemoteControl_Message_RCDataParamChangedArgs__FieldAccessorTable = 
            new pb::FieldAccess.FieldAccessorTable<global::GARDENIA.RemoteControl.Message.RCDataParamChangedArgs, global::GARDENIA.RemoteControl.Message.RCDataParamChangedArgs.Builder>(internal__static_GARDENIA_RemoteControl_Message_RCDataParamChangedArgs__Descriptor,
                new string[] { "ModuleIndex", "Addr", "Max", "Value", });
        // The EQ message has the longest name list, seven entries from ModuleIndex through EqS.
        // Adding a field to its schema without adding a name here, in the same position, would
        // misalign the table.
        internal__static_GARDENIA_RemoteControl_Message_RCEQChangedArgs__Descriptor = Descriptor.MessageTypes[7];
        internal__static_GARDENIA_RemoteControl_Message_RCEQChangedArgs__FieldAccessorTable = 
            new pb::FieldAccess.FieldAccessorTable<global::GARDENIA.RemoteControl.Message.RCEQChangedArgs, global::GARDENIA.RemoteControl.Message.RCEQChangedArgs.Builder>(internal__static_GARDENIA_RemoteControl_Message_RCEQChangedArgs__Descriptor,
                new string[] { "ModuleIndex", "EqIndex", "EqType", "EqFreq", "EqGain", "EqQ", "EqS", });
        internal__static_GARDENIA_RemoteControl_Message_RCPasswordChangedArgs__Descriptor = Descriptor.MessageTypes[8];
        internal__static_GARDENIA_RemoteControl_Message_RCPasswordChangedArgs__FieldAccessorTable = 
            new pb::FieldAccess.FieldAccessorTable<global::GARDENIA.RemoteControl.Message.RCPasswordChangedArgs, global::GARDENIA.RemoteControl.Message.RCPasswordChangedArgs.Builder>(internal__static_GARDENIA_RemoteControl_Message_RCPasswordChangedArgs__Descriptor,
                new string[] { "Addr", "Password", });
        internal__static_GARDENIA_RemoteControl_Message_RCSaveDeviceModeArgs__Descriptor = Descriptor.MessageTypes[9];
        internal__static_GARDENIA_RemoteControl_Message_RCSaveDeviceModeArgs__FieldAccessorTable = 
            new pb::FieldAccess.FieldAccessorTable<global::GARDENIA.RemoteControl.Message.RCSaveDeviceModeArgs, global::GARDENIA.RemoteControl.Message.RCSaveDeviceModeArgs.Builder>(internal__static_GARDENIA_RemoteControl_Message_RCSaveDeviceModeArgs__Descriptor,
                new string[] { "ModeIndex", "ModeName", });
        // The second name, "DataList", refers to a list field, so that accessor works on a
        // repeated value rather than a single one.
        internal__static_GARDENIA_RemoteControl_Message_RCUpdateModuleAllDataArgs__Descriptor = Descriptor.MessageTypes[10];
        internal__static_GARDENIA_RemoteControl_Message_RCUpdateModuleAllDataArgs__FieldAccessorTable = 
            new pb::FieldAccess.FieldAccessorTable<global::GARDENIA.RemoteControl.Message.RCUpdateModuleAllDataArgs, global::GARDENIA.RemoteControl.Message.RCUpdateModuleAllDataArgs.Builder>(internal__static_GARDENIA_RemoteControl_Message_RCUpdateModuleAllDataArgs__Descriptor,
                new string[] { "ModuleIndex", "DataList", });
        internal__static_GARDENIA_RemoteControl_Message_RCLoadDataCompletedArgs__Descriptor = Descriptor.MessageTypes[11];
        internal__static_GARDENIA_RemoteControl_Message_RCLoadDataCompletedArgs__FieldAccessorTable = 
            new pb::FieldAccess.FieldAccessorTable<global::GARDENIA.RemoteControl.Message.RCLoadDataCompletedArgs, global::GARDENIA.RemoteControl.Message.RCLoadDataCompletedArgs.Builder>(internal__static_GARDENIA_RemoteControl_Message_RCLoadDataCompletedArgs__Descriptor,
                new string[] { "Data", "CommProcess", });
        internal__static_GARDENIA_RemoteControl_Message_RCCallDeviceModeCompletedArgs__Descriptor = Descriptor.MessageTypes[12];
        internal__static_GARDENIA_RemoteControl_Message_RCCallDeviceModeCompletedArgs__FieldAccessorTable = 
            new pb::FieldAccess.FieldAccessorTable<global::GARDENIA.RemoteControl.Message.RCCallDeviceModeCompletedArgs, global::GARDENIA.RemoteControl.Message.RCCallDeviceModeCompletedArgs.Builder>(internal__static_GARDENIA_RemoteControl_Message_RCCallDeviceModeCompletedArgs__Descriptor,
                new string[] { "Data", "CommProcess", "DeviceModeCallIndex", });
        // Indices 11 through 16 continue the same one-by-one walk of MessageTypes. Index 16 is the
        // last one read, which means the schema is expected to declare at least 17 top-level
        // messages.
        internal__static_GARDENIA_RemoteControl_Message_RCDeviceModeIndexArgs__Descriptor = Descriptor.MessageTypes[13];
        internal__static_GARDENIA_RemoteControl_Message_RCDeviceModeIndexArgs__FieldAccessorTable = 
            new pb::FieldAccess.FieldAccessorTable<global::GARDENIA.RemoteControl.Message.RCDeviceModeIndexArgs, global::GARDENIA.RemoteControl.Message.RCDeviceModeIndexArgs.Builder>(internal__static_GARDENIA_RemoteControl_Message_RCDeviceModeIndexArgs__Descriptor,
                new string[] { "Index", });
        internal__static_GARDENIA_RemoteControl_Message_RCDeviceModeDataArgs__Descriptor = Descriptor.MessageTypes[14];
        internal__static_GARDENIA_RemoteControl_Message_RCDeviceModeDataArgs__FieldAccessorTable = 
            new pb::FieldAccess.FieldAccessorTable<global::GARDENIA.RemoteControl.Message.RCDeviceModeDataArgs, global::GARDENIA.RemoteControl.Message.RCDeviceModeDataArgs.Builder>(internal__static_GARDENIA_RemoteControl_Message_RCDeviceModeDataArgs__Descriptor,
                new string[] { "Data", "Encrypted", });
        internal__static_GARDENIA_RemoteControl_Message_RCDeviceModeArgs__Descriptor = Descriptor.MessageTypes[15];
        internal__static_GARDENIA_RemoteControl_Message_RCDeviceModeArgs__FieldAccessorTable = 
            new pb::FieldAccess.FieldAccessorTable<global::GARDENIA.RemoteControl.Message.RCDeviceModeArgs, global::GARDENIA.RemoteControl.Message.RCDeviceModeArgs.Builder>(internal__static_GARDENIA_RemoteControl_Message_RCDeviceModeArgs__Descriptor,
                new string[] { "Name", "Data", "Encrypted", });
        // RCMultiDeviceModesArgs has a single field, "DeviceMode", whose values are messages of
        // another type in this same schema. Both types come from this one file descriptor, so no
        // dependency is needed to resolve it.
        internal__static_GARDENIA_RemoteControl_Message_RCMultiDeviceModesArgs__Descriptor = Descriptor.MessageTypes[16];
        internal__static_GARDENIA_RemoteControl_Message_RCMultiDeviceModesArgs__FieldAccessorTable = 
            new pb::FieldAccess.FieldAccessorTable<global::GARDENIA.RemoteControl.Message.RCMultiDeviceModesArgs, global::GARDENIA.RemoteControl.Message.RCMultiDeviceModesArgs.Builder>(internal__static_GARDENIA_RemoteControl_Message_RCMultiDeviceModesArgs__Descriptor,
                new string[] { "DeviceMode", });
        // The callback must return an extension registry. A fresh, empty registry is created,
        // given to RegisterAllExtensions (which adds nothing), and returned to the library, which
        // uses it for this file's extensions.
        pb::ExtensionRegistry registry = pb::ExtensionRegistry.CreateInstance();
        RegisterAllExtensions(registry);
        return registry;
      };
      // Builds the file descriptor from the decoded bytes and then calls the assigner with it. The
      // empty dependency array means the schema refers to no types defined in other descriptor
      // files; a reference to an outside type would fail to resolve here.
      pbd::FileDescriptor.InternalBuildGeneratedFileFrom(descriptorData,
          new pbd::FileDescriptor[] {
          }, assigner);
    }
    #endregion

  }
  #endregion
}

#endregion Designer generated code
