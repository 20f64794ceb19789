/*
 * Gathers the eight settings pages into Items, selects the first, and commits them as a group. OK
 * and Apply are disabled while any page reports HasError. Apply calls SaveSettings only on pages
 * whose HasChanged is set and clears that flag after each success. OK runs Apply before closing
 * with true, and Cancel closes with false without saving anything.
 */
namespace Elderix.Communicator.Views.ViewModels
{
    using System;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows.Input;

    using Common.Logging;
    using GalaSoft.MvvmLight.Command;

    /// <summary>
    /// The configuration window: it holds the settings pages, shows one at a time and saves the
    /// changed ones on OK or Apply.
    /// </summary>
    public class ConfigurationViewModel : WindowViewModel
    {
        private readonly ILog logger = LogManager.GetLogger<ConfigurationViewModel>();
        private ConfigurationItemBaseViewModel selectedItem;
        private ICommand okCommand;
        private ICommand applyCommand;
        private ICommand cancelCommand;
        private ICommand helpCommand;

        public ConfigurationViewModel(
            AppearanceConfigViewModel appearanceConfigViewModel,
            CalendarConfigViewModel calendarConfigViewModel,
            CallNotificationConfigViewModel callNotificationConfigViewModel,
            ChatSettingsConfigViewModel chatSettingsConfigViewModel,
            ContactIndexConfigViewModel contactIndexConfigViewModel,
            ContactListDoubleClickConfigViewModel contactListDoubleClickConfigViewModel,
            RSSConfigViewModel rssConfigViewModel,
            USBDeviceProgrammerConfigViewModel usbDeviceProgrammerConfigViewModel)
        {
            this.Items = new ObservableCollection<ConfigurationItemBaseViewModel>
                {
                    appearanceConfigViewModel,
                    calendarConfigViewModel,
                    callNotificationConfigViewModel,
                    chatSettingsConfigViewModel,
                    contactIndexConfigViewModel,
                    contactListDoubleClickConfigViewModel,
                    rssConfigViewModel,
                    usbDeviceProgrammerConfigViewModel
                };
            // The field is set directly, so no property change is raised during construction; the
            // list always holds eight pages, so First cannot fail here.
            this.selectedItem = this.Items.First();
        }

        public ObservableCollection<ConfigurationItemBaseViewModel> Items { get; private set; }

        public ConfigurationItemBaseViewModel SelectedItem
        {
            get
            {
                return this.selectedItem;
            }

            set
            {
                if (this.selectedItem != value)
                {
                    this.selectedItem = value;
                    this.RaisePropertyChanged("SelectedItem");
                }
            }
        }

        public bool HasChanged
        {
            // Computed from the pages on each read; this class raises its change only at the end
            // of Apply.
            get { return this.Items.Any(i => i.HasChanged); }
        }

        public ICommand OkCommand
        {
            get { return this.okCommand ?? (this.okCommand = new RelayCommand(this.Ok, this.CanSave)); }
        }

        public ICommand ApplyCommand
        {
            // Apply also needs a changed page, whereas OK is enabled without changes and then only
            // closes the window.
            get { return this.applyCommand ?? (this.applyCommand = new RelayCommand(this.Apply, () => this.CanSave() && this.HasChanged)); }
        }

        public ICommand CancelCommand
        {
            get { return this.cancelCommand ?? (this.cancelCommand = new RelayCommand(() => this.RaiseCloseRequest(false))); }
        }

        public ICommand HelpCommand
        {
            get { return this.helpCommand ?? (this.helpCommand = new RelayCommand(this.ShowHelp)); }
        }

        private bool CanSave()
        {
            return !this.Items.Any(i => i.HasError);
        }

        private void Ok()
        {
            this.Apply();
            // The window closes with true even if some page failed to save; those failures are
            // only logged.
            this.RaiseCloseRequest(true);
        }

        private void Apply()
        {
            foreach (var item in this.Items.Where(i => i.HasChanged))
            {
                try
                {
                    // A page whose SaveSettings throws keeps HasChanged set, so it is tried again
                    // on the next Apply, and the other pages are still saved.
                    item.SaveSettings();
                    item.HasChanged = false;
                }
                catch (Exception ex)
                {
                    this.logger.Error(string.Format("Saving the {0} settings failed.", item.DisplayName), ex);
                }
            }

            this.RaisePropertyChanged("HasChanged");
        }

        private void ShowHelp()
        {
            // With no page selected, or with a page that keeps the base HelpTopic, an empty topic
            // is passed to help.chm.
            var topic = this.SelectedItem != null ? this.SelectedItem.HelpTopic : string.Empty;
            System.Windows.Forms.Help.ShowHelp(null, "help.chm", topic);
        }
    }
}
