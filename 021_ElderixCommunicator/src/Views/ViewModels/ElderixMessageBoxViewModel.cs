/*
 * Holds the texts and options of one message box and turns a button press into a result. Each
 * button command records its number in DialogResult and then asks for the window to close with
 * true. Buttons 2 and 3 appear only when they have text, button 2 can be disabled through
 * IsButton2Enabled, and a command toggles the error details. Caption, the detail texts and the
 * button texts are plain properties with no change notification, so they take effect only if they
 * are set before the view reads them.
 */
namespace Elderix.Communicator.Views.ViewModels
{
    using System.Windows;
    using System.Windows.Input;

    using GalaSoft.MvvmLight.Command;

    using SyriFen.Library;

    /// <summary>
    /// The application's message box: a caption, a message, optional error details and up to three
    /// buttons. DialogResult is the 1-based index of the pressed button (0 when closed otherwise).
    /// Without any button text a single OK button is shown.
    /// </summary>
    public class ElderixMessageBoxViewModel : WindowViewModel
    {
        private string button1Text;
        private bool doNotShowAgain;
        private bool isButton2Enabled = true;
        private bool showErrorDetails;
        private ICommand button1Command;
        private ICommand button2Command;
        private ICommand button3Command;
        private ICommand toggleErrorDetailsCommand;

        public ElderixMessageBoxViewModel()
        {
            // Both constructors run this, so left alignment is the default unless it is changed
            // after construction.
            this.TextAlignment = TextAlignment.Left;
        }

        public ElderixMessageBoxViewModel(string caption, string errorDetails, string infoDetail)
            : this()
        {
            this.Caption = caption;
            this.ErrorDetails = errorDetails;
            this.InfoDetail = infoDetail;
        }

        public string Caption { get; set; }

        public string InfoDetail { get; set; }

        public string ErrorDetails { get; set; }

        public bool HasErrorDetails
        {
            // True for any non-empty text, including whitespace.
            get { return !string.IsNullOrEmpty(this.ErrorDetails); }
        }

        public string Button1Text
        {
            // The OK fallback applies only when all three texts are empty. For example, with
            // Button2Text "No" and no Button1Text, this returns null rather than OK.
            get { return string.IsNullOrEmpty(this.button1Text) && string.IsNullOrEmpty(this.Button2Text) && string.IsNullOrEmpty(this.Button3Text) ? LocalizationHelper.FindString("MessageBoxButtonTextOk") : this.button1Text; }
            set { this.button1Text = value; }
        }

        public string Button2Text { get; set; }

        public string Button3Text { get; set; }

        public bool ShowButton2
        {
            get { return !string.IsNullOrEmpty(this.Button2Text); }
        }

        public bool ShowButton3
        {
            get { return !string.IsNullOrEmpty(this.Button3Text); }
        }

        public bool IsButton2Enabled
        {
            get
            {
                return this.isButton2Enabled;
            }

            set
            {
                this.isButton2Enabled = value;
                // Notifies the view; Button2Command's CanExecute reads this value.
                this.RaisePropertyChanged("IsButton2Enabled");
            }
        }

        public bool ShowDoNotShowAgain { get; set; }

        public bool DoNotShowAgain
        {
            get
            {
                return this.doNotShowAgain;
            }

            set
            {
                this.doNotShowAgain = value;
                this.RaisePropertyChanged("DoNotShowAgain");
            }
        }

        public bool ShowErrorDetails
        {
            get
            {
                return this.showErrorDetails;
            }

            set
            {
                this.showErrorDetails = value;
                this.RaisePropertyChanged("ShowErrorDetails");
            }
        }

        public Window ParentWindow { get; set; }

        public TextAlignment TextAlignment { get; set; }

        public double WindowWidth { get; set; }

        public bool ShowOnTop { get; set; }

        /// <summary>
        /// Gets the 1-based index of the button that closed the box; 0 when none did.
        /// </summary>
        public int DialogResult { get; private set; }

        public ICommand Button1Command
        {
            get { return this.button1Command ?? (this.button1Command = new RelayCommand(() => this.Close(1))); }
        }

        public ICommand Button2Command
        {
            // Button 2 follows IsButton2Enabled; buttons 1 and 3 have no CanExecute check.
            get { return this.button2Command ?? (this.button2Command = new RelayCommand(() => this.Close(2), () => this.IsButton2Enabled)); }
        }

        public ICommand Button3Command
        {
            get { return this.button3Command ?? (this.button3Command = new RelayCommand(() => this.Close(3))); }
        }

        public ICommand ToggleErrorDetailsCommand
        {
            get { return this.toggleErrorDetailsCommand ?? (this.toggleErrorDetailsCommand = new RelayCommand(() => this.ShowErrorDetails = !this.ShowErrorDetails)); }
        }

        private void Close(int button)
        {
            // DialogResult is set before the close request, so whoever handles the close can
            // already read which button was pressed. Every button closes with true, so the number
            // is the only thing that tells them apart.
            this.DialogResult = button;
            this.RaiseCloseRequest(true);
        }
    }
}
