/*
 * Lets the user pick one contact from a list. Each contact is wrapped in a ContactWrapper that
 * supplies a "name (number)" label, and the first entry is preselected. The OK command stays
 * disabled until something is selected. OK and Cancel both end the window through
 * RaiseCloseRequest, with true or false, and the choice stays readable from SelectedContact.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Elderix.Communicator.Models;

namespace Elderix.Communicator.Views.ViewModels
{
    public class ContactChooserViewModel : WindowViewModel
    {
        #region Constructors

        /// <summary>
        /// A null sequence gives an empty list and no selection, which leaves OK disabled. Three
        /// contacts give three wrappers in the same order, with the first one selected.
        /// </summary>
        public ContactChooserViewModel(IEnumerable<IContact> contacts)
        {
            if (contacts != null)
            {
                this.contactList = new ObservableCollection<ContactWrapper>(contacts.Select(contact => new ContactWrapper(contact)));

                this.selectedContact = this.contactList.Any() ? this.contactList[0] : null;
            }
            else
            {
                this.contactList = new ObservableCollection<ContactWrapper>();
                this.selectedContact = null;
            }

            // The window starts visible; Visible can later hide it, raising a change notification.
            this.isVisible = true;
        }

        #endregion

        #region Members

        private readonly ObservableCollection<ContactWrapper> contactList;
        private ContactWrapper selectedContact;
        private bool isVisible;

        #endregion

        #region Commands

        private ICommand okCommand;
        public ICommand OkCommand
        {
            // OK can run only while a wrapper is selected, so an empty list can only be cancelled.
            get { return okCommand ?? (okCommand = new RelayCommand(Ok, () => { return this.SelectedContact != null; })); }
        }

        private ICommand cancelCommand;
        public ICommand CancelCommand
        {
            get { return cancelCommand ?? (cancelCommand = new RelayCommand(Cancel)); }
        }

        #endregion

        #region Attributes

        public ObservableCollection<ContactWrapper> Contacts
        {
            get { return this.contactList; }
        }

        public ContactWrapper SelectedContact
        {
            get
            {
                return this.selectedContact;
            }
            set
            {
                // Wrappers are compared by reference, so selecting the same wrapper again raises
                // nothing.
                if (value == this.selectedContact)
                {
                    return;
                }

                this.selectedContact = value;
                this.RaisePropertyChanged("SelectedContact");
            }
        }

        public bool Visible
        {
            get { return isVisible; }
            set
            {
                if (value == isVisible)
                {
                    return;
                }

                this.isVisible = value;
                this.RaisePropertyChanged("Visible");
            }
        }

        #endregion

        #region Implementation

        private void Ok()
        {
            this.RaiseCloseRequest(true);
        }

        private void Cancel()
        {
            this.RaiseCloseRequest(false);
        }

        public class ContactWrapper
        {
            public ContactWrapper(IContact contact)
            {
                this.Contact = contact;
            }

            public IContact Contact { get; private set; }

            public string DisplayName
            {
                // Shows the contact's display name followed by its default phone number in
                // parentheses; for example, "Ann" with number 555 gives "Ann (555)".
                get { return ContactViewModelBase.GetDisplayName(this.Contact) + " (" + this.Contact.DefaultPhone.Number + ")"; }
            }
        }

        #endregion
    }
}
