/*
 * Gives a string-keyed TearOffData dictionary its own XML form. WriteXml emits one TearOffWindow
 * element per entry, holding a key element and a value element, each written by a plain
 * XmlSerializer. ReadXml walks that same layout back into the dictionary, so both methods must
 * agree on element names and nesting.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Elderix.Communicator.Settings
{
    /// <summary>
    /// This class is needed to avoid "XmlSerializer does not support dictionaries" in runtime.
    /// </summary>
    [Serializable]
    [XmlRoot("TearOffWindowCollection")]
    public class TearOffWindowCollection : Dictionary<string, TearOffData>, IXmlSerializable
    {
        public TearOffWindowCollection()
        {
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            XmlSerializer keySerializer = new XmlSerializer(typeof(string));
            XmlSerializer valueSerializer = new XmlSerializer(typeof(TearOffData));
            // Read before moving on, because after Read the flag would describe the next node.
            bool wasEmpty = reader.IsEmptyElement;
            reader.Read();

            if (wasEmpty)
            {
                // An empty wrapper has no end tag, so the final ReadEndElement must be skipped.
                return;
            }

            while (reader.NodeType != XmlNodeType.EndElement)
            {
                reader.ReadStartElement("TearOffWindow");

                reader.ReadStartElement("key");
                string key = keySerializer.Deserialize(reader) as string;
                reader.ReadEndElement();

                reader.ReadStartElement("value");
                TearOffData value = valueSerializer.Deserialize(reader) as TearOffData;
                reader.ReadEndElement();

                // Entries whose key or value deserialize to null are dropped; a repeated key makes
                // Add throw.
                if (key != null && value != null)
                {
                    Add(key, value);
                }

                reader.ReadEndElement();
                // Skips whitespace so the loop test sees the next element or the end tag.
                reader.MoveToContent();
            }
            reader.ReadEndElement();
        }

        public void WriteXml(XmlWriter writer)
        {
            XmlSerializer keySerializer = new XmlSerializer(typeof(string));
            XmlSerializer valueSerializer = new XmlSerializer(typeof(TearOffData));

            // The enclosing wrapper element is written by the caller, not here.
            foreach (string key in this.Keys)
            {
                writer.WriteStartElement("TearOffWindow");

                writer.WriteStartElement("key");
                keySerializer.Serialize(writer, key);
                writer.WriteEndElement();

                writer.WriteStartElement("value");
                TearOffData value = this[key];
                valueSerializer.Serialize(writer, value);
                writer.WriteEndElement();

                writer.WriteEndElement();
            }
        }
    }
}
