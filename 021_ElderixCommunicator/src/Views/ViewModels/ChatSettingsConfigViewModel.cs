/*
 * Holds a working copy of five chat settings for the chat page of the configuration window. The
 * constructor copies them from IApplicationSettings, the properties change only the copy and flag
 * HasChanged through Change, and SaveSettings writes all five back and calls Save, so nothing
 * reaches the settings store before then.
 */
namespace Elderix.Communicator.Views.ViewModels
{
    using Elderix.Communicator.Settings;
    using SyriFen.Library;

    /// <summary>
    /// Settings page for chats (ChatSettingsConfig): notification, beep, history, emoticons and
    /// pictures.
    /// </summary>
    public class ChatSettingsConfigViewModel : ConfigurationItemBaseViewModel
    {
        private readonly IApplicationSettings applicationSettings;
        /// <summary>
        /// These edited values stay apart from applicationSettings until SaveSettings runs, so
        /// closing the configuration window with Cancel leaves the stored settings as they were.
        /// </summary>
        private bool showChatPopup;
        private bool chatBeepEnabled;
        private bool recordChatHistory;
        private bool isEmoticonEnabled;
        private bool isShowChatImageEnabled;

        public ChatSettingsConfigViewModel(IApplicationSettings applicationSettings)
        {
            this.applicationSettings = applicationSettings;
            this.showChatPopup = applicationSettings.ShowChatPopup;
            this.chatBeepEnabled = applicationSettings.ChatBeepEnabled;
            this.recordChatHistory = applicationSettings.RecordChatHistory;
            this.isEmoticonEnabled = applicationSettings.IsEmoticonEnabled;
            this.isShowChatImageEnabled = applicationSettings.IsShowChatImageEnabled;
        }

        public bool ShowChatPopup
        {
            get { return this.showChatPopup; }
            set { this.Change(ref this.showChatPopup, value); }
        }

        public bool ChatBeepEnabled
        {
            get { return this.chatBeepEnabled; }
            set { this.Change(ref this.chatBeepEnabled, value); }
        }

        public bool RecordChatHistory
        {
            get { return this.recordChatHistory; }
            set { this.Change(ref this.recordChatHistory, value); }
        }

        public bool IsEmoticonEnabled
        {
            get { return this.isEmoticonEnabled; }
            set { this.Change(ref this.isEmoticonEnabled, value); }
        }

        public bool IsShowChatImageEnabled
        {
            get { return this.isShowChatImageEnabled; }
            set { this.Change(ref this.isShowChatImageEnabled, value); }
        }

        public override string DisplayName
        {
            get { return LocalizationHelper.FindString("ConfigurationChat"); }
        }

        internal override void SaveSettings()
        {
            // All five values are written whether or not each one changed, then Save persists them
            // in one call; ConfigurationViewModel.Apply clears HasChanged afterwards, not this
            // method.
            this.applicationSettings.ShowChatPopup = this.showChatPopup;
            this.applicationSettings.ChatBeepEnabled = this.chatBeepEnabled;
            this.applicationSettings.RecordChatHistory = this.recordChatHistory;
            this.applicationSettings.IsEmoticonEnabled = this.isEmoticonEnabled;
            this.applicationSettings.IsShowChatImageEnabled = this.isShowChatImageEnabled;
            this.applicationSettings.Save();
        }

        private void Change(ref bool field, bool value)
        {
            // HasChanged is only ever set here, never cleared: turning a box on and then off again
            // still leaves the page marked as changed, so Apply stays enabled and the unchanged
            // values are written again.
            if (field != value)
            {
                field = value;
                this.HasChanged = true;
            }
        }
    }
}
