/*
 * Data types for a shortcut entry and the values it refers to. ShortcutItem extends the monitored
 * contact row base and carries action, target, name, id, group, group id and transfer-type strings
 * for XML serialization. It also exposes error and edit state for data binding through
 * IDataErrorInfo. GroupKey pairs a display name and id with a group object, and ContactElement
 * wraps a single contact. ShortcutItem refers to these two types through its GroupSelected and
 * Contact members.
 */
using System.Xml;
using System.ComponentModel;
using System;
using System.Xml.Serialization;
using SyriFen.Contacts;
using System.Windows.Controls;

namespace Elderix.SettingsUpgrader.ConsoleWindow
{
    [Serializable]
    [XmlRoot("shortcutitem")]
    class ShortcutItem : Elderix.SettingsUpgrader.Contacts.MonitoredContactRowDataBase, IDataErrorInfo
    {
        private string actionId;
        /// <summary>
        /// Target and name start as empty strings and id and transfertype as string.Empty, while
        /// actionId, groupname and groupid start null. An item loaded without those attributes
        /// therefore reads back "" for some fields and null for others.
        /// </summary>
        private string target = "";
        private string name = "";
        private string groupname;
        private string id = string.Empty;
        private string groupid;
        private string transfertype = string.Empty;
        private string error;
        private ContactElement contactElement;
        private bool edit;
        private GroupKey groupSelected;

        /// <summary>
        /// Sets the five given string fields; Group, GroupID, Contact, Error and the selected group
        /// stay at their defaults.
        /// </summary>
        public ShortcutItem(string name, string actionId, string target, string id, string transfertype)
        {
            this.name = name;
            this.actionId = actionId;
            this.target = target;
            this.id = id;
            this.transfertype = transfertype;
        }

        public ShortcutItem(string name, string actionId, string target, string id, string transfertype, bool clone)
        {
            this.name = name;
            this.actionId = actionId;
            this.target = target;
            this.id = id;
            this.transfertype = transfertype;
        }

        /// <summary>
        /// XmlSerializer uses this constructor and then fills each field through the property
        /// setters.
        /// </summary>
        public ShortcutItem() { }
                
        [XmlAttribute("action")]
        public string ActionId
        {
            get
            {
                return this.actionId;
            }
            set
            {
                this.actionId = value;
            }
        }

        [XmlAttribute("serverContact")]
        public ContactElement Contact { set { this.contactElement = value; } get { return this.contactElement; } }

        [XmlAttribute("group")]
        public string Group
        {
            get
            {
                return this.groupname;
            }
            set
            {
                this.groupname = value;
            }
        }

        /// <summary>
        /// Target is written as a child element rather than an attribute, unlike the other string
        /// fields of the item.
        /// </summary>
        [XmlElement("target")]
        public string Target
        {
            get
            {
                return this.target;
            }
            set
            {
                this.target = value;
            }
        }
        [XmlAttribute("name")]
        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }
        [XmlAttribute("id")]
        public string ID
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }
        [XmlAttribute("groupid")]
        public string GroupID
        {
            get
            {
                return this.groupid;
            }
            set
            {
                this.groupid = value;
            }
        }


        [XmlAttribute("transfertype")]
        public string TransferType
        {
            get
            {
                return this.transfertype;
            }
            set
            {
                this.transfertype = value;
            }
        }

        public string Error
        {
            get
            {
                return this.error;
            }
            set
            {
                this.error = value;
            }
        }

        /// <summary>
        /// IDataErrorInfo per-property check. Returning null reports no error for any property
        /// name, so only the Error string carries a message to a binding.
        /// </summary>
        public string this[string name]
        {
            get
            {
                return null;
            }
        }
        public bool Edit
        {
            get { return this.edit; }
        }
        
        public GroupKey GroupSelected
        {
            get { return this.groupSelected; }
        }

    }

    [Serializable]
    [XmlRoot("GroupKey")]
    class GroupKey
    {
        /// <summary>
        /// Group and ID are readonly and fixed by the constructor; only Name can be changed
        /// afterwards.
        /// </summary>
        public readonly Elderix.SettingsUpgrader.Contacts.IGroup Group;
        public string Name = string.Empty;
        public readonly string ID = string.Empty;

        public GroupKey(string name, string id, Elderix.SettingsUpgrader.Contacts.IGroup group)
        {
            Name = name;
            ID = id;
            Group = group;
        }
    }

    [Serializable]
    [XmlRoot("ContactElement")]
    class ContactElement
    {
        /// <summary>
        /// Holds the wrapped contact by reference, so changes made through Contact are visible to
        /// every holder of this element.
        /// </summary>
        private Contacts.IContact contact;

        public Contacts.IContact Contact
        {
            get { return this.contact; }
            set { this.contact = value; }
        }

        public ContactElement(Contacts.IContact contact)
        {
            this.contact = contact;
        }
    }
}
