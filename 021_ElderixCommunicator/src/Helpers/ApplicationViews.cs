namespace Elderix.Communicator
{
    /// <summary>
    /// Names of windows that the dialog factory shows.
    /// </summary>
    public static class ApplicationViews
    {
        public const string ConferenceInformationWindow = "ConferenceInformationWindow";

        public const string ConferenceNotificationWindow = "ConferenceNotificationWindow";
    }
}
