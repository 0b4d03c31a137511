using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DataManagement.Common.Messaging
{
    /// <summary>
    /// A message property as it is shown by a receiver: its plain text, its serialized form (or
    /// the error met while serializing it) and, for a composite, its named parts.
    /// </summary>
    [DataContract]
    public class PropertyValue
    {
        public PropertyValue(string value)
            : this(value, string.Empty, false)
        {
        }

        public PropertyValue(string value, string serializedValue, bool isSerializedValueAnError)
        {
            Value = value;
            SerializedValue = serializedValue;
            IsSerializedValueAnError = isSerializedValueAnError;
        }

        public PropertyValue(string value, List<KeyValuePair<string, PropertyValue>> properties)
            : this(value)
        {
            Properties = properties;
        }

        [DataMember]
        public string Value { get; private set; }

        [DataMember]
        public string SerializedValue { get; private set; }

        [DataMember]
        public bool IsSerializedValueAnError { get; private set; }

        [DataMember]
        public List<KeyValuePair<string, PropertyValue>> Properties { get; private set; }

        public override string ToString()
        {
            return Value ?? string.Empty;
        }
    }
}
