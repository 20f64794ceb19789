/*
 * Presents one stored quick-transfer entry as a list item. The name comes from the linked contact
 * when there is one and otherwise from the entry's Name, the phone number comes from Details, and
 * a small icon comes from the transfer type. It listens weakly to the entry's PropertyChanged
 * events and turns each one into the matching property changes here. The item can be dragged, and
 * a device call dropped on it is forwarded through the messenger as a transfer request. A command
 * changes the transfer type, subject to voice mail and switch-type rules, and asks for the entries
 * to be saved.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Common.Logging;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using Elderix.Communicator.DataProviders;
using Elderix.Communicator.ExtensionMethods;
using Elderix.Communicator.Messaging;
using Elderix.Communicator.Models;
using Elderix.Windows.Behaviors;

namespace Elderix.Communicator.Views.ViewModels
{
    public class QuickTransferItemViewModelContact : ContactViewModelBase, IQuickTransferItemViewModel
    {
        #region Fields

        private readonly IAccountProvider accountProvider;
        /// <summary>
        /// Used only to log weak events that neither this class nor its base consumes.
        /// </summary>
        private readonly ILog logger = LogManager.GetLogger<QuickTransferItemViewModelContact>();
        private QuickTransferItem item;
        private ICommand setTransferActionCommand;

        #endregion

        #region Constructors

        /// <summary>
        /// item is dereferenced for the base constructor, so it must not be null.
        /// </summary>
        public QuickTransferItemViewModelContact(IAccountProvider accountProvider, IQuickTransferProvider quickTransferProvider, QuickTransferItem item)
            : base(item.Contact)
        {
            this.accountProvider = accountProvider;
            // this.item is still null here, so the setter only stores the entry and raises its
            // notifications; the listener is added just after.
            this.UnderlyingObject = item;

            if (item != null)
            {
                PropertyChangedEventManager.AddListener(item, this, string.Empty);
            }

            this.ContentProviderDragSource = new GenericDragSource<QuickTransferItemViewModelContact>();
            this.ContentProviderDropTarget = new QuickTransferItemDropTarget(quickTransferProvider, item);

            // When the drop target is a MultiDropTarget, a device-call target is added to it.
            // Calls dropped on the entry are then handled by GetDeviceCallDropEffects and
            // DropDeviceCall.
            if (this.ContentProviderDropTarget is MultiDropTarget)
            {
                ((MultiDropTarget)this.ContentProviderDropTarget).AddDropTarget(new DropTarget<IDeviceCall>(this.GetDeviceCallDropEffects, this.DropDeviceCall));
            }

            if (this.item.Contact != null)
            {
                this.RelinkContact(this.item.Contact);
            }
        }

        #endregion
        
        #region Attributes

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

        // IQuickTransferMemberViewModel

        public override string DisplayName
        {
            get
            {
                // The base class's display name is used once a contact is linked. For example, an
                // entry named "Reception" with no contact shows "Reception".
                if (this.Contact != null)
                {
                    return base.DisplayName;
                }

                return this.item.Name; 
            }
        }

        public string PhoneNumber
        {
            get
            {
                return this.item.Details; 
            }
        }

        // IQuickTransferItemViewModel

        public QuickTransferItem Item
        {
            get 
            {
                return this.item;                
            }
        }

        public object UnderlyingObject
        {
            get
            {
                return this.Item; 
            }
            private set
            {
                if (this.item == value)
                {
                    return;
                }

                if (this.item != null)
                {
                    PropertyChangedEventManager.RemoveListener(this.item, this, string.Empty);
                }

                if (this.item != null)
                {
                    PropertyChangedEventManager.AddListener(this.item, this, string.Empty);
                }

                // A value that is not a QuickTransferItem is stored as null.
                this.item = value as QuickTransferItem;

                this.RaisePropertyChanged("Item");
                this.RaisePropertyChanged("DisplayName");
                this.RaisePropertyChanged("UnderlyingObject");
            }
        }

        // IQuickTransferMemberViewModel

        public ImageSource TransferImage
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("AttCns_");
                // The icon name is built from the transfer type; for example, BlindTransfer gives
                // "AttCns_BlindTransfer_mini.png". Any other type has no icon and returns null.
                switch (this.item.TransferType)
                {
                    case ButtonItems.BlindTransfer:
                    case ButtonItems.ConsultTransfer:
                    case ButtonItems.VoiceMessageDeposit:
                    case ButtonItems.VoiceMessageRetrieve:
                        {
                            sb.Append(this.item.TransferType);
                            break;
                        }
                    default:
                        {
                            // none
                            return null;
                        }
                }

                sb.Append("_mini.png");
                return ResourceDictionaryManager.GetImage(sb.ToString());
            }
        }

        public ICommand SetTransferActionCommand
        {
            get
            {
                if (this.setTransferActionCommand == null)
                {
                    // Created once on first read; the command parameter is the transfer type's
                    // name as text.
                    this.setTransferActionCommand = new RelayCommand<string>(this.SetTransferAction, this.CanSetTransferAction);
                }
                return this.setTransferActionCommand;
            }
        }

        public override bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            // PropertyChanged events from the current entry are consumed here. Any other event
            // goes to the base, and if the base does not consume it either, it is logged as an
            // error and reported as unconsumed.
            if (managerType == typeof(PropertyChangedEventManager) && sender == this.Item)
            {
                this.HandleItemPropertyChanged(sender, (PropertyChangedEventArgs)e);
                return true;
            }

            bool eventConsumed = base.ReceiveWeakEvent(managerType, sender, e);
            
            if (!eventConsumed)
            {
                this.logger.ErrorFormat("Leaving QuickTransferItemViewModelContact.ReceiveWeakEvent ({0},{1})", managerType.Name, sender.GetType().Name);
            }

            return eventConsumed;
        }

        #endregion

        #region Implementation

        private void SetTransferAction(string transferType)
        {
            // Checked again because Execute can be invoked without a prior CanExecute.
            if (!this.CanSetTransferAction(transferType))
            {
                return;
            }

            ButtonItems buttonItem;
            if (Enum.TryParse(transferType, out buttonItem))
            {
                // After the entry's type changes, the icon is refreshed and a
                // SaveQuickTransferItemsMessage asks for the entries to be stored.
                this.Item.TransferType = buttonItem;
                this.RaisePropertyChanged("TransferImage");
                Messenger.Default.ThreadSafeSend(new SaveQuickTransferItemsMessage());
            }
        }

        private bool CanSetTransferAction(string transferType)
        {
            ButtonItems buttonItem;
            // Text that does not parse as ButtonItems disables the command.
            if (!Enum.TryParse(transferType, out buttonItem))
            {
                return false;
            }

            // Same rules as the details dialog's transfer-type check. A deposit needs a linked
            // contact with both a voice mail number and a box, retrieval needs an Elderix switch,
            // and every other type is allowed.
            if (buttonItem == ButtonItems.VoiceMessageDeposit)
            {
                return this.Item.Contact != null && !string.IsNullOrEmpty(this.item.Contact.VoiceMailNumber) && !string.IsNullOrEmpty(this.item.Contact.VoiceMailBox);
            }

            if (buttonItem == ButtonItems.VoiceMessageRetrieve)
            {
                return this.accountProvider.AccountInfo.SwitchType == Views.SwitchType.Elderix;
            }

            return true;
        }

        private void DropDeviceCall(IDeviceCall contentProvider, DragEventArgs e)
        {
            // The call is forwarded only when none of its parties is this entry's contact. An
            // entry without a contact always forwards, using its Details as the number and its own
            // transfer type.
            IDeviceCallParty party = contentProvider.Parties.FirstOrDefault(p => p.Contact != null && this.Item.Contact != null && p.Contact == this.Item.Contact);
            if (party == null)
            {
                Messenger.Default.ThreadSafeSend(new DefaultTransferCallToContactMessage(contentProvider, this.Item.Details, this.Item.Contact, this.item.TransferType));
            }
        }

        private DragDropEffects GetDeviceCallDropEffects(IDeviceCall contentProvider)
        {
            IDeviceCallParty matchingParty = contentProvider.Parties.FirstOrDefault(p => p.Contact != null && this.Item.Contact != null && p.Contact == this.Item.Contact);

            // Move is offered unless the call already involves this entry's contact. For example,
            // dropping a call with that contact on its own entry shows no drop effect.
            if (matchingParty == null)
            {
                return DragDropEffects.Move;
            }

            return DragDropEffects.None;
        }

        private void HandleItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // An empty name means the whole entry may have changed, so the contact is relinked and
            // all three derived properties are refreshed. The other branches refresh only what
            // depends on the named property.
            if (string.IsNullOrEmpty(e.PropertyName))
            {
                this.RelinkContact(this.item.Contact);
                this.RaisePropertyChanged("DisplayName");
                this.RaisePropertyChanged("PhoneNumber");
                this.RaisePropertyChanged("TransferImage");
            }
            else if (e.PropertyName == "Contact")
            {
                this.RelinkContact(this.item.Contact);
            }
            else if (e.PropertyName == "Name")
            {
                this.RaisePropertyChanged("DisplayName");
            }
            else if (e.PropertyName == "Details")
            {
                this.RaisePropertyChanged("PhoneNumber");
            }
            else if (e.PropertyName == "TransferType")
            {
                this.RaisePropertyChanged("TransferImage");
            }
        }

        #endregion
    }
}
