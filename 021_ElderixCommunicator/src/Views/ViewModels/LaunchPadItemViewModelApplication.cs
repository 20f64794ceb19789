namespace Elderix.Communicator.Views.ViewModels
{
    using System;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Media.Imaging;

    using Common.Logging;

    using GalaSoft.MvvmLight;

    using Elderix.Communicator.Collections;
    using Elderix.Communicator.DataProviders;
    using Elderix.Communicator.Models;
    using Elderix.Communicator.Views.HelperClasses;
    using Elderix.Windows.Behaviors;

    /// <summary>
    /// Launch pad item view model for application type
    /// </summary>
    public class LaunchPadItemViewModelApplication : ViewModelBase, ILaunchPadItemViewModel, IWeakEventListener
    {
        private BitmapSource applicationImage;

        private LaunchPadItem item;

        private readonly ILog logger = LogManager.GetLogger<LaunchPadItemViewModelApplication>();

        /// <summary>
        /// item is dereferenced before its null check, so callers must pass a non-null item.
        /// </summary>
        public LaunchPadItemViewModelApplication(ILaunchPadProvider launchPadProvider, LaunchPadItem item)
        {
            // Non-LaunchPadItem values become null in the UnderlyingObject setter.
            this.UnderlyingObject = item;

            // populate the application image
            if (!string.IsNullOrEmpty(this.item.Details))
            {
                // The icon is only looked up when a path is present. Otherwise ApplicationImage
                // stays null until Details changes.
                this.ApplicationImage = AssociatedIconHelper.GetAssociatedApplicationImage(this.item.Details);
            }

            // An empty property name subscribes to every property of the item. The weak event
            // manager does not keep this view model alive through the item.
            if (item != null)
            {
                // Register for changes
                PropertyChangedEventManager.AddListener(item, this, string.Empty);
            }

            // Configure drag drop
            this.ContentProviderDragSource = new GenericDragSource<LaunchPadItemViewModelApplication>();
            // The drop target is tied to the item passed in, not to later values of
            // UnderlyingObject.
            this.ContentProviderDropTarget = new LaunchPadItemDropTarget(launchPadProvider, item);
        }

        /// <summary>
        /// Gets the item image
        /// </summary>
        public BitmapSource ApplicationImage
        {
            get
            {
                return this.applicationImage;
            }

            private set
            {
                if (this.applicationImage != value)
                {
                    this.applicationImage = value;
                    this.RaisePropertyChanged("ApplicationImage");
                }
            }
        }
        
        /// <summary>
        /// Gets the content provider drag source for the underlying item
        /// </summary>
        public IDragSource ContentProviderDragSource { get; private set; }

        /// <summary>
        /// Gets the content provider drop target (no data used)
        /// </summary>
        public IDropTarget ContentProviderDropTarget { get; private set; }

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
                    this.item = value as LaunchPadItem;

                    this.RaisePropertyChanged("Item");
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
        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            // Only property changes from the current item are handled. Anything else is logged as
            // an error and reported as unhandled.
            if (managerType == typeof(PropertyChangedEventManager) && sender == this.Item)
            {
                this.HandleItemPropertyChanged(sender, (PropertyChangedEventArgs)e);
                return true;
            }

            this.logger.ErrorFormat("Leaving LaunchPadItemViewModelApplication.ReceiveWeakEvent ({0},{1})", managerType.Name, sender.GetType().Name);
            return false;
        }

        // Handles item changed events
        private void HandleItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Both a full refresh (empty name) and a Details change re-resolve the icon; other
            // properties are ignored.
            if (string.IsNullOrEmpty(e.PropertyName))
            {
                // update everything
                this.ApplicationImage = AssociatedIconHelper.GetAssociatedApplicationImage(this.item.Details);
            }
            else if (e.PropertyName == "Details")
            {
                // update if the application changes
                this.ApplicationImage = AssociatedIconHelper.GetAssociatedApplicationImage(this.item.Details);
            }
        }
    }
}
