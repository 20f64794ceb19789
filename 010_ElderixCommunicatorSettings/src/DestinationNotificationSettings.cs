/*
 * Holds per-destination call notification settings in an observable collection that XML
 * serialization can persist. Each entry has a destination number, an extension and four booleans
 * controlling the incoming popup, the call windows and the knowledge management popup. Both
 * constructors start the flags at the same defaults, and IsDefaultSettings checks the flags
 * against those defaults.
 */
using System;
using System.Collections.ObjectModel;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace Elderix.Communicator.Settings
{
    /// <summary>
    /// As an ObservableCollection, it raises change notifications when destinations are added,
    /// removed or replaced.
    /// </summary>
    [Serializable()]
    [XmlRoot("DestinationNotificationSettingsCollection")]
    public class DestinationNotificationSettingsCollection : ObservableCollection<DestinationNotificationSettings>
    {
        public DestinationNotificationSettingsCollection()
            : base()
        {
            // No implementation required
        }
    }

    [Serializable()]
    public class DestinationNotificationSettings
    {
        #region Default Constants

        /// <summary>
        /// The incoming popup and both call windows default to on, and the knowledge management
        /// popup defaults to off; IsDefaultSettings mirrors these values.
        /// </summary>
        private const bool IncomingCallPopupDefault = true;
        private const bool CallWindowOnIncomingDefault = true;
        private const bool CallWindowOnOutgoingDefault = true;
        private const bool KnowledgeMgmtPopupDefault = false;

        #endregion

        #region Data

        private string destinationNumber;
        private string extension;

        private bool incomingCallPopup;
        private bool callWindowOnIncoming;
        private bool callWindowOnOutgoing;
        private bool knowledgeMgmtPopup;

        #endregion

        /// <summary>
        /// XmlSerializer uses this parameterless constructor; the number and extension start empty
        /// rather than null.
        /// </summary>
        public DestinationNotificationSettings()
        {
            destinationNumber = string.Empty;
            extension = string.Empty;
            incomingCallPopup = IncomingCallPopupDefault;
            callWindowOnIncoming = CallWindowOnIncomingDefault;
            callWindowOnOutgoing = CallWindowOnOutgoingDefault;
            knowledgeMgmtPopup = KnowledgeMgmtPopupDefault;
        }

        /// <summary>
        /// Arguments are stored as given, null included, and the flags take the same defaults as
        /// the parameterless constructor.
        /// </summary>
        public DestinationNotificationSettings(string destinationNumber, string extension)
        {
            this.destinationNumber = destinationNumber;
            this.extension = extension;
            incomingCallPopup = IncomingCallPopupDefault;
            callWindowOnIncoming = CallWindowOnIncomingDefault;
            callWindowOnOutgoing = CallWindowOnOutgoingDefault;
            knowledgeMgmtPopup = KnowledgeMgmtPopupDefault;
        }

        #region Properties

        public string DestinationNumber
        {
            get { return destinationNumber; }
            set { destinationNumber = value; }
        }
		
        public string Extension
        {
            get { return extension; }
            set { extension = value; }
        }

        public bool IncomingCallPopup
        {
            get { return incomingCallPopup; }
            set { incomingCallPopup = value; }
        }

        public bool CallWindowOnIncoming
        {
            get { return callWindowOnIncoming; }
            set { callWindowOnIncoming = value; }
        }

        public bool CallWindowOnOutgoing
        {
            get { return callWindowOnOutgoing; }
            set { callWindowOnOutgoing = value; }
        }
		
        public bool KnowledgeMgmtPopup
        {
            get { return knowledgeMgmtPopup; }
            set { knowledgeMgmtPopup = value; }
        }
        #endregion

        /// <summary>
        /// Copy another destination settings
        /// </summary>
        public void CopySettings(DestinationNotificationSettings sourceSettings)
        {
            // Only the four flags are copied, while the destination number and extension keep
            // their own values; sourceSettings must not be null.
            this.IncomingCallPopup = sourceSettings.IncomingCallPopup;
            this.CallWindowOnIncoming = sourceSettings.CallWindowOnIncoming;
            this.CallWindowOnOutgoing = sourceSettings.CallWindowOnOutgoing;
			this.KnowledgeMgmtPopup = sourceSettings.KnowledgeMgmtPopup;
        }

        public bool IsDefaultSettings()
        {
            // True only for the combination true, true, true, false; for example, a destination
            // with CallWindowOnOutgoing turned off returns false.
            return this.IncomingCallPopup && this.CallWindowOnIncoming && this.CallWindowOnOutgoing && this.KnowledgeMgmtPopup == false;
        }
    }
}
