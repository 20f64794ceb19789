/*
 * Validates the group name through IDataErrorInfo. On OK it either renames the given group or
 * builds a new personal group, calling the web service before it changes local state. Name is
 * seeded from Group and checked for being blank or clashing with another group's name; the same
 * check gates OkCommand. On success it sends save and refresh messages and closes with true. On a
 * refused call or an exception it shows a message and leaves the window open.
 */
namespace Elderix.Communicator.Views.ViewModels
{
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Input;

    using Common.Logging;
    using GalaSoft.MvvmLight.Command;
    using GalaSoft.MvvmLight.Messaging;

    using Elderix.Communicator.DataProviders;
    using Elderix.Communicator.ExtensionMethods;
    using Elderix.Communicator.Messaging;
    using Elderix.Communicator.Models;
    using Elderix.Communicator.WebServices;
    using SyriFen.Library;

    /// <summary>
    /// The group editor window: creates a personal contact group (optionally holding an initial
    /// contact) or renames an existing one, on the server first and then in the contact list.
    /// </summary>
    public class GroupEditorViewModel : WindowViewModel, IDataErrorInfo
    {
        private readonly ILog logger = LogManager.GetLogger<GroupEditorViewModel>();
        private readonly IContactsProvider contactsProvider;
        private readonly IWebServicesService webServicesService;
        private readonly IMessageBoxHelper messageBoxHelper;
        private IContactGroup group;
        private string name;
        private ICommand okCommand;
        private ICommand cancelCommand;

        public GroupEditorViewModel(IContactsProvider contactsProvider, IWebServicesService webServicesService, IMessageBoxHelper messageBoxHelper)
        {
            this.contactsProvider = contactsProvider;
            this.webServicesService = webServicesService;
            this.messageBoxHelper = messageBoxHelper;
        }

        /// <summary>
        /// Gets or sets whether an existing group (Group) is edited rather than a new one created.
        /// </summary>
        public bool IsEditOperation { get; set; }

        /// <summary>
        /// Gets or sets the contact a new group starts with.
        /// </summary>
        public IContact InitialContact { get; set; }

        /// <summary>
        /// Gets or sets the group to edit.
        /// </summary>
        public IContactGroup Group
        {
            get
            {
                return this.group;
            }

            set
            {
                this.group = value;
                // A null group sets the name to empty text rather than null.
                this.Name = value != null ? value.Name : string.Empty;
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
                if (this.name != value)
                {
                    this.name = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }

        public ICommand OkCommand
        {
            // OK is enabled exactly when the Name validation returns no message.
            get { return this.okCommand ?? (this.okCommand = new RelayCommand(this.Save, () => string.IsNullOrEmpty(this["Name"]))); }
        }

        public ICommand CancelCommand
        {
            get { return this.cancelCommand ?? (this.cancelCommand = new RelayCommand(() => this.RaiseCloseRequest(false))); }
        }

        public string Error
        {
            // There is no object-level error; only the Name column is validated.
            get { return null; }
        }

        public string this[string columnName]
        {
            get
            {
                if (columnName != "Name")
                {
                    return null;
                }

                if (string.IsNullOrWhiteSpace(this.Name))
                {
                    return LocalizationHelper.FindString("ContactGroupValidationEmptyName");
                }

                var trimmed = this.Name.Trim();
                // The edited group itself is skipped, so keeping its current name is allowed. The
                // comparison is exact: "Family " trims to "Family" and clashes with an existing
                // Family, while "family" does not.
                if (this.contactsProvider.ContactHierarchy.ThreadSafeFirstOrDefault(m => m is IContactGroup && m != this.group && ((IContactGroup)m).Name == trimmed) != null)
                {
                    return LocalizationHelper.FindString("ContactGroupValidationDuplicateName");
                }

                return null;
            }
        }

        private void Save()
        {
            try
            {
                bool saved = this.IsEditOperation ? this.Rename() : this.Create();
                // False means the server refused the change. Local state is already as it was
                // before, and the window stays open.
                if (!saved)
                {
                    this.messageBoxHelper.ShowMessage("ContactGroupCaption", "ContactGroupSaveFailed");
                    return;
                }

                Messenger.Default.ThreadSafeSend(new SaveContactsMessage());
                Messenger.Default.ThreadSafeSend(new RefreshContactsViewMessage());
                this.RaiseCloseRequest(true);
            }
            catch (Exception ex)
            {
                // Exceptions are logged and get the same message as a refused save, and the window
                // stays open.
                this.logger.Error("Saving the contact group failed.", ex);
                this.messageBoxHelper.ShowMessage("ContactGroupCaption", "ContactGroupSaveFailed");
            }
        }

        private bool Create()
        {
            var newGroup = new ContactGroup(string.Empty, this.Name.Trim(), GroupType.Personal);
            // Order is the number of groups already present, so three existing groups give the new
            // group Order 3.
            newGroup.Order = this.contactsProvider.ContactHierarchy.ThreadSafeWhere(m => m is IContactGroup).Count();
            // The server is asked first. The group enters the local hierarchy only when the server
            // accepts it.
            if (!this.webServicesService.AddContactGroup(newGroup))
            {
                return false;
            }

            this.contactsProvider.ContactHierarchy.Add(newGroup);
            // The initial contact is linked on both sides only if the server accepts the
            // membership. A refused membership still counts as a saved group.
            if (this.InitialContact != null && this.webServicesService.AddContactGroupMember(newGroup, this.InitialContact))
            {
                newGroup.Members.Add(this.InitialContact);
                this.InitialContact.Groups.Add(newGroup);
            }

            // From here on, Group refers to the newly created group.
            this.group = newGroup;
            return true;
        }

        private bool Rename()
        {
            var oldName = this.group.Name;
            // The service takes the group object, so the new name is set first and put back if the
            // call returns false.
            this.group.Name = this.Name.Trim();
            if (!this.webServicesService.EditContactGroup(this.group))
            {
                this.group.Name = oldName;
                return false;
            }

            return true;
        }
    }
}
