// Stand-in for the Lotus Domino COM back-end classes (Interop.Domino): documents with their items,
// rich text items and embedded file attachments, in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Domino
{
    public enum RICHTEXT_OBJECTTYPES
    {
        EMBED_OBJECTLINK = 1452,
        EMBED_OBJECT = 1453,
        EMBED_ATTACHMENT = 1454
    }

    public interface IDocument
    {
        string UniversalID { get; }

        string NotesURL { get; }

        object LastModified { get; }

        bool HasItem(string itemName);

        object GetItemValue(string itemName);

        NotesItem GetFirstItem(string name);
    }

    public class NotesDocument : IDocument
    {
        private readonly NotesDatabase database;
        private readonly List<NotesItem> items = new List<NotesItem>();

        internal NotesDocument(NotesDatabase database)
        {
            this.database = database;
            UniversalID = Guid.NewGuid().ToString("N").ToUpperInvariant();
        }

        public string UniversalID { get; }

        public string NotesURL => database.NotesUrl(this);

        /// <summary>The date of the last save, as a date variant.</summary>
        public object LastModified { get; private set; } = DateTime.MinValue;

        /// <summary>Item names are not case sensitive.</summary>
        public bool HasItem(string itemName)
        {
            return GetFirstItem(itemName) != null;
        }

        /// <summary>The item's values as an array; a missing item gives one empty string.</summary>
        public object GetItemValue(string itemName)
        {
            NotesItem item = GetFirstItem(itemName);
            return item == null ? new object[] { string.Empty } : item.Values;
        }

        /// <summary>Replaces the item's values: one value, or an array of them.</summary>
        public NotesItem ReplaceItemValue(string itemName, object value)
        {
            lock (items)
            {
                items.RemoveAll(i => string.Equals(i.Name, itemName, StringComparison.OrdinalIgnoreCase));
                var item = new NotesItem(itemName, value is Array array && !(value is string) ? array.Cast<object>().ToArray() : new[] { value });
                items.Add(item);
                return item;
            }
        }

        public NotesRichTextItem CreateRichTextItem(string name)
        {
            var item = new NotesRichTextItem(name);
            lock (items)
            {
                items.Add(item);
            }
            return item;
        }

        public NotesItem GetFirstItem(string name)
        {
            lock (items)
            {
                return items.FirstOrDefault(i => string.Equals(i.Name, name, StringComparison.OrdinalIgnoreCase));
            }
        }

        /// <summary>Saves the document to its database; a new document is added to it.</summary>
        public bool Save(bool force, bool createResponse)
        {
            LastModified = DateTime.Now;
            database.Save(this);
            return true;
        }
    }

    public class NotesItem
    {
        internal NotesItem(string name, object[] values)
        {
            Name = name;
            this.values = values;
        }

        protected object[] values;

        public string Name { get; }

        internal virtual object[] Values => (object[])values.Clone();
    }

    public class NotesRichTextItem : NotesItem
    {
        private readonly List<NotesEmbeddedObject> embedded = new List<NotesEmbeddedObject>();
        private string text = string.Empty;

        internal NotesRichTextItem(string name) : base(name, new object[0])
        {
        }

        /// <summary>The item's plain text is its value.</summary>
        internal override object[] Values => new object[] { text };

        /// <summary>The embedded objects and attachments, or null when there are none.</summary>
        public object EmbeddedObjects
        {
            get
            {
                lock (embedded)
                {
                    return embedded.Count == 0 ? null : embedded.ToArray();
                }
            }
        }

        public void AppendText(string value)
        {
            text += value;
        }

        /// <summary>Embeds the file at source; an attachment keeps a copy of its content.</summary>
        public NotesEmbeddedObject EmbedObject(RICHTEXT_OBJECTTYPES type, string className, string source, string name)
        {
            var obj = new NotesEmbeddedObject(type, string.IsNullOrEmpty(name) ? Path.GetFileName(source) : name, File.ReadAllBytes(source));
            lock (embedded)
            {
                embedded.Add(obj);
            }
            return obj;
        }
    }

    public class NotesEmbeddedObject
    {
        private readonly byte[] content;

        internal NotesEmbeddedObject(RICHTEXT_OBJECTTYPES type, string name, byte[] content)
        {
            this.type = type;
            Name = name;
            this.content = content;
        }

        public string Name { get; }

#pragma warning disable IDE1006 // the type library names this property in lower case
        public RICHTEXT_OBJECTTYPES type { get; }
#pragma warning restore IDE1006

        /// <summary>Writes the attachment's content to the path.</summary>
        public void ExtractFile(string path)
        {
            File.WriteAllBytes(path, content);
        }
    }
}
