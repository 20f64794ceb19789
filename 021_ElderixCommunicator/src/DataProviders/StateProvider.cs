namespace Elderix.Communicator.DataProviders
{
    using System.ComponentModel;
    using System.Threading;

    /// <summary>
    /// The state data provider.
    /// </summary>
    public class StateProvider : DataProviderBase, IStateProvider, INotifyPropertyChanged
    {
        /// <summary>
        /// Current client error state
        /// </summary>
        private ClientConnectionErrorState clientErrorState;

        /// <summary>
        /// Client error state reader writer lock
        /// </summary>
        private ReaderWriterLockSlim clientErrorStateLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);

        /// <summary>
        /// Current client state
        /// </summary>
        private ClientConnectionState clientState;

        /// <summary>
        /// Client state reader writer lock
        /// </summary>
        private ReaderWriterLockSlim clientStateLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);

        /// <summary>
        /// Current application state
        /// </summary>
        private bool isApplicationTerminating;

        /// <summary>
        /// Current connection initialized state
        /// </summary>
        private bool isConnectionInitialized;

        /// <summary>
        /// Current sip socket state
        /// </summary>
        private SocketConnectionState sipSocketState;

        /// <summary>
        /// Sip socket state reader writer lock
        /// </summary>
        private ReaderWriterLockSlim sipSocketStateLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);

        /// <summary>
        /// Current time to reconnect
        /// </summary>
        private int timeToReconnect;

        /// <summary>
        /// Time to reconnect reader writer lock
        /// </summary>
        private ReaderWriterLockSlim timeToReconnectLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);

        /// <summary>
        /// Current web socket state
        /// </summary>
        private SocketConnectionState webSocketState;

        /// <summary>
        /// Web socket state reader writer lock
        /// </summary>
        private ReaderWriterLockSlim webSocketStateLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);

        /// <summary>
        /// Initializes a new instance of the <see cref="StateProvider" /> class.
        /// </summary>
        public StateProvider() : base()
        {
        }

        /// <summary>
        /// Gets or sets the client error state.
        /// </summary>
        /// <value>
        /// The client error state.
        /// </value>
        public ClientConnectionErrorState ClientErrorState
        {
            get
            {
                // Each value has its own lock with recursion allowed. A PropertyChanged handler
                // raised under the write lock can therefore read or set the same property on that
                // thread without deadlocking.
                this.clientErrorStateLock.EnterReadLock();
                try
                {
                    return this.clientErrorState;
                }
                finally
                {
                    this.clientErrorStateLock.ExitReadLock();
                }
            }

            set
            {
                // The equality test runs before the write lock is taken, so two threads setting
                // different values can both get through and each raise PropertyChanged.
                if (this.clientErrorState != value)
                {
                    this.clientErrorStateLock.EnterWriteLock();
                    try
                    {
                        this.clientErrorState = value;
                        // PropertyChanged is raised while the write lock is still held. Handlers
                        // run synchronously on the setter's thread, and a handler that waits for
                        // another thread to read this property blocks forever.
                        this.RaisePropertyChanged("ClientErrorState");
                    }
                    finally
                    {
                        this.clientErrorStateLock.ExitWriteLock();
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the client state.
        /// </summary>
        /// <value>
        /// The client state.
        /// </value>
        public ClientConnectionState ClientState
        {
            get
            {
                this.clientStateLock.EnterReadLock();
                try
                {
                    return this.clientState;
                }
                finally
                {
                    this.clientStateLock.ExitReadLock();
                }
            }

            set
            {
                if (this.clientState != value)
                {
                    this.clientStateLock.EnterWriteLock();
                    try
                    {
                        this.clientState = value;
                        this.RaisePropertyChanged("ClientState");
                        // IsOnline has no field of its own and is derived from ClientState, so its
                        // notification must be raised with every ClientState change.
                        this.RaisePropertyChanged("IsOnline");
                    }
                    finally
                    {
                        this.clientStateLock.ExitWriteLock();
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether is application terminating.
        /// </summary>
        /// <value>
        /// <c>true</c> if [is application terminating]; otherwise, <c>false</c>.
        /// </value>
        public bool IsApplicationTerminating
        {
            get
            {
                return this.isApplicationTerminating;
            }

            set
            {
                // This flag and IsConnectionInitialized take no lock. A single bool read or write
                // is atomic, but the compare and the assignment together are not.
                if (this.isApplicationTerminating != value)
                {
                    this.isApplicationTerminating = value;
                    this.RaisePropertyChanged("IsApplicationTerminating");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether is connection initialized.
        /// </summary>
        /// <value>
        /// <c>true</c> if [is connection initialized]; otherwise, <c>false</c>.
        /// </value>
        public bool IsConnectionInitialized
        {
            get
            {
                return this.isConnectionInitialized;
            }

            set
            {
                if (this.isConnectionInitialized != value)
                {
                    this.isConnectionInitialized = value;
                    this.RaisePropertyChanged("IsConnectionInitialized");
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether is online.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is online; otherwise, <c>false</c>.
        /// </value>
        public bool IsOnline
        {
            get
            {
                // Only LoggedIn counts as online; every other ClientConnectionState value gives
                // false. Goes through the locked getter.
                return this.ClientState == ClientConnectionState.LoggedIn;
            }
        }

        /// <summary>
        /// Gets or sets the sip socket state.
        /// </summary>
        /// <value>
        /// The sip socket state.
        /// </value>
        public SocketConnectionState SipSocketState
        {
            get
            {
                this.sipSocketStateLock.EnterReadLock();
                try
                {
                    return this.sipSocketState;
                }
                finally
                {
                    this.sipSocketStateLock.ExitReadLock();
                }
            }

            set
            {
                // The comparison uses the property, so it takes and releases the read lock before
                // the write lock is entered. The value can change in between.
                if (this.SipSocketState != value)
                {
                    this.sipSocketStateLock.EnterWriteLock();
                    try
                    {
                        this.sipSocketState = value;
                        this.RaisePropertyChanged("SipSocketState");
                    }
                    finally
                    {
                        this.sipSocketStateLock.ExitWriteLock();
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the time to reconnect.
        /// </summary>
        /// <value>
        /// The time to reconnect.
        /// </value>
        public int TimeToReconnect
        {
            get
            {
                this.timeToReconnectLock.EnterReadLock();
                try
                {
                    return this.timeToReconnect;
                }
                finally
                {
                    this.timeToReconnectLock.ExitReadLock();
                }
            }

            set
            {
                if (this.timeToReconnect != value)
                {
                    this.timeToReconnectLock.EnterWriteLock();
                    try
                    {
                        this.timeToReconnect = value;
                        this.RaisePropertyChanged("TimeToReconnect");
                    }
                    finally
                    {
                        this.timeToReconnectLock.ExitWriteLock();
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the web socket state.
        /// </summary>
        /// <value>
        /// The web socket state.
        /// </value>
        public SocketConnectionState WebSocketState
        {
            get
            {
                this.webSocketStateLock.EnterReadLock();
                try
                {
                    return this.webSocketState;
                }
                finally
                {
                    this.webSocketStateLock.ExitReadLock();
                }
            }

            set
            {
                // Same read-then-write sequence as SipSocketState.
                if (this.WebSocketState != value)
                {
                    this.webSocketStateLock.EnterWriteLock();
                    try
                    {
                        this.webSocketState = value;
                        this.RaisePropertyChanged("WebSocketState");
                    }
                    finally
                    {
                        this.webSocketStateLock.ExitWriteLock();
                    }
                }
            }
        }
    }
}
