using System.Windows;
using System.Windows.Input;
using Common.Logging;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Elderix.Communicator.DataProviders;
using Elderix.Communicator.Models;

namespace Elderix.Communicator.Views.ViewModels
{
    /// <summary>
    /// ViewModel for the a chat notification pop-up window.
    /// </summary>
    public class ChatNotificationViewModel : WindowViewModel
    {
        
        #region Data members
        
        private readonly ILog logger = LogManager.GetLogger<ContactViewModel>();
        private readonly IAccountProvider accountProvider;
        private readonly IContactActions contactActions;
        private readonly IContactsProvider contactsProvider;
        private readonly IDialogFactory dialogFactory;
        private readonly IViewModelFactory viewModelFactory;
        private readonly IChatRoom chatRoom;

        private ContactViewModel sender;
        private string message;

        private ICommand activateChatWindow;

        #endregion

        #region Construction

        /// <summary>
        /// Constructs a new instance.
        /// </summary>
        public ChatNotificationViewModel(IAccountProvider accountProvider, IContactActions contactActions,
            IContactsProvider contactsProvider, IDialogFactory dialogFactory, IViewModelFactory viewModelFactory, IChatRoom chatRoom)
        {
            this.accountProvider = accountProvider;
            this.contactActions = contactActions;
            this.contactsProvider = contactsProvider;
            this.dialogFactory = dialogFactory;
            this.viewModelFactory = viewModelFactory;
            this.chatRoom = chatRoom;
            
            // If there are chat messages in the chatroom, set item to the first chat item received and set flags
            if (chatRoom.ChatItems.Count > 0)
            {
                // Only the first chat item is read, even when more are queued. With no items,
                // Message stays null and IsChatMessage stays false.
                message = chatRoom.ChatItems[0].Message;
                IsChatMessage = true;

                // A file link item replaces the text set above with its file name and clears
                // IsChatMessage, so the pop-up shows the file name instead of message text.
                if (chatRoom.ChatItems[0] as ChatFileLinkEvent != null)
                {
                    IsChatMessage = false;
                    message = (chatRoom.ChatItems[0] as ChatFileLinkEvent).FileName;
                }
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the ViewModel for the contact sender.
        /// </summary>
        public ContactViewModel Sender
        {
            get
            {
                // The contact view model is built once and cached. If the room has no
                // participants, sender stays null, so every later read tries again, logs again and
                // returns null.
                if (sender == null)
                {
                    // Create a IContactViewModel for sender
                    if (chatRoom.Participants.Count > 0)
                    {
                        // Assume sender is first participant in this chat room. Should be a reasonable assumption.
                        sender = viewModelFactory.CreateContactViewModel(null, chatRoom.Participants[0]);
                    }
                    else
                        logger.Error("Failed to create ChatNotificationViewModel due to participant count is zero.");
                }
                
                return sender;
            }
        }

        /// <summary>
        /// Gets the ViewModel providing context menu commands.
        /// </summary>
        public IContactActions ContactActions
        {
            get
            {
                return contactActions;
            }
        }

        /// <summary>
        /// There should be a chat item in the queue by the time this window has been opened. Gets a value indicating whether the chat message item is a chat message.
        /// </summary>
        public bool IsChatMessage
        {
            get;
            private set;
        }

        /// <summary>
        /// There should be a chat item in the queue by the time this window has been opened. Gets the chat message. If item is not a chat message it will be a chat file link.
        /// </summary>
        public string Message
        {
            get
            {
                return message;
            }
        }

        /// <summary>
        /// Gets the command to trigger activation of the notification's associated chat window.
        /// </summary>
        public ICommand ActivateChatWindowCommand
        {
            get
            {
                // Created on first read and reused, so every binding gets the same command
                // instance.
                if (activateChatWindow == null)
                {
                    activateChatWindow = new RelayCommand(ActivateChatWindow);
                }

                return activateChatWindow;
            }
        }

        /// <summary>
        /// Gets UseErrorBorder.
        /// </summary>
        public bool UseErrorBorder
        {
            get
            {
                // Always false, so this pop-up never shows the error border.
                return false;
            }
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Show the chat window with the associated chat room.
        /// </summary>
        private void ActivateChatWindow()
        {
            // A fresh chat window view model is built around the same chat room, passing only the
            // providers and factories this pop-up holds.
            ChatWindowViewModel chatWindowViewModel = new ChatWindowViewModel(accountProvider, contactsProvider, null, viewModelFactory, null, null, null, null, dialogFactory, null, chatRoom, null);

            dialogFactory.Show("ChatWindow", chatWindowViewModel, false);
            // Raised only after the chat window has been shown, so the pop-up closes once the
            // conversation window replaces it.
            this.RaiseCloseRequest();
        }

        #endregion
    }
}
