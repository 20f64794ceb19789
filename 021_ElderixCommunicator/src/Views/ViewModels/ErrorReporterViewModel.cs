/*
 * Exposes an ErrorInfo for display and editing. The exception's message and full text are read
 * from it, and the user's short and long descriptions are written straight into it. Send runs the
 * supplied callback on a background task. Whatever the outcome, it then returns to the UI thread
 * to hide the wait cursor and close with true. isSending disables both commands in the meantime.
 */
namespace Elderix.Communicator.Views.ViewModels
{
    using System;
    using System.Threading.Tasks;
    using System.Windows.Input;

    using GalaSoft.MvvmLight.Command;
    using GalaSoft.MvvmLight.Threading;

    using SyriFen.ErrorReporting;

    /// <summary>
    /// The error report window: shows the error, takes the user's description and sends the
    /// report through SendErrorReportCallback, or closes without sending.
    /// </summary>
    public class ErrorReporterViewModel : WindowViewModel
    {
        private readonly ErrorInfo errorInfo;
        private bool isSending;
        private ICommand sendCommand;
        private ICommand dontSendCommand;

        public ErrorReporterViewModel(ErrorInfo errorInfo)
        {
            this.errorInfo = errorInfo;
        }

        /// <summary>
        /// Gets or sets the action that uploads the report.
        /// </summary>
        public Action SendErrorReportCallback { get; set; }

        public string ErrorMessage
        {
            // Empty rather than null when the ErrorInfo has no exception. ErrorDetails below uses
            // the full ToString text, which includes the stack trace.
            get { return this.errorInfo.Exception != null ? this.errorInfo.Exception.Message : string.Empty; }
        }

        public string ErrorDetails
        {
            get { return this.errorInfo.Exception != null ? this.errorInfo.Exception.ToString() : string.Empty; }
        }

        public string UserBriefDescription
        {
            get
            {
                return this.errorInfo.UserBriefDescription;
            }

            set
            {
                // Written into the shared ErrorInfo itself, so anything holding that same object
                // sees the text as it was typed.
                this.errorInfo.UserBriefDescription = value;
                this.RaisePropertyChanged("UserBriefDescription");
            }
        }

        public string UserDescription
        {
            get
            {
                return this.errorInfo.UserDescription;
            }

            set
            {
                this.errorInfo.UserDescription = value;
                this.RaisePropertyChanged("UserDescription");
            }
        }

        public ICommand SendCommand
        {
            get { return this.sendCommand ?? (this.sendCommand = new RelayCommand(this.Send, () => !this.isSending)); }
        }

        public ICommand DontSendCommand
        {
            get { return this.dontSendCommand ?? (this.dontSendCommand = new RelayCommand(() => this.RaiseCloseRequest(false), () => !this.isSending)); }
        }

        /// <summary>
        /// Sends the report off the UI thread, with the wait cursor shown, then closes.
        /// </summary>
        private void Send()
        {
            // Set first, so Send and Don't send cannot run again while the upload is in progress.
            this.isSending = true;
            this.RaiseShowWaitCursorRequest();
            // Copied to a local, so the task uses the callback that was set at click time. A null
            // callback just leads to the window closing.
            var callback = this.SendErrorReportCallback;
            Task.Factory.StartNew(() =>
                {
                    if (callback != null)
                    {
                        callback();
                    }
                }).ContinueWith(t => DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        // The continuation runs whether the task completed or threw, so after a
                        // send the window closes with true in either case.
                        this.isSending = false;
                        this.RaiseHideWaitCursorRequest();
                        this.RaiseCloseRequest(true);
                    }));
        }
    }
}
