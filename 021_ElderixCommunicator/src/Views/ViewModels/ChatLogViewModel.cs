namespace Elderix.Communicator.Views.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Windows.Data;
    using System.Windows.Input;

    using GalaSoft.MvvmLight.Command;

    using Elderix.Communicator.Collections;
    using Elderix.Communicator.DataProviders;
    using Elderix.Communicator.Models;
    using Elderix.Communicator.Services;
    using Elderix.Communicator.Settings;

    using SyriFen.Library;

    /// <summary>
    /// The chat log view model.
    /// </summary>
    public class ChatLogViewModel : WindowViewModel
    {
        /// <summary>
        /// The contact provider instance.
        /// </summary>
        private readonly IContactsProvider contactsProvider;

        /// <summary>
        /// The ViewModel factory
        /// </summary>
        private readonly IViewModelFactory viewModelFactory;

        /// <summary>
        /// The contact view models.
        /// </summary>
        private readonly ThreadSafeObservableCollection<ContactViewModel> contacts;

        /// <summary>
        /// The contacts sorted on the name.
        /// </summary>
        private ListCollectionView contactsView;

        /// <summary>
        /// The instance of <see cref="Common.Logging.ILog"/> to use when logging.
        /// </summary>
        private readonly Common.Logging.ILog logger = Common.Logging.LogManager.GetLogger<ChatLogViewModel>();

        /// <summary>
        /// The current chat history.
        /// </summary>
        private string chatHistory;

        /// <summary>
        /// The clear chat history command.
        /// </summary>
        private ICommand clearChatHistoryCommand;

        /// <summary>
        /// The close chat history window command.
        /// </summary>
        private ICommand closeChatHistoryWindowCommand;

        /// <summary>
        /// The find next command.
        /// </summary>
        private ICommand findNextCommand;

        /// <summary>
        /// The searching.
        /// </summary>
        private bool isSearching;

        /// <summary>
        /// The selected contact.
        /// </summary>
        private ContactViewModel selectedContact;

        /// <summary>
        /// The selection start index.
        /// </summary>
        private int selectionStartIndex;

        /// <summary>
        /// The selection length.
        /// </summary>
        private int selectionLength;

        /// <summary>
        /// The search text.
        /// </summary>
        private string searchText;

        /// <summary>
        /// The start search command.
        /// </summary>
        private ICommand startSearchCommand;

        /// <summary>
        /// Initializes a new instance of the <see cref="ChatLogViewModel"/> class.
        /// </summary>
        /// <param name="contactsProvider">
        /// The contacts provider.
        /// </param>
        /// <param name="viewModelFactory">
        /// ViewModel factory
        /// </param>
        /// <param name="contact">
        /// The default selected contact.
        /// </param>
        public ChatLogViewModel(IContactsProvider contactsProvider, IViewModelFactory viewModelFactory, IContact contact)
        {
            this.contactsProvider = contactsProvider;
            this.viewModelFactory = viewModelFactory;

            // create contact view models
            this.contacts = new ThreadSafeObservableCollection<ContactViewModel>();

            // Contacts are loaded from disk here, so the history directory must exist when the
            // window is built. Directory.GetFiles throws if it does not.
            this.LoadContact(contact);
        }

        /// <summary>
        /// Gets or sets the chat history.
        /// </summary>
        /// <value>
        /// The chat history.
        /// </value>
        public string ChatHistory
        {
            get
            {
                return this.chatHistory;
            }

            set
            {
                if (this.chatHistory != value)
                {
                    this.chatHistory = value;
                    this.RaisePropertyChanged("ChatHistory");
                }
            }
        }

        /// <summary>
        /// Gets the clear chat history command.
        /// </summary>
        public ICommand ClearChatHistoryCommand
        {
            get
            {
                // Clear is enabled only while the history text on screen is non-empty.
                return this.clearChatHistoryCommand ?? (this.clearChatHistoryCommand = new RelayCommand(this.ClearChatHistory, this.CanClearHistory));
            }
        }

        /// <summary>
        /// Gets the close chat history window command.
        /// </summary>
        public ICommand CloseChatHistoryWindowCommand
        {
            get
            {
                return this.closeChatHistoryWindowCommand ?? (this.closeChatHistoryWindowCommand = new RelayCommand(this.CloseChatHistoryWindow));
            }
        }

        /// <summary>
        /// Gets the find next command.
        /// </summary>
        public ICommand FindNextCommand
        {
            get
            {
                return this.findNextCommand ?? (this.findNextCommand = new RelayCommand(this.FindNext));
            }
        }

        /// <summary>
        /// Gets or sets the selection start index.
        /// </summary>
        /// <value>
        /// The selection start index.
        /// </value>
        public int SelectionStartIndex
        {
            get
            {
                return this.selectionStartIndex;
            }

            set
            {
                if (this.selectionStartIndex != value)
                {
                    this.selectionStartIndex = value;
                    this.RaisePropertyChanged("SelectionStartIndex");
                }
            }
        }

        /// <summary>
        /// Gets or sets the selection length.
        /// </summary>
        /// <value>
        /// The selection length.
        /// </value>
        public int SelectionLength
        {
            get
            {
                return this.selectionLength;
            }

            set
            {
                if (this.selectionLength != value)
                {
                    this.selectionLength = value;
                    this.RaisePropertyChanged("SelectionLength");
                }
            }
        }

        /// <summary>
        /// Gets or sets the search text.
        /// </summary>
        /// <value>
        /// The search text.
        /// </value>
        public string SearchText
        {
            get
            {
                return this.searchText;
            }

            set
            {
                if (this.searchText != value)
                {
                    this.searchText = value;

                    // A new search term restarts the search at the beginning of the history and
                    // clears the highlight.
                    this.SelectionStartIndex = 0;
                    this.SelectionLength = 0;
                    this.IsSearching = false;
                }
            }
        }

        /// <summary>
        /// Gets the start search command.
        /// </summary>
        public ICommand StartSearchCommand
        {
            get
            {
                return this.startSearchCommand ?? (this.startSearchCommand = new RelayCommand(this.FindNext, this.CanSearch));
            }
        }

        /// <summary>
        /// Gets the contacts view.
        /// </summary>
        public ICollectionView ContactsView
        {
            get
            {
                return this.contactsView;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the user is searching for text.
        /// </summary>
        public bool IsSearching
        {
            get
            {
                return this.isSearching;
            }

            set
            {
                if (this.isSearching != value)
                {
                    this.isSearching = value;
                    this.RaisePropertyChanged("IsSearching");
                }
            }
        }

        /// <summary>
        /// Gets or sets the selected contact.
        /// </summary>
        public ContactViewModel SelectedContact
        {
            get
            {
                return this.selectedContact;
            }

            set
            {
                if (this.selectedContact != value)
                {
                    this.selectedContact = value;

                    // Clearing the selection leaves the previously loaded text on screen.
                    if (this.selectedContact != null)
                    {
                        this.UpdateChatHistory(this.selectedContact.Contact.UUID);
                    }

                    // A different contact means different text, so the search position and
                    // highlight are reset.
                    this.SelectionStartIndex = 0;
                    this.SelectionLength = 0;
                    this.IsSearching = false;

                    this.RaisePropertyChanged("SelectedContact");
                }
            }
        }

        private bool CanClearHistory()
        {
            if (string.IsNullOrEmpty(this.chatHistory))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Determines whether the user can search.
        /// </summary>
        private bool CanSearch()
        {
            // Searching needs a term and at least one contact that has a history file.
            return !string.IsNullOrEmpty(this.SearchText) && this.contacts.Count > 0;
        }

        /// <summary>
        /// Finds the next occurrence of text.
        /// </summary>
        private void FindNext()
        {
            // Checks the view's current item, not SelectedContact. With nothing current, the user
            // is told to pick a contact first.
            if (this.ContactsView.CurrentItem == null)
            {
                ServiceLocator.Get<IMessageBoxHelper>().ShowMessage("ChatHistoryError", "ChatContactNotSelected");
                this.IsSearching = false;
                return;
            }

            // The search ignores case under the current culture and starts at SelectionStartIndex.
            // After a hit, that index points just past the previous match.
            int indexOfIgnoreCase = this.chatHistory.IndexOf(this.SearchText, this.SelectionStartIndex, StringComparison.CurrentCultureIgnoreCase);

            if (indexOfIgnoreCase != -1)
            {
                this.SelectionStartIndex = indexOfIgnoreCase;
                this.SelectionLength = this.SearchText.Length;
                // The public setters above notify the view so it highlights the match. The backing
                // field is then moved past the match without notification, so the highlight stays
                // while the next FindNext continues after it. Example: searching "abc" in "abc
                // abc" highlights 0–3 and resumes at 3, then highlights 4–7 and resumes at 7.
                this.selectionStartIndex = indexOfIgnoreCase + this.SearchText.Length;
                this.IsSearching = true;
            }
            else
            {
                // Past the last match the start goes back to 0, so the next Find begins again at
                // the top.
                if (this.SelectionStartIndex > 0)
                {
                    this.SelectionStartIndex = 0;
                    indexOfIgnoreCase = this.searchText.IndexOf(this.SearchText, this.SelectionStartIndex, StringComparison.CurrentCultureIgnoreCase);

                    if (indexOfIgnoreCase != -1)
                    {
                        this.IsSearching = false;
                        this.SelectionStartIndex = 0;
                        this.SelectionLength = 0;
                        return;
                    }
                }
                else
                {
                    // No match anywhere from the top, so the highlight is cleared and searching
                    // stops.
                    this.IsSearching = false;
                    this.SelectionStartIndex = 0;
                    this.SelectionLength = 0;
                }
            }
        }

        /// <summary>
        /// Loads the contacts we have chat log history for
        /// </summary>
        /// <param name="defaultSelectedContact">
        /// The default selected contact.
        /// </param>
        private void LoadContact(IContact defaultSelectedContact)
        {
            // Only pick the chat history for those serverContact that are in the contacts provider list.
            var wiredUps = Directory.GetFiles(ApplicationSettings.Default.ChatHistoryDirectory, "*.txt");

            // A contact is listed only if it has a history file; contacts without one do not
            // appear.
            foreach (var wiredLog in wiredUps)
            {
                // The GetFileNameWithoutExtension utility function returns the log file name without extension. The
                // file name should match the UUID of the contact.
                var wiredLogUuid = Path.GetFileNameWithoutExtension(wiredLog);
                if (wiredLogUuid != null)
                {
                    // UUIDs are compared with ordinal, case-sensitive equality. If the provider
                    // holds duplicates, the first match wins.
                    var contact = this.contactsProvider.Contacts.FirstOrDefault(c => c.UUID == wiredLogUuid);
                    if (contact != null)
                    {
                        var cvm = this.viewModelFactory.CreateContactViewModel(null, contact);
                        this.contacts.Add(cvm);

                        if (defaultSelectedContact != null && defaultSelectedContact.UUID == wiredLogUuid)
                        {
                            // The user may select a serverContact from the context menu which was displayed for a 
                            // specific serverContact. To ensure that the chat history for requested serverContact is 
                            // shown rather than the last serverContact for which this history was viewed, the 
                            // selection is made here.
                            this.SelectedContact = cvm;
                        }
                    }
                }
            }

            // ContactsView is null until this line and is built only after every contact is added.
            // Sorting by DisplayName makes the list order independent of file enumeration order.
            contactsView = new ListCollectionView(this.contacts);
            contactsView.SortDescriptions.Add(new SortDescription("DisplayName", ListSortDirection.Ascending));
        }

        /// <summary>
        /// Clears the chat history.
        /// </summary>
        private void ClearChatHistory()
        {
            if (this.CanClearHistory())
            {
                // Delete from the file system as well.
                string wiredLog = ChatWindowViewModel.GetLogFileName(this.selectedContact.Contact.UUID);

                try
                {
                    // File.Delete does not throw for a missing file, so the contact is removed
                    // from the list even if its log was already gone. If deletion throws, the
                    // contact stays listed and only a warning is logged.
                    File.Delete(wiredLog);
                    this.contacts.Remove(this.SelectedContact);
                }
                catch (Exception e)
                {
                    this.logger.WarnFormat("Problem removing serverContact specific chat log: {0}", e.Message);
                }

                // While other contacts remain, the deleted contact's text stays on screen until
                // another contact is selected.
                if (this.contacts.Count == 0)
                {
                    this.ChatHistory = string.Empty;
                }
            }
        }

        /// <summary>
        /// Closes the chat history window.
        /// </summary>
        private void CloseChatHistoryWindow()
        {
            this.RaiseCloseRequest();
        }

        /// <summary>
        /// Updates the chat history view.
        /// </summary>
        /// <param name="uuid">
        /// The UUID for the contact whose chat history we want to view.
        /// </param>
        private void UpdateChatHistory(string uuid)
        {
            string tempChatHistory;
            var wiredUpLogFile = ChatWindowViewModel.GetLogFileName(uuid);

            try
            {
                // A missing log is created empty, so the reader below can open it and the contact
                // shows an empty history instead of an error.
                if (!File.Exists(wiredUpLogFile))
                {
                    var temp = File.Create(wiredUpLogFile);
                    // The handle returned by File.Create must be closed before the StreamReader
                    // opens the same file.
                    temp.Close();
                }

                using (var reader = new StreamReader(wiredUpLogFile))
                {
                    tempChatHistory = reader.ReadToEnd();
                }
            }
            catch (Exception e)
            {
                this.logger.ErrorFormat("Failed to read the Chat History file {0} could not be read. ", e, wiredUpLogFile);
                // On any failure, the text box shows a localized message with the file path,
                // followed by the exception message, in place of the history.
                tempChatHistory = string.Format(
                            LocalizationHelper.FindString("ValroVanChatLogErrorFormatString"),
                            wiredUpLogFile);
                tempChatHistory = tempChatHistory + " " + e.Message;
            }

            this.ChatHistory = tempChatHistory;
        }
    }
}
