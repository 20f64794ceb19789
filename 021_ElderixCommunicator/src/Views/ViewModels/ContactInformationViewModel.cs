/*
 * Drives a contact-details window by editing a working copy of a contact and writing it back to
 * the real contact only on confirmation. Phones, emails and messenger addresses share one editor.
 * A command sets the operation field and raises EditMode, whose getter refreshes labels, type list
 * and validation. The accept command then dispatches on that operation and returns to View. The
 * IDataErrorInfo indexer records per-field pass flags that feed IsInputValid and the Okay command.
 * Saving copies the working copy back, adds a new contact to its group, applies login notification
 * and persists through a SQL store or a message.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Input;
using Common.Logging;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using Google.GData.Client;
using Elderix.Communicator.Collections;
using Elderix.Communicator.DataProviders;
using Elderix.Communicator.ExtensionMethods;
using Elderix.Communicator.Messaging;
using Elderix.Communicator.Models;
using Elderix.Communicator.PIM.Sources.Google;
using Elderix.Communicator.Services;
using Elderix.Communicator.Settings;
using SyriFen.DesktopAssistant.PIM;
using SyriFen.Library;
using SyriFen.PIM;
using SyriFen.YA3.DataProviders;

namespace Elderix.Communicator.Views.ViewModels
{
    /// <summary>
    /// Implements IDataErrorInfo through the indexer at the end of the class. It implements
    /// IKeyedInstanceViewModel through Key, which returns the ID of the original contact rather
    /// than of the working copy.
    /// </summary>
    public class ContactInformationViewModel : ContactWindowViewModelBase, IDataErrorInfo, IKeyedInstanceViewModel
    {
        /// <summary>
        ///     Messenger destinations that are currently supported by Desktop Assistant.
        /// </summary>
        private readonly ThreadSafeObservableCollection<IContactPresence> messengerFilterList;

        private readonly IContactActions contactActions;
        private readonly IContactsProvider contactsProvider;
        /// <summary>
        /// Set only by the second constructor. When it is non-null, saving treats the contact as
        /// new, gives it fresh IDs and adds it to this group and to the provider.
        /// </summary>
        private readonly IContactGroup contactGroup;
        /// <summary>
        /// Working copy built from the contact passed to the constructor. Every property, list and
        /// command of the window reads and writes this object, and nothing reaches Contact until
        /// SaveContactAndCloseView copies it back, so Cancel just closes without that write-back.
        /// </summary>
        private readonly IContact copyOfContact;
        private string account = string.Empty;
        private readonly ILog logger = LogManager.GetLogger<ContactInformationViewModel>();
        /// <summary>
        /// Per-field validation flags written by the IDataErrorInfo indexer. isInputValid is the
        /// conjunction of the description, value and account flags and backs IsInputValid, while
        /// contactNameValidation alone decides whether OkayCommand can run.
        /// </summary>
        private bool isInputValid = false;
        private bool contactNameValidation = false;
        private bool descriptionValidation = false;
        private bool valueValidation = false;
        private bool accountValidation = false;
        /// <summary>
        /// Starts true and is reset to true by ClearCommonProperties. When an existing entry is
        /// loaded for editing, it is set to the opposite of that entry's IsDefault flag.
        /// </summary>
        private bool isDefaultDestination = true;
        private bool notifyOnLogin;
        private bool defaultDestination;
        /// <summary>
        /// currentDeviceType is what PresenseProvider returns. It starts empty and is pointed at
        /// messengerTypeList once a messenger add or edit is shown.
        /// </summary>
        private ObservableCollection<PresenceProvider> currentDeviceType;
        private ObservableCollection<PresenceProvider> messengerTypeList;
        /// <summary>
        /// The messenger entry most recently created by AddMessengerDestination.
        /// MessengerDestinationList uses it to move the selection onto a newly added entry.
        /// </summary>
        private IContactPresence newMessengerDestination;
        private PresenceProvider selectedMessengerType;
        private IEmail selectedEmailDestination;
        private IContactPresence selectedMessengerDestination;
        private IPhone selectedPhoneDestination;
        /// <summary>
        /// value and description hold the text of the shared add/edit editor. Their setters can
        /// append one trailing space (see Value and Description).
        /// </summary>
        private string value = string.Empty;
        private string description = string.Empty;

        private ICommand addEmailCommand;
        private ICommand addMessengerCommand;
        private ICommand addPhoneCommand;
        private ICommand cancelCommand;
        private ICommand deleteEmailCommand;
        private ICommand deleteMessengerCommand;
        private ICommand deletePhoneCommand;
        private ICommand editEmailCommand;
        private ICommand editMessengerCommand;
        private ICommand editPhoneCommand;
        private ICommand okayCommand;
        private ICommand acceptAddCommand;
        private ICommand editInPIMCommand;
        private ICommand cancelAddCommand;

        /// <summary>
        /// Current editor mode. The add and edit commands set it, AddOrEditDestination and
        /// CancelAdd return it to View, and it drives OperationLabel, ValueLabel, the visibility
        /// properties and the rule ValidateOnInput applies.
        /// </summary>
        private Operations operation = Operations.View;
        private IApplicationSettings applicationSettings;

        public ContactInformationViewModel(IMessageBoxHelper messageBoxHelper, IContact contact)
            : base(contact)
        {
            // The copy must exist before BuildMessengerTypeList runs, because that method reads
            // the copy's PIMType and leaves the messenger type list empty when the copy is null.
            this.copyOfContact = new Contact(contact);

            // In this constructor the group stays null, and the actions, provider and settings
            // collaborators come from the service locator.
            this.messengerFilterList = new ThreadSafeObservableCollection<IContactPresence>();

            this.BuildMessengerTypeList();

            this.contactActions = ServiceLocator.Get<IContactActions>();
            this.contactsProvider = ServiceLocator.Get<IContactsProvider>();
            this.applicationSettings = ServiceLocator.Get<IApplicationSettings>();
            // NotifyOnLogin starts true exactly when CanEnableLoginNotify reports false for this
            // contact. SaveContactAndCloseView later enables or disables notification from the
            // final value.
            this.NotifyOnLogin = !this.contactActions.CanEnableLoginNotify(new List<IContact> { this.Contact });
        }

        /// <summary>
        /// Takes every collaborator explicitly. It is the only constructor that sets contactGroup,
        /// which makes SaveContactAndCloseView treat the contact as a new member of that group.
        /// </summary>
        public ContactInformationViewModel(IMessageBoxHelper messageBoxHelper, IContact contact, IContactActions contactActions, IContactGroup contactGroup, IContactsProvider contactsProvider, IApplicationSettings applicationSettings)
            : base(contact)
        {
            this.contactGroup = contactGroup;
            this.copyOfContact = new Contact(contact);

            this.messengerFilterList = new ThreadSafeObservableCollection<IContactPresence>();

            this.BuildMessengerTypeList();

            this.contactActions = contactActions;
            this.contactsProvider = contactsProvider;
            this.applicationSettings = applicationSettings;

            IList<IContact> contacts = new List<IContact> { this.Contact };
            this.NotifyOnLogin = !this.contactActions.CanEnableLoginNotify(contacts);
        }

        public ICommand AddPhoneCommand
        {
            // Each command is created on first read and cached in its field, so bindings receive
            // the same instance every time. Adding a phone or email needs only a working copy to
            // exist.
            get { return this.addPhoneCommand ?? (this.addPhoneCommand = new RelayCommand(() => this.AddDestination(Operations.AddPhone), this.CanAddDevice)); }
        }

        public ICommand AddEmailCommand
        {
            get { return this.addEmailCommand ?? (this.addEmailCommand = new RelayCommand(() => this.AddDestination(Operations.AddEmail), this.CanAddDevice)); }
        }

        public ICommand AddMessengerCommand
        {
            // Stays disabled while messengerTypeList is empty, which also keeps the first-element
            // read in PresenseProvider within range.
            get { return this.addMessengerCommand ?? (this.addMessengerCommand = new RelayCommand(() => this.AddDestination(Operations.AddMessenger), this.CanAddIMAddress)); }
        }

        public ICommand CancelAddCommand
        {
            get { return this.cancelAddCommand ?? (this.cancelAddCommand = new RelayCommand(this.CancelAdd)); }
        }

        public ICommand CancelCommand
        {
            get { return this.cancelCommand ?? (this.cancelCommand = new RelayCommand(this.Cancel)); }
        }

        public ICommand DeleteEmailCommand
        {
            // The delete and edit commands ignore their parameter when deciding availability and
            // check the current selection instead. The handlers fall back to that selection when
            // the parameter is null.
            get { return this.deleteEmailCommand ?? (this.deleteEmailCommand = new RelayCommand<IEmail>(this.RemoveEmail, param => this.CanDeleteEmail())); }
        }

        public ICommand DeleteMessengerCommand
        {
            get { return this.deleteMessengerCommand ?? (this.deleteMessengerCommand = new RelayCommand<IContactPresence>(this.RemoveMessenger, param => this.CanDeleteMessenger())); }
        }

        public ICommand DeletePhoneCommand
        {
            get { return this.deletePhoneCommand ?? (this.deletePhoneCommand = new RelayCommand<IPhone>(this.RemovePhone, param => this.CanDeletePhone())); }
        }

        public ICommand EditEmailCommand
        {
            get { return this.editEmailCommand ?? (this.editEmailCommand = new RelayCommand<IEmail>(this.EditEmailDestination, param => this.CanEditEmail())); }
        }

        public ICommand EditMessengerCommand
        {
            get { return this.editMessengerCommand ?? (this.editMessengerCommand = new RelayCommand<IContactPresence>(this.EditMessengerDestination, param => this.CanEditMessenger())); }
        }

        public ICommand EditPhoneCommand
        {
            get { return this.editPhoneCommand ?? (this.editPhoneCommand = new RelayCommand<IPhone>(this.EditphoneDestination, param => this.CanEditPhone())); }
        }

        public ICommand EditInPIMCommand
        {
            // Has no availability check; EditInPIM reports failures in a dialog itself.
            get { return this.editInPIMCommand ?? (this.editInPIMCommand = new RelayCommand(this.EditInPIM)); }
        }

        public ICommand OkAddCommand
        {
            // Commits the shared editor. Which entry is created or changed depends on the
            // operation field set by the command that opened the editor.
            get { return this.acceptAddCommand ?? (this.acceptAddCommand = new RelayCommand(this.AddOrEditDestination)); }
        }

        public ICommand OkayCommand
        {
            get { return this.okayCommand ?? (this.okayCommand = new RelayCommand(this.SaveContactAndCloseView, this.CanSaveContactAndCloseView)); }
        }

        public bool IsPim
        {
            get { return this.copyOfContact.ContactType == ContactType.Pim; }
        }

        public string Account
        {
            get
            {
                return this.account;
            }

            set
            {
                // The comparison uses the trimmed input, but the untrimmed input is stored. With
                // account "12", assigning "12 " changes nothing, while assigning "34 " stores "34
                // " and notifies.
                if (this.account != value.Trim())
                {
                    this.account = value;
                    this.RaisePropertyChanged("Account");
                }
            }
        }

        public string ContactName
        {
            get
            {
                // Joins the copy's names with single spaces, so empty first and last names give
                // one space rather than an empty string.
                string contactName = string.IsNullOrEmpty(this.copyOfContact.MiddleName) ?
                    string.Format("{0} {1}", this.copyOfContact.FirstName, this.copyOfContact.LastName) : string.Format("{0} {1} {2}", this.copyOfContact.FirstName, this.copyOfContact.MiddleName, this.copyOfContact.LastName);

                // That blank result falls back to the company name. If the company is blank as
                // well, the single space is returned and GetValidationError reports the name as
                // empty after trimming.
                if (string.IsNullOrWhiteSpace(contactName) && !string.IsNullOrWhiteSpace(this.CompanyName))
                {
                    contactName = this.CompanyName;
                }

                return contactName;
            }

            set
            {
                // Input without surrounding spaces gets one trailing space appended, so by the
                // final comparison the value always differs from its trimmed form.
                if (value == value.Trim())
                {
                    value = value.Trim() + " ";
                }

                // Splitting on spaces, with empty entries removed, yields the name parts. A comma
                // is looked for only in the first part, and it marks "last, first" order.
                var names = value.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

                var firstName = string.Empty;
                var middleName = string.Empty;
                var lastName = string.Empty;

                if (string.IsNullOrWhiteSpace(value))
                {
                    firstName = string.Empty;
                    middleName = string.Empty;
                    lastName = string.Empty;
                }
                else
                {
                    var index = names[0].IndexOf(",", StringComparison.Ordinal);

                    // One part: "Ann" becomes a first name, while "Smith," becomes a last name
                    // with the comma removed.
                    if (names.Length == 1)
                    {
                        if (index == -1)
                        {
                            firstName = names[0];
                            middleName = string.Empty;
                            lastName = string.Empty;
                        }
                        else
                        {
                            firstName = string.Empty;
                            middleName = string.Empty;
                            lastName = names[0].Replace(",", string.Empty);
                        }
                    } 
                    else if (names.Length == 2)
                    {
                        // Two parts: "Ann Smith" gives first "Ann" and last "Smith " with a
                        // trailing space, while "Smith, Ann" gives first "Ann" and last "Smith".
                        if (index == -1)
                        {
                            firstName = names[0];
                            middleName = string.Empty;
                            lastName = names[1] + " ";
                        }
                        else
                        {
                            firstName = names[1];
                            middleName = string.Empty;
                            lastName = names[0].Replace(",", string.Empty);
                        }
                    }
                    else if (names.Length >= 3)
                    {
                        // Three or more parts: "Ann Marie Smith Jones" gives first "Ann", middle
                        // "Marie" and last "Smith Jones ", each remaining part followed by a
                        // space. "Smith, Ann Marie Lee" gives first "Ann", middle "Marie Lee " and
                        // last "Smith".
                        if (index == -1)
                        {
                            firstName = names[0];
                            middleName = names[1];

                            for (int counter = 2; counter < names.Length; counter++)
                            {
                                lastName = lastName + names[counter] + " ";
                            }
                        }
                        else
                        {
                            firstName = names[1];

                            for (int counter = 2; counter < names.Length; counter++)
                            {
                                middleName = middleName + names[counter] + " ";
                            }

                            lastName = names[0].Replace(",", string.Empty);
                        }
                    }
                }

                // Because of the space appended above, value never equals its trimmed form here.
                // Every assignment therefore rewrites all three name fields and raises
                // ContactName.
                if (this.copyOfContact.FirstName != firstName || this.copyOfContact.MiddleName != middleName || this.copyOfContact.LastName != lastName || value != value.Trim())
                {
                    this.copyOfContact.FirstName = firstName;
                    this.copyOfContact.MiddleName = middleName;
                    this.copyOfContact.LastName = lastName;

                    this.RaisePropertyChanged("ContactName");
                }
            }
        }

        public string CompanyName
        {
            get
            {
                return this.copyOfContact.CompanyName;
            }

            set
            {
                if (this.copyOfContact != null)
                {
                    if (this.copyOfContact.CompanyName != value)
                    {
                        this.copyOfContact.CompanyName = value;
                        this.RaisePropertyChanged("CompanyName");
                    }
                }
            }
        }

        public string Description
        {
            get
            {
                return this.description;
            }

            set
            {
                // When the trimmed input equals the stored text, the stored text becomes that
                // input plus one trailing space, and no notification is raised. For example, with
                // an empty description, assigning an empty string stores a single space.
                if (this.description != value.Trim())
                {
                    this.description = value;
                    this.RaisePropertyChanged("Description");
                }
                else if (this.description == value.Trim())
                {
                    this.description = value.Trim() + " ";
                }
            }
        }

        public bool OtherInformationVisibility
        {
            get
            {
                return true;
            }
        }

        public string Key
        {
            // Identity comes from the original contact, which keeps its ID until a group save
            // assigns a new one.
            get { return this.Contact.ID; }
        }

        public Visibility DestinationType
        {
            get
            {
                // Phone operations are the only case that returns Visible. The IDataErrorInfo
                // indexer uses this to decide whether the account code counts toward IsInputValid.
                Visibility visibility = Visibility.Collapsed;

                switch (this.operation)
                {
                    case Operations.AddPhone:
                    case Operations.EditPhone:
                        visibility = Visibility.Visible;
                        break;
                }

                // The getter also re-validates. ValidateOnInput can only clear valueValidation,
                // and the combined flag is then recomputed from the stored flags.
                this.ValidateOnInput();

                this.isInputValid = this.descriptionValidation && this.valueValidation && this.accountValidation;

                // An invalid value is set to empty and back, so Value notifies twice and bindings
                // query the indexer for it again. With an empty value, the first assignment stores
                // a single space and the second restores the empty string. Both assignments notify
                // in every case.
                if (!this.valueValidation)
                {
                    string valueString = this.Value;
                    this.Value = string.Empty;
                    this.Value = valueString;
                }

                this.RaisePropertyChanged("IsInputValid");

                return visibility;
            }
        }

        public ObservableCollection<PresenceProvider> PresenseProvider
        {
            get
            {
                // For a new messenger, the type is preset to the first supported provider,
                // overriding the Jabber default from ClearCommonProperties. Editing keeps the type
                // loaded from the entry, and other operations return the last list unchanged.
                switch (this.operation)
                {
                    case Operations.AddMessenger:
                        // messengerTypeList is non-empty here because AddMessengerCommand cannot
                        // run while it is empty.
                        this.SelectedMessengerType = this.messengerTypeList[0];
                        this.currentDeviceType = this.messengerTypeList;
                        break;
                    case Operations.EditMessenger:
                        this.currentDeviceType = this.messengerTypeList;
                        break;
                }

                return this.currentDeviceType;
            }
        }

        public Visibility EditMode
        {
            get
            {
                // Reading EditMode is the editor's refresh point. Raising these properties makes
                // the view re-read the type list, labels and DestinationType, and the
                // DestinationType getter runs validation.
                this.RaisePropertyChanged("PresenseProvider");
                this.RaisePropertyChanged("IsMessenger");
                this.RaisePropertyChanged("DestinationType");
                this.RaisePropertyChanged("OperationLabel");
                this.RaisePropertyChanged("ValueLabel");

                // View hides the editor; every add or edit operation shows it.
                if (this.operation == Operations.View)
                {
                    return Visibility.Hidden;
                }
                else
                {
                    return Visibility.Visible;
                }
            }
        }

        public bool DefaultDestination
        {
            get
            {
                return this.defaultDestination;
            }

            set
            {
                if (this.defaultDestination != value)
                {
                    this.defaultDestination = value;
                    this.RaisePropertyChanged("DefaultDestination");
                }
            }
        }

        public bool IsDefaultDestination
        {
            get
            {
                return this.isDefaultDestination;
            }

            set
            {
                if (this.isDefaultDestination != value)
                {
                    this.isDefaultDestination = value;
                    this.RaisePropertyChanged("IsDefaultDestination");
                }
            }
        }

        public Visibility IsMessenger
        {
            get
            {
                Visibility visibility = Visibility.Collapsed;

                switch (this.operation)
                {
                    case Operations.AddMessenger:
                    case Operations.EditMessenger:
                        visibility = Visibility.Visible;
                        break;
                }

                return visibility;
            }
        }

        public bool IsCorp
        {
            get
            {
                return this.copyOfContact.ContactType == ContactType.Corporate;
            }
        }

        public bool CanNotEdit
        {
            get
            {
                return this.IsCorp || this.IsPim;
            }
        }

        public bool IsEnableNotify
        {
            get
            {
                // Login notification is offered only for corporate contacts while contactActions
                // reports a non-default profile.
                return this.IsCorp && !this.contactActions.IsDefaultProfile;
            }
        }

        public bool IsInputValid
        {
            get
            {
                return this.isInputValid;
            }
        }

        public bool NotifyOnLogin
        {
            get { return this.notifyOnLogin; }

            set
            {
                if (this.notifyOnLogin != value)
                {
                    this.notifyOnLogin = value;
                    this.RaisePropertyChanged("NotifyOnLogin");
                }
            }
        }

        public ThreadSafeObservableCollection<IEmail> EmailDestinationList
        {
            get
            {
                if (this.copyOfContact != null)
                {
                    var emails = this.copyOfContact.Emails;

                    if (emails != null)
                    {
                        // Reading the list also selects the first email when nothing is selected
                        // yet, so the edit and delete commands have a target as soon as the list
                        // is shown.
                        if (emails.Count > 0 && this.SelectedEmailDestination == null)
                        {
                            this.SelectedEmailDestination = this.copyOfContact.Emails[0];
                        }
                    }

                    return this.copyOfContact.Emails;
                }
                else
                {
                    return new ThreadSafeObservableCollection<IEmail>();
                }
            }
        }

        public ThreadSafeObservableCollection<IContactPresence> MessengerDestinationList
        {
            get
            {
                // The filtered list is rebuilt on every read and keeps only the four listed
                // providers. Entries of other providers stay in the copy but are not shown.
                this.messengerFilterList.Clear();

                foreach (var devices in this.copyOfContact.Messengers)
                {
                    switch (devices.PresenceProvider)
                    {
                        case PresenceProvider.Jabber:
                        case PresenceProvider.ECC:
                        case PresenceProvider.Skype:
                        case PresenceProvider.Communicator:
                            this.messengerFilterList.Add(devices);
                            break;
                    }
                }

                if (this.messengerFilterList != null && this.messengerFilterList.Count > 0)
                {
                    // With no selection yet, the first entry is selected. Otherwise the selection
                    // moves to the most recently added messenger; since the setter ignores null,
                    // it stays as it is when nothing has been added.
                    this.SelectedMessengerDestination = this.selectedMessengerDestination == null ? this.messengerFilterList[0] : this.newMessengerDestination;
                }

                return this.messengerFilterList;
            }
        }

        public ThreadSafeObservableCollection<ISearchableAttributes> SearchableAttributeList
        {
            get
            {
                if (this.copyOfContact != null)
                {
                    return this.copyOfContact.SearchableAttributes;
                }
                else
                {
                    return new ThreadSafeObservableCollection<ISearchableAttributes>();
                }
            }
        }

        public string OperationLabel
        {
            get
            {
                string label = string.Empty;

                switch (this.operation)
                {
                    case Operations.AddPhone:
                        label = LocalizationHelper.FindString("AddDestination");
                        break;
                    case Operations.EditPhone:
                        label = LocalizationHelper.FindString("EditDestination");
                        break;
                    case Operations.AddEmail:
                        label = LocalizationHelper.FindString("AddEmail");
                        break;
                    case Operations.EditEmail:
                        label = LocalizationHelper.FindString("EditEmail");
                        break;
                    case Operations.AddMessenger:
                        label = LocalizationHelper.FindString("AddIMAddress");
                        break;
                    case Operations.EditMessenger:
                        label = LocalizationHelper.FindString("EditIMAddress");
                        break;
                }

                return label;
            }
        }

        public ThreadSafeObservableCollection<IPhone> PhoneDestinationList
        {
            get
            {
                if (this.copyOfContact != null)
                {
                    var phones = this.copyOfContact.Phones;

                    if (phones != null)
                    {
                        if (phones.Count > 0 && this.SelectedPhoneDestination == null)
                        {
                            // Same first-item preselection as EmailDestinationList.
                            this.SelectedPhoneDestination = this.copyOfContact.Phones[0];
                        }
                    }

                    return this.copyOfContact.Phones;
                }
                else
                {
                    return new ThreadSafeObservableCollection<IPhone>();
                }
            }
        }
        
        public PresenceProvider SelectedMessengerType
        {
            get
            {
                return this.selectedMessengerType;
            }

            set
            {
                if (this.selectedMessengerType != value)
                {
                    this.selectedMessengerType = value;
                    this.RaisePropertyChanged("SelectedMessengerType");
                    // DestinationType is raised too, because reading it re-runs validation for the
                    // changed type.
                    this.RaisePropertyChanged("DestinationType");
                }
            }
        }

        public IEmail SelectedEmailDestination
        {
            get
            {
                return this.selectedEmailDestination;
            }

            set
            {
                if (this.selectedEmailDestination != value)
                {
                    this.selectedEmailDestination = value;
                    this.RaisePropertyChanged("SelectedEmailDestination");
                }
            }
        }

        public IContactPresence SelectedMessengerDestination
        {
            get
            {
                return this.selectedMessengerDestination;
            }

            set
            {
                // Null is ignored, so once a messenger is selected this setter cannot clear the
                // selection.
                if (value != null && this.selectedMessengerDestination != value)
                {
                    this.selectedMessengerDestination = value;
                    this.RaisePropertyChanged("SelectedMessengerDestination");
                }
            }
        }

        public IPhone SelectedPhoneDestination
        {
            get
            {
                return this.selectedPhoneDestination;
            }

            set
            {
                if (this.selectedPhoneDestination != value)
                {
                    this.selectedPhoneDestination = value;
                    this.RaisePropertyChanged("SelectedPhoneDestination");
                }
            }
        }

        public string Title
        {
            get
            {
                // Builds the name from the copy as ContactName does, but without the company
                // fallback. It appends " - " and the localized caption only when the lookup
                // returns non-empty text.
                string fullName;

                if (string.IsNullOrEmpty(this.copyOfContact.MiddleName))
                {
                    fullName = string.Format("{0} {1}", this.copyOfContact.FirstName, this.copyOfContact.LastName);
                }
                else
                {
                    fullName = string.Format("{0} {1} {2}", this.copyOfContact.FirstName, this.copyOfContact.MiddleName, this.copyOfContact.LastName);
                }

                string appendString = LocalizationHelper.FindString("Contact_Information");

                if (!string.IsNullOrEmpty(appendString))
                {
                    fullName = string.Format("{0} - {1}", fullName, appendString);
                }

                return fullName;
            }
        }

        public string Value
        {
            get
            {
                return this.value;
            }

            set
            {
                // The comparison trims the input, but the input is stored as given. When the
                // trimmed input equals the stored text, one trailing space is appended instead and
                // a notification is still raised. Repeatedly assigning "abc" therefore alternates
                // the stored text between "abc " and "abc".
                if (this.value != value.Trim())
                {
                    this.value = value;
                    this.RaisePropertyChanged("Value");
                }
                else if (this.value == value.Trim())
                {
                    this.value = value.Trim() + " ";
                    this.RaisePropertyChanged("Value");
                }
            }
        }

        public string ValueLabel
        {
            get
            {
                string label = string.Empty;

                switch (this.operation)
                {
                    case Operations.AddPhone:
                    case Operations.EditPhone:
                        label = LocalizationHelper.FindString("AccountInfoNumberPrompt");
                        break;
                    case Operations.AddEmail:
                    case Operations.EditEmail:
                        label = LocalizationHelper.FindString("AccountInfoEmailPrompt");
                        break;
                    case Operations.AddMessenger:
                    case Operations.EditMessenger:
                        label = LocalizationHelper.FindString("AccountInfoMessengerPrompt");
                        break;
                }

                return label;
            }
        }


        #region Commands

        /// <summary>
        /// The operation is set first, so any validation triggered by the resets below already
        /// applies the new operation's rules. Raising EditMode then shows the editor with empty
        /// fields.
        /// </summary>
        private void AddDestination(Operations operation)
        {
            this.operation = operation;
            this.ClearCommonProperties();
            this.RaisePropertyChanged("EditMode");
        }

        private void AddEmailDestination()
        {
            // The new email becomes the selection before it is added to the copy's list.
            IEmail email = this.CreateEmailDestination();
            this.SelectedEmailDestination = email;
            this.copyOfContact.Emails.Add(email);
            this.RaisePropertyChanged("EmailDestinationList");
        }

        private void AddMessengerDestination()
        {
            // Creates the entry with the chosen messenger type. Raising MessengerDestinationList
            // rebuilds the filter list, and the selection moves to this entry through
            // newMessengerDestination.
            IContactPresence messenger = this.CreateMessengerDevice(this.selectedMessengerType);
            this.copyOfContact.Messengers.Add(messenger);
            this.newMessengerDestination = messenger;
            this.RaisePropertyChanged("MessengerDestinationList");
        }

        private void AddOrEditDestination()
        {
            // The parameterless Edit*Destination overloads called here apply the edited fields,
            // unlike the overloads taking an item, which open the editor. For View nothing
            // matches, and the method only returns to View.
            switch (this.operation)
            {
                case Operations.AddEmail:
                    this.AddEmailDestination();
                    break;
                case Operations.AddMessenger:
                    this.AddMessengerDestination();
                    break;
                case Operations.AddPhone:
                    this.AddPhoneDestination();
                    break;
                case Operations.EditEmail:
                    this.EditEmailDestination();
                    break;
                case Operations.EditMessenger:
                    this.EditMessengerDestination();
                    break;
                case Operations.EditPhone:
                    this.EditPhoneDestination();
                    break;
            }

            this.operation = Operations.View;
            this.RaisePropertyChanged("EditMode");
        }

        private void AddPhoneDestination()
        {
            // The new phone becomes the selection and is appended to the copy's phones.
            IPhone phone = this.CreatePhoneDestination();
            this.SelectedPhoneDestination = phone;
            this.copyOfContact.Phones.Add(phone);
        }

        private void BuildMessengerTypeList()
        {
            this.currentDeviceType = new ObservableCollection<PresenceProvider>();

            this.messengerTypeList = new ObservableCollection<PresenceProvider>();

            if (this.copyOfContact != null)
            {
                // Communicator is the only type ever offered, and only for contacts whose PIMType
                // is one of the listed kinds or has the numeric value 261. Other contacts get an
                // empty list, which disables AddMessengerCommand.
                if (this.copyOfContact.PIMType == PIMType.Outlook ||
                    (int)this.copyOfContact.PIMType == 261 ||
                    this.copyOfContact.PIMType == PIMType.Lotus ||
                    this.copyOfContact.PIMType == PIMType.IBM ||
                    this.copyOfContact.PIMType == PIMType.Google)
                {
                    this.messengerTypeList.Add(PresenceProvider.Communicator);
                }
            }
        }

        private bool CanAddIMAddress()
        {
            if (this.copyOfContact == null || this.messengerTypeList == null || this.messengerTypeList.Count == 0)
            {
                return false;
            }

            return true;
        }

        private bool CanAddDevice()
        {
            if (this.copyOfContact == null)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Closes with a false result without writing the copy back to Contact.
        /// </summary>
        private void Cancel()
        {
            this.RaiseCloseRequest(false);
        }

        /// <summary>
        /// Leaves the editor without creating or changing any entry. The values typed so far stay
        /// in the fields until the next add or edit resets or overwrites them.
        /// </summary>
        private void CancelAdd()
        {
            this.operation = Operations.View;
            this.RaisePropertyChanged("EditMode");
        }

        /// <summary>
        /// Depends on the flag set when the indexer validated ContactName, so it stays false until
        /// the view has queried that property.
        /// </summary>
        private bool CanSaveContactAndCloseView()
        {
            return this.contactNameValidation;
        }

        private bool CanDeleteEmail()
        {
            return this.CanEditOrDeleteItem(this.selectedEmailDestination);
        }

        private bool CanDeleteMessenger()
        {
            // ECC messenger entries can never be edited or deleted here, whatever their
            // ContactType.
            if (this.selectedMessengerDestination != null)
            {
                PresenceProvider provider = this.selectedMessengerDestination.PresenceProvider;

                if (provider == PresenceProvider.ECC)
                {
                    return false;
                }
            }

            return this.CanEditOrDeleteItem(this.selectedMessengerDestination);
        }

        private bool CanDeletePhone()
        {
            return this.CanEditOrDeleteItem(this.selectedPhoneDestination);
        }

        private bool CanEditEmail()
        {
            return this.CanEditOrDeleteItem(this.selectedEmailDestination);
        }

        private bool CanEditMessenger()
        {
            if (this.selectedMessengerDestination != null)
            {
                PresenceProvider provider = this.selectedMessengerDestination.PresenceProvider;

                if (provider == PresenceProvider.ECC)
                {
                    return false;
                }
            }

            return this.CanEditOrDeleteItem(this.selectedMessengerDestination);
        }

        private bool CanEditPhone()
        {
            return this.CanEditOrDeleteItem(this.selectedPhoneDestination);
        }

        private bool CanEditOrDeleteItem<T>(T item)
        {
            // dynamic lets one method read ContactType from emails, phones and messengers alike,
            // with the member resolved at run time. Only entries that are neither PIM nor
            // corporate qualify, and a null item never does.
            dynamic destination = item;

            return destination != null && destination.ContactType != ContactType.Pim && destination.ContactType != ContactType.Corporate;
        }

        private void ClearCommonProperties()
        {
            // Validation flags are reset before the fields, so IsInputValid starts false for a new
            // entry. accountValidation starts true because an empty account code raises no error.
            this.isInputValid = false;
            this.descriptionValidation = false;
            this.valueValidation = false;
            this.accountValidation = true;

            this.Description = string.Empty;
            this.Value = string.Empty;
            this.Account = string.Empty;
            
            this.DefaultDestination = false;
            this.IsDefaultDestination = true;
            // Jabber is the default type, but PresenseProvider replaces it with the first
            // supported type when an add-messenger editor is shown.
            this.SelectedMessengerType = PresenceProvider.Jabber;
        }

        private IEmail CreateEmailDestination()
        {
            // New emails are personal, which keeps them editable and lets CopyPropertiesFrom carry
            // them over for corporate and PIM contacts.
            var email = new Email(this.Description, this.Value);
            email.ContactType = ContactType.Personal;
            email.IsDefault = this.DefaultDestination;

            return email;
        }

        private IContactPresence CreateMessengerDevice(PresenceProvider type)
        {
            IContactPresence destination = null;

            // The two presence classes take label and login name in opposite argument order. Both
            // are overwritten below, so every entry ends with Label from Description and LoginName
            // from Value.
            switch (type)
            {
                case PresenceProvider.Communicator:
                    destination = new ContactCommunicatorPresence(this.Value, this.Description, type);
                    break;
                default:
                    destination = new ContactPresence(this.Description, this.Value, type);
                    break;
            }

            destination.ContactType = ContactType.Personal;
            destination.Label = this.Description;
            destination.LoginName = this.Value;

            destination.IsDefault = this.DefaultDestination;

            return destination;
        }

        private IPhone CreatePhoneDestination()
        {
            IPhone phone = new Models.Phone(this.Description, this.Value);
            phone.ContactType = ContactType.Personal;
            phone.IsDefault = this.DefaultDestination;

            // An empty account field means no account code; otherwise the same text is passed as
            // both AccountCode arguments.
            if (string.IsNullOrEmpty(this.Account))
            {
                phone.AccountCode = null;
            }
            else
            {
                phone.AccountCode = new AccountCode(this.Account, this.Account);
            }

            return phone;
        }

        /// <summary>
        /// Starts editing an existing email and loads its fields into the shared editor. A null
        /// parameter falls back to the current selection, and with neither there is nothing to
        /// edit.
        /// </summary>
        private void EditEmailDestination(IEmail email)
        {
            if (email == null)
            {
                email = this.selectedEmailDestination;

                if (email == null)
                {
                    return;
                }
            }

            this.operation = Operations.EditEmail;
            this.SetEmailProperties(email);
            this.SelectedEmailDestination = email;

            this.RaisePropertyChanged("EditMode");
        }

        /// <summary>
        /// Loading the entry also sets SelectedMessengerType, which the parameterless
        /// EditMessengerDestination later compares with the entry's provider.
        /// </summary>
        private void EditMessengerDestination(IContactPresence messenger)
        {
            if (messenger == null)
            {
                messenger = this.selectedMessengerDestination;

                if (messenger == null)
                {
                    return;
                }
            }

            this.operation = Operations.EditMessenger;
            this.SetMessengerProperties(messenger);
            this.SelectedMessengerDestination = messenger;

            this.RaisePropertyChanged("EditMode");
        }

        /// <summary>
        /// Phone counterpart; the account field is filled from the entry's account code or cleared.
        /// </summary>
        private void EditphoneDestination(IPhone phone)
        {
            if (phone == null)
            {
                phone = this.selectedPhoneDestination;

                if (phone == null)
                {
                    return;
                }
            }

            this.operation = Operations.EditPhone;
            this.SetPhoneProperties(phone);
            this.SelectedPhoneDestination = phone;

            this.RaisePropertyChanged("EditMode");
        }

        /// <summary>
        /// Returns the localized error for one property, or null. An empty Value gets the
        /// empty-value message, while a non-empty one goes through the current operation's type
        /// rule. The account code is checked only when something is entered.
        /// </summary>
        private string GetValidationError(string propertyName)
        {
            string error = null;

            // The name counts as empty when it trims to nothing. This includes the single space
            // ContactName returns for a contact with no names and no company.
            if (propertyName == "ContactName" && string.IsNullOrEmpty(this.ContactName.Trim()))
            {
                error = string.Format("{0}", LocalizationHelper.FindString("ContactNameEmpty"));
            }

            if (propertyName == "Description")
            {
                // Only an empty string fails; a description made of spaces passes this check.
                if (this.Description.Length == 0)
                {
                    error = string.Format("{0}", LocalizationHelper.FindString("ContactInformationWarningDescriptionEmpty"));
                }
            }

            if (propertyName == "Value")
            {
                if (this.Value.Length == 0)
                {
                    error = string.Format("{0}", LocalizationHelper.FindString("ContactInformationWarningValueEmpty"));
                }
                else
                {
                    error = this.ValidateOnInput();
                }
            }

            if (propertyName == "Account")
            {
                if (this.Account.Length > 0)
                {
                    error = this.ValidateAccountCodeOnInput();
                }
            }

            return error;
        }

        private void EditEmail(IEmail email)
        {
            email.Label = this.Description;
            email.EmailAddress = this.Value;
            email.IsDefault = this.DefaultDestination;
        }

        /// <summary>
        /// Commits an email edit only while the selection is still one of the copy's emails.
        /// </summary>
        private void EditEmailDestination()
        {
            IEmail email = this.selectedEmailDestination;

            if (email != null && this.copyOfContact.Emails.Contains(email))
            {
                this.EditEmail(email);
            }
        }

        /// <summary>
        /// Shows the contact in its PIM source using the copy's ForeignKey. A false result or an
        /// unavailable source produces a message with the contact's name in place of "{0}".
        /// </summary>
        private void EditInPIM()
        {
            string errorMessage = string.Empty;
            string contactName;

            if (string.IsNullOrEmpty(this.copyOfContact.MiddleName))
            {
                contactName = string.Format("{0} {1}", this.copyOfContact.FirstName, this.copyOfContact.LastName);
            }
            else
            {
                contactName = string.Format("{0} {1} {2}", this.copyOfContact.FirstName, this.copyOfContact.MiddleName, this.copyOfContact.LastName);
            }

            try
            {
                if (!DisplayContactHelper.Display(this.copyOfContact.ForeignKey))
                {
                    errorMessage = LocalizationHelper.FindString("PIMContactNotAvailable").Replace("{0}", contactName);
                }
            }
            catch (GDataRequestException)
            {
                // Token and authorization failures from the Google data client are reported
                // through a GoogleToken notification instead of the dialog.
                Messenger.Default.ThreadSafeSend(new NotificationEventMessage(NotificationType.GoogleToken));
            }
            catch (AuthorizationException)
            {
                Messenger.Default.ThreadSafeSend(new NotificationEventMessage(NotificationType.GoogleToken));
            }
            catch (SourceNotAvailableException)
            {
                errorMessage = LocalizationHelper.FindString("PIMSourceNotAvailable").Replace("{0}", contactName);
            }

            // The dialog appears only when one of the message cases above set a text.
            if (errorMessage != string.Empty)
            {
                IDialogFactory dialogFactory = ServiceLocator.Get<IDialogFactory>();
                string newTitle = LocalizationHelper.FindString("EditInPIM");
                var vm = new ElderixMessageBoxViewModel(newTitle, string.Empty, errorMessage);

                dialogFactory.ShowDialog("MessageBox", vm);
            }
        }

        private void EditMessenger(IContactPresence messenger)
        {
            messenger.Label = this.Description;
            messenger.LoginName = this.Value;
        }

        private void EditMessengerDestination()
        {
            bool typeIsMatch = false;
            IContactPresence contactPresence = this.SelectedMessengerDestination;

            // The selected entry is changed only if the copy still contains it.
            if (contactPresence != null && this.copyOfContact.Messengers.Contains(contactPresence))
            {
                // The type match is checked for Jabber, Skype and Communicator only. If the
                // editor's type equals the entry's provider, the entry is updated in place.
                if (this.SelectedMessengerType == PresenceProvider.Jabber && contactPresence.PresenceProvider == PresenceProvider.Jabber)
                {
                    typeIsMatch = true;
                }

                if (this.SelectedMessengerType == PresenceProvider.Skype && contactPresence.PresenceProvider == PresenceProvider.Skype)
                {
                    typeIsMatch = true;
                }

                if (this.SelectedMessengerType == PresenceProvider.Communicator && contactPresence.PresenceProvider == PresenceProvider.Communicator)
                {
                    typeIsMatch = true;
                }

                if (typeIsMatch)
                {
                    this.EditMessenger(contactPresence);
                }
                else
                {
                    // A changed type is not applied in place: the old entry is removed and a new
                    // one of the selected type is added. For example, a Jabber entry saved with
                    // Communicator selected is replaced by a new Communicator entry built from the
                    // editor fields.
                    this.copyOfContact.Messengers.Remove(contactPresence);
                    this.AddMessengerDestination();
                }
            }
         }

        private void EditPhone(IPhone phone)
        {
            phone.Label = this.Description;
            phone.Number = this.Value;
            phone.IsDefault = this.DefaultDestination;

            // A non-empty account field replaces the code, and an empty one removes it.
            if (this.Account.Length > 0)
            {
                phone.AccountCode = new AccountCode(this.Account, this.Account);
            }
            else
            {
                phone.AccountCode = null;
            }
        }

        private void EditPhoneDestination()
        {
            IPhone phone = this.SelectedPhoneDestination;

            if (phone != null && this.copyOfContact.Phones.Contains(phone))
            {
                this.EditPhone(phone);
            }
        }

        /// <summary>
        /// Deletes from the copy. A null parameter falls back to the selection, and nothing happens
        /// when there is neither.
        /// </summary>
        private void RemoveEmail(IEmail email)
        {
            if (email == null)
            {
                email = this.selectedEmailDestination;

                if (email == null)
                {
                    return;
                }
            }

            this.copyOfContact.Emails.Remove(email);
        }

        private void RemoveMessenger(IContactPresence messenger)
        {
            if (messenger == null)
            {
                messenger = this.selectedMessengerDestination;

                if (messenger == null)
                {
                    return;
                }
            }

            this.copyOfContact.Messengers.Remove(messenger);
            // The filter list is a separate collection, so it must be rebuilt to drop the removed
            // entry from view.
            this.RaisePropertyChanged("MessengerDestinationList");
        }

        private void RemovePhone(IPhone phone)
        {
            if (phone == null)
            {
                phone = this.selectedPhoneDestination;

                if (phone == null)
                {
                    return;
                }
            }

            this.copyOfContact.Phones.Remove(phone);
        }

        private void SaveContactAndCloseView()
        {
            // Personal contacts take every property of the copy. Corporate and PIM contacts go
            // through the local CopyPropertiesFrom, which writes back only presence subscription,
            // picture and the entries that are neither corporate nor PIM.
            if (this.Contact.ContactType != ContactType.Corporate && this.Contact.ContactType != ContactType.Pim)
            {
                this.Contact.CopyPropertiesFrom(this.copyOfContact, ApplicationSettings.Default.ContactPicturesPath, false);
            }
            else
            {
                this.CopyPropertiesFrom(this.copyOfContact, ApplicationSettings.Default.ContactPicturesPath);
            }

            if (this.contactGroup != null)
            {
                // A group supplied at construction marks this as a new contact. It gets a fresh
                // GUID as both ID and UUID and is linked to the provider and to the group in both
                // directions.
                this.Contact.ID = this.Contact.UUID = Guid.NewGuid().ToString();

                this.contactsProvider.Contacts.Add(this.Contact);
                this.Contact.Groups.Add(this.contactGroup);
                this.contactGroup.Members.Add(this.Contact);

                this.logger.InfoFormat("Adding {0} to group {1}.", this.Contact.UUID, this.contactGroup.Name);
            }

            IList<IContact> addedContacts = new List<IContact> { this.Contact };
            // The final checkbox value is applied either way, so an unchecked box also disables an
            // existing notification.
            if (this.NotifyOnLogin)
            {
                this.contactActions.EnableLoginNotify(addedContacts);
            }
            else
            {
                this.contactActions.DisableLoginNotify(addedContacts);
            }

            if (ApplicationSettings.Default.SaveContactInDB)
            {
                // With database storage enabled, the contact goes to the SQL store and the
                // provider's local list is reloaded from it. Otherwise a SaveContactsMessage is
                // sent through the default Messenger.
                var sqlDBProvider = new SQLContactProvider(this.applicationSettings.ContactDBPath, this.applicationSettings.ContactDBName, this.applicationSettings.ContactTable);

                // This is a new contact, save it in Group as well
                if (!sqlDBProvider.IsRecordExist("MicollabUCAContactGroup", string.Format("UUID='{0}'", (this.Contact.UUID ?? string.Empty).Replace("'", "''")), string.Empty))
                {
                    // The group link is written only when no group record with this UUID exists.
                    // Single quotes in the UUID are doubled before it is placed in the filter
                    // text.
                    sqlDBProvider.SaveContactFromExistingGroup(this.Contact.UUID, this.contactGroup, string.Empty, string.Empty);
                }

                sqlDBProvider.SaveContact(this.Contact);

                // update UI 
                this.contactsProvider.LocalContacts = sqlDBProvider.GetAllLoaclContacts();

                sqlDBProvider.Dispose();
            }
            else
            {
                Messenger.Default.ThreadSafeSend(new SaveContactsMessage());
            }

            // Requests a presence status refresh for the saved contact, then closes the window
            // with a true result.
            Messenger.Default.ThreadSafeSend(new RequestContactMessengerStatusUpdateMessage(this.Contact));

            this.RaiseCloseRequest(true);
        }

        #endregion

        /// <summary>
        /// Write-back for corporate and PIM contacts. Entries of those two kinds on Contact are
        /// kept, and only the other entries are replaced from the source; a null source changes
        /// nothing.
        /// </summary>
        private void CopyPropertiesFrom(IContact source, string contactPicturesPath)
        {
            if (source == null)
            {
                return;
            }

            this.Contact.IsSubscribedForPresence = source.IsSubscribedForPresence;

            // The cached local picture file is deleted when the source URL is empty or its query
            // string differs. In every branch the contact's URL is then replaced by the source's.
            if (!string.IsNullOrEmpty(this.Contact.PictureURL))
            {
                var local = new Uri(this.Contact.PictureURL);
                var localpath = this.Contact.GetLocalImagePath(contactPicturesPath);

                if (!string.IsNullOrEmpty(source.PictureURL))
                {
                    var server = new Uri(source.PictureURL);
                    // Only the query parts are compared, so two URLs differing only in path keep
                    // the cached file.
                    if (local.Query != server.Query)
                    {
                        if (File.Exists(localpath))
                        {
                            File.Delete(localpath);
                        }
                    }
                }
                else
                {
                    if (File.Exists(localpath))
                    {
                        File.Delete(localpath);
                    }
                }
                
                this.Contact.PictureURL = source.PictureURL;
            }
            else
            {
                this.Contact.PictureURL = source.PictureURL;
            }

            if (source.Phones != null)
            {
                 // DefaultPhone is cleared while the personal phones are swapped, then set from
                 // the source once the new phones are in place.
                 this.Contact.Phones.RemoveAll(a => a.ContactType != ContactType.Corporate && a.ContactType != ContactType.Pim);
                 this.Contact.DefaultPhone = null;

                foreach (var item in source.Phones.Where(a => a.ContactType != ContactType.Corporate && a.ContactType != ContactType.Pim))
                {
                    this.Contact.Phones.Add(item);
                }

                this.Contact.DefaultPhone = source.DefaultPhone;
            }

            if (source.Emails != null)
            {
                this.Contact.Emails.RemoveAll(a => a.ContactType != ContactType.Corporate && a.ContactType != ContactType.Pim);

                foreach (var item in source.Emails.Where(a => a.ContactType != ContactType.Corporate && a.ContactType != ContactType.Pim))
                {
                    this.Contact.Emails.Add(item);
                }
            }

            if (source.Messengers != null)
            {
                this.Contact.Messengers.RemoveAll(a => a.ContactType != ContactType.Corporate && a.ContactType != ContactType.Pim);

                foreach (var item in source.Messengers.Where(a => a.ContactType != ContactType.Corporate && a.ContactType != ContactType.Pim))
                {
                    this.Contact.Messengers.Add(item);
                }
            }
        }

        private void SetEmailProperties(IEmail email)
        {
            if (email != null)
            {
                // Loads the entry into the shared editor fields and sets IsDefaultDestination to
                // the opposite of the entry's default flag.
                this.Description = email.Label;
                this.Value = email.EmailAddress;
                this.DefaultDestination = email.IsDefault;
                this.IsDefaultDestination = !email.IsDefault;
            }
        }

        private void SetMessengerProperties(IContactPresence messenger)
        {
            if (messenger != null)
            {
                this.SelectedMessengerType = messenger.PresenceProvider;
                this.Description = messenger.Label;
                this.Value = messenger.LoginName;
                this.DefaultDestination = messenger.IsDefault;
                this.IsDefaultDestination = !messenger.IsDefault;
            }
        }

        private void SetPhoneProperties(IPhone phone)
        {
            if (phone != null)
            {
                this.Description = phone.Label;
                this.Value = phone.Number;

                // With no account code, Account is cleared.
                if (phone.AccountCode != null)
                {
                    // Only the account code's Number is shown in the field.
                    this.Account =  phone.AccountCode.Number;
                }
                else
                {
                    this.Account = string.Empty;
                }

                this.DefaultDestination = phone.IsDefault;
                this.IsDefaultDestination = !phone.IsDefault;
            }
        }

        /// <summary>
        /// Checks Value against the current operation's type and returns a localized message or
        /// null; messenger addresses use the email format check. A failure clears valueValidation,
        /// while success leaves it as it was, because the indexer sets it afterwards.
        /// </summary>
        private string ValidateOnInput()
        {
            string error = null;

            switch (this.operation)
            {
                case Operations.AddEmail:
                case Operations.EditEmail:
                    if (string.IsNullOrEmpty(this.value.Trim()) || !this.Value.IsValidEmail())
                    {
                        this.valueValidation = false;
                        error = string.Format(LocalizationHelper.FindString("ContactInformationWarningInvalidEmail"), this.Description, this.Value);
                    }

                    break;
                case Operations.AddMessenger:
                case Operations.EditMessenger:
                    if (string.IsNullOrEmpty(this.value.Trim()) || !this.Value.IsValidEmail())
                    {
                        this.valueValidation = false;
                        error = string.Format(LocalizationHelper.FindString("ContactInformationWarningInvalidEmail"), this.Description, this.Value);
                    }

                    break;
                case Operations.AddPhone:
                case Operations.EditPhone:
                    if (string.IsNullOrEmpty(this.value.Trim()) || !this.Value.IsValidPhone())
                    {
                        this.valueValidation = false;
                        error = string.Format(LocalizationHelper.FindString("ContactInformationWarningInvalidPhone"), this.Description, this.Value);
                    }

                    break;
            }

            return error;
        }

        private string ValidateAccountCodeOnInput()
        {
            string error = null;

            if (this.Account.Length > 0)
            {
                // One trailing "#" is ignored, then 2 to 12 digits are required. "1234#" passes as
                // "1234", while "1#", "12a" and a 13-digit code fail.
                string value = this.Account.EndsWith("#") ? this.Account.Remove(this.Account.Length - 1, 1) : this.Account;

                // A failure clears valueValidation; the indexer sets accountValidation from the
                // returned error.
                if (value.Length > 12 || value.Length < 2 || !Regex.IsMatch(value, @"^[\d]+$")) 
                {
                    this.valueValidation = false;
                    error = string.Format(LocalizationHelper.FindString("ContactInformationWarningInvalidAccountCode"), this.Description, this.Account);
                }
            }

            return error;
        }

        #region IDataErrorInfo Members
#pragma warning disable SA1300 // Elements should begin with an uppercase letter
        string IDataErrorInfo.Error
#pragma warning restore SA1300 // Elements should begin with an uppercase letter
        {
            get
            {
                // There is no object-level error; every message comes from the per-property
                // indexer.
                return null;
            }
        }

#pragma warning disable SA1300 // Elements should begin with an uppercase letter
        /// <summary>
        /// Queried by the binding engine for each validated property. Besides returning the
        /// message, it records whether that property passed and republishes IsInputValid, so the
        /// flags reflect the last query of each property.
        /// </summary>
        string IDataErrorInfo.this[string propertyName]
#pragma warning restore SA1300 // Elements should begin with an uppercase letter
        {
            get
            {
                string error = this.GetValidationError(propertyName);

                if (propertyName == "ContactName")
                {
                    this.contactNameValidation = error == null;
                }

                if (propertyName == "Description")
                {
                    this.descriptionValidation = error == null;
                }

                if (propertyName == "Value")
                {
                    this.valueValidation = error == null;
                }

                if (propertyName == "Account")
                {
                    // The account code counts only while a phone editor is open. Reading
                    // DestinationType here also re-runs ValidateOnInput and may reassign Value.
                    if (this.DestinationType == Visibility.Visible)
                    {
                        this.accountValidation = error == null;
                    }
                    else
                    {
                        this.accountValidation = true;
                    }
                }

                // Recomputed from the stored flags on every query, whatever the property name.
                this.isInputValid = this.descriptionValidation && this.valueValidation && this.accountValidation;

                this.RaisePropertyChanged("IsInputValid");

                return error;
            }
        }
        #endregion

        /// <summary>
        /// View means no editor is open; each other member names the kind of entry and whether it
        /// is being added or edited.
        /// </summary>
        public enum Operations
        {
            AddEmail,
            AddMessenger,
            AddPhone,
            EditEmail,
            EditMessenger,
            EditPhone,
            View
        }
    }
}
