namespace SyriFen.PIM
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Threading;
    using Common.Logging;
    using Elderix.Communicator.PIM.Sources.Google;
    using Elderix.Communicator.Settings;
    using SyriFen.PIM.LotusNotes;
    using SyriFen.PIM.Threading;
    using SyriFen.Utilities;
    using System.Threading.Tasks;


    /// <summary>
    /// Wraps one PIM source and drives its state through Idle, Closed, Opening, Opened and Closing.
    /// Opening and closing run on an apartment created per open, and the shared source list is
    /// guarded by syncSources while per-instance state uses syncLock.
    /// </summary>
    [Serializable]
    public sealed class PIMViewSource : PIMViewObject, ISerializable
    {
        /// <summary>
        /// Contains the configured apartment model to use when starting a new source.
        /// </summary>
        private static IApartmentModel defaultApartmentModel = new NeutralApartmentModel();

        /// <summary>
        /// Indicates the view source's current state.
        /// </summary>
        private States state = States.Idle;

        /// <summary>
        /// Provides the <see cref="IApartment"/> instance when the underlying source is active.
        /// </summary>
        private IApartment apartment;

        /// <summary>
        /// Contains an instance of the current close asynchronous result when closing.
        /// </summary>
        private AsyncResult closeResult = null;

        /// <summary>
        /// Provides the source implementation.
        /// </summary>
        private IPIMSource source;

        /// <summary>
        /// Provides the factory when deserializing this view source.
        /// </summary>
        private IPIMSourceFactory factory;

        /// <summary>
        /// Indicates the most recent failure to open the source (if any).
        /// </summary>
        private PIMException error = null;

        private readonly Common.Logging.ILog logger = LogManager.GetLogger<PIMViewSource>();
        private readonly LockHelper syncLock = new LockHelper(LockHelper.ID.PIMViewSource_syncLock);

        /// <summary>
        /// Provides the private apartment model.
        /// </summary>
        private IApartmentModel apartmentModel = defaultApartmentModel;

        private bool allow = true;

        /// <summary>
        /// Processes the open end and updates the error property.
        /// </summary>
        private void PerformOpen()
        {
            try
            {
				source.Open();
				using (TimedLock.Lock(syncLock))
				{
					error = null;
				}
			}
            catch (NotesBadPasswordException)
            {
                state = States.Idle;
                throw;
            }
            catch (AuthorizationException)
            {
                state = States.Idle;
                throw;
            }
            catch (PIMException ex)
            {
				logger.Error(ex);
                using (TimedLock.Lock(syncLock))
                {
                    error = ex;
                    state = States.Idle;
                }
            }
        }

        /// <summary>
        /// Executes the close end.
        /// </summary>
        private void PerformClose()
        {
            source.Close();
        }

        /// <summary>
        /// Finishes the asynchronous close operation.
        /// </summary>
        /// <remarks>May be called when not closing to no effect.</remarks>
        internal void FinishClosing()
        {
            using (TimedLock.Lock(syncLock))
            {
                // Completes a pending close only once the view reports no background work on this
                // source; EndClose then finishes the transition.
                if (state == States.Closing && PIMView.IsSourceFree(this))
                    closeResult.Done();
            }
        }

        internal void CloseNow()
        {
            IApartment wasApartment = null;
            // The apartment is only closed when one could exist, that is in Opening, Opened or
            // Closing; from Idle or Closed nothing is invoked.
            if (state == States.Opened || state == States.Closing || state == States.Opening)
                wasApartment = apartment;
            state = States.Closed;
            if (wasApartment != null)
            {
                // The apartment is closed even if the source's Close throws, so its worker is not
                // left running.
                try { wasApartment.Invoke(PerformClose); }
                finally { wasApartment.Close(); }
            }
        }

		public PIMViewSource(IPIMSource source)
		{
			if (source == null)
			{
				throw new ArgumentNullException("source");
			}

			this.source = source;
		}


		/// <summary>
		/// Provides the source name.
		/// </summary>
		public string Name
		{
			get { return this.source != null ? this.source.Name : string.Empty; }
		}

		public string DisplayName
		{
			get { return this.source.DisplayName; }
		}

        public string ID
        { 
            get { return SyriFen.PIM.BaseClasses.PIMID.BuildID(this.Name, string.Empty); }
        }

		/// <summary>
		/// Provides the view source's factory if it's available.
		/// </summary>
		public IPIMSourceFactory Factory
		{
			get { return this.factory; }
		}

        public void Add()
        {
            using (TimedLock.Lock(syncSources, "PIMViewSource.Add"))
            {
                if (sources.Has(this))
                    return;
                sources.Add(this);
            }
            PIMView.OnSourceAdded(this);
        }

        public void Remove()
        {
            using (TimedLock.Lock(syncSources, "PIMViewSource.Remove"))
            {
                if (!sources.Has(this))
                    return;
                if (!PIMView.IsSourceFree(this))
                    throw new SourceBusyException();
                sources.Remove(this);
            }
            PIMView.OnSourceRemoved(this);
        }

        public void Open()
        {
            Open(true);
        }

        public void Open(bool retry)
        {
            using (var sourcesLock = TimedLock.Lock(syncSources, "PIMViewSource.Open - bool"))
            {
                if (!sources.Has(this))
                    throw new SourceNotKnownException(this.ID);
                switch (this.state)
                {
                    // A Closed source reopens only when retry is true; Closed is also what
                    // AutoOpen = false sets.
                    case States.Closed:
						if (!retry)
							throw new SourceNotAvailableException(this.ID);
						goto default;
					case States.Closing:
                        throw new SourceNotAvailableException(this.ID);
                    // Repeated opens are no-ops while an open is in progress or done.
                    case States.Opening:
					case States.Opened:
						return;
					default:
                        // If the source isn't allowed ...
                        if (!this.allow)
                        {
                            PIMView.OnSourceOpenFailure(this, this.error);
                            this.state = States.Closed;
                            throw new SourceNotAvailableException(this.ID);
                        }
                        // Attempt to start up the source
                        this.state = States.Opening;
                        this.apartment = this.apartmentModel.Create(this.source.Name);
                        var openingApartment = this.apartment;
                        // The sources lock is released while the source opens on its apartment, so
                        // other sources can be added, found or opened meanwhile. Re-checking state
                        // afterwards catches a CloseNow or AutoOpen change made during that
                        // window.
                        try
                        {
                            using (sourcesLock.UnLock())
						    {
							    this.apartment.Invoke(PerformOpen);
						    }
                        }
                        catch
                        {
                            openingApartment.Close();
                            throw;
                        }
						// Finish up startup
						if (this.error != null)
                        {
                            PIMView.OnSourceOpenFailure(this, this.error);
                            this.state = States.Closed;
                            this.apartment.Close();
                            throw new SourceNotAvailableException(this.ID);
                        }
                        else if (this.state == States.Opening)
                        {
                            PIMView.OnSourceOpened(this);
                            this.state = States.Opened;
                        }
                        else throw new SourceNotAvailableException(this.ID);
                        break;
                }
            }
        }

        public IAsyncResult BeginClose(AsyncCallback callback, object _state)
        {
            var closeNow        = false;
            var result          = new AsyncResult();

            using (TimedLock.Lock(syncLock, "PIMViewSource.BeginClose"))
            {
                // Only one close may be pending at a time.
                if (this.state == States.Closing)
                    throw new InvalidOperationException();
                result.Owner = this;
                result.Callback = callback;
                result.AsyncState = _state;
                // Initiate closing
                if (this.state == States.Opened)
                {
                    // Wait to close the source if there's a background operation active
                    if (PIMView.IsSourceFree(this))
                    {
                        PIMView.OnSourceClosed(this);
                        closeNow = true;
                    }
                    else
                    {
                        PIMView.OnSourceClosing(this);
                        this.state = States.Closing;
                        closeResult = result;
                    }
                }
                else
                {
                    // Closing a source that is not Opened completes immediately with no state
                    // change.
                    result.CompletedSynchronously = true;
                    result.Done();
                }
            }
            // Close it outside the lock if all set
            if (closeNow)
            {
                this.CloseNow();
                result.CompletedSynchronously = true;
                result.Done();
            }
            return result;
        }

        public void CancelClose(IAsyncResult result)
        {
            if (result == null)
                throw new ArgumentNullException("result");
            var asyncResult = (result as AsyncResult);
            if (asyncResult == null || asyncResult.Owner != this)
                throw new ArgumentException("Wrong kind of AsyncResult.", "result");
            // Completing the result early makes EndClose see the source still busy, which restores
            // Opened and throws SourceBusyException.
            asyncResult.Done();
        }

        public void EndClose(IAsyncResult result)
        {
            if (result == null)
                throw new ArgumentNullException("result");
            var asyncResult = (result as AsyncResult);
            if (asyncResult == null || asyncResult.Owner != this)
                throw new ArgumentException("Wrong kind of AsyncResult.", "result");

            // Blocks until the close completes or is cancelled; the wait handle is disposed
            // afterwards, so EndClose must be called once per result.
            result.AsyncWaitHandle.WaitOne();
            using (TimedLock.Lock(syncLock))
            {
                asyncResult.Dispose();
                // Only the result stored for a deferred close changes state; results completed
                // synchronously need no further action.
                if (this.closeResult == result)
                {
                    this.closeResult = null;
                    if (PIMView.IsSourceFree(this))
                    {
                        PIMView.OnSourceClosed(this);
                        this.CloseNow();
                    }
                    else
                    {
                        PIMView.OnSourceOpened(this);
                        this.state = States.Opened;
                        throw new SourceBusyException();
                    }
                }
            }
        }

        /// <summary>
        /// Provides the underlying configuration. May be set only when the source is idle.
        /// </summary>
        public PIMConfig Configuration
        {
            get { return this.source.Configuration; }
            set
            {
                using (TimedLock.Lock(syncLock, "PIMViewSource.Configuration"))
                {
                    // Settings may not change while the source is Opened or Closing.
                    if (this.state == States.Opened || this.state == States.Closing)
                        throw new SourceBusyException();
                    this.source.Configuration = value;
                }
            }
        }
		/// <summary>
		/// Provides the most recent error. Will be set to null when the source is open.
		/// </summary>
		public PIMException Error
		{
			get { return this.error; }
		}

		/// <summary>
		/// Provides the underlying source.
		/// </summary>
		public IPIMSource UnderlyingSource
		{
			get { return this.source; }
		}

		/// <summary>
		/// Provides the application or null if unknown.
		/// </summary>
		public IPIMApplication Application
		{
			get
			{
				try
				{
					// Any exception from the source is swallowed and reported as an unknown
					// application.
					return this.source == null ? null : this.source.Application;
				}
				catch { return null; }
			}
		}

		/// <summary>
		/// Locates a view source by its name. Returns the source or null if it's not found.
		/// </summary>
		public static PIMViewSource Find(string name)
		{
			if (name == null)
			{
				throw new ArgumentNullException("name");
			}
			// Unlike Get, this lookup does not take the sources lock.
			return (PIMViewSource)sources[name];
		}
		public static PIMViewSource Get(string id)
        {
           string location; string container;
           // Only the location part of the ID selects the source; the container part is ignored.
           SyriFen.PIM.BaseClasses.PIMID.ParseID(id, out location, out container);
           using (TimedLock.Lock(syncSources, "PIMViewSource.Get"))
               return (PIMViewSource)sources[location];
        }

		/// <summary>
		/// Retrieves all views sources. The set of returned sources may change at any time.
		/// </summary>
		public static ICollection<PIMViewSource> All
		{
			get
			{
				ICollection<PIMViewSource> entries;
				using (TimedLock.Lock(syncSources, "PIMViewSource.All"))
				{
					entries = sources.Cast<PIMViewSource>().ToList();
				}
				return entries;
			}
		}

        /// <summary>
        /// Adds a list of view sources to the collection of view sources.
        /// </summary>
		public static void AddRange(ICollection<PIMViewSource> theSources)
        {
            if (theSources == null)
                throw new ArgumentNullException();

            foreach (var source in theSources)
            {
                // Sources whose application is unknown, including those whose source failed to
                // restore, are skipped.
                if (source.Application != null)
                    source.Add();
            }
        }

        /// <summary>
        /// Registers every source of the registry that is not yet known.
        /// </summary>
		public static void AddDefaultSources()
		{
			foreach (IPIMSource source in PIMRegistry.Sources)
            {
				// The lock covers only the check, so Add repeats it and drops a duplicate
				// registered in between.
				using (TimedLock.Lock(syncSources))
				{
					if (sources[source.Name] != null)
					{
						continue;
					}
				}
				var entry = new SyriFen.PIM.PIMViewSource(source);
				entry.Add();
            }
		}

		/// <summary>
		/// True if the source is configured and can be activated.
		/// </summary>
		public bool IsConfigured
		{
			get
			{
				using (TimedLock.Lock(syncLock, "PIMViewSource.IsConfigured"))
				{
					return this.source.IsConfigured;
				}
			}
		}

        /// <summary>
        /// True if the view source is allowed to become active.
        /// </summary>
        public bool Allow
        {
            get
            {
                using (TimedLock.Lock(this.syncLock, "PIMViewSource.Allow.get"))
                    return this.allow;
            }
            set
            {
                using (TimedLock.Lock(this.syncLock, "PIMViewSource.Allow.set"))
                {
                    if (this.state == States.Opened || this.state == States.Closing)
                        throw new SourceBusyException();
                    this.allow = value;
                }
            }
        }

		/// <summary>
		/// True if operations marked as AutoOpen should activate this source. When false, the source will not
		/// perform any auto open operations but it may still be opened by an explicit call to the Open method.
		/// </summary>
		/// <remarks>AutoOpen is always true on instances returned from any of the framework's classes that
		/// also provide instances of this one.</remarks>
		public bool AutoOpen
		{
			get
			{
                using (TimedLock.Lock(syncLock, "PIMViewSource.AutoOpen.get"))
					return this.state == States.Idle;
			}
			set
			{
                using (TimedLock.Lock(syncLock, "PIMViewSource.AutoOpen.set"))
                {
                    if (this.state == States.Opened || this.state == States.Closing)
                        throw new SourceBusyException();
                    // Setting AutoOpen switches between Idle and Closed, overwriting Opening if an
                    // open is in progress.
                    this.state = (value ? States.Idle : States.Closed);
                }
			}
		}

		/// <summary>
		/// Provides a flag describing the viewer's ability to operate at whim.
		/// </summary>
		public bool IsEnabled
		{
			get
			{
				using (TimedLock.Lock(syncLock, "PIMViewSource.IsEnabled"))
				{
					return this.allow && this.source.Application.IsInstalled;
				}
			}
		}

		/// <summary>
		/// Provides the runtime's apartment model strategy when the source has no defined model and fails to open as a result.
		/// The model must be set only when the source is closed.
		/// </summary>
		public IApartmentModel ApartmentModel
		{
			get
			{
                using (TimedLock.Lock(syncLock, "PIMViewSource.ApartmentModel"))
					return this.apartmentModel;
			}
			set
			{
				if (value == null)
				{
					throw new System.ArgumentNullException("value");
				}
                using (TimedLock.Lock(syncLock, "PIMViewSource.ApartmentModel"))
                {
                    if (this.state == States.Opened || this.state == States.Closing)
                        throw new SourceBusyException();
                    this.apartmentModel = value;
                }
			}
		}

		/// <summary>
		/// Provides the runtime's default apartment model strategy when a source has no defined model and fails to open as a result.
		/// </summary>
		public static IApartmentModel DefaultApartmentModel
		{
			get
			{
				return defaultApartmentModel;
			}
			set
			{
				if (value == null)
				{
					throw new System.ArgumentNullException("value");
				}
				defaultApartmentModel = value;
			}
		}
        /// <summary>
        /// Captures source name, factory name and configuration so the constructor taking
        /// PIMViewSourceData can rebuild the source.
        /// </summary>
        public Elderix.Communicator.Settings.PIMViewSourceData GetData()
        {
            string srcName = this.source == null ? null : this.source.Name;
            string factoryName = this.factory == null? null : this.factory.Name;
            return new PIMViewSourceData(srcName, factoryName, this.Configuration);
        }

        public PIMViewSource(PIMViewSourceData pimViewSourceData)
        {
            var sourceName = pimViewSourceData.SourceName;
            var factoryName = pimViewSourceData.FactoryName;
            var config = pimViewSourceData.PIMConfig as PIMConfig;
            Initialize(factoryName, sourceName, config);
        }


        public PIMViewSource(SerializationInfo info, StreamingContext context)
        {
            var sourceName = info.GetString("SourceName");
            var factName = info.GetString("FactoryName");
            var config = (Elderix.Communicator.Settings.PIMConfig)info.GetValue("Configuration", typeof(Elderix.Communicator.Settings.PIMConfig));
            // A factory name means the source was created by that factory; otherwise it is looked
            // up by name in the registry. If neither resolves, source stays null.
            if (factName != null)
            {
                this.factory = SyriFen.PIM.PIMRegistry.GetFactory(factName);
                if (this.factory != null)
                    this.source = this.factory.Create(sourceName);
            }
            else
            {
                this.source = SyriFen.PIM.PIMRegistry.GetSource(sourceName);
            }
            if (this.source != null)
            {
                // A configuration the source rejects is logged and the source keeps its defaults
                // rather than failing the restore.
                try { this.source.Configuration = config; }
                catch (PIMException ex)
                {
                    this.logger.Error(ex);

                }
            }
        }

        private void Initialize(string factoryName, string sourceName, Elderix.Communicator.Settings.PIMConfig config)
        {
            if (factoryName != null)
            {
                this.factory = SyriFen.PIM.PIMRegistry.GetFactory(factoryName);
                if (this.factory != null)
                    this.source = this.factory.Create(sourceName);
            }
            else
            {
                this.source = SyriFen.PIM.PIMRegistry.GetSource(sourceName);
            }
            if (this.source != null)
            {
                try { this.source.Configuration = config; }
                catch (PIMException ex)
                {
                    this.logger.Error(ex);
                }
            }
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("SourceName", this.source.Name);
            info.AddValue("FactoryName", this.factory != null ? this.factory.Name : null);
            info.AddValue("Configuration", this.source.Configuration);
        }

        public PIMViewSource(IPIMSourceFactory factory, string name)
        {
            if (factory == null)
                throw new ArgumentNullException("factory");
            if (name == null)
                throw new ArgumentNullException("name");
            this.factory = factory;
            this.source = factory.Create(name);
        }

        private class AsyncResult : IAsyncResult
        {
            private readonly ManualResetEvent waiter = new ManualResetEvent(false);
            private AsyncCallback callback;
			private bool complete;

            public PIMViewSource Owner
            { get; set; }

            public AsyncCallback Callback
            { set { this.callback = value; } }

            public void Done()
            {

                // Done is idempotent; the callback runs on a task so it never executes under the
                // caller's lock.
                if (!this.complete)
                {
                    if (callback != null)
						Task.Factory.StartNew(() => callback(this));
					this.waiter.Set();
                    this.complete = true;
                }
            }

            public void Dispose()
            {
                this.waiter.Close();
            }

            public object AsyncState
            { get; set; }

            public bool CompletedSynchronously
            { get; set; }

            public WaitHandle AsyncWaitHandle
            { get { return this.waiter; } }

            public bool IsCompleted
            { get { return this.complete; } }
        }

        private enum States
        {
            /// <summary>
            /// Idle is the default and means automatic opening is permitted.
            /// </summary>
            Idle = 0,
            Closed,
            Opening,
            Opened,
            Closing,
        }
    }
}
