using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Elderix.Communicator.Settings
{
    /// <summary>
    /// Named configuration entries of a PIM source. Reading an unknown name adds an empty entry.
    /// Entries marked Encrypt never leave memory as plain text: binary serialization stores their
    /// data as CipherText, XML (the user settings) as the text CipherText protects.
    /// </summary>
    [Serializable]
    public class PIMConfig : ISerializable, IXmlSerializable
    {
        private const string EntryNodeName = "Entry";

        private readonly Dictionary<string, Entry> entries = new Dictionary<string, Entry>();

        public PIMConfig()
        {
        }

        protected PIMConfig(SerializationInfo info, StreamingContext context)
        {
            // The names are kept apart from the entries: the entries' own fields may not be filled
            // in yet while this constructor runs.
            var names = (string[])info.GetValue("names", typeof(string[]));
            var values = (Entry[])info.GetValue("entries", typeof(Entry[]));
            for (int i = 0; i < names.Length; i++)
            {
                this.entries[names[i]] = values[i];
            }
        }

        public Entry this[string name]
        {
            get
            {
                lock (this.entries)
                {
                    Entry entry;
                    if (!this.entries.TryGetValue(name, out entry))
                    {
                        entry = new Entry(name);
                        this.entries.Add(name, entry);
                    }

                    // Data read back from a binary stream is decrypted on first use.
                    var cipherText = entry.Data as CipherText;
                    if (cipherText != null)
                    {
                        entry.Data = cipherText.GetPlainText();
                    }

                    return entry;
                }
            }
        }

        public void Remove(string name)
        {
            lock (this.entries)
            {
                this.entries.Remove(name);
            }
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            lock (this.entries)
            {
                info.AddValue("names", this.entries.Keys.ToArray());
                info.AddValue("entries", this.entries.Values.Select(e => e.Encrypt ? Copy(e, Encrypt(e.Data)) : e).ToArray());
            }
        }

        XmlSchema IXmlSerializable.GetSchema()
        {
            return null;
        }

        void IXmlSerializable.ReadXml(XmlReader reader)
        {
            bool wasEmpty = reader.IsEmptyElement;
            reader.ReadStartElement();
            if (wasEmpty)
            {
                return;
            }

            reader.MoveToContent();
            while (reader.NodeType == XmlNodeType.Element)
            {
                string name = reader.GetAttribute("name");
                bool encrypt = reader.GetAttribute("encrypt") == "true";
                string text = reader.ReadElementContentAsString();
                object data = null;
                if (text.Length > 0)
                {
                    data = encrypt ? CipherText.Decrypt(text) : text;
                }

                this.entries[name] = new Entry(name, encrypt) { Data = data };
                reader.MoveToContent();
            }

            reader.ReadEndElement();
        }

        /// <summary>
        /// Writes one Entry element per entry; the data is kept as text.
        /// </summary>
        void IXmlSerializable.WriteXml(XmlWriter writer)
        {
            lock (this.entries)
            {
                foreach (Entry entry in this.entries.Values)
                {
                    writer.WriteStartElement(EntryNodeName);
                    writer.WriteAttributeString("name", entry.Name);
                    if (entry.Encrypt)
                    {
                        writer.WriteAttributeString("encrypt", "true");
                    }

                    object data = entry.Data is CipherText ? ((CipherText)entry.Data).GetPlainText() : entry.Data;
                    if (data != null)
                    {
                        string text = Convert.ToString(data, CultureInfo.InvariantCulture);
                        writer.WriteString(entry.Encrypt ? CipherText.Encrypt(text) : text);
                    }

                    writer.WriteEndElement();
                }
            }
        }

        /// <summary>
        /// Gives the cipher text stored in place of an encrypted entry's data.
        /// </summary>
        private static object Encrypt(object data)
        {
            if (data == null || data is CipherText)
            {
                return data;
            }

            return new CipherText(Convert.ToString(data, CultureInfo.InvariantCulture));
        }

        private static Entry Copy(Entry entry, object data)
        {
            return new Entry(entry.Name, entry.Encrypt) { Data = data, DisplayName = entry.DisplayName, Description = entry.Description };
        }
    }
}
