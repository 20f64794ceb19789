/*
 * Lets the user choose a status and inline text for one contact through the web services service.
 * Assigning Contact fetches that contact's available statuses and current status, replaces
 * Statuses, and preselects the matching entry and its inline text. Set writes the chosen status id
 * and then the inline text back for the same contact UUID, and requests a close with true. Set
 * reads Contact and ContactStatus, so both need to be assigned first. Any exception in loading is
 * only logged, while one in Set is logged and reported through the message box helper.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Common.Logging;
using GalaSoft.MvvmLight.Command;
using Elderix.Communicator.Models;
using Elderix.Communicator.Views;
using Elderix.Communicator.WebServices;

namespace Elderix.Communicator.Views.ViewModels
{
    public class SetUserStatusViewModel : WindowViewModel
    {
        private readonly ILog logger = LogManager.GetLogger<SetUserStatusViewModel>();
        private ContactViewModel contact;
        private Status contactStatus;
        private string customText;
        private IMessageBoxHelper messageBoxHelper;
        private ObservableCollection<Status> statuses;
        private IWebServicesService webServicesService;

        private ICommand cancelCommand;
        private ICommand setCommand;

        public SetUserStatusViewModel(
            IMessageBoxHelper messageBoxHelper,
            IWebServicesService webServicesService)
        {
            this.messageBoxHelper = messageBoxHelper;
            this.webServicesService = webServicesService;
        }

        public ContactViewModel Contact
        {
            get
            {
                return contact;
            }
            set
            {
                // Reference comparison, so assigning the same ContactViewModel again makes no
                // service calls and raises nothing.
                if (contact != value)
                {
                    contact = value;

                    try
                    {
                        // Statuses is replaced before the current status is matched, because the
                        // lookup below searches this new list.
                        Statuses = new ObservableCollection<Status>(webServicesService.GetStatuses(contact.Contact.UUID));
                        UserStatus currentStatus = webServicesService.GetCurrentStatus(contact.Contact.UUID);

                        if (currentStatus != null)
                        {
                            // The current status comes from a separate call, so it is matched to
                            // an entry of Statuses by Id rather than by reference. If no entry has
                            // that Id, ContactStatus and CustomText keep the values left by any
                            // earlier contact.
                            var s = Statuses.FirstOrDefault(st => st.Id == currentStatus.Id);
                            if (s != null)
                            {
                                ContactStatus = s;
                                CustomText = currentStatus.InlineText;
                            }
                        }

                        // The contact field is already updated by this point, so when a service
                        // call throws, the new contact is kept but these two notifications are
                        // skipped and the error is only logged.
                        RaisePropertyChanged("Contact");
                        // ContactDisplayName has no backing field and is derived from Contact, so
                        // its change is raised here by hand.
                        RaisePropertyChanged("ContactDisplayName");
                    }
                    catch (Exception ex)
                    {
                        logger.Error("Error retrieving statuses.", ex);
                    }
                }                
            }
        }

        public string ContactDisplayName
        {
            get
            {
                // Returns an empty string rather than null until a contact has been assigned.
                if (Contact != null)
                {
                    return Contact.DisplayName;
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        public Status ContactStatus
        {
            get
            {
                return contactStatus;
            }
            set
            {
                if (contactStatus != value)
                {
                    contactStatus = value;
                    RaisePropertyChanged("ContactStatus");
                }
            }
        }

        public string CustomText
        {
            get
            {
                return customText;
            }
            set
            {
                if (customText != value)
                {
                    customText = value;
                    RaisePropertyChanged("CustomText");
                }
            }
        }

        public ObservableCollection<Status> Statuses
        {
            get
            {
                return statuses;
            }
            // Private setter, so the list is replaced only by the Contact setter.
            private set
            {
                if (statuses != value)
                {
                    statuses = value;
                    RaisePropertyChanged("Statuses");
                }
            }
        }

        public ICommand CancelCommand
        {
            get
            {
                if (cancelCommand == null)
                {
                    cancelCommand = new RelayCommand(Cancel);
                }

                return cancelCommand;
            }
        }

        public ICommand SetCommand
        {
            get
            {
                if (setCommand == null)
                {
                    setCommand = new RelayCommand(Set);
                }

                return setCommand;
            }
        }

        private void Cancel()
        {
            RaiseCloseRequest(false);
        }

        private void Set()
        {
            try
            {
                // The status id is sent before the inline text. If the second call throws, the
                // first change has already been applied, and the dialog stays open with the
                // failure message shown.
                webServicesService.SetCurrentStatusID(ContactStatus.Id, Contact.Contact.UUID);                
                webServicesService.SetInlineText(CustomText, Contact.Contact.UUID);

                RaiseCloseRequest(true);
            }
            catch (Exception ex)
            {
                // Contact may be null here, so the UUID is logged as null in that case. The cast
                // to object gives both branches of the conditional a common type.
                logger.ErrorFormat("Failed to set status for {0}.", ex, Contact != null ? (object)Contact.Contact.UUID : null);

                // No close request is raised on failure, so the user can retry Set or cancel.
                messageBoxHelper.ShowMessage("GeneralFailureCaption", "GeneralFailureDetail");
            }
        }
    }
}
