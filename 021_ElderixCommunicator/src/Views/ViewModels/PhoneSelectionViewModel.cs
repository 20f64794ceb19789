/*
 * Backs a dialog for choosing one phone from a list. The constructor copies the given phones into
 * an observable collection and preselects defaultPhone. Okay closes the window with true and is
 * enabled only while a phone is selected; Cancel closes it with false.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

using System.Windows.Input;

using GalaSoft.MvvmLight.Command;

using Elderix.Communicator.Models;

namespace Elderix.Communicator.Views.ViewModels
{
    public class PhoneSelectionViewModel : WindowViewModel
    {
        private ICommand okayCommand;
        private ICommand cancelCommand;
        private ObservableCollection<IPhone> phones;
        private IPhone selectedPhone;

        public PhoneSelectionViewModel(IEnumerable<IPhone> phones, IPhone defaultPhone)
        {
            // Copied into a new collection, so later changes to the caller's sequence do not
            // appear in the list.
            Phones = new ObservableCollection<IPhone>(phones);
            // A null defaultPhone leaves Okay disabled until the user picks a phone.
            SelectedPhone = defaultPhone;
        }

        public ObservableCollection<IPhone> Phones
        {
            get { return phones; }
            private set
            {
                phones = value;
                RaisePropertyChanged("Phones");
            }
        }

        public IPhone SelectedPhone
        {
            get { return selectedPhone; }
            set
            {
                if(selectedPhone != value)
                {
                    selectedPhone = value;
                    RaisePropertyChanged("SelectedPhone");
                }
            }
        }

        /// <summary>
        /// The command to execute on Cancel - close the window
        /// </summary>
        public ICommand CancelCommand
        {
            get
            {
				return cancelCommand ?? (cancelCommand = new RelayCommand(() => Cancel()));					
            }
        }

        /// <summary>
        /// The command to execute on the Okay button. Close the window
        /// </summary>
        public ICommand OkayCommand
        {
            get
            {
				// The CanExecute lambda is re-evaluated on each command requery, so selecting a
				// phone enables the button.
				return okayCommand ?? (okayCommand = new RelayCommand(() => Okay(), () => SelectedPhone != null));					
            }
        }

        private void Okay()
        {
            RaiseCloseRequest(true);
        }

        private void Cancel()
        {
            RaiseCloseRequest(false);
        }
    }
}
