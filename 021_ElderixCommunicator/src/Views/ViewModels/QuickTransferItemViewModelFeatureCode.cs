/*
 * Wraps one QuickTransferItem for display and for drag and drop. The constructor stores the item,
 * listens weakly to all of its property changes, and creates a drag source for this view model and
 * a drop target bound to the item and the quick-transfer provider. ReceiveWeakEvent routes
 * property-change notifications from the wrapped item to HandleItemPropertyChanged and logs any
 * other event as an error.
 */
using System;
using System.ComponentModel;
using System.Windows;
using Common.Logging;
using GalaSoft.MvvmLight;
using Elderix.Communicator.Collections;
using Elderix.Communicator.DataProviders;
using Elderix.Communicator.Models;
using Elderix.Windows.Behaviors;

namespace Elderix.Communicator.Views.ViewModels
{
    public class QuickTransferItemViewModelFeatureCode : ViewModelBase, IQuickTransferItemViewModel, IQuickTransferMemberViewModel, ILinkedItem, IWeakEventListener
    {
        private readonly ILog logger = LogManager.GetLogger<QuickTransferItemViewModelFeatureCode>();

        private QuickTransferItem item;

        public QuickTransferItemViewModelFeatureCode(IQuickTransferProvider quickTransferProvider, QuickTransferItem item)
        {
            UnderlyingObject = item;

            // this.item was just set by the UnderlyingObject setter, so that assignment must stay
            // first; a null item skips the listener.
            if(this.item != null)
            {
                // Weak listener, so the item does not keep this view model alive; string.Empty
                // subscribes to changes of every property.
                PropertyChangedEventManager.AddListener(item, this, string.Empty);
            }

            // Drags carry this view model; drops are handled against the wrapped item through the
            // provider.
            ContentProviderDragSource = new GenericDragSource<QuickTransferItemViewModelFeatureCode>();
            ContentProviderDropTarget = new QuickTransferItemDropTarget(quickTransferProvider, item);
        }

        public IDragSource ContentProviderDragSource
        {
            get;
            private set;
        }

        public IDropTarget ContentProviderDropTarget
        {
            get;
            private set;
        }

        public QuickTransferItem Item
        {
            get { return item; }
        }

        public object UnderlyingObject
        {
            get
            {
                return Item;
            }
            private set
            {
                if(item != value)
                {
                    // A value that is not a QuickTransferItem becomes null here, so Item and
                    // UnderlyingObject both read null afterwards.
                    item = value as QuickTransferItem;
                    RaisePropertyChanged("Item");
                    RaisePropertyChanged("UnderlyingObject");
                }
            }
        }

        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            // Returning true tells the weak event manager the event was handled; only property
            // changes from the current Item qualify.
            if(managerType == typeof(PropertyChangedEventManager))
            {
                if(sender == Item)
                {
                    HandleItemPropertyChanged(sender, e as PropertyChangedEventArgs);
                    return true;
                }
            }

            // Reached for other manager types or for senders other than the current Item, for
            // example after Item has been replaced.
            logger.ErrorFormat("Leaving QuickTransferItemViewModelFeatureCode.ReceiveWeakEvent ({0},{1})", managerType.Name, sender.GetType().Name);
            return false;
        }

        private void HandleItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }
    }
}
