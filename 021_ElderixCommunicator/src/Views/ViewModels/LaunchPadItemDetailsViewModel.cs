namespace Elderix.Communicator.Views.ViewModels
{
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Windows.Input;

    using GalaSoft.MvvmLight.Command;

    using Elderix.Communicator.DataProviders;
    using Elderix.Communicator.Licensing;
    using Elderix.Communicator.Models;

    using SyriFen.Library;

    /// <summary>
    /// The model for the LaunchPadItemDetailsWindow
    /// </summary>
    public class LaunchPadItemDetailsViewModel : WindowViewModel, IDataErrorInfo
    {
        private readonly IFeatureListProvider featureListProvider;
        
        private ContactSearchViewModel searchViewModel;

        private string name;

        private string details;

        private bool isExistingItem;

        private LaunchPadItemType launchPadItemType;

        private IContact selectedContact;

        private ICommand acceptCommand;

        private ICommand browseCommand;

        private ICommand cancelCommand;

        private bool isNameEditable = true;

        /// <summary>
        /// Initialises a new instance of the <see cref="LaunchPadItemDetailsViewModel"/> class.
        /// </summary>
        /// <param name="searchViewModel">
        /// The search view model.
        /// </param>
        public LaunchPadItemDetailsViewModel(ContactSearchViewModel searchViewModel, IFeatureListProvider featureListProvider)
        {
            // The search view model is used at once below, so it must not be null; the feature
            // provider is only read later, by the CanShow properties.
            this.SearchViewModel = searchViewModel;
            this.featureListProvider = featureListProvider;

            // Ensure key settings are correct
            this.SearchViewModel.DialOnSelection = false;
            // Both search settings are fixed before the handlers are attached, so neither change
            // reaches this dialog.
            this.SearchViewModel.AllowEmptyText = false;

            // Register for search events
            this.SearchViewModel.SelectedItemChangedEvent += this.HandleSearchViewModelSelectedItemChanged;
            // These subscriptions keep the search box and the Details field in step for contact
            // items.
            this.SearchViewModel.PropertyChanged += this.HandleSearchViewModelPropertyChanged;
        }

        /// <summary>
        /// Gets the command that accepts the entered item details
        /// </summary>
        public ICommand AcceptCommand
        {
            get
            {
                // The command is built on first use and reused after that. Its can-execute
                // delegate reads CanAccept on each call, so it follows the current validation
                // state.
                return this.acceptCommand
                    ?? (this.acceptCommand = new RelayCommand(() => this.Accept(), () => this.CanAccept));
            }
        }

        /// <summary>
        /// Gets the command to invoke the file browser
        /// </summary>
        public ICommand BrowseCommand
        {
            get
            {
                // The can-execute delegate reads CanBrowse, so browsing is only offered for
                // application and folder items.
                return this.browseCommand
                    ?? (this.browseCommand = new RelayCommand(() => this.Browse(), () => this.CanBrowse));
            }
        }

        /// <summary>
        /// Gets the command that triggers the closing of the window without accepting the item details
        /// </summary>
        public ICommand CancelCommand
        {
            get
            {
                return this.cancelCommand ??
                       (this.cancelCommand = new RelayCommand(() => this.Cancel()));
            }
        }

        /// <summary>
        /// Gets a value indicating whether the Accept action can execute
        /// </summary>
        public bool CanAccept
        {
            get
            {
                // The indexer returns null when a field is valid, so Accept is enabled only when
                // both Name and Details pass validation.
                return string.IsNullOrWhiteSpace(this["Name"]) && string.IsNullOrWhiteSpace(this["Details"]);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the name field is disabled
        /// </summary>
        public bool IsNameEditable
        {
            get
            {
                return this.isNameEditable;
            }

            set
            {
                if (this.isNameEditable != value)
                {
                    this.isNameEditable = value;
                    this.RaisePropertyChanged("IsNameEditable");
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether the Browse action can execute
        /// </summary>
        public bool CanBrowse
        {
            get
            {
                // Only these two types have a picker in Browse; contact and URL items have nothing
                // to browse.
                return this.ItemType == LaunchPadItemType.Application || this.ItemType == LaunchPadItemType.Folder;
            }
        }

        // Gets or sets the details of the item (path, phone number, folder or url)
        public string Details
        {
            get
            {
                return this.details;
            }

            set
            {
                // This equality check ends the round trip with the search box. Typing "123" sets
                // FilterText to "123", the search raises FilterText changed, and Details is set to
                // "123" again, which stops here.
                if (this.details != value)
                {
                    this.details = value;
                    this.RaisePropertyChanged("Details");

                    // Update the search as well
                    if (this.ItemType == LaunchPadItemType.Contact)
                    {
                        this.SearchViewModel.FilterText = value;
                    }
                }
            }
        }

        // Gets the prompt for the Details field
        public string DetailsPrompt
        {
            get
            {
                // Any type not listed falls back to the phone prompt, like a contact item.
                switch (this.ItemType)
                {
                    case LaunchPadItemType.Application:
                        return LocalizationHelper.FindString("LaunchPadItemFieldPath");
                    case LaunchPadItemType.Contact:
                        return LocalizationHelper.FindString("LaunchPadItemFieldPhone");
                    case LaunchPadItemType.Folder:
                        return LocalizationHelper.FindString("LaunchPadItemFieldFolderName");
                    case LaunchPadItemType.Url:
                        return LocalizationHelper.FindString("LaunchPadItemFieldUrl");
                    default:
                        return LocalizationHelper.FindString("LaunchPadItemFieldPhone");
                }
            }
        }

        /// <summary>
        /// Gets a friendly name for what kind of item we're dealing with (e.g. in the main title bar)
        /// </summary>
        public string DialogTitle
        {
            get
            {
                if (this.IsExistingItem)
                {
                    switch (this.ItemType)
                    {
                        case LaunchPadItemType.Application:
                            return LocalizationHelper.FindString("LaunchPadItemCaptionEditPath");
                        case LaunchPadItemType.Contact:
                            return LocalizationHelper.FindString("LaunchPadItemCaptionEditPhone");
                        case LaunchPadItemType.Folder:
                            return LocalizationHelper.FindString("LaunchPadItemCaptionEditFolder");
                        case LaunchPadItemType.Url:
                            return LocalizationHelper.FindString("LaunchPadItemCaptionEditUrl");
                        default:
                            break;
                    }
                }
                else
                {
                    switch (this.ItemType)
                    {
                        case LaunchPadItemType.Application:
                            return LocalizationHelper.FindString("LaunchPadItemCaptionAddPath");
                        case LaunchPadItemType.Contact:
                            return LocalizationHelper.FindString("LaunchPadItemCaptionAddPhone");
                        case LaunchPadItemType.Folder:
                            return LocalizationHelper.FindString("LaunchPadItemCaptionAddFolder");
                        case LaunchPadItemType.Url:
                            return LocalizationHelper.FindString("LaunchPadItemCaptionAddUrl");
                        default:
                            break;
                    }
                }

                // Default to contact since we have dual modes
                return LocalizationHelper.FindString("LaunchPadItemCaptionAddPhone");
            }
        }

        /// <summary>
        /// Gets the error to display
        /// </summary>
        public string Error
        {
            get
            {
                // Errors are reported per field through the indexer. There is no object-level
                // error.
                return null;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the Contact actions should be available
        /// </summary>
        public bool HasContact
        {
            get
            {
                return this.ItemType == LaunchPadItemType.Contact;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this is an existing user favourite
        /// </summary>
        /// <remarks>This has no functional impact; it's just used for the UI</remarks>
        public bool IsExistingItem
        {
            get
            {
                return this.isExistingItem;
            }

            set
            {
                if (this.isExistingItem != value)
                {
                    this.isExistingItem = value;
                    this.RaisePropertyChanged("IsExistingItem");
                }
            }
        }

        /// <summary>
        /// Gets or sets the type of the launch pad item upon which we're operating
        /// </summary>
        public LaunchPadItemType ItemType
        {
            get
            {
                return this.launchPadItemType;
            }

            set
            {
                // CanBrowse, DetailsPrompt and DialogTitle are computed from ItemType, so they are
                // raised together with it.
                if (this.launchPadItemType != value)
                {
                    this.launchPadItemType = value;
                    this.RaisePropertyChanged("ItemType");
                    this.RaisePropertyChanged("CanBrowse");
                    this.RaisePropertyChanged("DetailsPrompt");
                    this.RaisePropertyChanged("DialogTitle");
                }
            }
        }

        // Gets or sets the name of the item
        public string Name
        {
            get
            {
                return this.name;
            }

            set
            {
                // Value must not be null, because Trim is called on it before any comparison.
                if (this.name != value.Trim())
                {
                    this.name = value;
                    this.RaisePropertyChanged("Name");
                }
                else if (this.name == value.Trim())
                {
                    this.name = value.Trim() + " ";
                    this.RaisePropertyChanged("Name");
                }
            }
        }

        /// <summary>
        /// Gets the search view model
        /// </summary>
        public ContactSearchViewModel SearchViewModel
        {
            get
            {
                return this.searchViewModel;
            }

            set
            {
                if (this.searchViewModel != value)
                {
                    this.searchViewModel = value;
                    this.RaisePropertyChanged("SearchViewModel");
                }
            }
        }

        /// <summary>
        /// Gets or sets the contact associated with this dialog
        /// </summary>
        public IContact SelectedContact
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
                    this.RaisePropertyChanged("SelectedContact");
                }
            }
        }
        
        /// <summary>
        /// Gets a value indicating whether the presence setting is available
        /// </summary>
        public bool CanShowPresence
        {
            get
            {
                // The feature list is read on every access, so the result follows the provider's
                // current state.
                return this.featureListProvider.Features[ElderixFeature.ContactCardsDisplayPresence].Enabled;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the chat presence setting is available
        /// </summary>
        public bool CanShowChatPresence
        {
            get
            {
                return this.featureListProvider.Features[ElderixFeature.ContactCardsDisplayChatPresence].Enabled;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the video presence setting is available
        /// </summary>
        public bool CanShowVideoPresence
        {
            get
            {
                return this.featureListProvider.Features[ElderixFeature.ContactCardsDisplayVideoChatPresence].Enabled;
            }
        }

        /// <summary>
        /// Indexer to find the error associated with the passed field name
        /// </summary>
        /// <param name="name">
        /// The name of the field for which to retrive an error message.
        /// </param>
        /// <returns>
        /// The specific <see cref="string"/>.
        /// </returns>
        public string this[string name]
        {
            get
            {
                // Null means the field is valid. Field names other than "Name" and "Details" are
                // never treated as invalid.
                string message = null;
                switch (name)
                {
                    case "Name":
                        if (string.IsNullOrWhiteSpace(this.Name))
                        {
                            message = LocalizationHelper.FindString("LaunchPadItemValidationName");
                        }

                        break;
                    case "Details":
                        switch (this.ItemType)
                        {
                            case LaunchPadItemType.Application:
                                // File.Exists returns false for null, empty or malformed paths
                                // instead of throwing, so those all fail with the path message.
                                if (!File.Exists(this.Details))
                                {
                                    message = LocalizationHelper.FindString("LaunchPadItemValidationPath");
                                }

                                break;
                            case LaunchPadItemType.Contact:
                                // Contact details only need to be non-blank; the number format is
                                // not checked here.
                                if (string.IsNullOrWhiteSpace(this.Details))
                                {
                                    message = LocalizationHelper.FindString("SeachTextValdiationEmpty");
                                }

                                break;
                            case LaunchPadItemType.Folder:
                                // Directory.Exists, like File.Exists, returns false for null or
                                // malformed paths instead of throwing.
                                if (!Directory.Exists(this.Details))
                                {
                                    message = LocalizationHelper.FindString("LaunchPadItemValidationFolder");
                                }

                                break;
                            case LaunchPadItemType.Url:
                                if (string.IsNullOrWhiteSpace(this.Details))
                                {
                                    message = LocalizationHelper.FindString("LaunchPadItemValidationUrl");
                                }
                                else
                                {
                                    try
                                    {
                                        var id = this.Details;
                                        if (!id.StartsWith("http://") && !id.StartsWith("https://"))
                                        {
                                            id = id.Insert(0, "http://");
                                        }

                                        Uri uri;
                                        // TryCreate does not throw on bad input; it reports
                                        // failure through its return value.
                                        if (!Uri.TryCreate(id, UriKind.Absolute, out uri))
                                        {
                                            message = LocalizationHelper.FindString("LaunchPadItemValidationUrl");
                                        }
                                    }
                                    catch (Exception)
                                    {
                                        // Any exception during the URL check becomes the same URL
                                        // validation message.
                                        message = LocalizationHelper.FindString("LaunchPadItemValidationUrl");
                                    }
                                }

                                break;
                            default:
                                break;
                        }

                        break;
                    default:
                        break;
                }

                return message;
            }
        }

        /// <summary>
        /// Accepts changes
        /// </summary>
        private void Accept()
        {
            // For contact items the search box is the source of truth, so its text and selection
            // are copied in at accept time.
            if (this.ItemType == LaunchPadItemType.Contact)
            {
                this.Details = this.SearchViewModel.FilterText;
                this.SelectedContact = this.SearchViewModel.SelectedContact;
            }

            // True marks the dialog as accepted; Cancel raises the same request with false.
            this.RaiseCloseRequest(true);
        }

        /// <summary>
        /// Invokes the file browser (depending on the contact type)
        /// </summary>
        private void Browse()
        {
            // Only application and folder items open a picker. For other types this method does
            // nothing.
            if (this.ItemType == LaunchPadItemType.Application)
            {
                // Application
                var fb = new Microsoft.Win32.OpenFileDialog
                {
                    Title = this.DialogTitle,
                    FileName = this.Details,

                    DefaultExt = "*.exe",
                    Filter = "Programs (*.exe;*.pif;*.com;*.bat;*.cmd)|*.exe;*.pif;*.com;*.bat;*.cmd|All Files (*.*)|*.*",
                };

                // ShowDialog returns a nullable bool here, so only an explicit true counts as a
                // choice; null and false leave Details unchanged.
                var dialogResult = fb.ShowDialog();
                if (dialogResult == true)
                {
                    this.Details = fb.FileName;
                }
            }
            else if (this.ItemType == LaunchPadItemType.Folder)
            {
                // Folder dialog
                var fb = new System.Windows.Forms.FolderBrowserDialog
                {
                    Description = LocalizationHelper.FindString("LaunchPadItemDescriptionFolderBrowse"),
                    RootFolder = System.Environment.SpecialFolder.Desktop
                };

                // A blank Details is not passed to the picker, so the picker starts from its
                // Desktop root instead.
                if (!string.IsNullOrWhiteSpace(this.Details))
                {
                    fb.SelectedPath = this.Details;
                }

                var result = fb.ShowDialog();
                // Only OK takes the chosen path; any other result keeps the current Details.
                if (result == System.Windows.Forms.DialogResult.OK)
                {
                    this.Details = fb.SelectedPath;
                }
            } 
        }

        /// <summary>
        /// Cancels chagnes
        /// </summary>
        private void Cancel()
        {
            this.RaiseCloseRequest(false);
        }

        /// <summary>
        /// Handles the underlying search results selection changed events
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void HandleSearchViewModelSelectedItemChanged(object sender, EventArgs e)
        {
            // SelectedContact in this dialog only changes in Accept, so any search selection that
            // differs from it overwrites Name. The first clause also fills an empty Name when no
            // contact was chosen before.
            if ((this.SelectedContact == null && string.IsNullOrWhiteSpace(this.Name)) ||
                this.SelectedContact != this.SearchViewModel.SelectedContact)
            {
                this.Name = ContactViewModelBase.GetDisplayName(this.SearchViewModel.SelectedContact);

                // A corporate contact locks the name. Only MakeNameNonEditableIfCorporate unlocks
                // it, when the typed number no longer matches the contact.
                if (this.SearchViewModel.SelectedContact != null && this.SearchViewModel.SelectedContact.ContactType == ContactType.Corporate)
                {
                    this.IsNameEditable = false;
                }
            }
        }

        /// <summary>
        /// Handles the underlying search results property changed events
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void HandleSearchViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A null or empty property name means all properties changed, so the filter text is
            // copied in that case as well.
            if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "FilterText")
            {
                this.Details = this.SearchViewModel.FilterText;
                this.MakeNameNonEditableIfCorporate();
            }
        }

        /// <summary>
        /// Make the name field non-editable if a corporate contact is selected, but clear the selection if the
        /// user attempts to override the details with their own value.
        /// </summary>
        private void MakeNameNonEditableIfCorporate()
        {
            // Runs after every filter change. A contact without a default phone is left as it is.
            if (this.SearchViewModel.SelectedContact != null)
            {
                IContact selectedContact = this.SearchViewModel.SelectedContact;
                if (selectedContact.DefaultPhone != null)
                {
                    // The typed text no longer matches the contact's default number, so the user
                    // has entered their own value. The selection is dropped, and the name is
                    // cleared and made editable again.
                    if (selectedContact.DefaultPhone.Number != this.Details)
                    {
                        this.IsNameEditable = true;
                        this.SearchViewModel.SelectedContact = null;
                        this.Name = string.Empty;
                    }
                    else if (selectedContact.ContactType == ContactType.Corporate)
                    {
                        // The text matches the corporate contact's number, so the name stays
                        // locked to that contact.
                        this.IsNameEditable = false;
                    }
                }
            }
        }
    }
}
