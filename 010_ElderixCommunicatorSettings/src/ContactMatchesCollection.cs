/*
 * Stores contact matches as a string-to-string dictionary that XmlSerializer can read and write
 * through IXmlSerializable. WriteXml emits one ContactMatch element per entry; each holds a key
 * element and a value element, and each of those wraps a string written by its own XmlSerializer.
 * ReadXml walks the same shape back into the dictionary. On write, the caller opens and closes the
 * wrapping ContactMatchesCollection element, while ReadXml consumes the wrapper's start and end
 * tags itself.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;


namespace Elderix.Communicator.Settings
{

    [XmlRoot("ContactMatchesCollection")]
    [Serializable()]
    public class ContactMatchesCollection : Dictionary<string, string>, IXmlSerializable
    {
        public ContactMatchesCollection()
            : base()
        { }


        /// <summary>
        /// Returning null follows the IXmlSerializable convention of supplying no schema.
        /// </summary>
        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            XmlSerializer keySerializer = new XmlSerializer(typeof(string));
            XmlSerializer valueSerializer = new XmlSerializer(typeof(string));

            // An empty wrapper such as <ContactMatchesCollection/> has no end tag, so its start
            // tag is consumed and the method returns with the dictionary unchanged.
            bool wasEmpty = reader.IsEmptyElement;
            reader.Read();
            if (wasEmpty)
            {
                return;
            }

            // The loop runs until the wrapper's end tag; ReadStartElement throws if an element
            // other than ContactMatch, key or value appears where one is expected.
            while (reader.NodeType != System.Xml.XmlNodeType.EndElement)
            {
                reader.ReadStartElement("ContactMatch");

                reader.ReadStartElement("key");
                string key = keySerializer.Deserialize(reader) as string;
                reader.ReadEndElement();

                reader.ReadStartElement("value");
                string value = valueSerializer.Deserialize(reader) as string;
                reader.ReadEndElement();

                // Pairs whose key or value deserialized as null are dropped rather than added; a
                // repeated key makes Add throw.
                if (key != null && value != null)
                {
                    this.Add(key, value);
                }
                reader.ReadEndElement();

                // Skips whitespace between entries so the EndElement check sees the next real
                // node.
                reader.MoveToContent();
            }
            reader.ReadEndElement(); 
        }
        public void WriteXml(XmlWriter writer)
        {

            
            XmlSerializer keySerializer = new XmlSerializer(typeof(string));
            XmlSerializer valueSerializer = new XmlSerializer(typeof(string));

            foreach (string key in this.Keys)
            {
                writer.WriteStartElement("ContactMatch");
                writer.WriteStartElement("key");
                keySerializer.Serialize(writer, key);
                writer.WriteEndElement();
                writer.WriteStartElement("value");
                string value = this[key];
                valueSerializer.Serialize(writer, value);
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
        }
    }
}
