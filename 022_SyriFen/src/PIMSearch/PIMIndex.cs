using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using SyriFen.Search.Engine;

namespace SyriFen.Search.PIMSearch
{
    /// <summary>
    /// The index of the contacts of the PIM data sources, searched by phone number to find the
    /// contact behind a caller. One data source is active: that is the one indexed, by hand or on
    /// the auto-index schedule.
    /// </summary>
    public class PIMIndex
    {
        private readonly PIMIndexSettings settings;
        private readonly DtsSearchEngine engine = new DtsSearchEngine();
        private readonly Dictionary<string, IDataSourceFactory> factories = new Dictionary<string, IDataSourceFactory>();
        private readonly Dictionary<string, IIndexParameters> indexes = new Dictionary<string, IIndexParameters>();
        private readonly Timer autoIndexTimer;

        public PIMIndex(PIMIndexSettings settings)
        {
            this.settings = settings;
            ActivePIMIndex = string.Empty;
            engine.Init();
            engine.IndexingComplete += (sender, args) => IndexingFinished?.Invoke(this, args);
            autoIndexTimer = new Timer(OnAutoIndexTimer, null, settings.AutoIndexCheckPeriod, settings.AutoIndexCheckPeriod);
        }

        public event EventHandler IndexingStarted;

        public event IndexingCompleteEventHandler IndexingFinished;

        /// <summary>The name of the data source that is indexed; empty for none.</summary>
        public string ActivePIMIndex { get; set; }

        public bool AutoIndexEnabled { get; set; }

        public TimeSpan AutoIndexInterval { get; set; }

        /// <summary>When the next auto-index pass is due; moved on by the interval at each pass.</summary>
        public DateTime AutoIndexTime { get; set; }

        public void RegisterDataSourceFactory(string name, IDataSourceFactory factory)
        {
            lock (factories) factories[name] = factory;
            engine.RegisterDataSourceFactory(name, factory);
        }

        /// <summary>
        /// Registers a data source to index under its name; an empty index path keeps the index in
        /// a folder of that name under the settings' index folder.
        /// </summary>
        public void RegisterPIMDataSource(string name, string indexPath, IDataSourceParameters parameters)
        {
            if (string.IsNullOrEmpty(indexPath)) indexPath = Path.Combine(settings.IndexFolder, name);
            lock (indexes) indexes[name] = new IndexParameters(indexPath, name, parameters, new string[0], null);
        }

        public IDataSourceFactory GetDataSourceFactory(string name)
        {
            lock (factories) return factories.TryGetValue(name, out IDataSourceFactory factory) ? factory : null;
        }

        public IIndexParameters GetPIMIndex(string name)
        {
            lock (indexes) return indexes.TryGetValue(name, out IIndexParameters parameters) ? parameters : null;
        }

        public IDataSourceParameters GetPIMDataSourceParameters(string name)
        {
            return GetPIMIndex(name)?.DataSourceParameters;
        }

        /// <summary>Starts indexing the active data source; does nothing when none is active or one is running.</summary>
        public void IndexActivePIM()
        {
            IIndexParameters parameters = GetPIMIndex(ActivePIMIndex);
            if (parameters == null || engine.IndexingInProgress()) return;
            IndexingStarted?.Invoke(this, EventArgs.Empty);
            engine.Index(new[] { parameters }, null);
        }

        public bool IndexingInProgress()
        {
            return engine.IndexingInProgress();
        }

        public void CancelIndexing()
        {
            engine.CancelIndexing();
        }

        public string Search(IIndexParameters[] parameters, PIMFilter filter, SearchCompleteHandler handler)
        {
            return engine.Search(parameters, filter, handler);
        }

        private void OnAutoIndexTimer(object state)
        {
            if (!AutoIndexEnabled || DateTime.Now < AutoIndexTime || AutoIndexInterval <= TimeSpan.Zero) return;
            while (AutoIndexTime <= DateTime.Now) AutoIndexTime += AutoIndexInterval;
            IndexActivePIM();
        }
    }

    public class PIMIndexSettings
    {
        public PIMIndexSettings()
        {
            IndexFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Elderix", "UC", "PIMIndex");
            AutoIndexCheckPeriod = TimeSpan.FromMinutes(1);
        }

        /// <summary>The folder that holds one index folder per data source.</summary>
        public string IndexFolder { get; set; }

        /// <summary>How often the auto-index schedule is checked.</summary>
        public TimeSpan AutoIndexCheckPeriod { get; set; }
    }
}
