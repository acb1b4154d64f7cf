/*
 * Lets dynamic code treat dictionary keys as properties; only binder writes notify, while
 * CreateCopy and ReadXml fill the dictionary silently. WriteXml and ReadXml must stay matched in
 * element names, attributes and invariant conversion.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Dynamic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace BraviRo.WCF
{
    /// <summary>
    /// Dynamic object over a name-to-value dictionary: members are read and written by name and
    /// each write raises PropertyChanged with that name. XmlStorage saves it with XmlSerializer:
    /// each entry is written as a Value element holding its key, its value's type and the value as
    /// invariant text.
    /// </summary>
    public class NotifyPropertyChangedProxy : DynamicObject, INotifyPropertyChanged, IXmlSerializable
    {
        public NotifyPropertyChangedProxy()
        {
            WrappedObject = new Dictionary<string, object>();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public Dictionary<string, object> WrappedObject { get; set; }

        public override bool TryGetMember(GetMemberBinder binder, out object result)
        {
            // A missing key returns false, so the runtime binder throws for that read instead of
            // yielding null.
            return WrappedObject.TryGetValue(binder.Name, out result);
        }

        public override bool TrySetMember(SetMemberBinder binder, object value)
        {
            WrappedObject[binder.Name] = value;
            OnPropertyChanged(binder.Name);
            // Returning true accepts any name, so setting a new member always adds it.
            return true;
        }

        public override IEnumerable<string> GetDynamicMemberNames()
        {
            return WrappedObject.Keys;
        }

        /// <summary>
        /// A copy with its own dictionary holding the same values.
        /// </summary>
        public NotifyPropertyChangedProxy CreateCopy()
        {
            var copy = new NotifyPropertyChangedProxy();
            foreach (var kvp in WrappedObject)
                copy.WrappedObject[kvp.Key] = kvp.Value;
            return copy;
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            // A self-closing wrapper has no end tag, so it is skipped whole and ReadEndElement is
            // never reached.
            if (reader.IsEmptyElement)
            {
                reader.Read();
                return;
            }
            reader.ReadStartElement();
            while (reader.MoveToContent() == XmlNodeType.Element)
            {
                var key = reader.GetAttribute("Key");
                var typeName = reader.GetAttribute("Type");
                // Attributes are read first because this call moves the reader past the Value
                // element.
                var text = reader.ReadElementContentAsString();
                object value = null;
                // A missing Type attribute comes from a null value in WriteXml and reads back as
                // null.
                if (typeName != null)
                {
                    // Passing true makes an unloadable type throw instead of returning null.
                    var type = Type.GetType(typeName, true);
                    value = TypeDescriptor.GetConverter(type).ConvertFromInvariantString(text);
                }
                WrappedObject[key] = value;
            }
            // Consumes the wrapper's end tag so the serializer resumes after this object.
            reader.ReadEndElement();
        }

        public void WriteXml(XmlWriter writer)
        {
            foreach (var kvp in WrappedObject)
            {
                writer.WriteStartElement("Value");
                writer.WriteAttributeString("Key", kvp.Key);
                if (kvp.Value != null)
                {
                    // The assembly-qualified name lets Type.GetType in ReadXml find types outside
                    // this assembly.
                    writer.WriteAttributeString("Type", kvp.Value.GetType().AssemblyQualifiedName);
                    writer.WriteString(TypeDescriptor.GetConverter(kvp.Value.GetType()).ConvertToInvariantString(kvp.Value));
                }
                writer.WriteEndElement();
            }
        }

        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
