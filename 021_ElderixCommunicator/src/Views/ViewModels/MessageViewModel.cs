/*
 * Wraps one mailbox message as a list row: it exposes display text, a fax flag, a formatted
 * recording length and a lazily built view of child messages, each wrapped in its own
 * MessageViewModel. The message's property changes arrive through ReceiveWeakEvent, which relinks
 * the contact or drops the cached children as needed and re-raises the change on the row.
 */
namespace Elderix.Communicator.Views.ViewModels
{
    using System;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Data;

    using Elderix.Communicator.Collections;
    using Elderix.Communicator.Models;

    /// <summary>
    /// Row view model for one voice or fax message. It follows the message through weak
    /// property-change events; the message's children (replies, forwards) are child rows.
    /// </summary>
    public class MessageViewModel : ContactViewModelBase, IMessageViewModel
    {
        private readonly IMessageEntry message;
        /// <summary>
        /// Built on first read of Children and cached until the message reports a change to its
        /// children.
        /// </summary>
        private ICollectionView children;
        private bool isMultiSelected;

        public MessageViewModel(IMessageEntry message)
            : base(message.Contact)
        {
            this.message = message;
            // An empty property name subscribes to every property change of the message, and the
            // weak event manager keeps the message from holding this row alive.
            PropertyChangedEventManager.AddListener(this.message, this, string.Empty);
        }

        public IMessageEntry Message
        {
            get { return this.message; }
        }

        public object UnderlyingObject
        {
            get { return this.message; }
        }

        public override string DisplayName
        {
            get { return BuildDisplayName(this.message.Name, this.message.Number); }
        }

        public bool IsFax
        {
            get { return this.message.Type == MessageType.Fax; }
        }

        public bool IsMultiSelected
        {
            get
            {
                return this.isMultiSelected;
            }

            set
            {
                if (this.isMultiSelected != value)
                {
                    this.isMultiSelected = value;
                    this.RaisePropertyChanged("IsMultiSelected");
                }
            }
        }

        public string RecordLength
        {
            // Formats each part as two digits, so 65 seconds reads "00:01:05".
            get { return string.Format("{0:D2}:{1:D2}:{2:D2}", this.message.RecordingLength.Hours, this.message.RecordingLength.Minutes, this.message.RecordingLength.Seconds); }
        }

        public ICollectionView Children
        {
            get
            {
                // While the message has no children this stays null and is checked again on every
                // read.
                if (this.children == null && this.message.Children != null)
                {
                    this.children = new ListCollectionView(new ReadOnlyLinkedCollection<IMessageEntry, IMessageViewModel>(this.message.Children, child => new MessageViewModel(child)));
                }

                return this.children;
            }
        }

        public override bool Matches(string searchText)
        {
            if (this.Contact != null && base.Matches(searchText))
            {
                return true;
            }

            // The name is matched ignoring case; the number must hold the search text exactly as
            // typed, so "0049" does not match "+49…".
            return (!string.IsNullOrEmpty(this.message.Name) && this.message.Name.IndexOf(searchText, StringComparison.OrdinalIgnoreCase) >= 0)
                || (!string.IsNullOrEmpty(this.message.Number) && this.message.Number.Contains(searchText));
        }

        public override bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            if (managerType == typeof(PropertyChangedEventManager) && sender == this.message)
            {
                var propertyName = ((PropertyChangedEventArgs)e).PropertyName;
                // An empty name means every property may have changed, so the contact, the
                // children and all bindings are refreshed.
                if (string.IsNullOrEmpty(propertyName) || propertyName == "Contact")
                {
                    this.RelinkContact(this.message.Contact);
                }

                if (string.IsNullOrEmpty(propertyName) || propertyName == "Children")
                {
                    // Dropping the cache makes the next read of Children wrap the message's
                    // current collection.
                    this.children = null;
                    this.RaisePropertyChanged("Children");
                }

                // Relays the change under the same name, since bound properties such as Message
                // read straight through to the message.
                this.RaisePropertyChanged(string.IsNullOrEmpty(propertyName) ? string.Empty : propertyName);
                // Raised on every change because the display name depends on both the name and the
                // number.
                this.RaisePropertyChanged("DisplayName");
                // Returning true tells the event manager this listener handled the event; events
                // from other managers or senders go to the base class.
                return true;
            }

            return base.ReceiveWeakEvent(managerType, sender, e);
        }
    }
}
