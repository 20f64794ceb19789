using System;
using System.Collections.Generic;
using System.Linq;
using Common.Logging;
using GalaSoft.MvvmLight.Messaging;
using Elderix.Communicator.DataProviders;
using Elderix.Communicator.Messaging;
using Elderix.Communicator.PIM;
using Elderix.Communicator.Services;
using Elderix.Communicator.Settings;
using SyriFen.Search.Engine;
using SyriFen.Search.PIMSearch;

namespace SyriFen.DesktopAssistant.PIM
{
    /// <summary>
    /// ContactIndexingManager responsible for managing contact indexing
    /// for the contact search index.
    /// </summary>
    public class StandardContactIndexingManager : IDataSourceFactory, IDisposable
    {
        private const string DataSourceName = "generic";
        private readonly IPIMService pimService;
        private readonly ILog logger = Common.Logging.LogManager.GetLogger<StandardContactIndexingManager>();
        private ContactIndexingSettings settingsData;
        private PIMIndex index;

        /// <summary>
        /// Called when [indexing started].  Logs information to the log.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">e.</param>
        private void OnIndexingStarted(object sender, EventArgs e)
        {
            logger.Info("Started Indexing.");
            this.OnIndexingStarted();
        }

        /// <summary>
        /// Called when [indexing finished]. Logs information to the log.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="args">args.</param>
        private void OnIndexingFinished(object sender, IndexingCompleteEventArgs args)
        {
            logger.Info("Finished Indexing.");
            // For daily or longer schedules, the index's next auto-index time is copied back so
            // SaveSettings below stores it.
            if (this.settingsData.Interval.Days > 0)
            {
                this.settingsData.Time = this.index.AutoIndexTime;
            }

            this.OnIndexingFinished();
        }

        /// <summary>
        /// Prepares the indexing settings for use.  This ensures that
        /// the indexing is in the correct state.  When first time actually
        /// registered, this sequence will cause the indexing to occur so
        /// we avoid that by setting the auto index enabled flag first.
        /// </summary>
        private void RealizeSettings()
        {
            // Settings are reloaded from the saved application settings each time, replacing
            // whatever settingsData held.
            this.settingsData = GetSavedSettings();
            // Auto indexing stays off while the interval and time change, so those assignments
            // cannot start a pass. It is turned on only for an interval of at least one day with
            // at least one location.
            this.index.AutoIndexEnabled = false;
            this.index.ActivePIMIndex = DataSourceName;
            this.index.AutoIndexInterval = this.settingsData.Interval;
            this.index.AutoIndexTime = this.settingsData.Time;
            this.index.AutoIndexEnabled = this.settingsData.Interval.Days > 0 && this.settingsData.Locations.Count > 0;
        }

        #region PIMIndex Setup
        /// <summary>
        /// Setup the index.  Registers the index with the
        /// index search engine and then prepares the automatic indexing
        /// properties for use.
        /// </summary>
        private void SetupIndex()
        {
            // The handlers are attached before RealizeSettings, which may enable auto indexing.
            PIMIndexSettings settings = new PIMIndexSettings();
            index = new PIMIndex(settings);
            index.RegisterDataSourceFactory(DataSourceName, this);
            index.RegisterPIMDataSource(DataSourceName, string.Empty, new PIM.Legacy.DataSourceParameters(DataSourceName));
            index.IndexingStarted += this.OnIndexingStarted;
            index.IndexingFinished += OnIndexingFinished;
            this.RealizeSettings();
        }
        #endregion

        /// <summary>
        /// Initializes the indexing manager.
        /// </summary>
        /// <param name="pimService">
        /// The pim Service.
        /// </param>
        public StandardContactIndexingManager(IPIMService pimService)
        {
            this.pimService = pimService;
            // SetupIndex reloads these through RealizeSettings, so GetSavedSettings runs twice
            // during construction.
            this.settingsData = this.GetSavedSettings();
            this.SetupIndex();
        }

        #region Methods

        /// <summary>
        /// Starts indexing the contact data. This is an asynchronous operation.  Handle
        /// the OnIndexingStarted and OnIndexingFinished events to see
        /// when the underlying indexing methods are triggered.
        /// </summary>
        public void StartIndexing()
        {
            // Any running pass is cancelled, and saved settings are reapplied, before a new pass
            // starts.
            this.index.CancelIndexing();
            this.RealizeSettings();
            this.index.IndexActivePIM();
        }

        /// <summary>
        /// Cancels indexing.
        /// </summary>
        public void StopIndexing()
        {
            this.index.CancelIndexing();
        }

        /// <summary>
        /// Gets or sets the settings data. Setting this property will immediately change the
        /// underlying PIMIndex indexing parameters.  
        /// </summary>
        public ContactIndexingSettings SettingsData
        {
            get
            {
                return this.settingsData;
            }

            set
            {
                this.settingsData = value;
                this.OnSettingsChanged();
                this.RealizeSettings();
            }
        }

        /// <summary>
        /// Gets PIMIndex.
        /// </summary>
        public PIMIndex PIMIndex
        {
            get
            {
                return this.index;
            }
        }

        /// <summary>
        /// Called when [indexing started]. Sends an IndexActivityMessage message
        /// indicating the indexing activity started.
        /// </summary>
        protected void OnIndexingStarted()
        {
            Messenger.Default.Send(new IndexActivityMessage(true));
            ServiceLocator.Get<IIndexingStateProvider>().IsIndexing = true;
        }

        /// <summary>
        /// Called when [indexing finished]. Sends an IndexActivityMessage message
        /// indicating the indexing activity completed.
        /// </summary>
        private void OnIndexingFinished()
        {
            // Saving happens before the finished message is sent, so the stored settings already
            // include the updated time.
            this.SaveSettings();
            ServiceLocator.Get<IIndexingStateProvider>().IsIndexing = false;
            Messenger.Default.Send(new IndexActivityMessage(false));
            ApplicationSettings.Default.ContactIndexingSettingsData.LastIndexed = DateTime.Now;
        }

        #endregion

        #region IDataSourceFactory implementation

        /// <summary>
        /// Called when a pim data source needs to be created. The parameters passed
        /// were provided during the PIMIndex.RegisterDataSourceFactory() call.
        /// </summary>
        /// <param name="dataSourceParameters">Parameters to use when creating the pim data source.</param>
        /// <returns>A PIM datasource initialized with the provided parameters.</returns>
        IDataSource IDataSourceFactory.CreateDataSource(object dataSourceParameters)
        {
            // The source receives a new list of the current locations, so later edits to
            // settingsData do not change that list.
            return new ContactIndexingSource(this.index, this.settingsData.Locations.Select(location => location).ToList());
        }

        #endregion

        #region IDisposable implementation
        /// <summary>
        /// Called when object is being destroyed.  Cancels any indexing in progress.
        /// </summary>
        public void Dispose()
        {
            this.index.CancelIndexing();
        }
        #endregion

        #region Settings Handling

        #region Saved Settings

        /// <summary>
        /// Gets the saved contact indexing settings data.  Only returns indexing settings
        /// for apps that are currently indexed.  Indexing settings for apps that are no 
        /// longer installed are removed.
        /// </summary>
        /// <returns>The indexing settings.</returns>
        private ContactIndexingSettings GetSavedSettings()
        {
            // Iterating from the end keeps the remaining indexes valid after RemoveAt. The break
            // means at most one location is removed per call.
            for (int i = ApplicationSettings.Default.ContactIndexingSettingsData.Locations.Count - 1; i >= 0; --i)
            {
                var location = ApplicationSettings.Default.ContactIndexingSettingsData.Locations[i];
				var pimName = ExtractPIMName(location.Id);
				if (pimService.IsPIMInstalled(pimName))
                {
                    continue;
                }

                Common.Logging.LogManager.GetCurrentClassLogger().InfoFormat("{0} no longer installed.  Removing indexing location.", pimName);
                ApplicationSettings.Default.ContactIndexingSettingsData.Locations.RemoveAt(i);
                break; // indexing no needs resetting so we can leave here
            }

            return new ContactIndexingSettings(ApplicationSettings.Default.ContactIndexingSettingsData);
        }

        /// <summary>
        /// Pulls the pim name out of an item id in the form
        /// "pim://name/file".
        /// </summary>
        /// <param name="id">The item id.</param>
        /// <returns>The pim name.</returns>
        private static string ExtractPIMName(string id)
        {
            string name = id.Remove(0, 6);
            name = name.Substring(0, name.IndexOf('/'));
            return name;
        }
        
        /// <summary>
        /// Saves the indexing settings.
        /// </summary>
        public void SaveSettings()
        {
            ApplicationSettings.Default.ContactIndexingSettingsData = this.SettingsData.GetData();
        }
        #endregion

        /// <summary>
        /// Called when settings have changed.  Saves the settings.
        /// </summary>
        private void OnSettingsChanged()
        {
            this.SaveSettings();
        }
        #endregion
    }
}
