// Used by the contact index settings page (Views/ViewModels/ContactIndexConfigViewModel).
namespace SyriFen.DesktopAssistant.PIM
{
    using System;
    using System.Configuration;

    using Common.Logging;

    using Elderix.Communicator.Services;
    using Elderix.Communicator.Views;

    /// <summary>
    /// Starts the Google address book configuration with the client's Google API credentials,
    /// which the client's configuration file holds encrypted (appSettings GoogleClientId and
    /// GoogleClientSecret).
    /// </summary>
    public static class PIMHelper
    {
        private static readonly ILog Logger = LogManager.GetLogger(typeof(PIMHelper));

        public static void ConfigureGoogle(IMessageBoxHelper messageBoxHelper, IEncryptionService encryptionService, PimConfigurator configurator)
        {
            try
            {
                var clientId = ConfigurationManager.AppSettings["GoogleClientId"];
                var clientSecret = ConfigurationManager.AppSettings["GoogleClientSecret"];
                if (string.IsNullOrEmpty(clientId) || string.IsNullOrEmpty(clientSecret))
                {
                    messageBoxHelper.ShowMessage("GoogleConfigurationCaption", "GoogleConfigurationMissingClient");
                    return;
                }

                configurator.ConfigureGoogle(encryptionService.Decrypt(clientId), encryptionService.Decrypt(clientSecret));
            }
            catch (Exception ex)
            {
                Logger.Error("Configuring the Google address book failed.", ex);
                messageBoxHelper.ShowException("GoogleConfigurationCaption", "GoogleConfigurationFailed", ex);
            }
        }
    }
}
