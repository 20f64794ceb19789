namespace Elderix.Communicator.Views.ViewModels
{
    using System.ComponentModel;

    using Elderix.Communicator.Services;
    using Elderix.Communicator.WebServices;

    using WebServices.UCSWebService;

    /// <summary>
    /// A <see cref="BaseViewModel"/> which represents a Change Pin Dialog.
    /// </summary>
    public class ChangePinViewModel : ChangePasswordViewModelBase, IDataErrorInfo
    {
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
        /// A value indicating whether an empty password is allowed.
        /// </summary>
        private bool emptyPasswordAllowed;

        /// <summary>
        /// The error message for a failed password change.
        /// </summary>
        private string error;

        /// <summary>
        /// The instance of messagesService to use.
        /// </summary>
        private IMessagesService messagesService;

        /// <summary>
        /// The help file name
        /// </summary>
        private string helpFile = "Change_Your_Voice_Mail_PIN.htm";

        /// <summary>
        /// Initializes a new instance of the <see cref="ChangePinViewModel"/> class.
        /// </summary>
        /// <param name="oldPassword">
        /// The old password.
        /// </param>
        /// <param name="emptyPasswordAllowed">
        /// A value indicating whether an empty password is allowed.
        /// </param>
        /// <param name="messagesService">
        /// The messages service.
        /// </param>
        public ChangePinViewModel(string oldPassword, bool emptyPasswordAllowed, IMessagesService messagesService)
        {
            // The old PIN is used only for comparison during validation. When emptyPasswordAllowed
            // is true and the old PIN is empty, the current-PIN field may be left blank.
            this.oldPassword = oldPassword;
            this.emptyPasswordAllowed = emptyPasswordAllowed;
            this.messagesService = messagesService;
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
        /// Gets a value indicating whether the <see cref="ChangePasswordViewModelBase.NewPassword"/> and <see cref="ChangePasswordViewModelBase.UserPassword"/> have been validated.
        /// </summary>
        public override bool IsInputValid
        {
            get
            {
                return this.isInputValid;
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
                // Re-runs the bound validation of the confirmation, so it is checked against the
                // new PIN.
                this.RaisePropertyChanged("ConfirmPassword");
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
                // Same bookkeeping as in the password dialog: each call updates one field's flag,
                // and IsInputValid is true only when the latest check of all three fields passed.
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
                this.RaisePropertyChanged("IsInputValid");

                return validationError;
            }
        }

        /// <summary>
        /// Updates the pin and close the dialog with positive result.
        /// </summary>
        public override void Okay()
        {
            // When the service returns false, the dialog stays open with a localized error so the
            // user can try again.
            bool updateResult = this.messagesService.SetMailboxPasscode(this.newPassword);
            if (updateResult)
            {
                this.RaiseCloseRequest(true);
            }
            else
            {
                this.Error = SyriFen.Library.LocalizationHelper.FindString("PINchange.failure.text");
            }
        }

        /// <summary>
        /// Performs the validation of the user input fields and returns the error string.
        /// </summary>
        /// <param name="propertyName">The name of the property bound to the input field.</param>
        /// <returns>The validation error string.</returns>
        private string GetValidationError(string propertyName)
        {
            string error = null;

            // Validate the Old Yield Password.
            if (propertyName == "UserPassword")
            {
                if (this.UserPassword != null)
                {
                    // A non-null entry must equal the old PIN exactly, so an empty string passes
                    // when the old PIN is also empty.
                    if (this.UserPassword != this.oldPassword)
                    {
                        error = SyriFen.Library.LocalizationHelper.FindString("InvalidCurrentPassword");
                    }
                }
                else
                {
                    // A null entry is accepted only when empty PINs are allowed and no old PIN
                    // exists; it is then stored as an empty string. When an old PIN is set, a
                    // blank entry is reported as wrong rather than missing.
                    if (this.emptyPasswordAllowed && string.IsNullOrEmpty(this.UserPassword))
                    {
                        if (this.oldPassword != string.Empty)
                        {
                            error = SyriFen.Library.LocalizationHelper.FindString("InvalidCurrentPassword");
                        }
                        else
                        {
                            this.UserPassword = string.Empty;
                        }
                    }
                    else
                    {
                        error = SyriFen.Library.LocalizationHelper.FindString("EmptyCurrentPassword");
                    }
                }
            }

            // Validate the New Password.
            if (propertyName == "NewPassword")
            {
                // When empty PINs are allowed, any value passes with no length check, null
                // included.
                if (this.NewPassword == null && !this.emptyPasswordAllowed)
                {
                    error = SyriFen.Library.LocalizationHelper.FindString("EmptyNewPassword");
                }
                else if (!this.emptyPasswordAllowed)
                {
                    // Otherwise the length must be 4 to 10 inclusive: "123" fails, "1234" and a
                    // ten-character PIN pass, and eleven characters fail. Only the length is
                    // checked here.
                    if (this.newPassword.Length < 4 || this.newPassword.Length > 10)
                    {
                        error = SyriFen.Library.LocalizationHelper.FindString("PinValdiationLength");
                    }
                }
            }

            // Validate the New Password Confirmation.
            if (propertyName == "ConfirmPassword")
            {
                // When empty PINs are allowed, a null confirmation still goes on to the equality
                // check. String comparison treats null and an empty string as different, so a null
                // confirmation passes only if NewPassword is also null.
                if (this.ConfirmPassword != null || (this.emptyPasswordAllowed && string.IsNullOrEmpty(this.ConfirmPassword)))
                {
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
    }
}
