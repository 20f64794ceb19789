namespace Elderix.Communicator.Views.ViewModels
{
    using System;
    using System.ComponentModel;

    using Common.Logging;

    using Elderix.Communicator.Collections;
    using Elderix.Communicator.DataProviders;
    using Elderix.Communicator.Models;
    using Elderix.Windows.Behaviors;

    /// <summary>
    /// Launch pad item view model for contact type
    /// </summary>
    public class LaunchPadItemViewModelContact : ContactViewModelBase, ILaunchPadItemViewModel
    {
        private LaunchPadItem item;

        private readonly ILog logger = LogManager.GetLogger<LaunchPadItemViewModelContact>();

        /// <summary>
        /// item must not be null, because item.Contact is read for the base constructor before any
        /// check in this body.
        /// </summary>
        public LaunchPadItemViewModelContact(ILaunchPadProvider launchPadProvider, LaunchPadItem item)
            : base(item.Contact)
        {
            // The UnderlyingObject setter already registers for item changes, so this constructor
            // goes on to register a second time below.
            this.UnderlyingObject = item;

            if (item != null)
            {
                // Register for changes
                PropertyChangedEventManager.AddListener(item, this, string.Empty);
            }

            // Configure drag drop
            this.ContentProviderDragSource = new GenericDragSource<LaunchPadItemViewModelContact>();
            this.ContentProviderDropTarget = new LaunchPadItemDropTarget(launchPadProvider, item);

            // The contact is only linked when one exists; an item without one keeps whatever the
            // base constructor set up.
            if (this.item.Contact != null)
            {
                this.RelinkContact(this.item.Contact);
            }
        }

        /// <summary>
        /// Gets the content provider drag source for the underlying contact
        /// </summary>
        public IDragSource ContentProviderDragSource { get; private set; }

        /// <summary>
        /// Gets the content provider drop target (no data used)
        /// </summary>
        public IDropTarget ContentProviderDropTarget { get; private set; }

        /// <summary>
        /// Gets the display name
        /// </summary>
        public override string DisplayName
        {
            get
            {
                // The label is built from the item's own Name and Details, not from the linked
                // contact.
                return BuildDisplayName(this.item.Name, this.item.Details);
            }
        }

        /// <summary>
        /// Gets the underlying launch pad item
        /// </summary>
        public LaunchPadItem Item
        {
            get
            {
                return this.item;
            }
        }

        /// <summary>
        /// Gets or sets the underlying object (Item)
        /// </summary>
        /// <remarks>This is just an alias so we needn't bind to a specific property in an abstract fashion</remarks>
        public object UnderlyingObject
        {
            get
            {
                return this.Item;
            }

            private set
            {
                if (this.item != value)
                {
                    // The old item's listener is removed before the field is replaced, so events
                    // from a replaced item stop arriving.
                    if (this.item != null)
                    {
                        PropertyChangedEventManager.RemoveListener(this.item, this, string.Empty);
                    }

                    this.item = value as LaunchPadItem;

                    if (this.item != null)
                    {
                        // Register for changes
                        PropertyChangedEventManager.AddListener(this.item, this, string.Empty);
                    }

                    this.RaisePropertyChanged("Item");
                    // DisplayName depends on the item, so it is raised along with Item.
                    this.RaisePropertyChanged("DisplayName");
                    this.RaisePropertyChanged("UnderlyingObject");
                }
            }
        }

        /// <summary>
        /// Receive an event from another object to which we're subscribed
        /// </summary>
        /// <param name="managerType">
        /// The type of the manager that brokered the event on this occurrence.
        /// </param>
        /// <param name="sender">
        /// The object that raised the underlying event.
        /// </param>
        /// <param name="e">
        /// The event details.
        /// </param>
        /// <returns>
        /// True if the handler was able to handle the message; false otherwise.
        /// </returns>
        public override bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            // Item events are handled here first. Anything else is offered to the base class
            // before it is logged as unhandled.
            if (managerType == typeof(PropertyChangedEventManager) && sender == this.Item)
            {
                this.HandleItemPropertyChanged(sender, (PropertyChangedEventArgs)e);
                return true;
            }

            if (base.ReceiveWeakEvent(managerType, sender, e))
            {
                return true;
            }

            this.logger.ErrorFormat("Leaving LaunchPadItemViewModelContact.ReceiveWeakEvent ({0},{1})", managerType.Name, sender.GetType().Name);
            return false;
        }

        // Handles item changed events
        private void HandleItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A full refresh relinks the contact and also raises DisplayName, because Name and
            // Details may have changed too.
            if (string.IsNullOrEmpty(e.PropertyName))
            {
                // update everything
                this.RelinkContact(this.item.Contact);
                this.RaisePropertyChanged("DisplayName");
            }
            else if (e.PropertyName == "Contact")
            {
                // update if the contact changes
                this.RelinkContact(this.item.Contact);
            }
            else if (e.PropertyName == "Name" || e.PropertyName == "Details")
            {
                // the label changed
                this.RaisePropertyChanged("DisplayName");
            }
        }
    }
}
