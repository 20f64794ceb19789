/*
 * Backs the account information view: it shows the account's phone destinations, email addresses
 * and IM addresses as sorted collection views and runs add, edit and delete flows for them through
 * the web services service, keeping the provider's collections in step. A single operation field
 * acts as the mode. An Add or Edit command sets it and fills Description, Value and Publish,
 * validation runs through IDataErrorInfo, and Save acts on the mode and then returns to View. It
 * also manages a Windows startup shortcut, the remember-password setting, the password, voicemail
 * PIN and picture dialogs, and tracks each destination's phone connection state from phone
 * connection events.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Data;
using System.Windows.Input;
using Common.Logging;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using IWshRuntimeLibrary;
using Elderix.Communicator.Collections;
using Elderix.Communicator.DataProviders;
using Elderix.Communicator.ExtensionMethods;
using Elderix.Communicator.Helpers;
using Elderix.Communicator.Licensing;
using Elderix.Communicator.Messaging;
using Elderix.Communicator.Models;
using Elderix.Communicator.Services;
using Elderix.Communicator.Settings;
using Elderix.Communicator.WebServices;
using SyriFen.Library;
using SyriFen.YA3.Services.PhoneConnectionService;
using Elderix.Phone.Programming;
using IPhone = Elderix.Phone.Programming.IPhone;
using ConnectionState = Elderix.Phone.Programming.ConnectionState;
using GalaSoft.MvvmLight.Messaging;
using Application = System.Windows.Forms.Application;

namespace Elderix.Communicator.Views.ViewModels
{
    /// <summary>
    /// Implements IDataErrorInfo so WPF bindings query the indexer for errors on Description and
    /// Value; those answers drive IsInputValid.
    /// </summary>
    public class AccountInfoViewModel : ContactWindowViewModelBase, IDataErrorInfo
    {
        private readonly IFeatureListProvider featureListProvider;
        private readonly ILog logger = LogManager.GetLogger<AccountInfoViewModel>();

        /// <summary>
        /// Used only to hand to the change-password dialog's view model.
        /// </summary>
        private readonly IMainMenuActions mainMenuActions;

        private IAccountProvider accountProvider;
        private IMessagesProvider messagesProvider;
        private ICommand addDestinationCommand;
        private ICommand addEmailCommand;
        private ICommand addMessengerCommand;
        private ICommand cancelCommand;
        private ICommand configureDestinationCommand;
        private ICommand changePasswordCommand;
        private ICommand changeVMPinCommand;
        private ICommand changePictureCommand;
        private ICommand closeViewCommand;
        private ICommand connectDestinationCommand;
        private IDialogFactory dialogFactory;
        private ICommand defaultDescriptionCommand;
        private ICommand deleteDestinationCommand;
        private ICommand deleteEmailCommand;
        private ICommand deleteMessengerCommand;
        /// <summary>
        /// Form text fields; they must stay non-null because the setters and ValidateOnInput call
        /// Trim on them.
        /// </summary>
        private string description = String.Empty;
        /// <summary>
        /// Views over the provider's collections; their CurrentItem is the selection every Can,
        /// Edit and Delete method acts on.
        /// </summary>
        private ListCollectionView destinationList;
        /// <summary>
        /// Type names of the destination being edited; null outside destination edits, which turns
        /// off the default description feature.
        /// </summary>
        private IList<string> destinationTypes;
        private ICommand editDestinationCommand;
        private ICommand editEmailCommand;
        private ICommand editMessengerCommand;
        private ListCollectionView emailDestinationList;
        /// <summary>
        /// Decrypts the stored password for the change-password dialog and is passed on to that
        /// dialog.
        /// </summary>
        private IEncryptionService encryptionService;
        /// <summary>
        /// Set by the indexer as WPF asks for each property's error, and cleared for every new form
        /// and by a failed ValidateOnInput.
        /// </summary>
        private bool isDescriptionValid;
        private bool isValueValid;
        /// <summary>
        /// Current mode; View means no form is open, and every other value selects the validation
        /// rule, labels and Save branch that apply.
        /// </summary>
        private Operations operation = Operations.View;
        /// <summary>
        /// Path of the startup folder shortcut; whether this file exists alone decides what
        /// AutoStart reports.
        /// </summary>
        private string launchOnStartupShortCutPath;
        private ILocalizedStringHelper localizedStringHelper;
        private IMessageBoxHelper messageBoxHelper;
        private ListCollectionView messengerDestinationList;
        private ObservableCollection<IMAddressType> messengerTypeCollection;
        private ICollectionView messengerTypesView;
        private bool publish;
        private ICommand saveCommand;
        private ICommand savePublishCommand;
        private IStateProvider stateProvider;
        private string value = String.Empty;
        private IWebServicesService webServicesService;
        private IMessagesService messagesService;
        private IPhoneConnectionService phoneConnectionService;

        /// <summary>
        /// The base constructor dereferences accountProvider, so it must not be null. Order matters
        /// in the body: the collection views must exist before the messenger loop adds to
        /// messengerDestinationList, and the shortcut path must be set before AutoStart reads it.
        /// </summary>
        public AccountInfoViewModel(IAccountProvider accountProvider, IMessagesProvider messagesProvider, IDialogFactory dialogFactory, IEncryptionService encryptionService, IFeatureListProvider featureListProvider, ILocalizedStringHelper localizedStringHelper, IMessageBoxHelper messageBoxHelper, IPhoneConnectionService phoneConnectionService, IStateProvider stateProvider, IWebServicesService webServicesService, IMessagesService messagesService, IMainMenuActions mainMenuActions)
            : base(accountProvider.AccountContact)
        {
            this.accountProvider = accountProvider;
            this.messagesProvider = messagesProvider;
            this.dialogFactory = dialogFactory;
            this.encryptionService = encryptionService;
            this.featureListProvider = featureListProvider;
            this.localizedStringHelper = localizedStringHelper;
            this.messageBoxHelper = messageBoxHelper;
            this.phoneConnectionService = phoneConnectionService;
            this.stateProvider = stateProvider;
            this.webServicesService = webServicesService;
            this.messagesService = messagesService;
            this.mainMenuActions = mainMenuActions;

            // The shortcut name carries the entry assembly's major and minor version, so for
            // version 4.2.x the file name ends in "4.2.lnk".
            Version version = Assembly.GetEntryAssembly().GetName().Version;
            launchOnStartupShortCutPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Startup),
                                                       String.Format("MiCollab Client {0}.{1}.lnk", version.Major, version.Minor));
            // The handler is detached first and attached again after the lists are built, so this
            // instance holds at most one subscription.
            if (phoneConnectionService != null)
            {
                phoneConnectionService.PhoneConnectionStateChanged -= PhoneConnectionStateChanged;
            }

            BuildDestinationsList();
            BuildMessengerTypeList();

            // Setting AutoStart to true creates the shortcut only when the setting asks for
            // auto-start and the file is missing; if the file already exists, the setter does
            // nothing.
            if (ApplicationSettings.Default.AppAutoStartOnWindowsStart)
                AutoStart = true;

            if (phoneConnectionService != null)
            {
                phoneConnectionService.PhoneConnectionStateChanged += PhoneConnectionStateChanged;
            }

            // Copies each contact messenger of the one presence provider type whose login is not
            // yet listed into the IM address list. The lookup compares logins after lowercasing,
            // so logins "Ann" and "ANN" give one entry: the second lookup already finds the first.
            if (this.accountProvider.AccountContact != null && this.accountProvider.AccountContact.Messengers.Count > 0)
            {
                foreach (IContactPresence item in this.accountProvider.AccountContact.Messengers)
                {
                    if (this.accountProvider.IMAddressDestinations.ThreadSafeFirstOrDefault(x => x.Login.ToLower().ToString() == item.LoginName.ToLower().ToString()) == null)
                    {
                        if (item.PresenceProvider == PresenceProvider.MiCollab)
                        {
                            IMAddressDestination newItem = new IMAddressDestination
                            {
                                Login = item.LoginName.ToString(),
                                Name = item.Label,
                                ID = item.ID
                            };
                            newItem.Type = IMAddressType.MiCollab;

                            // AddNewItem on this view adds to the provider's
                            // IMAddressDestinations. CommitNew ends the pending add so that the
                            // next iteration can call AddNewItem again.
                            messengerDestinationList.AddNewItem(newItem);
                            messengerDestinationList.CommitNew();
                        }
                    }
                }
            }

            // A VoiceMailPinChangedAPIMessage opens the change-PIN dialog, the same as
            // ChangeVMPinCommand does.
            Messenger.Default.ThreadSafeRegister<VoiceMailPinChangedAPIMessage>(this, message => ShowVoiceMailPINChangeWindow(message));
        }

        /// <summary>
        /// Every command is created on first read and cached, so bindings get one instance; the
        /// second delegate is the CanExecute check, here the online state.
        /// </summary>
        public ICommand AddDestinationCommand
        {
            get
            {
                if (addDestinationCommand == null)
                {
                    addDestinationCommand = new RelayCommand(() => Add(Operations.AddDestination), IsOnline);
                }

                return addDestinationCommand;
            }
        }

        public ICommand AddEmailCommand
        {
            get
            {
                if (addEmailCommand == null)
                {
                    addEmailCommand = new RelayCommand(() => Add(Operations.AddEmail), IsOnline);
                }
                return addEmailCommand;
            }
        }

        public ICommand AddMessengerCommand
        {
            get
            {
                if (addMessengerCommand == null)
                {
                    addMessengerCommand = new RelayCommand(() => Add(Operations.AddMessenger), () => CanAddIMAddress());
                }
                return addMessengerCommand;
            }
        }

        public ICommand CancelCommand
        {
            get
            {
                if (cancelCommand == null)
                {
                    cancelCommand = new RelayCommand(Cancel);
                }
                return cancelCommand;
            }
        }

        public ICommand ChangePasswordCommand
        {
            get
            {
                if (changePasswordCommand == null)
                {
                    changePasswordCommand = new RelayCommand(ChangePassword, IsOnline);
                }
                return changePasswordCommand;
            }
        }

        public ICommand ChangeVMPinCommand
        {
            get
            {
                if (changeVMPinCommand == null)
                {
                    changeVMPinCommand = new RelayCommand(ChangeVMPin, () => this.CanChangeVMPin);
                }
                return changeVMPinCommand;
            }
        }

        public ICommand ChangePictureCommand
        {
            get
            {
                if (changePictureCommand == null)
                {
                    changePictureCommand = new RelayCommand(ChangePicture, () => this.CanChangePicture);
                }
                return changePictureCommand;
            }
        }

        public ICommand CloseViewCommand
        {
            get
            {
                if (closeViewCommand == null)
                {
                    closeViewCommand = new RelayCommand(CloseView);
                }
                return closeViewCommand;
            }
        }

        public ICommand ConfigureDestinationCommand
        {
            get
            {
                if (configureDestinationCommand == null)
                {
                    configureDestinationCommand = new RelayCommand(ConfigureDestination, CanConfigureDestination);
                }
                return configureDestinationCommand;
            }
        }

        public ICommand ConnectToDestinationCommand
        {
            get
            {
                if (connectDestinationCommand == null)
                {
                    connectDestinationCommand = new RelayCommand(ConnectToDestination, CanConnectToDestination);
                }
                return connectDestinationCommand;
            }
        }

        public ICommand DefaultDescriptionCommand
        {
            get
            {
                if (defaultDescriptionCommand == null)
                {
                    defaultDescriptionCommand = new RelayCommand(DefaultDescription, () => IsDefaultDescriptionAvailable);
                }
                return defaultDescriptionCommand;
            }
        }

        public ICommand DeleteDestinationCommand
        {
            get
            {
                if (deleteDestinationCommand == null)
                {
                    deleteDestinationCommand = new RelayCommand(DeleteDestination, CanDeleteDestination);
                }
                return deleteDestinationCommand;
            }
        }

        public ICommand DeleteEmailCommand
        {
            get
            {
                if (deleteEmailCommand == null)
                {
                    deleteEmailCommand = new RelayCommand(DeleteEmail, CanDeleteEmail);
                }
                return deleteEmailCommand;
            }
        }

        public ICommand DeleteMessengerCommand
        {
            get
            {
                if (deleteMessengerCommand == null)
                {
                    deleteMessengerCommand = new RelayCommand(DeleteMessenger, CanDeleteMessenger);
                }
                return deleteMessengerCommand;
            }
        }

        public ICommand EditDestinationCommand
        {
            get
            {
                if (editDestinationCommand == null)
                {
                    editDestinationCommand = new RelayCommand(EditDestination, CanEditDestination);
                }
                return editDestinationCommand;
            }
        }

        public ICommand EditEmailCommand
        {
            get
            {
                if (editEmailCommand == null)
                {
                    editEmailCommand = new RelayCommand(EditEmailDestination, CanEditEmail);
                }
                return editEmailCommand;
            }
        }

        public ICommand EditMessengerCommand
        {
            get
            {
                if (editMessengerCommand == null)
                {
                    editMessengerCommand = new RelayCommand(EditMessengerDestination, CanEditMessenger);
                }
                return editMessengerCommand;
            }
        }

        public ICommand SaveCommand
        {
            get
            {
                if (saveCommand == null)
                {
                    saveCommand = new RelayCommand(Save);
                }
                return saveCommand;
            }
        }

        /// <summary>
        /// Takes the destination as the command parameter rather than the current selection, so a
        /// toggle in any list row applies to that row.
        /// </summary>
        public ICommand SavePublishCommand
        {
            get
            {
                if (savePublishCommand == null)
                {
                    savePublishCommand = new RelayCommand<Destination>(SavePublish);
                }
                return savePublishCommand;
            }
        }

        public IAccountProvider AccountProvider
        {
            get
            {
                return accountProvider;
            }
        }

        /// <summary>
        /// The getter reads the shortcut file, not the setting. The setter writes the setting, then
        /// creates or deletes the file, but only when the wanted state differs from what is on
        /// disk.
        /// </summary>
        public bool AutoStart
        {
            get
            {
                return IsApplicationLaunchingOnStartUp();
            }

            set
            {
                if (IsApplicationLaunchingOnStartUp() != value)
                {
                    ApplicationSettings.Default.AppAutoStartOnWindowsStart = value;

                    if (value)
                        CreateApplicationShortCut();
                    else
                        DeleteApplicationShortCut();

                    RaisePropertyChanged(() => AutoStart);
                }
            }
        }

        /// <summary>
        /// Read from account info on each query; ChangePictureCommand's CanExecute uses it.
        /// </summary>
        public bool CanChangePicture
        {
            get
            {
                return this.accountProvider.AccountInfo.CanUploadDisplayPicture;

            }
        }

        /// <summary>
        /// True only while the messages provider reports that the PIN must be changed.
        /// </summary>
        public bool CanChangeVMPin
        {
            get
            {
                if (messagesProvider.PinValidationState == PinValidation.PinNeedsChange)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// The value must not be null, since Trim runs on it. Assigning text equal to the stored
        /// text after trimming still changes the field: with "Home" stored, assigning "Home" stores
        /// "Home ", and assigning "Home" again stores "Home". So each such assignment raises a
        /// change notification and WPF validates again. Value is notified too because its error
        /// text includes Description.
        /// </summary>
        public string Description
        {
            get
            {
                return description;
            }

            set
            {
                if (description != value.Trim())
                {
                    description = value;
                    RaisePropertyChanged(() => Description);
                    RaisePropertyChanged(() => Value);
                }
                else if (description == value.Trim())
                {
                    description = value.Trim() + " ";
                    RaisePropertyChanged(() => Description);
                    RaisePropertyChanged(() => Value);
                }
            }
        }

        public ICollectionView Destinations
        {
            get
            {
                return destinationList;
            }
        }

        public ICollectionView EmailAddresses
        {
            get
            {
                return emailDestinationList;
            }
        }

        public bool IsInEditMode
        {
            get
            {
                return operation != Operations.View;
            }
        }

        /// <summary>
        /// No object-level error; all errors are reported per property through the indexer.
        /// </summary>
        public string Error
        {
            get
            {
                return null;
            }
        }

        public ICollectionView MessengerTypes
        {
            get
            {
                return messengerTypesView;
            }
        }

        public bool IsInputValid
        {
            get
            {
                return isDescriptionValid && isValueValid;
            }
        }

        public bool IsSupportingTypeSelection
        {
            get
            {
                return operation == Operations.AddMessenger || operation == Operations.EditMessenger;
            }
        }

        public bool IsSupportingPublish
        {
            get
            {
                return operation == Operations.AddDestination || operation == Operations.EditDestination;
            }
        }

        public ICollectionView Messengers
        {
            get
            {
                return messengerDestinationList;
            }
        }

        /// <summary>
        /// Picks the resource key by mode; View gives an empty title.
        /// </summary>
        public string OperationTitle
        {
            get
            {
                switch (operation)
                {
                    case Operations.AddDestination:
                        return localizedStringHelper.Get("AddDestination");
                    case Operations.EditDestination:
                        return localizedStringHelper.Get("EditDestination");
                    case Operations.AddEmail:
                        return localizedStringHelper.Get("AddEmail");
                    case Operations.EditEmail:
                        return localizedStringHelper.Get("EditEmail");
                    case Operations.AddMessenger:
                        return localizedStringHelper.Get("AddIMAddress");
                    case Operations.EditMessenger:
                        return localizedStringHelper.Get("EditIMAddress");
                    default:
                        return String.Empty;
                }
            }
        }

        public bool Publish
        {
            get
            {
                return publish;
            }

            set
            {
                if (publish != value)
                {
                    publish = value;
                    RaisePropertyChanged(() => Publish);
                }
            }
        }

        /// <summary>
        /// Turning the option on or off also forces RememberUserName on and saves the settings at
        /// once.
        /// </summary>
        public bool RememberPassword
        {
            get
            {
                return ApplicationSettings.Default.RememberPassword;
            }

            set
            {
                if (ApplicationSettings.Default.RememberPassword != value)
                {
                    ApplicationSettings.Default.RememberUserName = true;
                    ApplicationSettings.Default.RememberPassword = value;
                    ApplicationSettings.Default.Save();
                    RaisePropertyChanged(() => RememberPassword);
                }
            }
        }

        /// <summary>
        /// Same toggling as Description: with "" stored, assigning "" stores a single space, which
        /// ValidateOnInput rejects because it trims before checking.
        /// </summary>
        public string Value
        {
            get
            {
                return value;
            }

            set
            {
                if (this.value != value.Trim())
                {
                    this.value = value;
                    RaisePropertyChanged(() => Value);
                }
                else if (this.value == value.Trim())
                {
                    this.value = value.Trim() + " ";
                    RaisePropertyChanged(() => Value);
                }
            }
        }

        /// <summary>
        /// Prompt above the value field, chosen by mode; the Add and Edit variants of each kind
        /// share one prompt.
        /// </summary>
        public string ValueLabel
        {
            get
            {
                switch (operation)
                {
                    case Operations.AddDestination:
                    case Operations.EditDestination:
                        return localizedStringHelper.Get("AccountInfoNumberPrompt");
                    case Operations.AddEmail:
                    case Operations.EditEmail:
                        return localizedStringHelper.Get("AccountInfoEmailPrompt");
                    case Operations.AddMessenger:
                    case Operations.EditMessenger:
                        return localizedStringHelper.Get("AccountInfoMessengerPrompt");
                    default:
                        return String.Empty;
                }
            }
        }

        /// <summary>
        /// Only destination edits restrict the value: a mobile number is editable only when the
        /// feature flag allows updates, an external number always, and any other type never. Adds,
        /// email and IM edits, and an edit with no current destination all allow editing.
        /// </summary>
        public bool IsValueEditable
        {
            get
            {
                if (operation == Operations.EditDestination)
                {
                    var destination = destinationList.CurrentItem as Destination;
                    if (destination != null)
                    {
                        if (destination.DestType == DestinationType.Mobile)
                            return featureListProvider.Features[ElderixFeature.ALLOW_USER_UPDATE_DEFECTIVE_PHONE_NUMBERS].Enabled;
                        else
                            return destination.DestType == DestinationType.ExternalNumber;
                    }
                }

                return true;
            }
        }

        /// <summary>
        /// During a destination edit, MDUG and PRG destinations can't change Publish, and of the
        /// rest only mobile and external numbers can. Outside destination edits it returns true.
        /// </summary>
        public bool IsPublishEditable
        {
            get
            {
                if (operation == Operations.EditDestination)
                {
                    var destination = destinationList.CurrentItem as Destination;
                    if (destination != null)
                    {
                        if (destination.IsMDUG || destination.IsPRG())
                        {
                            return false;
                        }

                        return destination.DestType == DestinationType.Mobile || destination.DestType == DestinationType.ExternalNumber;
                    }
                }

                return true;
            }
        }

        /// <summary>
        /// Depends on destinationTypes, which SetDestinationProperties fills for a destination edit
        /// and ClearCommonProperties sets to null for every add.
        /// </summary>
        public bool IsDefaultDescriptionAvailable
        {
            get
            {
                return destinationTypes != null
                       && (destinationTypes.Contains("deskphone")
                           || destinationTypes.Contains("softphone")
                           || destinationTypes.Contains("voicemail"));
            }
        }

        /// <summary>
        /// WPF calls this for each validated binding. It records whether Description or Value is
        /// currently error-free and raises IsInputValid, which lets the save state follow the field
        /// errors. Description has no rule, so its flag turns true on its first query.
        /// </summary>
        public string this[string propertyName]
        {
            get
            {
                string error = GetValidationError(propertyName);
                if (propertyName == "Description")
                {
                    isDescriptionValid = String.IsNullOrEmpty(error);
                }
                if (propertyName == "Value")
                {
                    isValueValid = String.IsNullOrEmpty(error);
                }

                RaisePropertyChanged(() => IsInputValid);
                return error;
            }
        }

        /// <summary>
        /// When the contact has no attributes, each read returns a new empty collection, so
        /// bindings never receive null.
        /// </summary>
        public ThreadSafeObservableCollection<ISearchableAttributes> SearchableAttributeList
        {
            get
            {
                if (accountProvider.AccountContact != null && accountProvider.AccountContact.SearchableAttributes != null)
                {
                    return accountProvider.AccountContact.SearchableAttributes;
                }

                return new ThreadSafeObservableCollection<ISearchableAttributes>();
            }
        }

        #region IAPIMessage

        /// <summary>
        /// Matches the phone's extension against each destination's number, using PrgDN for PRG
        /// destinations, and sets IsConnected on the first match only. A sender that is not an
        /// IPhone is ignored. A state other than the four listed leaves the match as it is, and the
        /// loop goes on to later destinations.
        /// </summary>
        private void PhoneConnectionStateChanged(object sender, PhoneConnectionStateArgs args)
        {
            var phone = sender as IPhone;
            if (phone == null)
            {
                return;
            }

            if (accountProvider.Destinations == null)
            {
                return;
            }

            foreach (Destination dest in accountProvider.Destinations)
            {
                var phoneNumber = dest.IsPRG() ? dest.PrgDN : dest.Number;
                if (phoneNumber == phone.Extension)
                {
                    switch (args.ConnectionState)
                    {
                        case ConnectionState.Connected:
                            dest.IsConnected = true;
                            return;

                        case ConnectionState.Connecting:
                        case ConnectionState.Disconnected:
                        case ConnectionState.Disconnecting:
                            dest.IsConnected = false;
                            return;
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Checks the online state again because a command can be invoked after its CanExecute
        /// result went stale. The mode is set before the fields are cleared so that the validation
        /// those setters trigger uses the new mode's rule.
        /// </summary>
        private void Add(Operations operation)
        {
            if (!IsOnline())
            {
                return;
            }

            this.operation = operation;
            ClearCommonProperties();
            RaiseEditModeChanged();
        }

        /// <summary>
        /// The service gets the destination by ref and may hand back another instance. The result
        /// is added to the provider and selected only after the service returns without throwing,
        /// so a failure leaves the local lists unchanged.
        /// </summary>
        private void AddDestination()
        {
            try
            {
                Destination destination = CreateDestination();
                webServicesService.AddDestination(ref destination);
                accountProvider.Destinations.Add(destination);
                // Selecting the new item makes it the target of the edit and delete commands.
                destinationList.MoveCurrentTo(destination);
                // The status listener gives the new destination its device lines.
                Messenger.Default.ThreadSafeSend(new AccountConfigurationChangedMessage(OperationChangedMessage.Operation.Add, AccountConfigurationChangedMessage.ChangeType.Destination, destination.Id));
            }
            catch (Exception e)
            {
                logger.Error("Failed to add destination.", e);
                messageBoxHelper.ShowMessage("GeneralFailureCaption", "GeneralFailureDetail");
            }
        }

        /// <summary>
        /// Same flow as AddDestination for an email address, without a change message.
        /// </summary>
        private void AddEmailDestination()
        {
            try
            {
                EmailDestination emailDestination = CreateEmailDestination();
                webServicesService.AddEmailAddress(ref emailDestination);
                accountProvider.EmailDestinations.Add(emailDestination);
                emailDestinationList.MoveCurrentTo(emailDestination);
            }
            catch (Exception e)
            {
                logger.Error("Failed to add email address.", e);
                messageBoxHelper.ShowMessage("GeneralFailureCaption", "GeneralFailureDetail");
            }
        }

        /// <summary>
        /// The IM type comes from the type picker's current item, which ClearCommonProperties moves
        /// to the first entry for each new form.
        /// </summary>
        private void AddMessengerDestination()
        {
            try
            {
                var messengerDestination = CreateMessengerDestination((IMAddressType)MessengerTypes.CurrentItem);
                webServicesService.AddIMAddress(ref messengerDestination);
                accountProvider.IMAddressDestinations.Add(messengerDestination);
                messengerDestinationList.MoveCurrentTo(messengerDestination);
            }
            catch (Exception e)
            {
                logger.Error("Failed to add IM address.", e);
                messageBoxHelper.ShowMessage("GeneralFailureCaption", "GeneralFailureDetail");
            }
        }

        /// <summary>
        /// Destinations sort by ascending Priority and pass through DestinationFilter, while the
        /// email and IM lists sort by Name. Each view starts on its first item when not empty, so
        /// the selection-based commands have a target.
        /// </summary>
        private void BuildDestinationsList()
        {
            destinationList = new ListCollectionView(accountProvider.Destinations);
            destinationList.SortDescriptions.Add(new SortDescription("Priority", ListSortDirection.Ascending));
            destinationList.Filter = DestinationFilter;
            if (destinationList.Count > 0)
            {
                destinationList.MoveCurrentToFirst();
            }

            emailDestinationList = new ListCollectionView(accountProvider.EmailDestinations);
            emailDestinationList.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            if (emailDestinationList.Count > 0)
            {
                emailDestinationList.MoveCurrentToFirst();
            }

            messengerDestinationList = new ListCollectionView(accountProvider.IMAddressDestinations);
            messengerDestinationList.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
            if (messengerDestinationList.Count > 0)
            {
                messengerDestinationList.MoveCurrentToFirst();
            }
        }

        private void BuildMessengerTypeList()
        {
            // The type picker offers only these two types, and CreateMessengerDestination handles
            // the same two.
            messengerTypeCollection = new ObservableCollection<IMAddressType>();
            messengerTypeCollection.Add(IMAddressType.MWI);
            messengerTypeCollection.Add(IMAddressType.EmailAddress);

            messengerTypesView = new ListCollectionView(messengerTypeCollection);
        }

        /// <summary>
        /// Only the mode changes; the form fields keep their text until the next Add or Edit
        /// overwrites them.
        /// </summary>
        private void Cancel()
        {
            operation = Operations.View;
            RaiseEditModeChanged();
        }

        private bool CanAddIMAddress()
        {
            return false;
        }

        private bool IsOnline()
        {
            return stateProvider.IsOnline;
        }

        /// <summary>
        /// A destination can be connected or configured only when it is programmable; null counts
        /// as not programmable.
        /// </summary>
        private bool IsDestConnectable(Destination dest)
        {
            if (dest == null)
            {
                return false;
            }

            return dest.Programmable;
        }

        /// <summary>
        /// Needs the online state, SwitchType.Sx200, the phone connection feature, and a
        /// programmable destination that is already connected. CanConnectToDestination makes the
        /// same checks but needs the destination not connected, so for any one selection at most
        /// one of the two commands is enabled.
        /// </summary>
        private bool CanConfigureDestination()
        {
            if (!IsOnline())
            {
                return false;
            }

            if (accountProvider.AccountInfo.SwitchType != Views.SwitchType.Sx200 || !featureListProvider.Features[ElderixFeature.PHONECONNECTION].Enabled)
            {
                return false;
            }

            var dest = destinationList.CurrentItem as Destination;
            if (!IsDestConnectable(dest) || !dest.IsConnected)
            {
                return false;
            }

            return true;
        }

        private bool CanConnectToDestination()
        {
            if (!IsOnline())
            {
                return false;
            }

            if (accountProvider.AccountInfo.SwitchType != Views.SwitchType.Sx200 || !featureListProvider.Features[ElderixFeature.PHONECONNECTION].Enabled)
            {
                return false;
            }

            var dest = destinationList.CurrentItem as Destination;
            if (!IsDestConnectable(dest) || dest.IsConnected)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Only external numbers can be deleted; every other destination type is kept.
        /// </summary>
        private bool CanDeleteDestination()
        {
            if (!IsOnline() || destinationList.CurrentItem == null)
            {
                return false;
            }

            var destination = destinationList.CurrentItem as Destination;
            if (destination == null)
            {
                return false;
            }

            return destination.DestType == DestinationType.ExternalNumber;
        }

        private bool CanDeleteEmail()
        {
            return (IsOnline() && emailDestinationList.CurrentItem != null);
        }

        /// <summary>
        /// IM addresses of the presence provider type that the constructor copies from the contact
        /// can't be deleted; after that come the online and selection checks.
        /// </summary>
        private bool CanDeleteMessenger()
        {
            IMAddressDestination imAddress = messengerDestinationList.CurrentItem as IMAddressDestination;
            if (imAddress != null && imAddress.Type == IMAddressType.MiCollab)
            {
                return false;
            }

            return (IsOnline() && messengerDestinationList.CurrentItem != null);
        }

        private bool CanEditDestination()
        {
            if (!IsOnline() || destinationList.CurrentItem == null)
            {
                return false;
            }

            var destination = destinationList.CurrentItem as Destination;
            if (destination == null)
            {
                return false;
            }

            return true;
        }

        private bool CanEditEmail()
        {
            return (IsOnline() && emailDestinationList.CurrentItem != null);
        }

        /// <summary>
        /// Same rule as CanDeleteMessenger: entries of that provider type stay read-only.
        /// </summary>
        private bool CanEditMessenger()
        {
            IMAddressDestination imAddress = messengerDestinationList.CurrentItem as IMAddressDestination;
            if (imAddress != null && imAddress.Type == IMAddressType.MiCollab)
            {
                return false;
            }

            return (IsOnline() && messengerDestinationList.CurrentItem != null);
        }

        private void CloseView()
        {
            RaiseCloseRequest();
        }

        /// <summary>
        /// The validity flags are reset before the fields, so IsInputValid stays false until the
        /// indexer reports both fields clean. Clearing a field that is already empty stores a
        /// single space, by the setter's toggling. Either way Value then fails validation, since
        /// the check trims first.
        /// </summary>
        private void ClearCommonProperties()
        {
            isDescriptionValid = false;
            isValueValid = false;
            Description = string.Empty;
            Value = string.Empty;
            Publish = false;
            destinationTypes = null;
            if (!messengerTypesView.IsEmpty)
            {
                messengerTypesView.MoveCurrentToFirst();
            }
        }

        /// <summary>
        /// Decrypts the stored password to give the dialog the current one, and flags the provider
        /// before the dialog opens.
        /// </summary>
        private void ChangePassword()
        {
            string oldPassword = encryptionService.Decrypt(ApplicationSettings.Default.Password);
            accountProvider.ChangePasswordRequested = true;
            var viewModel = new ChangePasswordViewModel(oldPassword, webServicesService,
                                                        encryptionService, accountProvider, mainMenuActions);
            dialogFactory.ShowDialog("ChangePasswordDialog", viewModel);
        }

        /// <summary>
        /// Opens the change-PIN dialog with the stored voicemail password as the old PIN.
        /// </summary>
        private void ChangeVMPin()
        {
            string oldPin = this.accountProvider.AccountInfo.VoiceMailPassword;
            var viewModel = new ChangePinViewModel(oldPin, false, messagesService);
            dialogFactory.ShowDialog("ChangePinDialog", viewModel);
        }

        /// <summary>
        /// Handler for the constructor's messenger registration; the message content is not used.
        /// </summary>
        private void ShowVoiceMailPINChangeWindow(VoiceMailPinChangedAPIMessage message)
        {
            this.ChangeVMPin(); 
        }

        /// <summary>
        /// The dialog is modal. Only a true result deletes the cached local picture file and stores
        /// the dialog's new picture URL on the contact.
        /// </summary>
        private void ChangePicture()
        {
            try
            {
                var pictureDialog = new ManagePicture(this.accountProvider.AccountContact, this.webServicesService);
                pictureDialog.ShowDialog();

                if (pictureDialog.DialogResult.HasValue && pictureDialog.DialogResult.Value == true)
                {
                    string filePath = accountProvider.AccountContact.GetLocalImagePath(ApplicationSettings.Default.ContactPicturesPath);
                    if (!String.IsNullOrEmpty(filePath) && File.Exists(filePath))
                    {
                        File.Delete(filePath);
                    }

                    this.accountProvider.AccountContact.PictureURL = pictureDialog.pictureurl;
                }
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
        }

        /// <summary>
        /// Checks the command conditions again, then opens the configuration window keyed by PrgDN
        /// for PRG destinations and by Number otherwise, the same key PhoneConnectionStateChanged
        /// matches on.
        /// </summary>
        private void ConfigureDestination()
        {
            if (!CanConfigureDestination())
            {
                return;
            }

            var dest = destinationList.CurrentItem as Destination;
            if (dest != null && dest.IsConnected)
            {
                phoneConnectionService.CreateAndShowPhoneConfigurationWindow(dest.IsPRG() ? dest.PrgDN : dest.Number);
            }
        }

        /// <summary>
        /// Same checks and key choice as ConfigureDestination, but opens the connection window for
        /// a destination that is not yet connected.
        /// </summary>
        private void ConnectToDestination()
        {
            if (!CanConnectToDestination())
            {
                return;
            }

            var dest = destinationList.CurrentItem as Destination;
            if (dest != null)
            {
                phoneConnectionService.CreateAndShowPhoneConnectionWindow(dest.IsPRG() ? dest.PrgDN : dest.Number);
            }
        }

        /// <summary>
        /// Creates or overwrites the shortcut at launchOnStartupShortCutPath, pointing at the
        /// running executable with the -nosplash and -tray arguments. Failures are only logged, and
        /// AutoStart then still reports false.
        /// </summary>
        private void CreateApplicationShortCut()
        {
            WshShell shell = new WshShellClass();
            try
            {
                Version version = Assembly.GetEntryAssembly().GetName().Version;

                var shortcut = shell.CreateShortcut(launchOnStartupShortCutPath) as WshShortcut;

                if (shortcut != null)
                {
                    shortcut.WindowStyle = 1; //Normal Window
                    shortcut.Description = localizedStringHelper.Get("AccountInfoShortCut") + " " + version.Major + "." + version.Minor;
                    shortcut.Arguments = " -nosplash -tray";
                    shortcut.WorkingDirectory = ApplicationSettings.Default.ApplicationPath;
                    shortcut.TargetPath = Application.ExecutablePath;
                    shortcut.Save();
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }

        /// <summary>
        /// Builds a new external number from the form. The number is stored as typed, whereas
        /// SaveDestinationChanges passes mobile numbers through StringTools.ExtractDigitEx.
        /// AddDestination reads Id again after the service call.
        /// </summary>
        private Destination CreateDestination()
        {
            return new Destination()
            {
                Id = -1,
                DestType = DestinationType.ExternalNumber,
                Label = Description,
                Number = Value,
                Publish = Publish,
                PrgIndex = 0,
                Removable = true //External destinations are always removable
            };
        }

        /// <summary>
        /// Maps the form to an email entry: Value is the address, Description the name.
        /// </summary>
        private EmailDestination CreateEmailDestination()
        {
            return new EmailDestination()
            {
                Address = Value,
                Name = Description
            };
        }

        /// <summary>
        /// The switch copies the type only for MWI and EmailAddress, the two types the picker
        /// offers; any other type leaves Type at its default.
        /// </summary>
        private IMAddressDestination CreateMessengerDestination(IMAddressType type)
        {
            var IMAddress = new IMAddressDestination();
            IMAddress.Name = Description;
            IMAddress.Login = Value;
            switch (type)
            {
                case IMAddressType.MWI:
                    IMAddress.Type = IMAddressType.MWI;
                    break;
                case IMAddressType.EmailAddress:
                    IMAddress.Type = IMAddressType.EmailAddress;
                    break;
            }
            IMAddress.Login = Value;
            IMAddress.Name = Description;

            return IMAddress;
        }

        /// <summary>
        /// File.Delete raises no exception when the file is already gone, so turning AutoStart off
        /// twice does no harm; other errors are logged.
        /// </summary>
        private void DeleteApplicationShortCut()
        {
            try
            {
                File.Delete(launchOnStartupShortCutPath);
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }

        /// <summary>
        /// Fills the description with the localized name of the first matching type, in the order
        /// desk phone, softphone, voice mail; for the types softphone and voicemail it picks the
        /// softphone name.
        /// </summary>
        private void DefaultDescription()
        {
            if (IsInEditMode && IsDefaultDescriptionAvailable)
            {
                if (destinationTypes.Contains("deskphone"))
                {
                    Description = localizedStringHelper.Get("PhoneTypeDeskPhone");
                }
                else if (destinationTypes.Contains("softphone"))
                {
                    Description = localizedStringHelper.Get("PhoneTypeSoftphone");
                }
                else if (destinationTypes.Contains("voicemail"))
                {
                    Description = localizedStringHelper.Get("PhoneTypeVoiceMail");
                }
            }
        }

        /// <summary>
        /// Removes the destination on the server first and from the local list only after success.
        /// A server error whose message equals the fixed in-use text gets its own message box;
        /// every other error is logged and shown as a general failure.
        /// </summary>
        private void DeleteDestination()
        {
            try
            {
                if (!CanDeleteDestination())
                {
                    return;
                }
                var destination = destinationList.CurrentItem as Destination;
                if (destination == null)
                {
                    return;
                }

                webServicesService.RemoveDestination(destination);
                accountProvider.Destinations.Remove(destination);
            }
            catch (Exception e)
            {
                var message = e.Message;

                if (message.Equals("Error: Destination {0} is in use!", StringComparison.InvariantCultureIgnoreCase))
                {
                    messageBoxHelper.ShowMessage("AccountDeletePhoneErrorCaption", "AccountDeletePhoneError");
                }
                else
                {
                    logger.Error("Failed to delete destination.", e);
                    messageBoxHelper.ShowMessage("GeneralFailureCaption", "GeneralFailureDetail");
                }
            }
        }

        /// <summary>
        /// Same server-first order as DeleteDestination for email addresses, with no special
        /// message.
        /// </summary>
        private void DeleteEmail()
        {
            try
            {
                if (!CanDeleteEmail())
                {
                    return;
                }
                var emailDest = emailDestinationList.CurrentItem as EmailDestination;
                if (emailDest == null)
                {
                    return;
                }

                webServicesService.RemoveEmailAddress(emailDest);
                accountProvider.EmailDestinations.Remove(emailDest);
            }
            catch (Exception e)
            {
                logger.Error("Failed to delete email address.", e);
                messageBoxHelper.ShowMessage("GeneralFailureCaption", "GeneralFailureDetail");
            }
        }

        /// <summary>
        /// Same server-first order for IM addresses; CanDeleteMessenger keeps provider-type entries
        /// out.
        /// </summary>
        private void DeleteMessenger()
        {
            try
            {
                if (!CanDeleteMessenger())
                {
                    return;
                }
                var imAddress = messengerDestinationList.CurrentItem as IMAddressDestination;
                if (imAddress == null)
                {
                    return;
                }

                webServicesService.RemoveIMAddress(imAddress);
                accountProvider.IMAddressDestinations.Remove(imAddress);
            }
            catch (Exception e)
            {
                logger.Error("Failed to delete IM address.", e);
                messageBoxHelper.ShowMessage("GeneralFailureCaption", "GeneralFailureDetail");
            }
        }

        /// <summary>
        /// Hides ADGroupCall destinations and any item that is not a Destination.
        /// </summary>
        private bool DestinationFilter(object item)
        {
            var dest = item as Destination;
            return dest != null && dest.DestType != DestinationType.ADGroupCall;
        }

        /// <summary>
        /// The mode is set before the fields are filled so that the validation the setters trigger
        /// uses the destination rule.
        /// </summary>
        private void EditDestination()
        {
            if (!CanEditDestination())
            {
                return;
            }
            var destination = destinationList.CurrentItem as Destination;
            if (destination == null)
            {
                return;
            }
            operation = Operations.EditDestination;
            SetDestinationProperties(destination);
            RaiseEditModeChanged();
        }

        /// <summary>
        /// Same order as EditDestination: mode first, then fields, then notifications.
        /// </summary>
        private void EditEmailDestination()
        {
            if (!CanEditEmail())
            {
                return;
            }
            var email = emailDestinationList.CurrentItem as EmailDestination;
            if (email == null)
            {
                return;
            }

            operation = Operations.EditEmail;
            SetEmailProperties(email);
            RaiseEditModeChanged();
        }

        /// <summary>
        /// Same order for IM addresses; CanEditMessenger has already kept provider-type entries
        /// out.
        /// </summary>
        private void EditMessengerDestination()
        {
            if (!CanEditMessenger())
            {
                return;
            }
            var messenger = messengerDestinationList.CurrentItem as IMAddressDestination;
            if (messenger == null)
            {
                return;
            }

            operation = Operations.EditMessenger;
            SetMessengerProperties(messenger);
            RaiseEditModeChanged();
        }

        /// <summary>
        /// Turns a description equal to one of the localized default names back into a fixed name
        /// for storage: in any UI language, the localized softphone name becomes "SoftPhone". Other
        /// text, and any text when no default is available, comes back unchanged.
        /// </summary>
        private string GetDescription()
        {
            if (IsDefaultDescriptionAvailable)
            {
                if (Description == localizedStringHelper.Get("PhoneTypeDeskPhone"))
                {
                    return "DeskPhone";
                }
                else if (Description == localizedStringHelper.Get("PhoneTypeSoftphone"))
                {
                    return "SoftPhone";
                }
                else if (Description == localizedStringHelper.Get("PhoneTypeVoiceMail"))
                {
                    return "Voicemail";
                }
            }

            return Description;
        }

        /// <summary>
        /// Only Value has rules: empty text gives the empty-value message, and anything else goes
        /// through ValidateOnInput. Description always gets null.
        /// </summary>
        private string GetValidationError(string propertyName)
        {
            string error = null;

            if (propertyName == "Value")
            {
                if (String.IsNullOrEmpty(Value))
                {
                    error = localizedStringHelper.Get("AccountInfoEmptyValueMessage");
                }
                else
                {
                    error = ValidateOnInput();
                }
            }

            return error;
        }

        private bool IsApplicationLaunchingOnStartUp()
        {
            if (File.Exists(launchOnStartupShortCutPath))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Raises change notifications for every property that depends on the mode, so the title,
        /// labels, visibility and field contents refresh together, then validates again.
        /// </summary>
        private void RaiseEditModeChanged()
        {
            RaisePropertyChanged(() => OperationTitle);
            RaisePropertyChanged(() => MessengerTypes);          
            RaisePropertyChanged(() => IsSupportingTypeSelection);
            RaisePropertyChanged(() => IsSupportingPublish);
            RaisePropertyChanged(() => ValueLabel);
            RaisePropertyChanged(() => IsInEditMode);
            RaisePropertyChanged(() => Description);
            RaisePropertyChanged(() => Value);
            RaisePropertyChanged(() => IsValueEditable);
            RaisePropertyChanged(() => IsPublishEditable);
            RaisePropertyChanged(() => IsDefaultDescriptionAvailable);
            ValidateOnEdit();
        }

        /// <summary>
        /// Each branch catches its own errors, so the mode returns to View after every Save, even
        /// when the server call failed, and the typed input is not kept for a retry. In View mode
        /// no branch runs.
        /// </summary>
        private void Save()
        {
            switch (operation)
            {
                case Operations.AddDestination:
                    AddDestination();
                    break;
                case Operations.AddEmail:
                    AddEmailDestination();
                    break;
                case Operations.AddMessenger:
                    AddMessengerDestination();
                    break;
                case Operations.EditDestination:
                    SaveDestinationChanges();
                    break;
                case Operations.EditEmail:
                    SaveEmailChanges();
                    break;
                case Operations.EditMessenger:
                    SaveMessengerChanges();
                    break;
            }
            operation = Operations.View;
            RaiseEditModeChanged();
        }

        /// <summary>
        /// Keeps the old label, number and publish flag so that a failed server call can restore
        /// them and the shown destination stays as it was. The change message is sent only after
        /// the service returns.
        /// </summary>
        private void SaveDestinationChanges()
        {
            Destination destination = null;
            string description = null;
            string number = null;
            bool publish = false;
            try
            {
                destination = destinationList.CurrentItem as Destination;
                if (destination != null)
                {
                    description = destination.Label;
                    number = destination.Number;
                    publish = destination.Publish;

                    // GetDescription turns a localized default name back into its fixed name
                    // before it is stored.
                    destination.Label = GetDescription();
                    destination.Publish = Publish;
                    // Mobile numbers are stored through StringTools.ExtractDigitEx; other types
                    // keep the text as typed.
                    if (destination.DestType == DestinationType.Mobile)
                    {
                        destination.Number = StringTools.ExtractDigitEx(Value);
                    }
                    else
                    {
                        destination.Number = Value;
                    }

                    webServicesService.EditDestination(ref destination);
                    Messenger.Default.ThreadSafeSend(new AccountConfigurationChangedMessage(OperationChangedMessage.Operation.Modify, AccountConfigurationChangedMessage.ChangeType.Destination, destination.Id));
                }
            }
            catch (Exception e)
            {
                if (destination != null)
                {
                    destination.Label = description;
                    destination.Number = number;
                    destination.Publish = publish;
                }
                logger.Error("Failed to update destination.", e);
                messageBoxHelper.ShowMessage("GeneralFailureCaption", "GeneralFailureDetail");
            }
        }

        /// <summary>
        /// Same snapshot and restore pattern as SaveDestinationChanges, for the address and the
        /// name.
        /// </summary>
        private void SaveEmailChanges()
        {
            EmailDestination emailDestination = null;
            string address = null;
            string description = null;
            try
            {
                emailDestination = emailDestinationList.CurrentItem as EmailDestination;
                if (emailDestination != null)
                {
                    address = emailDestination.Address;
                    description = emailDestination.Name;

                    emailDestination.Address = Value;
                    emailDestination.Name = Description;

                    webServicesService.EditEmailAddress(ref emailDestination);
                }
            }
            catch (Exception e)
            {
                if (emailDestination != null)
                {
                    emailDestination.Address = address;
                    emailDestination.Name = description;
                }
                logger.Error("Failed to update email address.", e);
                messageBoxHelper.ShowMessage("GeneralFailureCaption", "GeneralFailureDetail");
            }
        }

        /// <summary>
        /// Keeps the old Name, Login and Type so the catch can restore them; the initial type value
        /// is replaced before any use.
        /// </summary>
        private void SaveMessengerChanges()
        {
            IMAddressDestination IMAddressDestination = null;
            string address = null;
            string description = null;
            IMAddressType type = IMAddressType.Elderix;
            try
            {
                IMAddressDestination = messengerDestinationList.CurrentItem as IMAddressDestination;
                if (IMAddressDestination != null)
                {
                    address = IMAddressDestination.Name;
                    description = IMAddressDestination.Login;
                    type = IMAddressDestination.Type;

                    IMAddressDestination.Name = Description;
                    IMAddressDestination.Login = Value;
                    // The new type is the picker's current item, which SetMessengerProperties
                    // moved to the entry's type.
                    IMAddressDestination.Type = (IMAddressType)MessengerTypes.CurrentItem;

                    webServicesService.EditIMAddress(ref IMAddressDestination);
                }
            }
            catch (Exception e)
            {
                if (IMAddressDestination != null)
                {
                    IMAddressDestination.Name = address;
                    IMAddressDestination.Login = description;
                    IMAddressDestination.Type = type;
                }
                logger.Error("Failed to update IM address.", e);
                messageBoxHelper.ShowMessage("GeneralFailureCaption", "GeneralFailureDetail");
            }
        }

        /// <summary>
        /// Flips Publish on the passed destination and sends the whole destination to the service.
        /// </summary>
        private void SavePublish(Destination destination)
        {
            try
            {
                destination.Publish = !destination.Publish;
                webServicesService.EditDestination(ref destination);
            }
            catch (Exception e)
            {
                logger.Error("Failed to publish destination.", e);
                messageBoxHelper.ShowMessage("GeneralFailureCaption", "GeneralFailureDetail");
            }
        }

        /// <summary>
        /// Shows the localized label, and copies the destination's types into a new list that
        /// DefaultDescription and GetDescription consult.
        /// </summary>
        private void SetDestinationProperties(Destination destination)
        {
            if (destination != null)
            {
                Description = destination.LocalizedLabel;
                Value = destination.Number;
                Publish = destination.Publish;

                destinationTypes = new List<string>(destination.DestTypes);
            }
        }

        /// <summary>
        /// Copies the entry's name and address into the form fields; their setters trigger
        /// validation under the EditEmail rule.
        /// </summary>
        private void SetEmailProperties(EmailDestination email)
        {
            if (email != null)
            {
                Description = email.Name;
                Value = email.Address;
            }
        }

        /// <summary>
        /// Here ValidateOnInput only clears isValueValid; its returned text is ignored. When the
        /// value is invalid, setting Value to empty and back raises two change notifications, which
        /// makes WPF query the indexer again, so the error for the new mode shows at once.
        /// </summary>
        private void ValidateOnEdit()
        {
            ValidateOnInput();
            if (!isValueValid)
            {
                // Force validation.
                string save = Value;
                Value = String.Empty;
                Value = save;
            }
            RaisePropertyChanged(() => IsInputValid);
        }

        /// <summary>
        /// Moves the type picker to the entry's type, which SaveMessengerChanges reads back on
        /// save, then fills the text fields.
        /// </summary>
        private void SetMessengerProperties(IMAddressDestination messenger)
        {
            if (messenger != null)
            {
                MessengerTypes.MoveCurrentTo(messenger.Type);
                Description = messenger.Name;
                Value = messenger.Login;
            }
        }

        /// <summary>
        /// Checks Value by mode: phone numbers with StringTools.IsValidPhone, email and IM
        /// addresses with StringTools.IsValidEmail. Blank or whitespace-only text fails before the
        /// check. A failure sets isValueValid to false, but a pass never sets it true; only the
        /// indexer does that. The warning text is formatted with Description and Value, and in View
        /// mode no rule runs and the result is null.
        /// </summary>
        private string ValidateOnInput()
        {
            string error = null;

            switch (operation)
            {
                case Operations.AddDestination:
                case Operations.EditDestination:
                    if (String.IsNullOrEmpty(value.Trim()) || !StringTools.IsValidPhone(Value))
                    {
                        isValueValid = false;
                        error = string.Format(CultureInfo.CurrentCulture, localizedStringHelper.Get("ContactInformationWarningInvalidPhone"), Description, Value);
                    }

                    break;

                case Operations.AddEmail:
                case Operations.EditEmail:
                    if (String.IsNullOrEmpty(value.Trim()) || !StringTools.IsValidEmail(Value))
                    {
                        isValueValid = false;
                        error = string.Format(CultureInfo.CurrentCulture, localizedStringHelper.Get("ContactInformationWarningInvalidEmail"), Description, Value);
                    }

                    break;

                case Operations.AddMessenger:
                case Operations.EditMessenger:
                    if (String.IsNullOrEmpty(value.Trim()) || !StringTools.IsValidEmail(Value))
                    {
                        isValueValid = false;
                        error = string.Format(CultureInfo.CurrentCulture, localizedStringHelper.Get("ContactInformationWarningInvalidEmail"), Description, Value);
                    }

                    break;
            }

            return error;
        }

        /// <summary>
        /// View is the idle mode; IsInEditMode is true for the other six values.
        /// </summary>
        public enum Operations
        {
            AddDestination,
            AddEmail,
            AddMessenger,
            EditDestination,
            EditEmail,
            EditMessenger,
            View
        }
    }
}
