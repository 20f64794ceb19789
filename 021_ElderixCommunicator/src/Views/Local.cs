namespace Elderix.Communicator.Resources.Resources
{
    using Elderix.Communicator.Helpers;

    /// <summary>
    /// The strings that the views' XAML reads with x:Static. Each is looked up by its own name in
    /// the application's string resources (StringResources.xaml); a missing key shows the key.
    /// </summary>
    public static class Local
    {
        public static string ConfigurationBackupRestore
        {
            get { return LocalizedStringHelper.FindString("ConfigurationBackupRestore", true); }
        }

        public static string MasUserAIEResetPasswordTitle
        {
            get { return LocalizedStringHelper.FindString("MasUserAIEResetPasswordTitle", true); }
        }

        public static string MasUserAIEResetPasswordPrompt
        {
            get { return LocalizedStringHelper.FindString("MasUserAIEResetPasswordPrompt", true); }
        }

        public static string MasUserAIEResetPasswordReset
        {
            get { return LocalizedStringHelper.FindString("MasUserAIEResetPasswordReset", true); }
        }

        public static string MasUserAIEResetPasswordCancel
        {
            get { return LocalizedStringHelper.FindString("MasUserAIEResetPasswordCancel", true); }
        }
    }
}
