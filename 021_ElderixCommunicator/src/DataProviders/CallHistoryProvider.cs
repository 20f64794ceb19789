namespace Elderix.Communicator.DataProviders
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Common.Logging;
    using GalaSoft.MvvmLight.Messaging;
    using Elderix.Communicator.Collections;
    using Elderix.Communicator.ExtensionMethods;
    using Elderix.Communicator.Gateways;
    using Elderix.Communicator.Messaging;
    using Elderix.Communicator.Models;
    using Elderix.Communicator.Settings;
    using Elderix.Communicator.WebServices;
    using Elderix.Communicator.WebServices.UCSWebService;

    /// <summary>
    /// Implementation of the Call History provider component.
    /// </summary>
    public class CallHistoryProvider : DataProviderBase, ICallHistoryProvider
    {
        /// <summary>
        /// Tracks if call history sync is complete
        /// This is used for pop up if the user tries to use voice message via
        /// phone access when call log sync is still busy. Once the call log isn't
        /// busy with syncing this will get set to true.
        /// </summary>
        private bool initialCallHistorySyncComplete;

        /// <summary>
        /// Number off missed calls
        /// </summary>
        private int numberOfMissedCalls;

        /// <summary>
        /// Instance of  <see cref="ThreadSafeObservableCollection{ICallLogEntry}"/> representing the call history for this account, both missed and answered.
        /// </summary>
        private ThreadSafeObservableCollection<ICallLogEntry> callHistory = new ThreadSafeObservableCollection<ICallLogEntry>();

        private readonly ILog logger = LogManager.GetLogger<CallHistoryProvider>();
        private readonly object synchronizationLock = new object();
        private readonly IContactsProvider contactsProvider;
        private readonly IJsonSerializationGateway jsonGateway;
        private readonly IWebServicesService webServicesService;
        private bool isLoaded;

        /// <summary>
        /// Initializes a new instance of the <see cref="CallHistoryProvider"/> class. The history is
        /// kept in CallHistoryDataFilePath and brought up to date from the server's call logs at
        /// each log-in; GetServerCallLogsMessage fetches all of them.
        /// </summary>
        public CallHistoryProvider(IContactsProvider contactsProvider, IJsonSerializationGateway jsonGateway, IWebServicesService webServicesService)
        {
            this.contactsProvider = contactsProvider;
            this.jsonGateway = jsonGateway;
            this.webServicesService = webServicesService;
            Messenger.Default.ThreadSafeRegister<ApplicationTerminatingMessage>(this, m => this.Save());
            Messenger.Default.ThreadSafeRegister<ClearMissedCallsCountMessage>(this, m => this.NumberOfMissedCalls = 0);
            Messenger.Default.ThreadSafeRegister<CorporateContactsSyncFinishedMessage>(this, m => Task.Factory.StartNew(this.ResolveContacts));
            Messenger.Default.ThreadSafeRegister<CredentialsValidatedMessage>(this, m => Task.Factory.StartNew(() => this.Synchronize(false)));
            Messenger.Default.ThreadSafeRegister<GetServerCallLogsMessage>(this, m => Task.Factory.StartNew(() => this.Synchronize(true)));
        }

        /// <summary>
        /// Gets and sets the collection of call log entries
        /// </summary>
        public ThreadSafeObservableCollection<ICallLogEntry> CallHistory
        {
            get
            {
                // The same list serves for the life of the provider and holds both missed and
                // answered entries. NumberOfMissedCalls is a separate counter, not computed from
                // this list, so whoever changes the list must keep the count in step.
                return this.callHistory;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the call log has synced from server
        /// the first time
        /// </summary>
        public bool InitialCallHistorySyncComplete
        {
            get
            {
                return this.initialCallHistorySyncComplete;
            }

            set
            {
                // Raises a notice only on change, so setting true twice raises one notice. Any
                // holder of the interface may set it.
                if (this.initialCallHistorySyncComplete != value)
                {
                    this.initialCallHistorySyncComplete = value;
                    this.RaisePropertyChanged("InitialCallHistorySyncComplete");
                }
            }
        }

        /// <summary>
        /// Gets and sets the number of missed calls
        /// </summary>
        public int NumberOfMissedCalls
        {
            get
            {
                return this.numberOfMissedCalls;
            }

            set
            {
                // Only the concrete class can set the count; ICallHistoryProvider exposes it
                // read-only.
                if (this.numberOfMissedCalls != value)
                {
                    this.numberOfMissedCalls = value;
                    this.RaisePropertyChanged("NumberOfMissedCalls");
                }
            }
        }
    
        /// <summary>
        /// Adds the server's call logs since the last synchronization with this server (all since
        /// the last clear when asked for, or after a change of server) to the saved history, keeps
        /// at most CallHistoryMaxNumber entries (newest first) and counts the new missed calls.
        /// </summary>
        private void Synchronize(bool allServerLogs)
        {
            lock (this.synchronizationLock)
            {
                try
                {
                    var settings = ApplicationSettings.Default;
                    if (!this.isLoaded)
                    {
                        this.isLoaded = true;
                        var saved = this.jsonGateway.DeserializeObjectFromFile<List<ICallLogEntry>>(settings.CallHistoryDataFilePath);
                        if (saved != null)
                        {
                            this.callHistory.AddRange(saved.Where(e => e != null && !this.callHistory.Contains(e)).ToList());
                        }
                    }

                    bool sameServer = settings.LastCallHistorySyncServer == this.webServicesService.ServiceHostname;
                    var since = allServerLogs || !sameServer ? settings.LastCallHistoryClearPerformed : settings.LastCallHistorySyncPerformed;
                    var serverTime = DateTimeOffset.Now;
                    int missed = 0;
                    foreach (var type in new[] { CallLogType.INCOMING, CallLogType.OUTGOING, CallLogType.MISSED })
                    {
                        foreach (CallLog log in this.webServicesService.GetCallLogsSinceDateTime(type, since, ref serverTime))
                        {
                            var entry = new CallLogEntry
                            {
                                Id = log.id.ToString(),
                                Number = log.number,
                                Name = log.name,
                                Date = log.startTime.Kind == DateTimeKind.Utc ? log.startTime.ToLocalTime() : log.startTime,
                                Duration = TimeSpan.FromSeconds(log.duration),
                                Type = type == CallLogType.INCOMING ? CallType.Incoming : type == CallLogType.OUTGOING ? CallType.Outgoing : CallType.Missed
                            };
                            if (!this.callHistory.Contains(entry))
                            {
                                this.callHistory.Add(entry);
                                missed += entry.Type == CallType.Missed ? 1 : 0;
                            }
                        }
                    }

                    var excess = this.callHistory.OrderByDescending(e => e.Date).Skip(Math.Max(settings.CallHistoryMaxNumber, 1)).ToList();
                    this.callHistory.RemoveAll(e => excess.Contains(e));
                    if (sameServer && !allServerLogs)
                    {
                        this.NumberOfMissedCalls += missed;
                    }

                    settings.LastCallHistorySyncPerformed = serverTime;
                    settings.LastCallHistorySyncServer = this.webServicesService.ServiceHostname;
                    settings.Save();
                    this.InitialCallHistorySyncComplete = true;
                    Messenger.Default.ThreadSafeSend(new CallHistorySyncFinishedMessage());
                    this.Save();
                }
                catch (Exception e)
                {
                    this.logger.Error("Failed to synchronize the call history.", e);
                }
            }

            this.ResolveContacts();
        }

        /// <summary>
        /// Each entry gets the one contact with its number (none when several share it).
        /// </summary>
        private void ResolveContacts()
        {
            foreach (ICallLogEntry entry in this.callHistory.ToList())
            {
                var contacts = string.IsNullOrEmpty(entry.DialableNumber) ? null : this.contactsProvider.Contacts.GetByNumber(entry.DialableNumber, null, entry.Name ?? string.Empty, false);
                entry.ContactNumberIsNotUnique = contacts != null && contacts.Count > 1;
                entry.Contact = contacts != null && contacts.Count == 1 ? contacts[0] : null;
                entry.IsContactResolved = true;
            }

            Messenger.Default.ThreadSafeSend(new CallHistoryContactResolutionFinishedMessage());
        }

        private void Save()
        {
            try
            {
                this.jsonGateway.SerializeObjectToFile(ApplicationSettings.Default.CallHistoryDataFilePath, this.callHistory.ToList());
            }
            catch (Exception e)
            {
                this.logger.Error("Failed to save the call history.", e);
            }
        }
    }
}
