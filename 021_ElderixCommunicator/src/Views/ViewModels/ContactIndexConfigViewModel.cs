namespace Elderix.Communicator.Views.ViewModels
{
    using System;
    using System.Text;
    using System.Threading.Tasks;
    using System.Windows.Input;
    using Common.Logging;
    using Elderix.Communicator.ExtensionMethods;
    using Elderix.Communicator.Messaging;
    using Elderix.Communicator.Services;
    using Elderix.Communicator.Settings;
    using GalaSoft.MvvmLight.Command;
    using GalaSoft.MvvmLight.Messaging;
    using SyriFen.DesktopAssistant.PIM;
    using SyriFen.Library;
    using SyriFen.PIM;

    /// <summary>
    /// Window model for configuring Contact Indexing.
    /// </summary>
    public class ContactIndexConfigViewModel : ConfigurationItemBaseViewModel
    {
        /// <summary>
        /// Holds the logger.
        /// </summary>
        private readonly ILog logger = LogManager.GetLogger<ContactIndexConfigViewModel>();

        /// <summary>
        /// The PIM service instance.
        /// </summary>
        private readonly IPIMService pimService;

        /// <summary>
        /// The Encryption service
        /// </summary>
        private readonly IEncryptionService encryptionService;

        /// <summary>
        /// The PIM configurator that gives us whether we're dirty etc.
        /// </summary>
        private readonly PimConfigurator configurator;

        /// <summary>
        /// Holds the contactIndexSettings.
        /// </summary>
        private ContactIndexingSettings contactIndexSettings;

        /// <summary>
        /// The IDialogFactory
        /// </summary>
        private readonly IDialogFactory dialogFactory;

        /// <summary>
        /// The message box helper.
        /// </summary>
        private readonly IMessageBoxHelper messageBoxHelper;

        /// <summary>
        /// The change location CancelCommand object.
        /// </summary>
        private ICommand changeLocationCommand;

        /// <summary>
        /// The delete location CancelCommand object.
        /// </summary>
        private ICommand deleteLocationCommand;

        /// <summary>
        /// The delete all location CancelCommand object.
        /// </summary>
        private ICommand deleteAllLocationCommand;

        /// <summary>
        /// The configure act CancelCommand object.
        /// </summary>
        private ICommand configureActCommand;

        /// <summary>
        /// The configure notes CancelCommand object.
        /// </summary>
        private ICommand configureNotesCommand;

        /// <summary>
        /// The configure google CancelCommand object.
        /// </summary>
        private ICommand configureGoogleCommand;

        /// <summary>
        /// The index now CancelCommand object.
        /// </summary>
        private ICommand indexNowCommand;

        /// <summary>
        /// The index button label
        /// </summary>
        private string indexButtonLabel;

        /// <summary>
        /// true if indexing
        /// </summary>
        private bool indexing;

        /// <summary>
        /// Initializes a new instance of the <see cref="ContactIndexConfigViewModel" /> class.
        /// </summary>
        /// <param name="dialogFactory">Factory for creating dialogs and windows.</param>
        /// <param name="messageBoxHelper">MessageBoxHelper instance used by UI.</param>
        /// <param name="pimService">Service responsible for pim integration</param>
        /// <param name="encryptionService">Encryption service that deals with sensitive information like Google passwords.</param>
        public ContactIndexConfigViewModel(IDialogFactory dialogFactory, IMessageBoxHelper messageBoxHelper, IPIMService pimService, IEncryptionService encryptionService)
        {
            this.logger.Info("Initializing ContactIndexConfigViewModel");

            this.dialogFactory = dialogFactory;
            this.messageBoxHelper = messageBoxHelper;

            this.pimService = pimService;
            this.encryptionService = encryptionService;

            this.configurator = new PimConfigurator(this.dialogFactory, pimService);
            this.IndexingInProgress = false;
            Messenger.Default.ThreadSafeRegister<IndexActivityMessage>(this, this.HandleIndexActivityMessage);
        }

        /// <summary>
        /// Defines how often contacts are indexed
        /// </summary>
        private enum IndexingFrequencyIndex
        {
            /// <summary>
            /// Index contacts never
            /// </summary>
            Never = 7
        }

        /// <summary>
        /// Gets the change location CancelCommand object.
        /// </summary>
        public ICommand ChangeLocationCommand
        {
            get
            {
                // The button needs an installed and configured application, while ChangeLocation
                // itself checks only for an installed one.
                return this.changeLocationCommand
                    ?? (this.changeLocationCommand = new RelayCommand(this.ChangeLocation, () => { return this.pimService.IsSomeApplicationInstalledAndConfigured(); }));
            }
        }

        /// <summary>
        /// Gets the delete location CancelCommand object.
        /// </summary>
        public ICommand DeleteLocationCommand
        {
            get
            {
                return this.deleteLocationCommand
                    ?? (this.deleteLocationCommand = new RelayCommand<ContactLocation>(this.DeleteLocation, this.IsLocationSelected));
            }
        }

        /// <summary>
        /// Gets the delete all locations CancelCommand object.
        /// </summary>
        public ICommand DeleteAllLocationsCommand
        {
            get
            {
                return this.deleteAllLocationCommand
                    ?? (this.deleteAllLocationCommand = new RelayCommand(this.DeleteAllLocations, () => { return this.ContactIndexSettings.Locations.Count > 0; }));
            }
        }

        /// <summary>
        /// Gets the configure act CancelCommand object.
        /// </summary>
        public ICommand ConfigureActCommand
        {
            get
            {
                return this.configureActCommand
                    ?? (this.configureActCommand = new RelayCommand(this.ConfigureAct, () => { return this.ActInstalled; }));
            }
        }

        /// <summary>
        /// Gets the configure notes CancelCommand object.
        /// </summary>
        public ICommand ConfigureNotesCommand
        {
            get
            {
                return this.configureNotesCommand
                    ?? (this.configureNotesCommand = new RelayCommand(this.ConfigureNotes, () => { return this.NotesInstalled; }));
            }
        }

        /// <summary>
        /// Gets the configure google CancelCommand object.
        /// </summary>
        public ICommand ConfigureGoogleCommand
        {
            get
            {
                return this.configureGoogleCommand
                    ?? (this.configureGoogleCommand = new RelayCommand(this.ConfigureGoogle, () => { return this.GoogleInstalled; }));
            }
        }

        /// <summary>
        /// Gets the index now CancelCommand object.
        /// </summary>
        public ICommand IndexNowCommand
        {
            get
            {
                return this.indexNowCommand
                    ?? (this.indexNowCommand = new RelayCommand(this.StartStopIndexing, () => { return this.ContactIndexSettings.Locations.Count > 0; }));
            }
        }

        /// <summary>
        /// Gets a value indicating whether act has been installed on this machine
        /// </summary>
        public bool ActInstalled
        {
            get
            {
                return PIMSources.Act.Application.IsInstalled;
            }
        }

        /// <summary>
        /// Gets a value indicating whether notes has been installed on this machine
        /// </summary>
        public bool NotesInstalled
        {
            get
            {
                return PIMSources.LotusNotes.Application.IsInstalled;
            }
        }

        /// <summary>
        /// Gets a value indicating whether google has been installed on this machine
        /// </summary>
        public bool GoogleInstalled
        {
            get
            {
                return PIMSources.Google.Application.IsInstalled;
            }
        }

        /// <summary>
        /// Gets a value indicating whether only act is installed on this machine
        /// </summary>
        public bool OnlyActInstalled
        {
            get
            {
                return this.ActInstalled && !this.MultiplePimSourcesInstalled;
            }
        }

        /// <summary>
        /// Gets a value indicating whether only notes is installed on this machine
        /// </summary>
        public bool OnlyNotesInstalled
        {
            get
            {
                return this.NotesInstalled && !this.MultiplePimSourcesInstalled;
            }
        }

        /// <summary>
        /// Gets a value indicating whether only google is installed on this machine
        /// </summary>
        public bool OnlyGoogleInstalled
        {
            get
            {
                return this.GoogleInstalled && !this.MultiplePimSourcesInstalled;
            }
        }

        /// <summary>
        /// Gets a value indicating whether multiple PIM source API's are detected as installed on this machine
        /// </summary>
        public bool MultiplePimSourcesInstalled
        {
            get
            {
                // Count the installed sources. For example, Act and Google installed give 2, so
                // every Only* property is false; with none installed they are all false too.
                var pim = new[] { this.ActInstalled, this.NotesInstalled, this.GoogleInstalled };
                return System.Linq.Enumerable.Count(pim, b => b) > 1;
            }
        }

        /// <summary>
        /// Gets the index interval.
        /// </summary>
        public int IndexInterval
        {
            get
            {
                // Combo index to interval: the index is the number of days minus one, so 1 day is
                // 0 and 3 days is 2. A zero or negative interval maps to index 7, which is Never.
                if (this.ContactIndexSettings.Interval.Days <= 0)
                {
                    // the correct value if not set is used
                    return (int)IndexingFrequencyIndex.Never;
                }

                // zero based indices
                return this.ContactIndexSettings.Interval.Days - 1;
            }

            set
            {
                // Index 7 stores a zero interval, which the getter reads back as Never. Any other
                // index stores index + 1 days; for example, index 2 stores 3 days.
                this.ContactIndexSettings.Interval = value == (int)IndexingFrequencyIndex.Never
                    ? new TimeSpan(0, 0, 0, 0)
                    : new TimeSpan(value + 1, 0, 0, 0);
            }
        }

        /// <summary>
        /// Gets the contact index settings.
        /// </summary>
        public ContactIndexingSettings ContactIndexSettings
        {
            get
            {
                // Loaded from the application settings only once. Later edits go to this copy
                // until SaveSettings writes them back.
                if (this.contactIndexSettings == null)
                {
                    var contactIndexingSettingsData = Elderix.Communicator.Settings.ApplicationSettings.Default.ContactIndexingSettingsData;
                    this.contactIndexSettings = new ContactIndexingSettings(contactIndexingSettingsData);
                }

                return this.contactIndexSettings;
            }
        }

        /// <summary>
        /// Gets or sets the index time.
        /// </summary>
        public TimeSpan IndexTime
        {
            get
            {
                return this.ContactIndexSettings.Time.TimeOfDay;
            }

            set
            {
                if (value != this.ContactIndexSettings.Time.TimeOfDay)
                {
                    TimeSpan indexTime = new TimeSpan(value.Hours, value.Minutes, value.Seconds);
                    DateTime storedDate = this.ContactIndexSettings.Time;
                    var indexDate = storedDate.Date;
                    // Keep the stored date and replace only the time of day, dropping days and
                    // milliseconds. If the stored date lies further ahead than the interval
                    // allows, pull it back. For example, index 2 gives 3 days; a date 10 days
                    // ahead becomes today plus 3 days at the new time. With Never (7) the limit is
                    // 8 days.
                    if ((indexDate - DateTime.Now.Date).TotalDays > this.IndexInterval + 1)
                    {
                        indexDate = DateTime.Now.Date.AddDays(this.IndexInterval + 1);
                    }

                    this.ContactIndexSettings.Time = indexDate + indexTime;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether or not contacts are currently being scanned in
        /// </summary>
        public bool IndexingInProgress
        {
            get
            {
                return this.indexing;
            }

            set
            {
                // The label is updated before the field, and PropertyChanged is raised even when
                // the value does not change.
                this.IndexButtonLabel = LocalizationHelper.FindString(value ? "stopindexing" : "indexnow");
                this.indexing = value;
                this.RaisePropertyChanged("IndexingInProgress");
            }
        }

        /// <summary>
        /// Gets the display name.
        /// </summary>
        public override string DisplayName
        {
            get
            {
                return LocalizationHelper.FindString("ConfigurationPimIntegration");
            }
        }

        /// <summary>
        /// Gets or sets a flag indicating whether any of the indexing settings have changed from the
        /// last time they were written to permanent storage.
        /// </summary>
        public override bool HasChanged
        {
            get
            {
                var settingsData = Elderix.Communicator.Settings.ApplicationSettings.Default.ContactIndexingSettingsData;
                var viewData = this.ContactIndexSettings.GetData();

                // so we need to check if the viewData and settingsData differ in any way. Equals checks whether they're exactly the same
                // it's the XOR of PIM settings and ContactIndexing settings really, because we write them both at the same time, but it's
                // stored in two different places. So if it doesn't equal them, they both differ, unless both identities are the same and both locations are same,
                // which can be ensured by not superimposing different viewData onto one set.
                return !viewData.Equals(settingsData)
                       || this.configurator.IsDirty;
            }

            set
            {
                base.HasChanged = value;
            }
        }

        /// <summary>
        /// Stores the label of the button that currently indexes Pim Groups. This can be toggled between being the cancel label and the index label.
        /// </summary>
        public string IndexButtonLabel
        {
            get
            {
                return this.indexButtonLabel;
            }

            set
            {
                if (value != this.indexButtonLabel)
                {
                    this.indexButtonLabel = value;
                    this.RaisePropertyChanged("IndexButtonLabel");
                }
            }
        }

        /// <summary>
        /// Gets the help topic.
        /// </summary>
        public override string HelpTopic
        {
            get
            {
                return "PIM_Integration.htm";
            }
        }

        /// <summary>
        /// Saves the settings.
        /// </summary>
        internal override void SaveSettings()
        {
            // The interval is stored as TimeSpan text; for example, 3 days becomes "3.00:00:00"
            // and Never becomes "00:00:00".
            Elderix.Communicator.Settings.ApplicationSettings.Default.ContactIndexingSettingsData.IndexInterval = this.ContactIndexSettings.Interval.ToString();
            Elderix.Communicator.Settings.ApplicationSettings.Default.ContactIndexingSettingsData.Time = this.ContactIndexSettings.Time;

            // create new copy not referenced to this.viewdata
            Elderix.Communicator.Settings.ApplicationSettings.Default.ContactIndexingSettingsData.Locations.Clear();
            foreach (var loc in this.ContactIndexSettings.Locations)
            {
                Elderix.Communicator.Settings.ApplicationSettings.Default.ContactIndexingSettingsData.Locations.Add(loc.Data);
            }

            // Clear the configurator flag after writing, so HasChanged depends only on the
            // comparison of settings data.
            this.configurator.IsDirty = false;
        }

        /// <summary>
        /// Handle the index activity message.
        /// </summary>
        /// <param name="message">The sent in message.</param>
        private void HandleIndexActivityMessage(IndexActivityMessage message)
        {
            this.IndexingInProgress = message.IsStarted;
        }

        /// <summary>
        /// Lets the user pick the contact locations to index.
        /// </summary>
        private void ChangeLocation()
        {
            if (this.pimService.IsSomeApplicationInstalled())
            {
                // Work does nothing, and the dialog closes itself on import, so the selection only
                // comes back through ContactLocations when the dialog returns true.
                var model = new ContactFolderTreeViewModel(
                    this.ContactIndexSettings.Locations, LocalizationHelper.FindString("SelectLocations"), () => { }, true)
                    {
                        HelpTopic = "PIM_Integration.htm"
                    };

                // display the next window.
                var result = this.dialogFactory.ShowDialog<ContactFolderTreeViewModel>("ContactFolderWindow", model);
                // On true, the whole location list is replaced by the dialog's selection. Cancel
                // or close leaves it untouched.
                if (result == true)
                {
                    this.ContactIndexSettings.Locations.Clear();
                    foreach (ContactLocation location in model.ContactLocations)
                    {
                        this.ContactIndexSettings.Locations.Add(location);
                    }
                }
            }
            else
            {
                // List every known source on its own line for the error text; for example, two
                // sources give "\nA\nB".
                var sb = new StringBuilder();
                foreach (var source in PIMViewSource.All)
                {
                    sb.Append("\n");
                    sb.Append(source.DisplayName);
                }

                // indicate error
                this.messageBoxHelper.ShowMessage("ContactImportServiceErrorCaption", "ContactImportServiceErrorDetailNoApplication", sb.ToString());
            }
        }

        /// <summary>
        /// ICommand: Check whether the selectedLocation parameter satisfies the input criteria defined by this function.
        /// </summary>
        /// <param name="selectedLocation">The ContactLocation to expose to this Command.</param>
        /// <returns>True: Allow this command to expose itself as an option. False: Do not allow this command to expose itself as an option.</returns>
        private bool IsLocationSelected(ContactLocation selectedLocation)
        {
            return selectedLocation != null;
        }

        /// <summary>
        /// Delete the selected contact-location from the list.
        /// </summary>
        /// <param name="selectedLocation">The selected location to be deleted.</param>
        private void DeleteLocation(ContactLocation selectedLocation)
        {
            if (selectedLocation != null)
            {
                this.ContactIndexSettings.Locations.Remove(selectedLocation);
            }
        }

        /// <summary>
        /// Delete all the contact-locations from list.
        /// </summary>
        private void DeleteAllLocations()
        {
            this.ContactIndexSettings.Locations.Clear();
        }

        /// <summary>
        /// Configures Act by telling it to open its preference dialog.
        /// </summary>
        private void ConfigureAct()
        {
            if (this.configurator != null)
            {
                this.configurator.ConfigureAct();
            }
        }

        /// <summary>
        /// Configures Notes.
        /// </summary>
        private void ConfigureNotes()
        {
            if (this.configurator != null)
            {
                this.configurator.ConfigureNotes();
            }
        }

        /// <summary>
        /// Attempts login to google contacts
        /// </summary>
        private void ConfigureGoogle()
        {
            PIMHelper.ConfigureGoogle(this.messageBoxHelper, this.encryptionService, this.configurator);
        }

        /// <summary>
        /// Starts indexing or stops indexing a client
        /// </summary>
        private void StartStopIndexing()
        {
            if (this.IndexingInProgress)
            {
                this.logger.Info("Stopping indexing.");
                // Start and stop both run on a pool thread so the UI is not blocked.
                // IndexingInProgress is not changed here; it follows the IndexActivityMessage
                // handled by HandleIndexActivityMessage.
                Task.Factory.StartNew(this.pimService.StopIndexing);
            }
            else
            {
                this.logger.Info("Starting indexing...");
                // Write pending changes to the stored settings first, so they match what this page
                // shows when indexing starts.
                if (this.HasChanged)
                {
                    this.SaveSettings();
                }

                Task.Factory.StartNew(this.pimService.StartIndexing);
            }
        }
    }
}
