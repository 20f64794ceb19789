/*
 * Backs the add/edit dialog for one quick-transfer entry, which is either a telephone number or a
 * feature code. For telephone entries the number is kept in step with the embedded
 * ContactSearchViewModel: its FilterText changes flow into Details, Details writes back to
 * FilterText, and a contact picked there can fill in Name. Validation runs through IDataErrorInfo,
 * where the indexer checks Name and the chosen transfer type against the switch type and known
 * contacts. CanAccept combines those checks to enable Accept, which copies the search model's
 * final number and contact into Details and SelectedContact before requesting the close.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using Elderix.Communicator.DataProviders;
using Elderix.Communicator.ExtensionMethods;
using Elderix.Communicator.Messaging;
using Elderix.Communicator.Models;
using SyriFen.Library;

namespace Elderix.Communicator.Views.ViewModels
{
    public class QuickTransferItemDetailsViewModel : WindowViewModel, IDataErrorInfo
    {
        #region Fields

        /// <summary>
        /// Supplies the switch type that decides whether voice message retrieval is allowed.
        /// </summary>
        private readonly IAccountProvider accountProvider;
        private readonly IContactActions contactActions;
        /// <summary>
        /// Searched for a contact owning the entered number when a voice message deposit is
        /// checked.
        /// </summary>
        private readonly IContactsProvider contactsProvider;
        private ContactSearchViewModel searchViewModel;
        
        private string name;
        private string details;
        private bool isExistingItem;
        private QuickTransferItemType quickTransferItemType;
        private IContact selectedContact;
        private ButtonItems selectedTransferType;
        private string transferTypeValidationTooltip;

        // Commands
        private ICommand acceptCommand;
        private ICommand cancelCommand;

        #endregion

        #region Constructors

        /// <summary>
        /// The search model is configured and subscribed here, so it must not be null. Its
        /// selection changes then feed Name, and its FilterText changes feed Details.
        /// </summary>
        public QuickTransferItemDetailsViewModel(IAccountProvider accountProvider, IContactActions contactActions, IContactsProvider contactsProvider, ContactSearchViewModel searchViewModel)
        {
            this.accountProvider = accountProvider;
            this.contactActions = contactActions;
            this.contactsProvider = contactsProvider;

            this.SearchViewModel = searchViewModel;
            this.SearchViewModel.DialOnSelection = false;
            this.SearchViewModel.AllowEmptyText = false;
            this.SearchViewModel.SelectedItemChangedEvent += HandleSearchViewModelSelectedItemChanged;
            this.SearchViewModel.PropertyChanged += HandleSearchViewModelPropertyChanged;
        }

        #endregion

        #region Commands

        public ICommand AcceptCommand
        {
            get { return this.acceptCommand ?? (this.acceptCommand = new RelayCommand(Accept, () => this.CanAccept)); }
        }

        public ICommand CancelCommand
        {
            get { return this.cancelCommand ?? (this.cancelCommand = new RelayCommand(Cancel)); }
        }

        #endregion

        #region Attributes

        /// <summary>
        /// Checks run in order and stop at the first error, and a blank Name always blocks.
        /// Feature-code entries need nothing else. Telephone entries also need the search model's
        /// FilterText to pass its own validation and the transfer type to pass IsValidTransferType.
        /// For example, a feature code named "Park" is accepted whatever its details.
        /// </summary>
        public bool CanAccept
        {
            get 
            {
                string error = this["Name"];
                if (!string.IsNullOrEmpty(error))
                {
                    return false;
                }

                // The Details branch of the indexer never returns an error. It is called for its
                // change notification on SelectedTransferType, so bindings on that property read
                // its validation again.
                error = this["Details"]; // This enables notification for SelectedTransferType as a side effect.
                if (!string.IsNullOrEmpty(error))
                {
                    return false;
                }

                if (this.ItemType == QuickTransferItemType.TelephoneNumber)
                {
                    error = this.SearchViewModel["FilterText"];
                    if (!string.IsNullOrEmpty(error))
                    {
                        return false;
                    }

                    // Evaluating this also rewrites TransferTypeValidationTooltip, so the tooltip
                    // matches the result CanAccept sees.
                    error = this["SelectedTransferType"];
                    if (!string.IsNullOrEmpty(error))
                    {
                        return false;
                    }
                }

                return true;
            }
        }

        public IContactActions ContactActions
        {
            get 
            {
                return this.contactActions; 
            }
        }

        public string Details
        {
            get 
            {
                return this.details; 
            }
            set
            {
                if (this.details == value)
                {
                    return;
                }

                this.details = value;
                this.RaisePropertyChanged("Details");

                // Only telephone entries push the text into the search model. If the model reports
                // the same text back through its FilterText change, the equality check above ends
                // the round trip.
                if (this.ItemType != QuickTransferItemType.TelephoneNumber)
                {
                    return;
                }

                this.SearchViewModel.FilterText = value;
            }
        }

        public string DetailsPrompt
        {
            get
            {
                // Any item type other than the two named ones falls back to the phone prompt.
                switch (this.ItemType)
                {
                    case QuickTransferItemType.TelephoneNumber:
                        return LocalizationHelper.FindString("QuickTransferItemFieldPhone");
                    case QuickTransferItemType.FeatureCode:
                        return LocalizationHelper.FindString("QuickTransferItemFieldFeatureCode");
                    default:
                        return LocalizationHelper.FindString("QuickTransferItemFieldPhone");
                }
            }
        }

        public string DialogTitle
        {
            get
            {
                if (this.IsExistingItem)
                {
                    switch (this.ItemType)
                    {
                        case QuickTransferItemType.TelephoneNumber:
                            return LocalizationHelper.FindString("QuickTransferItemCaptionEditPhone");
                        case QuickTransferItemType.FeatureCode:
                            return LocalizationHelper.FindString("QuickTransferItemCaptionEditFeatureCode");
                    }
                }
                else
                {
                    switch (this.ItemType)
                    {
                        case QuickTransferItemType.TelephoneNumber:
                            return LocalizationHelper.FindString("QuickTransferItemCaptionAddPhone");
                        case QuickTransferItemType.FeatureCode:
                            return LocalizationHelper.FindString("QuickTransferItemCaptionAddFeatureCode");
                    }
                }

                // Reached for any other item type, whether adding or editing, so those get the
                // add-phone caption.
                return LocalizationHelper.FindString("QuickTransferItemCaptionAddPhone");
            }
        }

        // IDataErrorInfo

        public string Error
        {
            // No object-level error is reported; all validation is per property, through the
            // indexer.
            get { return null; }
        }

        public bool HasContact
        {
            // Only telephone entries offer a contact link.
            get { return this.ItemType == QuickTransferItemType.TelephoneNumber; }
        }

        public bool IsExistingItem
        {
            get
            {
                return this.isExistingItem;
            }
            set
            {
                if (this.isExistingItem == value)
                {
                    return;
                }

                this.isExistingItem = value;
                this.RaisePropertyChanged("IsExistingItem");
            }
        }

        public QuickTransferItemType ItemType
        {
            get
            {
                return this.quickTransferItemType;
            }
            set
            {
                if (this.quickTransferItemType == value)
                {
                    return;
                }

                // DetailsPrompt and DialogTitle are computed from ItemType, so their change is
                // announced together with it.
                this.quickTransferItemType = value;
                this.RaisePropertyChanged("ItemType");
                this.RaisePropertyChanged("DetailsPrompt");
                this.RaisePropertyChanged("DialogTitle");
            }
        }

        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                // If the trimmed input equals the stored name, the stored name is kept and no
                // change is raised. For example, "Bob" set over "Bob" keeps "Bob".
                if (this.name != value.Trim())
                {
                    // The value is stored as given, untrimmed; only the comparison uses the
                    // trimmed text.
                    this.name = value;
                    this.RaisePropertyChanged("Name");
                }
                else if (this.name == value.Trim())
                {
                    return;
                }
            }
        }

        public ContactSearchViewModel SearchViewModel
        {
            get { return this.searchViewModel; }
            set
            {
                if (ReferenceEquals(this.searchViewModel, value))
                {
                    return;
                }

                this.searchViewModel = value;
                this.RaisePropertyChanged("SearchViewModel");
            }
        }

        public IContact SelectedContact
        {
            get { return this.selectedContact; }
            set
            {
                if (ReferenceEquals(this.selectedContact, value))
                {
                    return;
                }

                this.selectedContact = value;
                this.RaisePropertyChanged("SelectedContact");
            }
        }

        public string TransferTypeValidationTooltip
        {
            get
            {
                return this.transferTypeValidationTooltip;
            }
            set
            {
                if (this.transferTypeValidationTooltip == value)
                {
                    return;
                }

                this.transferTypeValidationTooltip = value;
                this.RaisePropertyChanged("TransferTypeValidationTooltip");
            }
        }

        /// <summary>
        /// Setting it raises no change notification, so views bound earlier keep the old list.
        /// </summary>
        public ICollectionView TransferTypesList
        {
            get;
            set;
        }

        public ButtonItems SelectedTransferType
        {
            get
            {
                return this.selectedTransferType;
            }
            set
            {
                if (this.selectedTransferType == value)
                {
                    return;
                }

                this.selectedTransferType = value;
                this.RaisePropertyChanged("SelectedTransferType");
            }
        }

        #endregion

        #region Implementation

        /// <summary>
        /// Answers the IDataErrorInfo lookup by property name. It returns a localized message when
        /// a value is invalid, and null when valid or for names it does not check. A Name that is
        /// null, empty or only spaces is invalid.
        /// </summary>
        public string this[string name]
        {
            get
            {
                string error = null;

                if (name == "Name")
                {
                    if (string.IsNullOrWhiteSpace(this.Name))
                    {
                        error = LocalizationHelper.FindString("QuickTransferItemValidationName");
                    }
                }
                else if (name == "Details")
                {
                    // Validation of Details occurs as a side-effect of SelectedTransferType.
                    this.RaisePropertyChanged("SelectedTransferType");
                }
                else if (name == "SelectedTransferType")
                {
                    if (!this.IsValidTransferType())
                    {
                        error = LocalizationHelper.FindString("QuickTransferItemValidationTransferType");
                    }

                    // Written on every check, so a valid result clears the tooltip back to null.
                    this.TransferTypeValidationTooltip = error;
                }

                return error;
            }
        }

        /// <summary>
        /// The rules apply in order. No number entered means valid, and retrieval is valid only on
        /// an Elderix switch. A deposit needs a contact with a phone exactly equal to the entered
        /// number, plus both a voice mail number and a box. Any other type is valid. For example, a
        /// deposit to 1234 fails when no contact has that exact number, while a blind transfer to
        /// 1234 passes.
        /// </summary>
        private bool IsValidTransferType()
        {
            if (string.IsNullOrWhiteSpace(this.SearchViewModel.FilterText))
            {
                return true; // Do not validate unless the number has been defined.
            }

            if (this.SelectedTransferType == ButtonItems.VoiceMessageRetrieve)
            {
                return accountProvider.AccountInfo.SwitchType == Views.SwitchType.Elderix;
            }

            // A voice message deposit requires a resolved contact with a voice mail number and box.
            IContact voiceContact = contactsProvider.Contacts.ThreadSafeFirstOrDefault(c => c.Phones.ThreadSafeFirstOrDefault(p => p.Number == this.SearchViewModel.FilterText) != null);

            if (voiceContact == null)
            {
                // The number didn't match a resolved contact.
                if (this.SelectedTransferType == ButtonItems.VoiceMessageDeposit)
                {
                    // Do not allow Deposit (VM) without a resolved contact.
                    return false;
                }
            }
            else
            {
                if (this.SelectedTransferType == ButtonItems.VoiceMessageDeposit)
                {
                    return !string.IsNullOrEmpty(voiceContact.VoiceMailNumber) && !string.IsNullOrEmpty(voiceContact.VoiceMailBox);
                }
            }

            return true;
        }

        private void Accept()
        {
            // Feature-code entries keep Details as typed. Telephone entries take the search
            // model's final text and selected contact; SelectedContact is set nowhere else in this
            // class.
            if (this.ItemType == QuickTransferItemType.TelephoneNumber)
            {
                this.Details = this.SearchViewModel.FilterText;
                this.SelectedContact = this.SearchViewModel.SelectedContact;
            }

            // Requests the close with true; Cancel makes the same request with false.
            this.RaiseCloseRequest(true);
        }

        private void Cancel()
        {
            this.RaiseCloseRequest(false);
        }

        private void HandleSearchViewModelSelectedItemChanged(object sender, EventArgs e)
        {
            // The name is replaced by the search selection's display name in two cases: the entry
            // has neither a contact nor a name yet, or the search selection differs from
            // SelectedContact. Because SelectedContact only changes on Accept, editing an entry
            // linked to contact A and picking B renames it to B's display name. Picking A again
            // keeps a typed name.
            if ((this.SelectedContact == null && string.IsNullOrWhiteSpace(this.Name)) || this.SelectedContact != this.SearchViewModel.SelectedContact)
            {
                this.Name = ContactViewModelBase.GetDisplayName(this.SearchViewModel.SelectedContact);
            }
        }

        private void HandleSearchViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // An empty property name announces that every property may have changed, so it is
            // treated like a FilterText change.
            if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "FilterText")
            {
                this.Details = this.SearchViewModel.FilterText;
            }
        }

        #endregion
    }
}
