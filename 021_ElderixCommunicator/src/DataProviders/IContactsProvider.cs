using Elderix.Communicator.Collections;
using Elderix.Communicator.Models;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Elderix.Communicator.DataProviders
{
    /// <summary>
    /// Interface for using contacts
    /// </summary>
    public interface IContactsProvider : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets the list of <see cref="IContact"/> in the client
        /// </summary>
        ThreadSafeObservableCollection<IContact> Contacts
        {
            // The collections are get-only here. InitialCorporateContactsSyncComplete can be set
            // by any holder. LocalContacts is not part of this interface.
            get;
        }

        /// <summary>
        /// Gets the contact hierarchy of <see cref="IContactGroupMember"/> in the client
        /// </summary>
        ThreadSafeObservableCollection<IContactGroupMember> ContactHierarchy
        {
            get;
        }

        /// <summary>
        /// Gets or sets it the initial settings with the Collaboration server is done
        /// </summary>
        bool InitialCorporateContactsSyncComplete
        {
            get;
            set;
        }

        /// <summary>
        /// Gets list of unknown chat contacts that couldn't be resolved
        /// </summary>
        ThreadSafeObservableCollection<IContact> UnknownChatContacts
        {
            get;
        }
    }
}
