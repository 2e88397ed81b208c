// Stand-in for the descriptor surface of Google.ProtocolBuffers (protobuf-csharp-port) that generated
// code calls: FileDescriptor, MessageDescriptor, ExtensionRegistry, FieldAccessorTable and Lists.
// The serialized file descriptor is parsed with Google.Protobuf.Reflection.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Google.Protobuf.Reflection;

namespace Google.ProtocolBuffers
{
    public sealed class ExtensionRegistry
    {
        public static ExtensionRegistry CreateInstance()
        {
            return new ExtensionRegistry();
        }
    }
}

namespace Google.ProtocolBuffers.Collections
{
    public static class Lists
    {
        public static IList<T> AsReadOnly<T>(IList<T> list)
        {
            return new ReadOnlyCollection<T>(list);
        }
    }
}

namespace Google.ProtocolBuffers.Descriptors
{
    public sealed class MessageDescriptor
    {
        public readonly string FullName;
        public readonly IList<MessageDescriptor> NestedTypes;

        internal MessageDescriptor(DescriptorProto proto, string scope)
        {
            // With an empty package FullName starts with a dot here, where the library gives the
            // bare message name.
            FullName = scope + "." + proto.Name;
            NestedTypes = Collections.Lists.AsReadOnly(proto.NestedType.Select(n => new MessageDescriptor(n, FullName)).ToList());
        }
    }

    public sealed class FileDescriptor
    {
        public delegate ExtensionRegistry InternalDescriptorAssigner(FileDescriptor descriptor);

        public readonly IList<MessageDescriptor> MessageTypes;

        private FileDescriptor(FileDescriptorProto proto)
        {
            MessageTypes = Collections.Lists.AsReadOnly(proto.MessageType.Select(m => new MessageDescriptor(m, proto.Package)).ToList());
        }

        // Dependencies are not resolved: the generated files here import none.
        public static FileDescriptor InternalBuildGeneratedFileFrom(byte[] descriptorData, FileDescriptor[] dependencies, InternalDescriptorAssigner descriptorAssigner)
        {
            FileDescriptor file = new FileDescriptor(FileDescriptorProto.Parser.ParseFrom(descriptorData));
            descriptorAssigner(file);
            return file;
        }
    }
}

namespace Google.ProtocolBuffers.FieldAccess
{
    public sealed class FieldAccessorTable<TMessage, TBuilder>
    {
        public readonly Descriptors.MessageDescriptor Descriptor;
        public readonly string[] PropertyNames;

        public FieldAccessorTable(Descriptors.MessageDescriptor descriptor, string[] propertyNames)
        {
            // Only stores its arguments, where the library's table builds a reflection accessor
            // for each field from the property names.
            Descriptor = descriptor;
            PropertyNames = propertyNames;
        }
    }
}
