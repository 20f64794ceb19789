/*
 * Builds the Google authorization address from the configured client id and opens it in the
 * browser on request. OK is enabled once an access code has been pasted. StoreConfiguration, a
 * hook of the base class like CanOk, writes the trimmed code and the redirect address into the
 * configuration and drops any stored refresh token.
 */
namespace Elderix.Communicator.Views.ViewModels
{
    using System;
    using System.Diagnostics;
    using System.Windows.Input;

    using GalaSoft.MvvmLight.Command;

    using Elderix.Communicator.PIM.Sources.Google;
    using Elderix.Communicator.Settings;

    /// <summary>
    /// Google configuration: the user authorizes the client in the browser and pastes the access
    /// code it shows; OK exchanges the code for a refresh token by opening the source.
    /// </summary>
    public class GoogleConfigurationViewModel : PIMConfigurationViewModelBase
    {
        private string accessCode;
        private ICommand authorizeCommand;

        public GoogleConfigurationViewModel(PIMConfig configuration, PimConfigurator pimConfigurator)
            : base(configuration, pimConfigurator)
        {
        }

        public string AccessCode
        {
            get
            {
                return this.accessCode;
            }

            set
            {
                this.accessCode = value;
                this.RaisePropertyChanged("AccessCode");
            }
        }

        /// <summary>
        /// Gets the address of Google's authorization page for this client.
        /// </summary>
        public string AuthorizationUrl
        {
            get
            {
                // Each part is escaped as URI data. A missing client id gives an empty client_id
                // value rather than a null in the text.
                return string.Format(
                    "https://accounts.google.com/o/oauth2/auth?response_type=code&client_id={0}&redirect_uri={1}&scope={2}",
                    Uri.EscapeDataString(GetValue(this.Configuration, Constants.ClientIdKey) ?? string.Empty),
                    Uri.EscapeDataString(Constants.RedirectUriOutOfBand),
                    Uri.EscapeDataString(Constants.Scopes));
            }
        }

        public ICommand AuthorizeCommand
        {
            // Process.Start with a web address opens it in the default browser.
            get { return this.authorizeCommand ?? (this.authorizeCommand = new RelayCommand(() => Process.Start(this.AuthorizationUrl))); }
        }

        protected override string SourceName
        {
            get { return Constants.Name; }
        }

        protected override bool CanOk()
        {
            return !string.IsNullOrWhiteSpace(this.AccessCode);
        }

        protected override void StoreConfiguration()
        {
            this.Configuration[Constants.AccessCodeKey].Data = this.AccessCode.Trim();
            // OAuth requires the redirect address used when exchanging the code to match the one
            // in the authorization request; here that is the out-of-band value.
            this.Configuration[Constants.RedirectUriKey].Data = Constants.RedirectUriOutOfBand;
            // Clears a refresh token from an earlier authorization, so only the new code is stored
            // for this source.
            this.Configuration.Remove(Constants.RefreshTokenKey);
        }
    }
}
