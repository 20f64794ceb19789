/*
 * Backs the forgotten-password dialog. The user name is prefilled from the application settings,
 * and the reset command, enabled only for a non-blank name, sends it to the password web service.
 * Success closes the window with true and cancel closes it with false. Any failure leaves the
 * window open with a localized error message.
 */
namespace Elderix.Communicator.Views.ViewModels
{
    using System;
    using System.ServiceModel;
    using System.Windows.Input;

    using Common.Logging;
    using GalaSoft.MvvmLight.Command;

    using Elderix.Communicator.Settings;
    using Elderix.Communicator.WebServices.PasswordService;
    using SyriFen.Library;

    /// <summary>
    /// The forgotten password window: asks the server's password service to reset the password
    /// of the entered user; the server mails the new one.
    /// </summary>
    public class ResetPasswordViewModel : WindowViewModel
    {
        private readonly ILog logger = LogManager.GetLogger<ResetPasswordViewModel>();
        private string userName;
        private string errorMessage;
        private ICommand resetCommand;
        private ICommand cancelCommand;

        public ResetPasswordViewModel(IApplicationSettings applicationSettings)
        {
            this.userName = applicationSettings.UserName;
        }

        public string UserName
        {
            get { return this.userName; }
            set { this.Set(() => this.UserName, ref this.userName, value); }
        }

        public string ErrorMessage
        {
            get { return this.errorMessage; }
            private set { this.Set(() => this.ErrorMessage, ref this.errorMessage, value); }
        }

        public ICommand ResetCommand
        {
            get { return this.resetCommand ?? (this.resetCommand = new RelayCommand(this.Reset, () => !string.IsNullOrWhiteSpace(this.UserName))); }
        }

        public ICommand CancelCommand
        {
            get { return this.cancelCommand ?? (this.cancelCommand = new RelayCommand(() => this.RaiseCloseRequest(false))); }
        }

        private void Reset()
        {
            this.RaiseShowWaitCursorRequest();
            // The channel factory is built from the endpoint configuration of this name. The
            // finally block aborts it on every path and also hides the wait cursor shown above.
            var factory = new ChannelFactory<PasswordService>("PasswordService.PasswordService");
            try
            {
                // The name is trimmed before it is sent. The error is cleared and the close
                // request raised only when the call returns without an exception.
                factory.CreateChannel().ResetPassword(new ResetPasswordRequest { userName = this.UserName.Trim() });
                this.ErrorMessage = null;
                this.RaiseCloseRequest(true);
            }
            catch (FaultException<ErrorValue> ex)
            {
                // A fault returned by the service and any other exception are logged with
                // different texts, but both show the same message.
                this.logger.Error("The server refused to reset the password.", ex);
                this.ErrorMessage = LocalizationHelper.FindString("ResetPasswordFailed");
            }
            catch (Exception ex)
            {
                this.logger.Error("Resetting the password failed.", ex);
                this.ErrorMessage = LocalizationHelper.FindString("ResetPasswordFailed");
            }
            finally
            {
                factory.Abort();
                this.RaiseHideWaitCursorRequest();
            }
        }
    }
}
