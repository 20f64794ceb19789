/*
 * Drives an SSL tunnel library instance through its life: GenerateConfigurationFile writes the INI
 * file the library reads, InitializeTunnel creates and initializes the instance from it,
 * RetrieveCertificate starts a background task that walks the certificate request through its
 * states, and StartTunnels and StopTunnels run the tunnels once a certificate is valid. The tunnel
 * object and the isTunnelInitialized flag are shared with that task, and most access to them goes
 * through tunnelLock. Progress and failures are reported as messenger messages carrying string
 * keys and through LastError, and application termination cancels retrieval and stops the tunnels.
 */
namespace Elderix.Communicator.Services
{
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Management;
    using System.Threading;
    using System.Threading.Tasks;
    using Common.Logging;
    using ExtensionMethods;
    using Messaging;
    using SyriFen.MiSslTunnelLib;
    using Settings;

    /// <summary>
    /// Provides utility functions associated with the SSL tunnel
    /// </summary>
    public class SslTunnelService : ISslTunnelService, INotifyPropertyChanged
    {
        private readonly ILog logger = LogManager.GetLogger<SslTunnelService>();
        private readonly IApplicationSettings applicationSettings;
        /// <summary>
        /// Set together with tokenSource by RetrieveCertificate and cleared with it by
        /// CancelCertificateRequest; neither is cleared when the task ends by itself, so both stay
        /// set until the next cancel.
        /// </summary>
        private Task certificateRetrievalTask;
        /// <summary>
        /// Guards tunnel and isTunnelInitialized between callers and the retrieval task; Monitor
        /// locks are reentrant, so members already holding it may still call InitializeTunnel,
        /// which locks again.
        /// </summary>
        private object tunnelLock = new object();
        private readonly string configurationFilePath;
        private readonly string logFilePath;
        /// <summary>
        /// True only after a successful Initialize; GenerateConfigurationFile resets it so the
        /// rewritten file is loaded again by the next InitializeTunnel.
        /// </summary>
        private bool isTunnelInitialized;
        private bool isCertificateBeingRetrieved;
        /// <summary>
        /// Holds the string key of the latest failure; it is only replaced by later failures and is
        /// never cleared after a success.
        /// </summary>
        private string lastError;
        private CancellationTokenSource tokenSource;
        /// <summary>
        /// Created once by InitializeTunnel and then reused, even after GenerateConfigurationFile
        /// has shut it down.
        /// </summary>
        private MiSslTunnel tunnel;

        /// <summary>
        /// Construct a new <see cref="SslTunnelService"/>
        /// </summary>
        /// <param name="applicationSettings">The application settings to use</param>
        public SslTunnelService(IApplicationSettings applicationSettings)
        {
            this.applicationSettings = applicationSettings;
            // The configuration and the library's log both live in the roaming config directory;
            // the log path is also written into the configuration as log_file.
            this.configurationFilePath = Path.Combine(this.applicationSettings.RoamingConfigDirectory, "tunnel.ini");
            this.logFilePath = Path.Combine(this.applicationSettings.RoamingConfigDirectory, "tunnel.log");
            this.lastError = string.Empty;

            // Subscribes HandleApplicationTerminating, so retrieval is cancelled and tunnels
            // stopped when an ApplicationTerminatingMessage is sent.
            GalaSoft.MvvmLight.Messaging.Messenger.Default.ThreadSafeRegister<ApplicationTerminatingMessage>(this, this.HandleApplicationTerminating);
        }

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Gets a value indicating whether the tunnel service is waiting to retrieve a valid certificate.
        /// </summary>
        public bool IsCertificateBeingRetrieved
        {
            get { return this.isCertificateBeingRetrieved; }
            private set
            {
                // PropertyChanged is raised only on an actual change; the retrieval task sets
                // this, so the event fires on the thread running that task.
                if (this.isCertificateBeingRetrieved != value)
                {
                    this.isCertificateBeingRetrieved = value;
                    this.RaisePropertyChanged("IsCertificateBeingRetrieved");
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether the tunnel service currently has a valid certificate.
        /// </summary>
        public bool IsCertificateReady
        {
            get
            {
                lock (tunnelLock)
                {
                    // A missing instance triggers lazy initialization from the config file; an
                    // instance that exists but is not initialized, as after
                    // GenerateConfigurationFile, is not reinitialized here and simply reports
                    // false.
                    if (this.tunnel == null && !this.InitializeTunnel())
                    {
                        return false;
                    }

                    if (!this.isTunnelInitialized)
                    {
                        return false;
                    }

                    TunnelStatus status = this.tunnel.QueryTunnelStatus();
                    // Both CertificateValid and Ready count as having a certificate; every other
                    // state gives false.
                    return status == TunnelStatus.CertificateValid || status == TunnelStatus.Ready;
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether the tunnel service is waiting for a certificate to be approved.
        /// </summary>
        public bool IsCertificateRetrievalPending
        {
            get
            {
                lock (tunnelLock)
                {
                    // Same lazy initialization and early false results as IsCertificateReady.
                    if (this.tunnel == null && !this.InitializeTunnel())
                    {
                        return false;
                    }

                    if (!this.isTunnelInitialized)
                    {
                        return false;
                    }

                    TunnelStatus status = this.tunnel.QueryTunnelStatus();
                    // Only the two request states count as pending; NoCertificate, for example,
                    // gives false.
                    return status == TunnelStatus.CertificateRequestSent || status == TunnelStatus.CertificateRequestCreated;
                }
            }
        }

        /// <summary>
        /// Gets any error that occured while initializing or starting the tunnel service.
        /// </summary>
        public string LastError
        {
            get
            {
                return this.lastError;
            }
        }

        /// <summary>
        /// Cancel the pending certificate retrieval job.
        /// </summary>
        public void CancelCertificateRequest()
        {
            if (this.certificateRetrievalTask != null && this.tokenSource != null)
            {
                // Cancel only sets the token; the wait below blocks the caller until the task
                // reaches its next check and returns.
                this.tokenSource.Cancel();
                try
                {
                    Task.WaitAll(this.certificateRetrievalTask);
                    this.logger.Info("Certificate retrieval thread terminated by call.");
                }
                catch (AggregateException ex)
                {
                    // If the task was cancelled before it started, or threw, the wait raises
                    // AggregateException, which is logged rather than rethrown.
                    this.logger.ErrorFormat("Exception", ex);
                }
                finally
                {
                    // Both are cleared in every case, so a later RetrieveCertificate starts fresh.
                    this.certificateRetrievalTask = null;
                    this.tokenSource = null;
                }
            }
        }

        /// <summary>
        /// Generate a new client configuration file.
        /// </summary>
        /// <returns>true if a configuration file was generated</returns>
        public bool GenerateConfigurationFile()
        {
            StreamWriter configFile = null;
            try
            {
                // If the tunnel server is running stop it and shutdown the library instance before rewriting the configuration.
                if (this.tunnel != null)
                {
                    this.logger.Info("Stopping tunnel and shutting down SslTunnelLib instance....");
                    // The instance is stopped and shut down before its file is replaced, but the
                    // reference is kept and reused by the next InitializeTunnel.
                    this.tunnel.StopTunnels();
                    this.tunnel.Shutdown();
                }

                // Since we are generating the certificate request we know we have to init the library again so that will handle opening the configuration.
                this.isTunnelInitialized = false;

                // CreateText truncates any existing file, so the whole configuration is rewritten
                // each time.
                configFile = File.CreateText(this.configurationFilePath);

                configFile.WriteLine("[general]");
                configFile.WriteLine("version=0");
                configFile.WriteLine("state=0");
                configFile.WriteLine("log_verbosity=0");
                configFile.WriteLine("log_file=" + this.logFilePath);
                configFile.WriteLine(string.Empty);

                // ca_list names one CA, whose settings follow in the ca_settings section it points
                // to; the tunnel section below refers back to it by that same name.
                configFile.WriteLine("[ca_list]");
                configFile.WriteLine("count=1");
                configFile.WriteLine("ca.0=ca_settings");
                configFile.WriteLine(string.Empty);

                configFile.WriteLine("[ca_settings]");
                configFile.WriteLine("address=" + this.applicationSettings.TeleWorkerGatewayIP);
                configFile.WriteLine("ssl=0");
                // The cn is the lower-cased virtual MAC derived from TeleWorkerDN, or empty when
                // no DN is set.
                configFile.WriteLine("cn=" + this.CalculateMac(this.applicationSettings.TeleWorkerDN));
                configFile.WriteLine(string.Empty);

                configFile.WriteLine("[tunnels]");
                configFile.WriteLine("count=1");
                configFile.WriteLine("tunnel.0=" + this.applicationSettings.TeleWorkerPresenceServerPort);
                configFile.WriteLine(string.Empty);

                configFile.WriteLine("[" + this.applicationSettings.TeleWorkerPresenceServerPort + "]");
                configFile.WriteLine("listen=127.0.0.1:" + this.applicationSettings.TeleWorkerPresenceServerPort);
                configFile.WriteLine("connect_to=" + this.applicationSettings.TeleWorkerGatewayIP + ":" + this.applicationSettings.TeleWorkerPresenceServerPort);
                configFile.WriteLine("ssl_in=0");
                configFile.WriteLine("ssl_out=1");
                configFile.WriteLine("use_cert=1");
                configFile.WriteLine("ca=ca_settings");
                configFile.WriteLine(string.Empty);
                configFile.Flush();
            }
            catch (Exception e)
            {
                // Any failure, from stopping the old tunnel through writing the file, is only
                // logged and reported as false.
                this.logger.Error(e.Message);
                return false;
            }
            finally
            {
                if (configFile != null)
                {
                    // The writer is closed on every path, also after a failure.
                    configFile.Close();
                }
            }

            return true;
        }

        /// <summary>
        /// Initialize the SSL tunnel service.
        /// </summary>
        /// <returns>true if the tunnel service initialized properly</returns>
        public bool InitializeTunnel()
        {
            lock (this.tunnelLock)
            {
                // Once initialized, the library is not initialized again until
                // GenerateConfigurationFile clears the flag.
                if (this.isTunnelInitialized)
                {
                    return true;
                }

                if (!File.Exists(this.configurationFilePath))
                {
                    // Sets only LastError; no state-changed message is sent for a missing file,
                    // unlike the initialization failures below.
                    this.lastError = "SslTunnelingMessageFailureMissingConfigFile";
                    return false;
                }

                if (this.tunnel == null)
                {
                    // Clear shared tunnel log
                    if (File.Exists(this.logFilePath))
                    {
                        try
                        {
                            // The old log is removed only when a new library instance is about to
                            // be created, so reinitializing an existing instance keeps its log; a
                            // failed delete is logged and ignored.
                            File.Delete(this.logFilePath);
                        }
                        catch (Exception ex)
                        {
                            this.logger.Warn("Unable to clear SSL Tunnel log.", ex);
                        }
                    }

                    this.tunnel = new MiSslTunnel();
                }


                if (this.applicationSettings.TeleWorkerIsolated)
                {
                    // TeleWorker isolation specified.
                    string assemblyLocation = System.Reflection.Assembly.GetExecutingAssembly().Location;
                    if (assemblyLocation != null)
                    {
                        // The volume serial number of the drive holding the running assembly is
                        // read through WMI from the first letter of its location and passed to
                        // Initialize in place of the empty value used below; a location starting
                        // with C queries win32_logicaldisk.deviceid="C:".
                        ManagementObject mo = new ManagementObject("win32_logicaldisk.deviceid=\"" + assemblyLocation.Substring(0, 1) + ":\"");
                        mo.Get();
                        string sourcePath = mo["VolumeSerialNumber"].ToString();

                        // Override Mac portion of UCA DN configured to passed in value.
                        this.RaiseCertificateRequestStateChanged(SslTunnelCertificateRequestStateChanged.TunnelOperation.InitializingTunnel, true, "SslTunnelingMessageStateInitializing");

                        if (this.tunnel.Initialize(this.configurationFilePath, sourcePath) != TunnelOperationResults.Success)
                        {
                            this.lastError = "SslTunnelingMessageFailureInvalidConfigFile";
                            this.RaiseCertificateRequestStateChanged(SslTunnelCertificateRequestStateChanged.TunnelOperation.InitializingTunnel, false, this.lastError);
                            return false;
                        }
                    }
                }
                else
                {
                    // Use default logic to get MAC address from local interfaces.
                    this.RaiseCertificateRequestStateChanged(SslTunnelCertificateRequestStateChanged.TunnelOperation.InitializingTunnel, true, "SslTunnelingMessageStateInitializing");
                    TunnelOperationResults result = this.tunnel.Initialize(this.configurationFilePath, string.Empty);

                    if (result != TunnelOperationResults.Success)
                    {
                        // On failure the status is logged together with the result, which the
                        // isolated path does not do.
                        TunnelStatus status = this.tunnel.QueryTunnelStatus();
                        this.logger.ErrorFormat("Failed to init tunnel: {0}, tunnel status={1}", result, status);
                        this.lastError = "SslTunnelingMessageFailureInvalidConfigFile";
                        this.RaiseCertificateRequestStateChanged(SslTunnelCertificateRequestStateChanged.TunnelOperation.InitializingTunnel, false, this.lastError);
                        return false;
                    }
                }

                this.logger.Info("SSL Tunnel Initialized");
                // Set only after Initialize succeeded on either path, while the lock is still
                // held.
                this.isTunnelInitialized = true;
                return true;
            }
        }

        /// <summary>
        /// Retreive a new certificate for the tunnel service.
        /// </summary>
        public void RetrieveCertificate()
        {
            // Any running retrieval is cancelled and awaited first, so only one task started here
            // polls the tunnel at a time.
            this.CancelCertificateRequest();

            this.tokenSource = new CancellationTokenSource();
            // The token is passed both as the cancellation token and as the task state, and
            // RetrieveCertificateTask unboxes it from the state.
            this.certificateRetrievalTask = Task.Factory.StartNew(this.RetrieveCertificateTask, this.tokenSource.Token, this.tokenSource.Token);
            this.logger.Info("Certificate retrieving thread created.");
        }

        /// <summary>
        /// Start the SSL tunnel service.
        /// </summary>
        /// <returns>true if the tunnel service started successfully</returns>
        public bool StartTunnels()
        {
            lock (this.tunnelLock)
            {
                if (!this.isTunnelInitialized)
                {
                    // Returns false without setting LastError when the service was never
                    // initialized.
                    this.logger.Info("Tunnel service has not been initialized.");
                    return false;
                }

                this.logger.Info("SSLTunnel starting...");
                TunnelStatus status = this.tunnel.QueryTunnelStatus();
                // CertificateValid means the tunnels can be started now; Ready means they already
                // run and counts as success; any other state fails with the connection error key.
                if (status == TunnelStatus.CertificateValid)
                {
                    TunnelOperationResults result = this.tunnel.StartTunnels();
                    if (result != TunnelOperationResults.Success)
                    {
                        this.lastError = "SslTunnelingMessageFailureNetworkError";
                        return false;
                    }

                    this.logger.Info("SSLTunnel started.");
                }
                else if (status == TunnelStatus.Ready)
                {
                    this.logger.Info("StartTunnel - SSLTunnel already running.");
                }
                else
                {
                    this.lastError = "SslTunnelingMessageFailureConnectionError";
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Stop the SSL tunnels.
        /// </summary>
        public void StopTunnels()
        {
            lock (this.tunnelLock)
            {
                // Before initialization there is nothing to stop, so the call does nothing.
                if (!this.isTunnelInitialized)
                {
                    return;
                }

                this.tunnel.StopTunnels();
            }
        }

        /// <summary>
        /// Calculate the MAC address used for communication with VPN router.
        /// </summary>
        /// <param name="dn">the configured unique UCA device identifer</param>
        /// <returns>the MAC address used for communication with VPN router</returns>
        private string CalculateMac(string dn)
        {
            // With no DN the cn entry is left empty instead of calling the library.
            if (string.IsNullOrEmpty(dn))
            {
                return string.Empty;
            }

            return MiSslTunnel.CalculateVirtualMAC(dn).ToLower();
        }

        /// <summary>
        /// Cancel any pending certificate retrieval request when the app is terminating
        /// </summary>
        /// <param name="message">The application terminating message</param>
        private void HandleApplicationTerminating(ApplicationTerminatingMessage message)
        {
            // Cancellation waits for the task to end before the tunnels are stopped, so the task
            // is not left polling a stopped tunnel.
            this.CancelCertificateRequest();

            if (this.tunnel != null)
            {
                // The tunnels are stopped whenever an instance exists, even if it was never
                // initialized, and without taking tunnelLock.
                this.tunnel.StopTunnels();
            }
        }

        /// <summary>
        /// Notify listeners that a certificate request state has changed
        /// </summary>
        /// <param name="operation">The operation that was performed</param>
        /// <param name="isSuccess">If the operation was successful or not</param>
        /// <param name="message">The relevant message for this operation.</param>
        private void RaiseCertificateRequestStateChanged(SslTunnelCertificateRequestStateChanged.TunnelOperation operation, bool isSuccess, string message)
        {
            this.logger.InfoFormat("Setting certificate request state to {0} for operation {1}.", message, operation.ToString());
            // The message carries the operation, a success flag and the string key that listeners
            // receive; the same key is logged first.
            GalaSoft.MvvmLight.Messaging.Messenger.Default.ThreadSafeSend(new SslTunnelCertificateRequestStateChanged(operation, isSuccess, message));
        }

        /// <summary>
        /// Raises the <see cref="PropertyChanged" /> event.
        /// </summary>
        /// <param name="propertyName">The name of the property that has been changed.</param>
        protected void RaisePropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Asynchronously retrieve a new certificate for the tunnel service.
        /// </summary>
        /// <param name="state">The cancellation token for this task.</param>
        private void RetrieveCertificateTask(object state)
        {
            // The state is the boxed CancellationToken passed by RetrieveCertificate.
            CancellationToken token = (CancellationToken)state;

            try
            {
                // Set before any work and reset in finally, so listeners see false again after
                // success, failure or cancellation.
                this.IsCertificateBeingRetrieved = true;

                lock (this.tunnelLock)
                {
                    TunnelStatus status = this.tunnel.QueryTunnelStatus();
                    // A tunnel the library reports as not initialized is set up first, and a
                    // running tunnel is stopped, so the workflow below starts from a stopped
                    // tunnel.
                    if (status == TunnelStatus.NotInitialized)
                    {
                        this.RaiseCertificateRequestStateChanged(SslTunnelCertificateRequestStateChanged.TunnelOperation.InitializingTunnel, true, "SslTunnelingMessageStateInitializing");
                        // InitializeTunnel takes tunnelLock again, which the reentrant lock
                        // allows; it fails early if the configuration file is missing.
                        if (!this.InitializeTunnel())
                        {
                            this.RaiseCertificateRequestStateChanged(SslTunnelCertificateRequestStateChanged.TunnelOperation.InitializingTunnel, false, this.LastError);
                            this.logger.Error("Tunnel failed to initialized.");
                            return;
                        }
                    }
                    else if (status == TunnelStatus.Ready)
                    {
                        this.logger.Error("Tunnel is already running! Shutting it down.");
                        this.tunnel.StopTunnels();
                    }
                }

                // Each pass takes one workflow step under the lock and then sleeps 3 seconds
                // outside it, so other callers can query the status between steps. A typical run
                // goes NoCertificate, then CertificateRequestCreated, then CertificateRequestSent
                // polled until approval, then CertificateValid, where the task ends.
                this.RaiseCertificateRequestStateChanged(SslTunnelCertificateRequestStateChanged.TunnelOperation.QueryingTunnelStatus, true, "SslTunnelingMessageStateRetrievingCertificate");
                while (!token.IsCancellationRequested)
                {
                    TunnelOperationResults result;
                    lock (this.tunnelLock)
                    {
                        TunnelStatus status = this.tunnel.QueryTunnelStatus();
                        switch (status)
                        {
                            case TunnelStatus.NoCertificate:     // Create certificate request
                                this.logger.Warn("Certificate request not created!");
                                this.RaiseCertificateRequestStateChanged(SslTunnelCertificateRequestStateChanged.TunnelOperation.GeneratingCertificateRequest, true, "SslTunnelingMessageStateGenerateCertificateRequest");
                                result = this.tunnel.GenerateCertRequest();
                                // Any result whose value is not zero counts as a failure and ends
                                // the task.
                                if (result != 0)
                                {
                                    this.logger.Warn("Certificate request creation failure!");
                                    this.lastError = "SslTunnelingMessageFailureCertificateGeneration";
                                    this.RaiseCertificateRequestStateChanged(SslTunnelCertificateRequestStateChanged.TunnelOperation.GeneratingCertificateRequest, false, this.lastError);
                                    return;
                                }

                                break;

                            case TunnelStatus.CertificateRequestCreated:     // Request certificate request send
                                this.logger.Warn("Certificate request not yet sent, trying to send it now!");
                                this.RaiseCertificateRequestStateChanged(SslTunnelCertificateRequestStateChanged.TunnelOperation.SendingCertificateRequest, true, "SslTunnelingMessageStateSendingCertificateRequest");
                                result = this.tunnel.SendCertRequest();
                                if (result != 0)
                                {
                                    this.logger.Warn("HandleTunnelEvent - Certificate request sent failure!");
                                    this.lastError = "SslTunnelingMessageFailureCertificateSending";
                                    this.RaiseCertificateRequestStateChanged(SslTunnelCertificateRequestStateChanged.TunnelOperation.SendingCertificateRequest, false, this.lastError);
                                    return;
                                }

                                break;

                            case TunnelStatus.CertificateRequestSent:     // Check the validity of the certificate
                                result = this.tunnel.QueryCertificateStatus();
                                // A rejected request or an error ends the task and deletes the
                                // configuration file, so InitializeTunnel then fails until
                                // GenerateConfigurationFile writes a new one; a failed delete of
                                // the caught kinds is only logged.
                                if (result == TunnelOperationResults.Rejected ||
                                    result == TunnelOperationResults.Error)
                                {
                                    this.lastError = "SslTunnelingMessageFailureCertificateRejected";
                                    this.logger.Warn("HandleTunnelEvent - Certificate request has been rejected!");
                                    this.RaiseCertificateRequestStateChanged(SslTunnelCertificateRequestStateChanged.TunnelOperation.RetrievingCertificate, false, this.lastError);
                                    try
                                    {
                                        if (!string.IsNullOrEmpty(this.configurationFilePath) && File.Exists(this.configurationFilePath))
                                        {
                                            File.Delete(this.configurationFilePath);
                                        }
                                    }
                                    catch(UnauthorizedAccessException ex)
                                    {
                                        this.logger.ErrorFormat("Exception", ex);
                                    }
                                    catch(PathTooLongException ex)
                                    {
                                        this.logger.ErrorFormat("Exception", ex);
                                    }
                                    catch(IOException ex)
                                    {
                                        this.logger.ErrorFormat("Exception", ex);
                                    }

                                    return;
                                }
                                else if (result == TunnelOperationResults.CertificateNotFoundOnServer || result == TunnelOperationResults.CertificateNotValid)
                                {
                                    // Not yet on server... keep trying...
                                    this.RaiseCertificateRequestStateChanged(SslTunnelCertificateRequestStateChanged.TunnelOperation.QueryingCertificate, true, "SslTunnelingMessageStateWaitingForCertificate");
                                }
                                else if (result == TunnelOperationResults.Success)
                                {
                                    this.logger.Info("Certificate request has been approved, retrieving certificate");
                                    // Its result is not checked here; the next pass reads the
                                    // tunnel status to see whether the certificate arrived.
                                    this.tunnel.RetrieveCertificate();
                                }
                                else
                                {
                                    this.lastError = "SslTunnelingMessageFailureCertificateRetrieve";
                                    this.RaiseCertificateRequestStateChanged(SslTunnelCertificateRequestStateChanged.TunnelOperation.RetrievingCertificate, false, this.lastError);
                                    return;
                                }

                                break;

                            case TunnelStatus.CertificateValid:     // Certificate is valid
                                this.logger.Info("HandleTunnelEvent - Certificate is valid and ready to go!");
                                this.RaiseCertificateRequestStateChanged(SslTunnelCertificateRequestStateChanged.TunnelOperation.RetrievingCertificate, true, "SslTunnelingMessageStateCertificateReceived");
                                // The task ends here without starting the tunnels; StartTunnels
                                // does that.
                                return;

                            // Any status not handled above ends the task with the retrieve failure
                            // key.
                            default:     // Other status - error...
                                this.logger.Error("RetrieveCertThreadProc - Unknown error");
                                this.lastError = "SslTunnelingMessageFailureCertificateRetrieve";
                                this.RaiseCertificateRequestStateChanged(SslTunnelCertificateRequestStateChanged.TunnelOperation.RetrievingCertificate, false, this.lastError);
                                return;
                        }
                    }

                    // The sleep is outside the lock and ignores the token, so a cancel waits for
                    // it to finish before the loop head sees the request.
                    Thread.Sleep(3000);
                }
            }
            finally
            {
                this.logger.Info("Certificate retrieval complete.");
                this.IsCertificateBeingRetrieved = false;
            }
        }
    }
}
