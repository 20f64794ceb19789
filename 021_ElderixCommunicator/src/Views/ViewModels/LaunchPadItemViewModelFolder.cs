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
    /// Launch pad item view model for folder type
    /// </summary>
    public class LaunchPadItemViewModelFolder : ViewModelBase, ILaunchPadItemViewModel, IWeakEventListener
    {
        private BitmapSource folderImage;

        private LaunchPadItem item;

        private readonly ILog logger = LogManager.GetLogger<LaunchPadItemViewModelFolder>();

        /// <summary>
        /// item is dereferenced before its null check, so callers must pass a non-null item.
        /// </summary>
        public LaunchPadItemViewModelFolder(ILaunchPadProvider launchPadProvider, LaunchPadItem item)
        {
            this.UnderlyingObject = item;

            // populate the folder image
            if (!string.IsNullOrEmpty(this.item.Details))
            {
                // The icon is only looked up when a folder path is present; otherwise FolderImage
                // stays null.
                this.FolderImage = AssociatedIconHelper.GetAssociatedFileImage(this.item.Details, false);
            }

            // An empty property name subscribes to all of the item's properties through the weak
            // event manager.
            if (item != null)
            {
                // Register for changes
                PropertyChangedEventManager.AddListener(item, this, string.Empty);
            }

            // Configure drag drop
            this.ContentProviderDragSource = new GenericDragSource<LaunchPadItemViewModelFolder>();
            this.ContentProviderDropTarget = new LaunchPadItemDropTarget(launchPadProvider, item);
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
        /// Gets the item image
        /// </summary>
        public BitmapSource FolderImage
        {
            get
            {
                return this.folderImage;
            }

            private set
            {
                if (this.folderImage != value)
                {
                    this.folderImage = value;
                    this.RaisePropertyChanged("FolderImage");
                }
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
                    // Values that are not a LaunchPadItem are stored as null.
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
            // Only the current item's property changes are handled; others are logged and reported
            // as unhandled.
            if (managerType == typeof(PropertyChangedEventManager) && sender == this.Item)
            {
                this.HandleItemPropertyChanged(sender, (PropertyChangedEventArgs)e);
                return true;
            }

            this.logger.ErrorFormat("Leaving LaunchPadItemViewModelFolder.ReceiveWeakEvent ({0},{1})", managerType.Name, sender.GetType().Name);
            return false;
        }

        // Handles item changed events
        private void HandleItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Both a full refresh and a Details change re-resolve the folder icon.
            if (string.IsNullOrEmpty(e.PropertyName))
            {
                // update everything
                this.FolderImage = AssociatedIconHelper.GetAssociatedFileImage(this.item.Details, false);
            }
            else if (e.PropertyName == "Details")
            {
                // update if the folder changes
                this.FolderImage = AssociatedIconHelper.GetAssociatedFileImage(this.item.Details, false);
            }
        }
    }
}
