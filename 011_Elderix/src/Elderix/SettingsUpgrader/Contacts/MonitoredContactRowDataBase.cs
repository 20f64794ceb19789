/*
 * Abstract base for XML-serializable contact rows, holding a resolved contact, an online flag and
 * an advisory text. Online starts true and AdvisoryText starts as an empty string. Status and
 * PresenceContactLoginName always return null.
 */
using System;
using System.Xml.Serialization;

using Elderix.Communicator.Models;
using Elderix.SettingsUpgrader.Contacts;
using IContact = Elderix.SettingsUpgrader.Contacts.IContact;

namespace Elderix.SettingsUpgrader.Contacts
{
    [Serializable]
    [XmlRoot("MonitoredContactRowDataBase")]
    abstract class MonitoredContactRowDataBase
    {
        bool disposed;
        private bool online = true;
        private string advisoryText=string.Empty;
        /// <summary>
        /// Public fields, so XmlSerializer writes them as elements alongside the public read/write
        /// properties.
        /// </summary>
        public bool chatEnabledAndNotSelf, videoCallEnabledAndNotSelf;
        IContact resolvedContact; 

        protected MonitoredContactRowDataBase()
        {
        }
        ~MonitoredContactRowDataBase()
        {
            if(!this.disposed)
            {
            }
        }

        public virtual IContact ResolvedContact
        {
            get
            {
                return this.resolvedContact;
            }
            set
            {
                this.resolvedContact = value;
            }
        }

        public bool Online
        {
            get { return online; }
            set { this.online = value; }
        }

        public string AdvisoryText
        {
            get { return this.advisoryText; }
            set { this.advisoryText = value; }
        }
        
        public string Status
        {
            get
            {
                return null;
            }
            // The setter discards its value, so a Status read from XML never changes what the
            // getter returns.
            set
            {
                // Needed for XML serialization
            }
        }

        private void UpdateChatEnabled()
        {
        }

        private void UpdateVideoCallEnabled()
        {
        }

        public string PresenceContactLoginName
        {
            get
            {
                return null;
            }
        }
    }
}
