/*
 * Copies three appearance flags from the application settings into fields, lets the view toggle
 * them, and on SaveSettings writes them back and saves. Every setter goes through Change, which
 * sets HasChanged only on a real change. Nothing resets it, so toggling a box on and off still
 * leaves the page marked changed.
 */
namespace Elderix.Communicator.Views.ViewModels
{
    using GalaSoft.MvvmLight.Messaging;
    using Elderix.Communicator.ExtensionMethods;
    using Elderix.Communicator.Messaging;
    using Elderix.Communicator.Settings;
    using SyriFen.Library;

    /// <summary>
    /// Settings page for the look of the client (AppearanceConfig): contact pictures and the compact
    /// window.
    /// </summary>
    public class AppearanceConfigViewModel : ConfigurationItemBaseViewModel
    {
        private readonly IApplicationSettings applicationSettings;
        private bool showContactImages;
        private bool useCompactMode;
        private bool compactWindowTopMost;

        public AppearanceConfigViewModel(IApplicationSettings applicationSettings)
        {
            this.applicationSettings = applicationSettings;
            // The values are copied once here; later changes to the settings elsewhere do not
            // reach this page.
            this.showContactImages = applicationSettings.ShowContactImages;
            this.useCompactMode = applicationSettings.UseCompactMode;
            this.compactWindowTopMost = applicationSettings.CompactWindowTopMost;
        }

        public bool ShowContactImages
        {
            get { return this.showContactImages; }
            set { this.Change(ref this.showContactImages, value); }
        }

        public bool UseCompactMode
        {
            get { return this.useCompactMode; }
            set { this.Change(ref this.useCompactMode, value); }
        }

        public bool CompactWindowTopMost
        {
            get { return this.compactWindowTopMost; }
            set { this.Change(ref this.compactWindowTopMost, value); }
        }

        public override string DisplayName
        {
            get { return LocalizationHelper.FindString("ConfigurationAppearance"); }
        }

        internal override void SaveSettings()
        {
            this.applicationSettings.ShowContactImages = this.showContactImages;
            // These two are written every time, changed or not.
            this.applicationSettings.CompactWindowTopMost = this.compactWindowTopMost;

            // As the compact window's way back to normal mode: the setting first, then the message
            // without a value, whose receivers read the setting.
            if (this.applicationSettings.UseCompactMode != this.useCompactMode)
            {
                this.applicationSettings.UseCompactMode = this.useCompactMode;
                Messenger.Default.ThreadSafeSend(new CompactModeChangedMessage());
            }

            // Saves after all three values are written, even when none changed.
            this.applicationSettings.Save();
        }

        private void Change(ref bool field, bool value)
        {
            // The equality check stops a binding that writes back the same value from marking the
            // page changed.
            if (field != value)
            {
                field = value;
                this.HasChanged = true;
            }
        }
    }
}
