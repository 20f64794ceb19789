namespace Elderix.Communicator.Views.ViewModels
{
    using System;
    using System.ComponentModel;
    using System.Windows.Input;

    using GalaSoft.MvvmLight.Command;

    using Elderix.Communicator.DataProviders;
    using Elderix.Communicator.Models;
    using Elderix.Communicator.Services;
    using Elderix.Communicator.Settings;
    using Elderix.Communicator.WebServices;

    using WebServices.UCSWebService;

    /// <summary>
    /// A <see cref="BaseViewModel"/> which represents a Change Password Dialog.
    /// </summary>
    public class ChangePasswordViewModel : ChangePasswordViewModelBase, IDataErrorInfo
    {
        /// <summary>
        /// The <see cref="IAccountProvider"/> object.
        /// </summary>
        private readonly IAccountProvider accountProvider;

        /// <summary>
        /// The instance of <see cref="Common.Logging.ILog"/> to use for logging.
        /// </summary>
        private readonly Common.Logging.ILog logger = Common.Logging.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The main menu actions.
        /// </summary>
        private readonly IMainMenuActions mainMenuActions;

        /// <summary>
        /// The old password value.
        /// </summary>
        private readonly string oldPassword = string.Empty;

        /// <summary>
        /// A value indicating whether the new password has entered valid values.
        /// </summary>
        private bool isInputValid;

        /// <summary>
        /// A value indicating whether the old yield password has entered valid values.
        /// </summary>
        private bool currentPasswordValidation;

        /// <summary>
        /// A value indicating whether the new yield password has entered valid values.
        /// </summary>
        private bool newPasswordValidation;

        /// <summary>
        /// A value indicating whether the confirm yield password has entered valid values.
        /// </summary>
        private bool confirmPasswordValidation;

        /// <summary>
        /// The new password.
        /// </summary>
        private string newPassword;

        /// <summary>
        /// The confirmed password.
        /// </summary>
        private string confirmPassword;

        /// <summary>
        /// Indicates if the user is allowed to change the password.
        /// </summary>
        private bool isChangeAllowed = true;

        /// <summary>
        /// Localized strength label shown beside the new password. It is refreshed on every change
        /// of NewPassword and left empty when the checker returns a level that has no mapped text.
        /// </summary>
        private string strengthpw;       
       
        /// <summary>
        /// The error message for a failed password change.
        /// </summary>
        private string error;

        /// <summary>
        /// A value indicating whether to expand the password restrictions expander.
        /// </summary>
        private bool restrictionsExpanded;

        /// <summary>
        /// The web services service.
        /// </summary>
        private IWebServicesService webServicesService;

        /// <summary>
        /// The password strength details.
        /// </summary>
        private PasswordStrengthDescriptor passwordStrengthDetails;

        /// <summary>
        /// The instance of encryptionService to use.
        /// </summary>
        private IEncryptionService encryptionService;

        /// <summary>
        /// Created on first access and cached, so every binding gets the same command instance.
        /// </summary>
        private ICommand terminateApplicationCommand;

        /// <summary>
        /// The help file name
        /// </summary>
        private string helpFile = "Reset_Your_Password.htm";

        /// <summary>
        /// Initializes a new instance of the <see cref="ChangePasswordViewModel"/> class.
        /// </summary>
        /// <param name="oldPassword">
        /// The old password.
        /// </param>
        /// <param name="webServicesService">
        /// The web services service.
        /// </param>
        /// <param name="encryptionService">
        /// The EncryptionService object
        /// </param>
        /// <param name="accountProvider">
        /// The account Provider.
        /// </param>
        /// <param name="mainMenuActions">
        /// The main Menu Actions.
        /// </param>
        public ChangePasswordViewModel(
            string oldPassword,
            IWebServicesService webServicesService,
            IEncryptionService encryptionService,
            IAccountProvider accountProvider,
            IMainMenuActions mainMenuActions)
        {
            // Used only during validation: the typed current password must equal this value
            // exactly, using ordinal, case-sensitive string equality.
            this.oldPassword = oldPassword;
            this.webServicesService = webServicesService;
            this.encryptionService = encryptionService;
            this.accountProvider = accountProvider;
            this.mainMenuActions = mainMenuActions;

            // 443450, ChangePasswordViewModel should handle all exception gracefully
            try
            {
                // The rules are read from the server once, when the dialog is built, so server
                // changes made while the dialog is open are not picked up.
                this.passwordStrengthDetails = this.webServicesService.GetPasswordStrengthDetails();
            }
            catch (Exception e)
            {
                // A failure must not stop the dialog from opening. The error is logged and a
                // default descriptor with the restriction flag off is used, so the length rules
                // then come from that descriptor's defaults.
                this.logger.Error("ChangePasswordDialog: Failed to retrieve password strength details.", e);
                this.passwordStrengthDetails = new PasswordStrengthDescriptor();

                // restriction is turned off
                this.passwordStrengthDetails.Restriction = false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance can okay.
        /// </summary>
        public override bool CanOkay
        {
            get
            {
                // Becomes false for the rest of this instance once the server answers NotAllowed,
                // because nothing resets isChangeAllowed afterwards.
                return base.CanOkay && this.isChangeAllowed;
            }
        }

        /// <summary>
        /// Gets the help file name
        /// </summary>
        public override string HelpFile
        {
            get
            {
                return this.helpFile;
            }
        }

        /// <summary>
        /// Gets or sets the strength.
        /// </summary>
        public string Strength
        {
            get
            {
                return this.strengthpw;
            }

            set
            {
                if (this.strengthpw == value)
                {
                    return;
                }

                this.strengthpw = value;
                this.RaisePropertyChanged("Strength");
            }
        }

        /// <summary>
        /// Gets or sets the error message for a failed password change.
        /// </summary>
        public string Error
        {
            get
            {
                return this.error;
            }

            set
            {
                if (this.error == value)
                {
                    return;
                }

                this.error = value;
                this.RaisePropertyChanged("Error");
            }
        }

        /// <summary>
        /// Gets a value indicating whether the <see cref="NewPassword"/> and <see cref="ChangePasswordViewModelBase.UserPassword"/> have been validated.
        /// </summary>
        public override bool IsInputValid
        {
            get
            {
                return this.isInputValid;
            }
        }

        public bool CanShowClose
        {
            get
            {
                // When the account is forced to change its password, closing is not offered. The
                // user must either change it or leave through TerminateApplicationCommand.
                return !this.accountProvider.AccountInfo.MustChangePassword;
            }
        }

        public bool MustChangePassword
        {
            get
            {
                return this.accountProvider.AccountInfo.MustChangePassword;
            }
        }

        /// <summary>
        /// Gets or sets the new password.
        /// </summary>
        public override string NewPassword
        {
            get
            {
                return this.newPassword;
            }

            set
            {
                if (this.newPassword == value)
                {
                    return;
                }

                this.newPassword = value;
                // Raising ConfirmPassword makes the bound validation run again for the
                // confirmation field. A confirmation that matched the previous value is then
                // checked against the new one.
                this.RaisePropertyChanged("ConfirmPassword");

                // Strength is recomputed on every change, so the label follows the text as it is
                // typed.
                PasswordStrengthChecker.PasswordStrength pwdStrength = PasswordStrengthChecker.CheckPasswordStrength(string.Empty, this.newPassword);

                this.Strength = PasswordStrengthToString(pwdStrength);
            }
        }

        /// <summary>
        /// Gets or sets the confirmed new password.
        /// </summary>
        public override string ConfirmPassword
        {
            get
            {
                return this.confirmPassword;
            }

            set
            {
                if (this.confirmPassword == value)
                {
                    return;
                }

                this.confirmPassword = value;
                // Asks WPF to re-query CanExecute on commands, so command-bound buttons refresh
                // their enabled state after the confirmation changes.
                CommandManager.InvalidateRequerySuggested();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the password restrictions expander.
        /// </summary>
        /// <value>
        ///   <c>true</c> if restrictions expanded; otherwise, <c>false</c>.
        /// </value>
        public bool RestrictionsExpanded
        {
            get
            {
                return this.restrictionsExpanded;
            }

            set
            {
                if (this.restrictionsExpanded != value)
                {
                    this.restrictionsExpanded = value;
                    this.RaisePropertyChanged("RestrictionsExpanded");
                }
            }
        }

        /// <summary>
        /// Gets the maximum length.
        /// </summary>
        /// <value>The maximum length.</value>
        public int MaximumLength
        {
            get
            {
                return this.passwordStrengthDetails.MaximumLength;
            }
        }

        /// <summary>
        /// Gets the minimum length.
        /// </summary>
        /// <value>The minimum length.</value>
        public int MinimumLength
        {
            get
            {
                return this.passwordStrengthDetails.MinimumLength;
            }
        }
     
        /// <summary>
        /// Gets the number of passwords in the history.
        /// </summary>
        /// <value>The number of passwords in the history.</value>
        public int PwdInHistoryCount
        {
            get
            {
                return this.passwordStrengthDetails.PwdInHistory;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the <see cref="MustContainUpperLowerDigitSymbol"/>.
        /// </summary>
        public bool MustContainUpperLowerDigitSymbol
        {
            get
            {
                return this.passwordStrengthDetails.MustContainUpperLowerDigitSymbol;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the <see cref="MustNotBeTooSimpleOrContainWord"/>.
        /// </summary>
        public bool MustNotBeTooSimpleOrContainWord
        {
            get
            {
                return this.passwordStrengthDetails.MustNotBeTooSimpleOrContainWord;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the <see cref="MustNotContainOldPasswordOrLogin"/>.
        /// </summary>
        public bool MustNotContainOldPasswordOrLogin
        {
            get
            {
                return this.passwordStrengthDetails.MustNotContainOldPasswordOrLogin;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the password history restriction is visible.
        /// </summary>
        public bool PwdInHistoryVisiblity
        {
            get
            {
                // The history rule is shown only when the server keeps at least one previous
                // password; a count of zero hides it.
                if (this.passwordStrengthDetails.PwdInHistory != 0)
                {
                    return true;
                }
                return false;
            }
        }        

        /// <summary>
        /// Gets the exit command.
        /// </summary>
        public ICommand TerminateApplicationCommand
        {
            get
            {
                return this.terminateApplicationCommand ??
                       (this.terminateApplicationCommand = new RelayCommand(()=>this.mainMenuActions.TerminateApplication()));
            }
        }

        /// <summary>
        /// Gets the error.
        /// </summary>
        /// <value>
        /// The error.
        /// </value>
        string IDataErrorInfo.Error
        {
            // No object-level error is reported; every message comes per field through the indexer
            // below.
            get { return null; }
        }

        /// <summary>
        /// Performs the validation of the input fields and outputs the validation error string.
        /// </summary>
        /// <param name="propertyName">The name of the property bound to the input field.</param>
        /// <returns>The validation error string.</returns>
        string IDataErrorInfo.this[string propertyName]
        {
            get
            {
                // Each call refreshes only the flag of the property asked about, and all flags
                // start false. IsInputValid is therefore true only when the latest check of each
                // of the three fields passed, and a field never validated counts as invalid.
                string validationError = this.GetValidationError(propertyName);

                // 147621, WebUI, the Change Pin button doesn't work if the sum of the length of new password and old password exceeds 35
                if (propertyName == "UserPassword")
                {
                    this.currentPasswordValidation = false;
                    if (validationError == null)
                    {
                        this.currentPasswordValidation = true;
                    }
                }

                if (propertyName == "NewPassword")
                {
                    this.newPasswordValidation = false;
                    if (validationError == null)
                    {
                        this.newPasswordValidation = true;
                    }
                }

                if (propertyName == "ConfirmPassword")
                {
                    this.confirmPasswordValidation = false;
                    if (validationError == null)
                    {
                        this.confirmPasswordValidation = true;
                    }
                }

                this.isInputValid = this.currentPasswordValidation && this.newPasswordValidation && this.confirmPasswordValidation;
                // Raised on every validation call, even when the combined value has not changed.
                this.RaisePropertyChanged("IsInputValid");

                return validationError;
            }
        }

        #region method
        /// <summary>
        /// Maps a strength level to its localized label; any level not listed here returns an empty
        /// string.
        /// </summary>
        public static string PasswordStrengthToString(PasswordStrengthChecker.PasswordStrength strength)
        {
            string pwdStrengthString = string.Empty;

            switch (strength)
            {
                case PasswordStrengthChecker.PasswordStrength.Average:
                    pwdStrengthString = SyriFen.Library.LocalizationHelper.FindString("PasswordStrengthAverage");
                    break;
                case PasswordStrengthChecker.PasswordStrength.Strong:
                    pwdStrengthString = SyriFen.Library.LocalizationHelper.FindString("PasswordStrengthStrong");
                    break;
                case PasswordStrengthChecker.PasswordStrength.VeryStrong:
                    pwdStrengthString = SyriFen.Library.LocalizationHelper.FindString("PasswordStrengthVeryStrong");
                    break;
                case PasswordStrengthChecker.PasswordStrength.VeryWeak:
                    pwdStrengthString = SyriFen.Library.LocalizationHelper.FindString("PasswordStrengthVeryWeak");
                    break;
                case PasswordStrengthChecker.PasswordStrength.Weak:
                    pwdStrengthString = SyriFen.Library.LocalizationHelper.FindString("PasswordStrengthWeak");
                    break;                    
            }

            return pwdStrengthString;
        }

        /// <summary>
        /// Updates the password and close the dialog with positive result.
        /// </summary>
        public override void Okay()
        {
            // Starts as ServerError, so a failure before the server answers is reported in the
            // same way as an unexpected result.
            UpdateCredentialsResult updateResult = UpdateCredentialsResult.ServerError;

            try
            {
                // The old password sent to the server is the stored, decrypted one, not the typed
                // value. The typed value is only compared with the constructor's oldPassword
                // during validation.
                var oldPasword = this.encryptionService.Decrypt(ApplicationSettings.Default.Password);

                updateResult = this.webServicesService.UpdateCredentials(ApplicationSettings.Default.UserName, this.newPassword, oldPasword);
            }
            catch (Exception e)
            {
                this.logger.Error("Change Password Failed.", e);
                updateResult = UpdateCredentialsResult.ServerError;
            }

            if (updateResult == UpdateCredentialsResult.Success)
            {
                // update the password
                ApplicationSettings.Default.Password = this.encryptionService.Encrypt(this.newPassword);
                // Saved at once, so the stored credential matches what the server has just
                // accepted.
                ApplicationSettings.Default.Save();
                // The forced-change state on the shared account info is cleared only after the
                // server has accepted the new password.
                if (this.accountProvider.AccountInfo.MustChangePassword)
                {
                    this.accountProvider.AccountInfo.MustChangePassword = false;                    
                }

                ApplicationSettings.Default.UpdateCredntial = true;
            }
            else
            {
                // Only the result code is logged here; the password values are not.
                this.logger.WarnFormat("Change password failed {0}.", updateResult);

                switch (updateResult)
                {
                    case UpdateCredentialsResult.BadPassword:
                        this.Error = SyriFen.Library.LocalizationHelper.FindString("ChangePasswordErrorInvalid");
                        break;

                    case UpdateCredentialsResult.NotAllowed:
                        this.Error = SyriFen.Library.LocalizationHelper.FindString("ChangePasswordErrorNotAllowed");
                        // Disables OK for the rest of this dialog through CanOkay.
                        this.isChangeAllowed = false;
                        break;

                    case UpdateCredentialsResult.InvalidCredentials:
                        this.Error = SyriFen.Library.LocalizationHelper.FindString("InvalidCurrentPassword");
                        break;

                    default:
                        this.Error = SyriFen.Library.LocalizationHelper.FindString("ChangePasswordErrorUnknown");
                        break;
                }

                // The rules panel is opened so the user sees it next to the error, and the dialog
                // stays open for another attempt.
                this.RestrictionsExpanded = true;
                return;
            }

            // Reached only on Success; the true result tells the owner that the password changed.
            this.RaiseCloseRequest(true);
        }

        /// <summary>
        /// Performs the validation of the user input fields and returns the error string.
        /// </summary>
        /// <param name="propertyName">The name of the property bound to the input field.</param>
        /// <returns>The validation error string.</returns>
        private string GetValidationError(string propertyName)
        {
            // Returns null when the field is valid, otherwise a localized message. Only the
            // property named is checked.
            string error = null;

            // Validate the Old Yield Password.
            if (propertyName == "UserPassword")
            {
                if (this.UserPassword != null)
                {
                    if (this.UserPassword != this.oldPassword)
                    {
                        error = SyriFen.Library.LocalizationHelper.FindString("InvalidCurrentPassword");
                    }
                }
                else
                {
                    error = SyriFen.Library.LocalizationHelper.FindString("EmptyCurrentPassword");
                }
            }

            // Validate the New Password.
            if (propertyName == "NewPassword")
            {
                // An empty but non-null string skips this branch and fails the length check below
                // whenever MinimumLength is above zero.
                if (this.NewPassword == null)
                {
                    error = SyriFen.Library.LocalizationHelper.FindString("EmptyNewPassword");
                }
                else if (this.newPassword.IndexOf(" ") != -1)
                {            
                    // Any plain space rejects the password; tabs and other whitespace are not
                    // looked for here.
                    error = SyriFen.Library.LocalizationHelper.FindString("InvalidNewPassword");
                }
                else if ((this.newPassword.Length < this.passwordStrengthDetails.MinimumLength) || (this.newPassword.Length > this.passwordStrengthDetails.MaximumLength))
                {
                    // Both bounds are inclusive: with 8 and 16, lengths 8 to 16 pass and lengths 7
                    // or 17 fail. The message receives the minimum as argument 0 and the maximum
                    // as argument 1.
                    error = string.Format(SyriFen.Library.LocalizationHelper.FindString("NewPasswordInvalidLenght"), this.passwordStrengthDetails.MinimumLength, this.passwordStrengthDetails.MaximumLength);
                }
            }

            // Validate the New Password Confirmation.
            if (propertyName == "ConfirmPassword")
            {
                if (this.ConfirmPassword != null)
                {
                    // The confirmation must equal NewPassword exactly. A later change to
                    // NewPassword triggers this check again through the ConfirmPassword
                    // notification.
                    if (this.ConfirmPassword != this.NewPassword)
                    {
                        error = SyriFen.Library.LocalizationHelper.FindString("InvalidConfirmedPassword");
                    }
                }
                else
                {
                    error = SyriFen.Library.LocalizationHelper.FindString("EmptyNewPassword");
                }
            }

            return error;
        }
        #endregion
    }
}
