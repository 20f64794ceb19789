/*
 * Keeps an editable copy of a call log entry's notes. OK and Cancel only close the window with
 * true or false, and nothing is written back here.
 */
namespace Elderix.Communicator.Views.ViewModels
{
    using System.Windows.Input;

    using GalaSoft.MvvmLight.Command;

    /// <summary>
    /// Edits the notes of a call log entry; the caller reads EditedNotes when the dialog returns
    /// true.
    /// </summary>
    public class EditCallLogNotesWindowViewModel : WindowViewModel
    {
        private string editedNotes;
        private ICommand okCommand;
        private ICommand cancelCommand;

        public EditCallLogNotesWindowViewModel(string notes)
        {
            this.editedNotes = notes;
        }

        public string EditedNotes
        {
            get
            {
                return this.editedNotes;
            }

            set
            {
                // Assigning the same text again raises no change notification.
                if (this.editedNotes != value)
                {
                    this.editedNotes = value;
                    this.RaisePropertyChanged("EditedNotes");
                }
            }
        }

        public ICommand OkCommand
        {
            // Has no CanExecute check, so empty or blank notes can still be confirmed.
            get { return this.okCommand ?? (this.okCommand = new RelayCommand(() => this.RaiseCloseRequest(true))); }
        }

        public ICommand CancelCommand
        {
            get { return this.cancelCommand ?? (this.cancelCommand = new RelayCommand(() => this.RaiseCloseRequest(false))); }
        }
    }
}
