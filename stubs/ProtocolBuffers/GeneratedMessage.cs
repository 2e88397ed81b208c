// Stand-in for the generated-message runtime of Google.ProtocolBuffers (protobuf-csharp-port):
// proto2 messages described by a field table, with the wire encoding handed to Google.Protobuf's
// CodedInputStream/CodedOutputStream.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Google.Protobuf;

namespace Google.ProtocolBuffers
{
    public enum FieldLabel { Optional, Required, Repeated }

    // Type is int, uint, bool, float, string, ByteString, an enum or a message class.
    public sealed class FieldSpec
    {
        public readonly int Number;
        public readonly string Name;
        public readonly Type Type;
        public readonly FieldLabel Label;

        private FieldSpec(int number, string name, Type type, FieldLabel label)
        {
            Number = number;
            Name = name;
            Type = type;
            Label = label;
        }

        public static FieldSpec Required(int number, string name, Type type) { return new FieldSpec(number, name, type, FieldLabel.Required); }
        public static FieldSpec Optional(int number, string name, Type type) { return new FieldSpec(number, name, type, FieldLabel.Optional); }
        public static FieldSpec Repeated(int number, string name, Type type) { return new FieldSpec(number, name, type, FieldLabel.Repeated); }

        internal WireFormat.WireType WireType
        {
            get
            {
                if (Type == typeof(float))
                    return WireFormat.WireType.Fixed32;
                if (Type == typeof(string) || Type == typeof(ByteString) || typeof(MessageBase).IsAssignableFrom(Type))
                    return WireFormat.WireType.LengthDelimited;
                return WireFormat.WireType.Varint;
            }
        }

        internal object Default
        {
            get
            {
                if (Type == typeof(string))
                    return string.Empty;
                if (Type == typeof(ByteString))
                    return ByteString.Empty;
                // Declared proto2 defaults are not applied. An enum reads as 0 rather than its
                // first declared value, and an unset message field reads as null, where the
                // library's getter gives the type's default instance.
                return Type.IsValueType ? Activator.CreateInstance(Type) : null;
            }
        }

        internal object Read(CodedInputStream input)
        {
            if (Type == typeof(int)) return input.ReadInt32();
            if (Type == typeof(uint)) return input.ReadUInt32();
            if (Type == typeof(bool)) return input.ReadBool();
            if (Type == typeof(float)) return input.ReadFloat();
            if (Type == typeof(string)) return input.ReadString();
            if (Type == typeof(ByteString)) return new ByteString(input.ReadBytes());
            if (Type.IsEnum) return Enum.ToObject(Type, input.ReadEnum());
            // A non-repeated message field that occurs twice is replaced by the later copy through
            // SetField, where the library merges the two.
            MessageBase message = (MessageBase)Activator.CreateInstance(Type);
            message.MergeFrom(input.ReadBytes().ToByteArray());
            return message;
        }

        internal void Write(CodedOutputStream output, object value)
        {
            output.WriteTag(Number, WireType);
            if (Type == typeof(int)) output.WriteInt32((int)value);
            else if (Type == typeof(uint)) output.WriteUInt32((uint)value);
            else if (Type == typeof(bool)) output.WriteBool((bool)value);
            else if (Type == typeof(float)) output.WriteFloat((float)value);
            else if (Type == typeof(string)) output.WriteString((string)value);
            else if (Type == typeof(ByteString)) output.WriteBytes(((ByteString)value).bytes);
            else if (Type.IsEnum) output.WriteEnum(Convert.ToInt32(value));
            else output.WriteBytes(Protobuf.ByteString.CopyFrom(((MessageBase)value).ToByteArray()));
        }

        internal string ToText(object value)
        {
            if (value is bool)
                return (bool)value ? "true" : "false";
            if (value is float)
                return ((float)value).ToString("R", System.Globalization.CultureInfo.InvariantCulture);
            byte[] bytes = value is string ? Encoding.UTF8.GetBytes((string)value) : value is ByteString ? ((ByteString)value).ToByteArray() : null;
            if (bytes == null)
                return value.ToString();
            // Quote, backslash and every control byte become three-digit octal escapes, where the
            // library's text format writes short escapes such as \n, \" and \\.
            return "\"" + string.Concat(bytes.Select(b => b >= 0x20 && b < 0x7f && b != '"' && b != '\\' ? ((char)b).ToString() : "\\" + Convert.ToString(b, 8).PadLeft(3, '0'))) + "\"";
        }
    }

    public class UninitializedMessageException : Exception
    {
        public UninitializedMessageException(string message) : base(message)
        {
        }
    }

    // Field values by number; a repeated field holds a List<object>. A message is read-only once
    // built or parsed: only its builder writes to it.
    public abstract class MessageBase
    {
        private readonly Dictionary<int, object> values = new Dictionary<int, object>();

        protected abstract FieldSpec[] Fields { get; }

        private FieldSpec Field(int number)
        {
            return Fields.FirstOrDefault(f => f.Number == number);
        }

        protected object this[int number]
        {
            get
            {
                object value;
                return values.TryGetValue(number, out value) ? value : Field(number).Default;
            }
        }

        protected bool Has(int number)
        {
            return values.ContainsKey(number);
        }

        protected IList<T> GetList<T>(int number)
        {
            object list;
            return Collections.Lists.AsReadOnly(values.TryGetValue(number, out list) ? ((List<object>)list).Cast<T>().ToList() : new List<T>());
        }

        internal void SetField(int number, object value)
        {
            if (value == null)
                throw new ArgumentNullException("value");
            values[number] = value;
        }

        internal void AddField(int number, object value)
        {
            if (value == null)
                throw new ArgumentNullException("value");
            object list;
            if (!values.TryGetValue(number, out list))
                values[number] = list = new List<object>();
            ((List<object>)list).Add(value);
        }

        internal void CopyFrom(MessageBase other)
        {
            foreach (KeyValuePair<int, object> pair in other.values)
                values[pair.Key] = pair.Value is List<object> ? new List<object>((List<object>)pair.Value) : pair.Value;
        }

        internal void CheckInitialized()
        {
            string[] missing = Fields.Where(f => f.Label == FieldLabel.Required && !Has(f.Number)).Select(f => f.Name).ToArray();
            if (missing.Length > 0)
                throw new UninitializedMessageException("Message missing required fields: " + string.Join(", ", missing));
        }

        // Unknown fields and fields of an unexpected wire type are skipped; repeated scalars are
        // accepted packed as well as unpacked.
        internal void MergeFrom(byte[] data)
        {
            CodedInputStream input = new CodedInputStream(data);
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                FieldSpec field = Field(WireFormat.GetTagFieldNumber(tag));
                WireFormat.WireType wireType = WireFormat.GetTagWireType(tag);
                if (field != null && field.Label == FieldLabel.Repeated && wireType == WireFormat.WireType.LengthDelimited
                    && field.WireType != WireFormat.WireType.LengthDelimited)
                {
                    CodedInputStream packed = new CodedInputStream(input.ReadBytes().ToByteArray());
                    while (!packed.IsAtEnd)
                        AddField(field.Number, field.Read(packed));
                }
                else if (field == null || wireType != field.WireType)
                    input.SkipLastField();
                else if (field.Label == FieldLabel.Repeated)
                    AddField(field.Number, field.Read(input));
                else
                    SetField(field.Number, field.Read(input));
            }
            // Missing required fields throw UninitializedMessageException here, where the
            // library's ParseFrom throws InvalidProtocolBufferException.
            CheckInitialized();
        }

        public byte[] ToByteArray()
        {
            MemoryStream stream = new MemoryStream();
            CodedOutputStream output = new CodedOutputStream(stream);
            // Only known fields are written, in the order of Fields. Anything skipped while
            // parsing is lost, where the library keeps unknown fields and writes them back.
            foreach (FieldSpec field in Fields.Where(f => Has(f.Number)))
            {
                foreach (object value in Items(field))
                    field.Write(output, value);
            }
            output.Flush();
            return stream.ToArray();
        }

        private IEnumerable<object> Items(FieldSpec field)
        {
            object value = values[field.Number];
            return field.Label == FieldLabel.Repeated ? (List<object>)value : new List<object> { value };
        }

        // Protocol buffer text format.
        public override string ToString()
        {
            StringBuilder text = new StringBuilder();
            AppendText(text, string.Empty);
            return text.ToString();
        }

        private void AppendText(StringBuilder text, string indent)
        {
            foreach (FieldSpec field in Fields.Where(f => Has(f.Number)))
            {
                foreach (object value in Items(field))
                {
                    if (value is MessageBase)
                    {
                        text.Append(indent).Append(field.Name).AppendLine(" {");
                        ((MessageBase)value).AppendText(text, indent + "  ");
                        text.Append(indent).AppendLine("}");
                    }
                    else
                        text.Append(indent).Append(field.Name).Append(": ").AppendLine(field.ToText(value));
                }
            }
        }
    }

    public abstract class GeneratedMessage<TMessage, TBuilder> : MessageBase
        where TMessage : GeneratedMessage<TMessage, TBuilder>, new()
        where TBuilder : GeneratedBuilder<TMessage, TBuilder>, new()
    {
        public static TMessage ParseFrom(byte[] data)
        {
            TMessage message = new TMessage();
            message.MergeFrom(data);
            return message;
        }
    }

    public abstract class GeneratedBuilder<TMessage, TBuilder>
        where TMessage : GeneratedMessage<TMessage, TBuilder>, new()
        where TBuilder : GeneratedBuilder<TMessage, TBuilder>, new()
    {
        protected readonly TMessage result = new TMessage();

        protected TBuilder Set(int number, object value)
        {
            result.SetField(number, value);
            return (TBuilder)this;
        }

        protected TBuilder Add(int number, object value)
        {
            result.AddField(number, value);
            return (TBuilder)this;
        }

        protected TBuilder AddRange<T>(int number, IEnumerable<T> values)
        {
            foreach (T value in values)
                result.AddField(number, value);
            return (TBuilder)this;
        }

        // The builder stays usable: each Build returns its own copy.
        public TMessage Build()
        {
            result.CheckInitialized();
            TMessage message = new TMessage();
            message.CopyFrom(result);
            return message;
        }
    }
}
