/*
 * An XML-serializable tree of shortcut groups. Each group holds an id, a name, a singular flag, a
 * list of child groups and a list of shortcut items. XmlSerializer builds groups with the
 * parameterless constructor and fills them through the public property setters. It maps Id, Name
 * and Singular to attributes and writes the two lists inside the "shortcutgroups" and
 * "shortcutitems" wrapper elements.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using SyriFen.Contacts;

namespace Elderix.SettingsUpgrader.ConsoleWindow
{
    [Serializable]
    [XmlRoot("shortcutgroup")]
    class ShortcutGroup
    {
        private string id;
        private string name;
        private bool singular;
        /// <summary>
        /// Both lists are initialized here, so a group built by any constructor starts with empty
        /// lists rather than null ones. The Groups and Items setters can still replace them with
        /// null.
        /// </summary>
        private List<ShortcutGroup> groups=new List<ShortcutGroup>(); 
        private List<ShortcutItem> items = new List<ShortcutItem>();

        public ShortcutGroup(string id,string name, bool singular)
        {
            this.id = id;
            this.name = name;
            this.singular = singular;
        }

        public ShortcutGroup(string id, string name)
            : this(id, name, false)
        {
        }

        /// <summary>
        /// Needed by XmlSerializer; it leaves id and name null and singular false until the setters
        /// run.
        /// </summary>
        public ShortcutGroup()
        {
        }
        
        /// <summary>
        /// Each child group is written as a "groups" element inside "shortcutgroups", and its own
        /// children nest the same way to any depth.
        /// </summary>
        [XmlArray("shortcutgroups")]
        [XmlArrayItem("groups")]
        public List<ShortcutGroup> Groups
        {
            get
            {
                return this.groups;
            }
            set
            {
                groups = value;
            }
        }

        [XmlArray("shortcutitems")]
        [XmlArrayItem("item")]
        public List<ShortcutItem> Items
        {
            get
            {
                return this.items;
            }
            set
            {
                items = value;
            }
        }


        [XmlAttribute("id")]
        public string Id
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

        [XmlAttribute("singular")]
        public bool Singular
        {
            get
            {
                return this.singular;
            }
            set
            {
                this.singular = value;
            }
        }
    }
}
