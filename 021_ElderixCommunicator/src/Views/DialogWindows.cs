/*
 * Holds the string names of the application's dialog and notification windows as public constants,
 * one per window, and has no other members, state or behaviour. Every value is distinct, and every
 * value but one equals the name of its constant. Code can therefore refer to a window through a
 * compile-checked member instead of repeating the literal text.
 */
using System.Diagnostics.CodeAnalysis;

namespace Elderix.Communicator.Views
{
    /// <summary>
    /// Names of the application's dialog windows.
    /// </summary>
    public class DialogWindows
    {
        /// <summary>
        /// These are const fields, so their text is copied at compile time into each assembly that
        /// references them. Changing a value means rebuilding those assemblies too, or they keep
        /// the old text.
        /// </summary>
        public const string AboutWindow = "AboutWindow";
        /// <summary>
        /// This is the one entry whose value differs from its constant's name:
        /// DialogWindows.UpgradePopup yields "UpgradeNotificationWindow". A search for the constant
        /// name alone will not find places that use the literal text.
        /// </summary>
        public const string UpgradePopup = "UpgradeNotificationWindow";
        /// <summary>
        /// This is a separate string from UpgradePopup, and the two upgrade entries compare as
        /// unequal.
        /// </summary>
        public const string UpgradeVersionWindow = "UpgradeVersionWindow";
        public const string CallNotificationWindow = "CallNotificationWindow";
        public const string ChatNotificationWindow = "ChatNotificationWindow";
        public const string AccountInfoWindow = "AccountInfoWindow";
        public const string CallWindow = "CallWindow";
        public const string ChatWindow = "ChatWindow";
        public const string CallWithInfoWindow = "CallWithInfoWindow";
        public const string ConfigurationWindow = "ConfigurationWindow";
        public const string ConferenceNotificationWindow = "ConferenceNotificationWindow";
        public const string ConferenceInformationWindow = "ConferenceInformationWindow";
        public const string ConsoleWindow = "ConsoleWindow";
        public const string ChangePasswordDialog = "ChangePasswordDialog";
        public const string ChangePinDialog = "ChangePinDialog";
        public const string DynamicStatusWindow = "DynamicStatusWindow";
        public const string EditAgentsWindow = "EditAgentsWindow";
        public const string ExitConfirmationWindow = "ExitConfirmationWindow";
        public const string ResetPasswordWindow = "ResetPasswordWindow";
        public const string EnterPasswordWindow = "EnterPasswordWindow";        
        public const string SetUserStatusWindow = "SetUserStatusWindow";
        public const string ForwardPromptWindow = "ForwardPromptWindow";
        public const string EditDialStringWindow = "EditDialStringWindow";
        public const string EditCallLogNotesWindow = "EditCallLogNotesWindow";
        public const string ConsultPromptWindow = "ConsultPromptWindow";
        public const string LaunchPadItemDetails = "LaunchPadItemDetails";
        public const string QuickTransferItemDetails = "QuickTransferItemDetails";
        public const string LoginNotificationWindow = "LoginNotificationWindow";
        /// <summary>
        /// Reached as DialogWindows.MessageBox, this string field does not clash with the WPF
        /// MessageBox class, which KMConfig.xaml.cs imports under the alias MessageBox.
        /// </summary>
        public const string MessageBox = "MessageBox";
        public const string InviteChatParticipantsWindow = "InviteChatParticipantsWindow";
        public const string KMWindow = "KMWindow";
        public const string KMSearchCriteriaWindow = "KMSearchCriteriaWindow";
        public const string ActConfigurationWindow = "ActConfigurationWindow";
        public const string NotesConfigurationWindow = "NotesConfigurationWindow";
        public const string GoogleConfigurationWindow = "GoogleConfigurationWindow";
        public const string ContactFolderWindow = "ContactFolderWindow";
        public const string OutlookFolderBrowserWindow = "OutlookFolderBrowserWindow";
        public const string ContactInformation = "ContactInformation";
        public const string ErrorReporterWindow = "ErrorReporterWindow";
        public const string ReinstallationRequiredWindow = "ReinstallationRequiredWindow";
        public const string AWCUpdatePasswordWindow = "AWCUpdatePasswordWindow";
        public const string PhoneConnectionWindow = "PhoneConnectionWindow";
        public const string PhoneConfigMsgWindow = "PhoneConfigMsgWindow";
        public const string PhoneConfigurationWindow = "PhoneConfigurationWindow";
        public const string StartConferenceWindow = "StartConferenceWindow";
        public const string WizardWindow = "WizardWindow";
        public const string ContactChooserWindow = "ContactChooserWindow";
        public const string ChatHistoryWindow = "ChatHistoryWindow";
        public const string PhoneSelectionWindow = "PhoneSelectionWindow";
        public const string GroupEditorWindow = "GroupEditorWindow";
        public const string ServerCalendarWindow = "ServerCalendarWindow";
        public const string HotDeskInPromptWindow = "HotDeskInPromptWindow";
        public const string USBButtonProgrammingWindow = "USBButtonProgrammingWindow";
        public const string SipSoftPhoneCredentialsWindow = "SipSoftPhoneCredentialsWindow";
        public const string TeleworkerConfigurationWindow = "TeleworkerConfigurationWindow";
        public const string DownloadVidyoWindow = "DownloadVidyoWindow";
        /// <summary>
        /// When adding an entry, keep its value unique among the constants here, as every existing
        /// value is, so that no two windows share one name.
        /// </summary>
        public const string CallForwardDialogWindow = "CallForwardDialogWindow";
    }
}
