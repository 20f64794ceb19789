using Elderix.Communicator.Collections;
using Elderix.Communicator.Models;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Elderix.Communicator.DataProviders
{
    /// <summary>
    /// Interface to use of voice messages provider component.
    /// </summary>
    public interface IMessagesProvider : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets the list of <see cref="IMessageEntry"/> representing the list of messages
        /// </summary>
        ThreadSafeObservableCollection<IMessageEntry> Messages
        {
            get;
        }

        /// <summary>
        /// Gets the number of urgent messages
        /// </summary>
        int NumberOfUrgentVoiceMessages
        {
            // The counts are read-only through this interface; changing them requires the concrete
            // MessagesProvider.
            get;
        }

        /// <summary>
        /// Gets the number of unread faxes
        /// </summary>
        int NumberOfUnreadFaxes
        {
            get;
        }

        /// <summary>
        /// Gets the number of unread normal messages
        /// </summary>
        int NumberOfUnreadVoiceMessages
        {
            get;
        }

        /// <summary>
        /// Gets and Sets the phoneMessagesState
        /// </summary>
        PlaybackCallState MessageCallState
        {
            // Playback and PIN states are writable through the interface, and each real change is
            // announced.
            get;
            set;
        }

        /// <summary>
        /// Gets and Sets the PINValidationState
        /// </summary>
        PinValidation PinValidationState
        {
            get;
            set;
        }
    }
}
