/*
 * Gives windows that show one contact a linked contact and its display name, kept current through
 * a weak listener on all of the contact's property changes. RelinkContact moves the listener
 * between contacts, and Cleanup relinks to null so the listener is removed. Any change on the
 * linked contact re-raises Contact and DisplayName. Name formatting comes from the static helpers
 * of ContactViewModelBase, so windows and list rows format a contact the same way.
 */
namespace Elderix.Communicator.Views.ViewModels
{
    using System;
    using System.ComponentModel;
    using System.Windows;

    using Elderix.Communicator.Models;

    /// <summary>
    /// Base of the windows that show one contact (notifications, contact information, account
    /// information). It follows the contact through weak property-change events.
    /// </summary>
    public abstract class ContactWindowViewModelBase : WindowViewModel, IWeakEventListener
    {
        private IContact contact;

        protected ContactWindowViewModelBase(IContact contact)
        {
            // Goes through RelinkContact so the listener is attached from the start.
            this.RelinkContact(contact);
        }

        public IContact Contact
        {
            get { return this.contact; }
        }

        public virtual string DisplayName
        {
            get { return ContactViewModelBase.GetDisplayName(this.contact); }
        }

        public virtual bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            // Events from any contact other than the linked one return false.
            if (managerType == typeof(PropertyChangedEventManager) && sender == this.contact)
            {
                // Raising Contact makes bindings to nested contact properties read them again.
                this.RaisePropertyChanged("Contact");
                this.RaisePropertyChanged("DisplayName");
                return true;
            }

            return false;
        }

        public override void Cleanup()
        {
            this.RelinkContact(null);
            base.Cleanup();
        }

        protected string BuildDisplayName(string name, string number)
        {
            return ContactViewModelBase.BuildDisplayName(name, number);
        }

        /// <summary>
        /// Points the window at another contact, moving the property-change listener with it.
        /// </summary>
        protected void RelinkContact(IContact newContact)
        {
            // Same contact: no duplicate listener and no notifications.
            if (this.contact == newContact)
            {
                return;
            }

            if (this.contact != null)
            {
                // Removal uses the same all-properties key (string.Empty) as registration.
                PropertyChangedEventManager.RemoveListener(this.contact, this, string.Empty);
            }

            this.contact = newContact;
            if (this.contact != null)
            {
                PropertyChangedEventManager.AddListener(this.contact, this, string.Empty);
            }

            this.RaisePropertyChanged("Contact");
            this.RaisePropertyChanged("DisplayName");
        }
    }
}
