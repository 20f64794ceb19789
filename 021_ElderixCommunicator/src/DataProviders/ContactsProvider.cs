namespace Elderix.Communicator.DataProviders
{
    using Elderix.Communicator.Collections;
    using Elderix.Communicator.Models;
    using System.Collections.Generic;

    /// <summary>
    /// Implementation of the ContactsProvider component
    /// </summary>
    public class ContactsProvider : DataProviderBase, IContactsProvider
    {
        /// <summary>
        /// Flag that indictes if the initial sync with the Collaboration server is done
        /// </summary>
        private bool initialCorporateContactsSyncComplete;

        /// <summary>
        /// Instance of observable collection of <see cref="IContact"/> representing list of contacts
        /// in the client
        /// </summary>
        private ThreadSafeObservableCollection<IContact> contacts = new ThreadSafeObservableCollection<IContact>();

        /// <summary>
        /// Instance of observable collection of <see cref="IContactGroupMember"/> representing contact hierarchy
        /// in the client
        /// </summary>
        private ThreadSafeObservableCollection<IContactGroupMember> contactHierarchy = new ThreadSafeObservableCollection<IContactGroupMember>();

        /// <summary>
        /// Collection of chat contacts that couldn't be located by contact resolution
        /// </summary>
        private ThreadSafeObservableCollection<IContact> unknownChatContacts = new ThreadSafeObservableCollection<IContact>();

        /// <summary>
        /// Initializes a new instance of the <see cref="ContactsProvider"/> class.
        /// </summary>
        public ContactsProvider()
        {
        }

        /// <summary>
        /// Gets the list of <see cref="IContact"/> in the client
        /// </summary>
        public ThreadSafeObservableCollection<IContact> Contacts
        {
            get
            {
                // All three collections are created with the provider and never replaced here.
                // LocalContacts, by contrast, is a plain list that stays null until assigned,
                // raises no notice, and is reachable only through the concrete class.
                return this.contacts;
            }
        }

        /// <summary>
        /// Gets the contact hierarchy of <see cref="IContactGroupMember"/> in the client
        /// </summary>
        public ThreadSafeObservableCollection<IContactGroupMember> ContactHierarchy
        {
            get
            {
                // The hierarchy is kept apart from the flat Contacts list, and this class does
                // nothing to keep the two in step.
                return this.contactHierarchy;
            }
        }

        /// <summary>
        /// Gets or sets it the initial settings with the Collaboration server is done
        /// </summary>
        public bool InitialCorporateContactsSyncComplete
        {
            get { return this.initialCorporateContactsSyncComplete; }
            set
            {
                // Raises a notice only when the value actually changes.
                if (this.initialCorporateContactsSyncComplete != value)
                {
                    this.initialCorporateContactsSyncComplete = value;
                    this.RaisePropertyChanged("InitialCorporateContactsSyncComplete");
                }
            }
        }

        /// <summary>
        /// Gets list of unknown chat contacts that couldn't be resolved
        /// </summary>
        public ThreadSafeObservableCollection<IContact> UnknownChatContacts
        {
            get
            {
                // Chat contacts that resolution could not place are held here, apart from
                // Contacts.
                return this.unknownChatContacts;
            }
        }

        /// <summary>
        /// Gets or sets instance of observable collection of <see cref="IContact"/> representing list of local contacts
        /// in the client
        /// </summary>
        public List<IContact> LocalContacts { get; set; }
    }
}
