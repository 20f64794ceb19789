namespace Elderix.Communicator.DataProviders
{
    using Elderix.Communicator.Collections;
    using Elderix.Communicator.Models;

    /// <summary>
    /// Implementation of the voice messages provider component.
    /// </summary>
    public class MessagesProvider : DataProviderBase, IMessagesProvider
    {
        /// <summary>
        /// Tracks the playback state
        /// </summary>
        private PlaybackCallState messageCallState;

        /// <summary>
        /// Stores the pin validation state - used by phone access
        /// </summary>
        private PinValidation pinValidationState;

        /// <summary>
        /// Urgent voice messages
        /// </summary>
        private int urgentVoiceMessages;

        /// <summary>
        /// Unread faxes
        /// </summary>
        private int unreadFaxes;

        /// <summary>
        /// Normal voice messages
        /// </summary>
        private int unreadVoiceMessages;

        /// <summary>
        /// Instance of  <see cref="ThreadSafeObservableCollection{IMessageEntry}"/> representing the list of messages
        /// </summary>
        private ThreadSafeObservableCollection<IMessageEntry> messages = new ThreadSafeObservableCollection<IMessageEntry>();

        /// <summary>
        /// Initializes a new instance of the <see cref="MessagesProvider"/> class.
        /// </summary>
        public MessagesProvider()
        {
        }

        /// <summary>
        /// Gets or sets and gets PlayBackCallState
        /// </summary>
        public PlaybackCallState MessageCallState
        {
            get
            {
                return this.messageCallState;
            }

            set
            {
                // Raises a notice only when the state actually changes.
                if (this.messageCallState != value)
                {
                    this.messageCallState = value;
                    this.RaisePropertyChanged("MessageCallState");
                }
            }
        }

        /// <summary>
        /// Gets the list of <see cref="IMessageEntry"/> representing the list of messages
        /// </summary>
        public ThreadSafeObservableCollection<IMessageEntry> Messages
        {
            get
            {
                // The same list serves for the provider's lifetime. The three counters below are
                // separate values, not computed from this list, so whoever changes the messages
                // must update them too.
                return this.messages;
            }
        }

        /// <summary>
        /// Gets or sets the pin validation state
        /// </summary>
        public PinValidation PinValidationState
        {
            get
            {
                return this.pinValidationState;
            }

            set
            {
                // Raises a notice only on change; setting the same validation state again raises
                // nothing.
                if (this.pinValidationState != value)
                {
                    this.pinValidationState = value;
                    this.RaisePropertyChanged("PinValidationState");
                }
            }
        }

        /// <summary>
        /// Gets or sets the number of urgent voice messages
        /// </summary>
        public int NumberOfUrgentVoiceMessages
        {
            get
            {
                return this.urgentVoiceMessages;
            }

            set
            {
                // The count setters exist only on the concrete class; IMessagesProvider exposes
                // them read-only. Each of the three counts is announced on its own.
                if (this.urgentVoiceMessages != value)
                {
                    this.urgentVoiceMessages = value;
                    this.RaisePropertyChanged("NumberOfUrgentVoiceMessages");
                }
            }
        }

        /// <summary>
        /// Gets or sets the number of unread faxes
        /// </summary>
        public int NumberOfUnreadFaxes
        {
            get
            {
                return this.unreadFaxes;
            }

            set
            {
                if (this.unreadFaxes != value)
                {
                    this.unreadFaxes = value;
                    this.RaisePropertyChanged("NumberOfUnreadFaxes");
                }
            }
        }

        /// <summary>
        /// Gets or sets the number of unread voice messages
        /// </summary>
        public int NumberOfUnreadVoiceMessages
        {
            get
            {
                return this.unreadVoiceMessages;
            }

            set
            {
                if (this.unreadVoiceMessages != value)
                {
                    this.unreadVoiceMessages = value;
                    this.RaisePropertyChanged("NumberOfUnreadVoiceMessages");
                }
            }
        }
    }
}
