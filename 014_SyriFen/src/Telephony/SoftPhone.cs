/*
 * Wraps one process-wide softphone module, created through the sound subsystem's manager, and
 * drives its registration with a telephony switch. CreateSoftPhone builds the single instance
 * under a lock. The constructor resolves the switch address and calls Restart, which picks an
 * internal or external switch address, creates the module, wires its events through a hidden
 * window or direct subscriptions, and sends a registration. State reports from the module update
 * the status, wake a waiting ReRegister and, on link failure, toggle to the teleworker route;
 * media events are queued to a background thread that raises them to subscribers. Stop,
 * StopWithoutRestart and ReRegister tear this chain down and rebuild it, and the call-control
 * methods forward to the module only while it exists.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Threading;
using Common.Logging;
using GalaSoft.MvvmLight.Threading;
using Elderix.Communicator.ExtensionMethods;
using Elderix.Communicator.Models;
using Elderix.Communicator.WebServices;
using Elderix.NativeMethods;
using SyriFen.Library.SoftPhone;
using SyriFen.BrataLio;


namespace SyriFen.Telephony
{
    /// <summary>
    /// Deriving from MarshalByRefObject means callers in another application domain get a proxy to
    /// this object rather than a copy. Fields marked NonSerialized are left out whenever the object
    /// is serialized.
    /// </summary>
    [Serializable]
    public class SoftPhone : MarshalByRefObject, ISoftPhone, ISoftPhoneEventHandler
    {
        /// <summary>
        /// Sentinel string that Shutdown puts on the event queue. ListenForSpEvents compares each
        /// dequeued string with it and leaves its loop on a match, so it must not collide with
        /// anything else that is queued.
        /// </summary>
        private static readonly string stopListeningEventName = typeof(SoftPhone).FullName + ".Stop";
        private readonly ILog logger = LogManager.GetLogger<SoftPhone>();

        /// <summary>
        /// Module handle obtained from the manager. It is null before Restart succeeds and after
        /// Shutdown, and every call-control method checks for that before forwarding.
        /// </summary>
        [NonSerialized] 
        private ISoftphoneX softphone;
        [NonSerialized] 
        private SoftphoneStatus status;
        [NonSerialized]
        private string bestAdapterIP;
        /// <summary>
        /// Address used for registration while the teleworker route is inactive. Initialize sets it
        /// from DNS, Restart replaces it with the internal or external address for CMG switches,
        /// and CheckNetworkInterface may overwrite it with a refreshed gateway address.
        /// </summary>
        [NonSerialized] 
        private string switchIP;
        [NonSerialized]
        private string externalSwitchIP;
        [NonSerialized]
        private string internalSwitchIP;
        [NonSerialized]
        private string teleworkerIP;
        [NonSerialized]
        private string macAddress;
        [NonSerialized]
        private string teleworkerDN;
        /// <summary>
        /// When true, the Extension and SwitchIP properties return the teleworker values instead of
        /// the primary ones. ReRegisterNextBestServer flips it on each link failure.
        /// </summary>
        [NonSerialized]
        private bool teleworkerActive;
        [NonSerialized] 
        private string sPExtension;
        [NonSerialized] 
        private int switchType;
        [NonSerialized] 
        private PhoneModel spPhoneModel;
        [NonSerialized] 
        private string registrationCode;
        [NonSerialized] 
        private ISoftphoneManager manager;
        [NonSerialized] 
        private SoftPhoneHiddenWindow window;
        [NonSerialized] 
        private static SoftPhone instance;
        /// <summary>
        /// Manual-reset event that softphone_OnPhoneState sets when the module reports a registered
        /// state. ReRegister resets it before restarting and then waits on it.
        /// </summary>
        [NonSerialized] 
        private ManualResetEvent connectedEvent = new ManualResetEvent(false);
        /// <summary>
        /// Guards creating and clearing the static instance in CreateSoftPhone and
        /// StopWithoutRestart. Both wait at most 10 seconds for it and throw ApplicationException
        /// if they cannot take it.
        /// </summary>
        [NonSerialized]
        private static object _construct_locker = new object();

        /// <summary>
        /// Background thread running ListenForSpEvents. Each Restart that creates a module starts a
        /// new one.
        /// </summary>
        private Thread spEventThread;
        /// <summary>
        /// Carries media event delegates from the callbacks to the event thread, plus the stop
        /// sentinel from Shutdown.
        /// </summary>
        private readonly SharedQueue softphoneEventQueue = new SharedQueue();
        /// <summary>
        /// Loop flag set true by StartSPEventThread. The loop normally ends through the sentinel
        /// instead.
        /// </summary>
        private bool ListenForEvents;
        private IWebServicesService webServicesService;


        /// <summary>
        /// Returns the new instance. It returns null when an instance already exists for the same
        /// resolved switch address and extension, and throws InvalidOperationException when the
        /// existing instance differs. The PNI prefix is removed before the comparison: with PNI
        /// "9", extension "91234" is compared as "1234".
        /// </summary>
        public static SoftPhone CreateSoftPhone(TspParams tspParams, IWebServicesService webServicesService)
        {
            bool locked = false;

            try
            {
                // The prefix is stripped only when params exist and a PNI is configured. This
                // changes the caller's tspParams object in place.
                if (tspParams != null && !string.IsNullOrEmpty(Elderix.Communicator.Settings.ApplicationSettings.Default.PbxPNI))
                {
                    if (tspParams.SPExtension.StartsWith(Elderix.Communicator.Settings.ApplicationSettings.Default.PbxPNI))
                    {
                        tspParams.SPExtension = tspParams.SPExtension.Remove(0, Elderix.Communicator.Settings.ApplicationSettings.Default.PbxPNI.Length);
                        LogManager.GetLogger<SoftPhone>().DebugFormat("PNI configured on server is {0} and destination line after remove is {1}", Elderix.Communicator.Settings.ApplicationSettings.Default.PbxPNI, tspParams.SPExtension);
                    }
                }

                // Waits up to 10 seconds for the lock. The finally block releases it only if it
                // was actually taken.
                System.Threading.Monitor.TryEnter(_construct_locker, 10000, ref locked);
                if (!locked)
                {
                    throw new ApplicationException("Unable to lock softphone instance.");
                }

                if (instance != null)
                {
                    // The switch host name is resolved again because the stored switchIP holds the
                    // first resolved IPv4 address, not the name from the params.
                    if (instance.switchIP == GetIPAddressesByName(tspParams.SwitchIP)[0] &&
                        instance.sPExtension == tspParams.SPExtension)
                    {
                        return null;
                    }
                    throw new InvalidOperationException("An instance of softphone already exists.");
                }

                // The constructor runs Restart while the lock is held, so a ping or web-service
                // call inside it delays other callers. An exception from it propagates and leaves
                // instance null.
                instance = new SoftPhone(tspParams, webServicesService);
            }
            finally
            {
                if (locked)
                {
                    System.Threading.Monitor.Exit(_construct_locker);
                }
            }

            return instance;
        }

        public SoftPhone(TspParams tspParams, IWebServicesService webServicesService)
        {
            this.webServicesService = webServicesService;
            Initialize(tspParams);
        }

        /// <summary>
        /// Copies the params into fields and starts with the teleworker route inactive, so the
        /// first registration uses the primary switch and extension. GetIPAddressesByName yields
        /// the first IPv4 address, or an empty string when resolution fails.
        /// </summary>
        private void Initialize(TspParams tspParams)
        {
            switchIP = GetIPAddressesByName(tspParams.SwitchIP)[0];
            externalSwitchIP = tspParams.ExternalSwitchIP;
            internalSwitchIP = tspParams.LocalSwitchIP;
            sPExtension = tspParams.SPExtension;
            registrationCode = tspParams.RegistrationCode;
            switchType = tspParams.SwitchType;
            spPhoneModel = tspParams.SPPhoneModel;

            teleworkerIP = tspParams.TeleworkerIP;
            teleworkerDN = tspParams.TeleworkerDN;
            macAddress = tspParams.MacAddress;
            teleworkerActive = false;
            Restart();
        }

        /// <summary>
        /// Restart sets this false once a registration has been sent; Stop and StopWithoutRestart
        /// set it true and return early when it is already true.
        /// </summary>
        public bool Stopped { get; internal set; }

        /// <summary>
        /// The process's softphone: set by CreateSoftPhone, cleared by StopWithoutRestart.
        /// </summary>
        public static SoftPhone Instance
        {
            get { return instance; }
        }

        public bool IsMinetOffLineCall { get; set; }

        /// <summary>
        /// Reads QoSOption from the TelephonyServiceSettings section on every call and returns "0"
        /// when the section or key is missing. The string is passed unchanged to the module's
        /// Register.
        /// </summary>
        private static string GetQoSOption()
        {
            string qosOption;
            var teleProvSettings = ConfigurationManager.GetSection("TelephonyServiceSettings") as System.Collections.Specialized.NameValueCollection;
            if (teleProvSettings != null && teleProvSettings["QoSOption"] != null)
            {
                qosOption = teleProvSettings["QoSOption"];
            }
            else
            {
                qosOption = "0";//Default is no QoS
            }

            return qosOption;
        }

        /// <summary>
        /// Selects how module events reach this object: as messages to a hidden form when true, or
        /// as direct event subscriptions when false. Restart, Shutdown and the gateway helper all
        /// branch on it.
        /// </summary>
        private static bool UseHiddenWindow = true;

        /// <summary>
        /// Must run on the UI thread, whose message pump delivers the module's notifications to the
        /// form. The form's handle is passed to the module so it knows where to post them.
        /// </summary>
        private void InitializeHiddenWindow()
        {
            window = new SoftPhoneHiddenWindow(this);
            ((SoftphoneRemoted) softphone).NotifyWindowHandle = window.Handle;
        }

        /// <summary>
        /// Does nothing when no window exists, so calling it again after a shutdown has no effect.
        /// </summary>
        private void ShutdownHiddenWindow()
        {
            if (window != null)
            {
                window.Close();
                window.Dispose();
                window = null;
            }
        }

        /// <summary>
        /// Rebuilds the module and sends a fresh registration. If the sound instance is not a Sound
        /// or has no manager, it returns quietly without a module; Stopped is then left unchanged
        /// and call-control methods keep throwing. Failures after module creation are logged,
        /// followed by Shutdown and a rethrow.
        /// </summary>
        private void Restart()
        {
            Elderix.Communicator.WebServices.UCSWebService.PbxNATType pbxNatType;
            // For CMG switches only. The internal address is tried first, and the external address
            // is used only when one is configured and the internal one fails to answer a ping.
            if (switchType == (int) SwitchType.CMG)
            {
                // if the client can use internal switch IP addr
                switchIP = internalSwitchIP;

                // first, assume that we're in an intranet environment, so use internal switch IP
                pbxNatType = Elderix.Communicator.WebServices.UCSWebService.PbxNATType.Intranet;

                // try pinging the internal switch address; if not responsive, use the public address
                using (Ping ping = new Ping())
                {
                    if (!string.IsNullOrEmpty(externalSwitchIP))
                    {
                        // This ping runs outside the try block below, so an exception thrown by
                        // Ping.Send propagates straight out of Restart.
                        if (ping.Send(switchIP).Status != IPStatus.Success)
                        {
                            logger.InfoFormat("Failed to ping {0}, falling back to public IP: {1}", switchIP, externalSwitchIP);
                            switchIP = externalSwitchIP;
                            // if we can't see the internal CMG address, then we're in a teleworker network or remote CMG setup?
                            pbxNatType = Elderix.Communicator.WebServices.UCSWebService.PbxNATType.PSTeleworker;
                        }
                    }
                }

                //web service is required to set NAT Type
                if (webServicesService == null)
                {
                    throw new ApplicationException("WebServicesService not found in service registry (trying to set Pbx NAT type)");
                }

                // set pbx-nat-type for webroot
                // Note that there appears to be a timing issue when setting the NAT type upon login.
                // Sometimes the attempt to MSPSetPbxNATType is ignored, so log in fails with a
                // CTI_USER_IS_IN_USE exception (because set NATType failed, but for some reason tell is still
                // useable).  If the first call to set NAT type fails, we'll retry a couple of times to see
                // if we can get webroot on the same page about the NAT type.
                logger.InfoFormat("Setting 5K PBX NAT type to: {0}", pbxNatType);
                // Allows at most two attempts. The first failure waits 250 ms and reinitializes
                // the web service before retrying; a second failure rethrows out of Restart.
                // Example: the first call fails, retries drops to 1, the second call succeeds and
                // retries is set to 0, ending the loop.
                int retries = 2;
                while ( retries > 0 )
                {
                    try
                    {
                        webServicesService.SetPbxNATType(pbxNatType);
                        retries = 0;  // this will break from the loop
                    }
                    catch ( Exception e )
                    {
                        logger.Error("Exception in SetPbxNATType: ", e);

                        retries--;
                        if ( retries <= 0 )
                            throw;

                        // try again
                        System.Threading.Thread.Sleep(250);
                        webServicesService.Reinitialize();
                    }
                }
            }

            // Any sound instance that is not a Sound, or a Sound without a manager, ends Restart
            // without creating a module.
            Sound sound = SoundFactory.SoundInstance as Sound;
            if (sound == null)
            {
                return;
            }
            this.manager = sound.Manager;
            if (this.manager == null)
            {
                return;
            }

            try
            {
                this.softphone = this.manager.CreateSoftphoneModule();

                // The event thread is started before any event wiring, so media events queued by
                // the first notifications already have a consumer.
                this.StartSPEventThread();

                if (SoftPhone.UseHiddenWindow)
                {
                    bool success = false;

                    // Invoke blocks until the lambda has run on the UI thread, so success is read
                    // only after the window attempt has finished.
                    DispatcherHelper.UIDispatcher.Invoke(() =>
                                                         {
                                                             try
                                                             {
                                                                 this.InitializeHiddenWindow();
                                                                 success = true;
                                                             }
                                                             catch (Exception ex)
                                                             {
                                                                 logger.Error("Unable to initialize hidden window", ex);
                                                             }
                                                         });

                    // Without the window the module cannot report state. The module is released,
                    // and Restart returns without registering and without throwing.
                    if (!success)
                    {
                        // some failure registering for phone events, softphone is unusable
                        Shutdown();
                        return;
                    }
                }
                else
                {
                    softphone.OnPhoneState += softphone_OnPhoneState;
                    softphone.OnPhoneDTMFDigit += softphone_OnPhoneDTMFDigit;
                    softphone.OnMediaRXOpen += softphone_OnMediaRXOpen;
                    softphone.OnMediaRxClose += softphone_OnMediaRxClose;
                    softphone.OnMediaTxOpen += softphone_OnMediaTxOpen;
                    softphone.OnMediaTxClose += softphone_OnMediaTxClose;
                }

                // When the sound module location is already changing, no registration is attempted
                // here. Stopped is cleared first so that the handler's ReRegister calls Stop,
                // which shuts this module down and rebuilds the sound subsystem before restarting.
                if (sound.WaveModuleChanging)
                {
                    this.logger.Info("Halting Softphone creation as softphone location is changing.");
                    this.Stopped = false;
                    this.sound_WaveModuleChanged(this, EventArgs.Empty);
                    return;
                }
                sound.WaveModuleChanged += this.sound_WaveModuleChanged;
                // The local adapter is chosen against the SwitchIP property, so it follows the
                // teleworker route when that route is active.
                this.bestAdapterIP = GetLocalEndpointIpAddress(this.SwitchIP);

                // Register returns false instead of throwing. The real outcome arrives later
                // through softphone_OnPhoneState.
                this.Register();

                this.logger.Info("Softphone registration invoked. Waiting for response...");
                this.Stopped = false;
            }
            catch (Exception ex)
            {
                logger.Error("Exception in Restart!", ex);
                // Used only for a diagnostic log entry: an error is noted when no softphone
                // manager process is running. The exception is rethrown either way.
                Process[] usmProc = Process.GetProcessesByName("UCASoftphoneManager");
                if (usmProc.Length == 0)
                {
                    logger.Error("Was expecting UCASoftphoneManager.exe process, but it is not running!");
                }
                Shutdown();
                throw;
            }
        }

        /// <summary>
        /// Releases the module and its event wiring, and does nothing when no module exists. It
        /// leaves Stopped and the static instance alone; Stop and StopWithoutRestart handle those.
        /// </summary>
        internal void Shutdown()
        {
            if (softphone != null)
            {
                // Queued first so the event thread stops once it reaches the sentinel.
                softphoneEventQueue.Enqueue(stopListeningEventName);

                if (UseHiddenWindow)
                {
                    // The window is closed through the UI dispatcher, and only when a WPF
                    // Application exists to provide that thread.
                    if (System.Windows.Application.Current != null)
                    {
                        DispatcherHelper.UIDispatcher.Invoke(ShutdownHiddenWindow);
                    }
                }
                else
                {
                    // Each unsubscription has its own try block, so a failure on one event does
                    // not leave the others attached.
                    try
                    {
                        softphone.OnPhoneState -= softphone_OnPhoneState;
                    }
                    catch (Exception ex)
                    {
                        logger.ErrorFormat("Exception:", ex);
                    }
                    try
                    {
                        softphone.OnPhoneDTMFDigit -= softphone_OnPhoneDTMFDigit;
                    }
                    catch (Exception ex)
                    {
                        logger.ErrorFormat("Exception:", ex);
                    }
                    try
                    {
                        softphone.OnMediaRXOpen -= softphone_OnMediaRXOpen;
                    }
                    catch (Exception ex)
                    {
                        logger.ErrorFormat("Exception:", ex);
                    }
                    try
                    {
                        softphone.OnMediaRxClose -= softphone_OnMediaRxClose;
                    }
                    catch (Exception ex)
                    {
                        logger.ErrorFormat("Exception:", ex);
                    }

                    try
                    {
                        softphone.OnMediaTxOpen -= softphone_OnMediaTxOpen;
                    }
                    catch (Exception ex)
                    {
                        logger.ErrorFormat("Exception:", ex);
                    }
                    try
                    {
                        softphone.OnMediaTxClose -= softphone_OnMediaTxClose;
                    }
                    catch (Exception ex)
                    {
                        logger.ErrorFormat("Exception:", ex);
                    }
                }
                try
                {
                    if (manager != null)
                    {
                        Process[] usmProc = Process.GetProcessesByName("UCASoftphoneManager");
                        if (usmProc.Length == 0)
                        {
                            logger.Warn("UCASoftphoneManager process is not running, attempting to release the SoftphoneModule anyway");
                        }
                        // Release is attempted even when the manager process is missing. An
                        // exception here is logged, and the fields are still cleared below.
                        manager.ReleaseSoftphoneModule(softphone);
                    }
                    logger.Info("Softphone has shutdown successfully.");
                }
                catch (Exception ex)
                {
                    logger.Error("Exception in manager.ReleasingSoftphoneModule.", ex);
                }
                // With these cleared, every call-control method throws InvalidOperationException
                // until the next successful Restart.
                manager = null;
                softphone = null;
            }
        }

        private void StartSPEventThread()
        {
            spEventThread = new Thread(ListenForSpEvents) { IsBackground = true, Name = "SoftphoneEventThread" };
            ListenForEvents = true;
            spEventThread.Start();
        }

        /// <summary>
        /// Takes items from the queue one at a time and invokes each EventHandler delegate with
        /// this object as sender. Items that are neither the sentinel nor a handler are ignored.
        /// Exceptions from subscribers are logged and the loop continues, so one failing handler
        /// does not block later events.
        /// </summary>
        private void ListenForSpEvents()
        {
            logger.Info("SoftphoneEventThread started...");
            while (ListenForEvents)
            {
                try
                {
                    object eventObj = softphoneEventQueue.Dequeue();
                    if (eventObj is string && (string)eventObj == stopListeningEventName)
                    {
                        break;
                    }
                    EventHandler eventHandler = eventObj as EventHandler;
                    if (eventHandler != null)
                    {
                        eventHandler(this, EventArgs.Empty);
                    }
                }
                catch (Exception ex)
                {
                    logger.Error(ex);
                }
            }
            logger.Info("SoftphoneEventThread quitting...");
        }

        /// <summary>
        /// Shuts the module down and restarts the sound subsystem while keeping the current device
        /// choices and speaker volume. It does not register again; ReRegister follows it with
        /// Restart. Calls made after the first return immediately.
        /// </summary>
        public void Stop()
        {
            try
            {
                if (Stopped)
                {
                    return;
                }

                Stopped = true;

                // Note the current devices before going the configure routine
                string remoteDevice = SoundFactory.SoundInstance.GetCurrentDevice(SoundDevice.SoundWaveIn);
                string localDevice = SoundFactory.SoundInstance.GetCurrentDevice(SoundDevice.SoundWaveOut);
                string ringDevice = SoundFactory.SoundInstance.GetCurrentDevice(SoundDevice.SoundWaveRing);
                int speakerVolume = SoundFactory.SoundInstance.SpeakerVolume;

                // sanity check in case something goes wrong with calculations
                if (speakerVolume == 0)
                    speakerVolume = 100;

                // The module is released before the sound instance is shut down, because the
                // module came from that instance's manager.
                Shutdown();
                SoundFactory.SoundInstance.Shutdown();
                logger.Info("Preparing to shutdown UCASoftphoneManager...");
                Sound.Configure();
                SoundFactory.Restart();

                // Each device and the volume are restored in separate try blocks, so one failed
                // setting does not prevent the others.
                try
                {
                    SoundFactory.SoundInstance.SetWaveDevice(SoundDevice.SoundWaveIn, remoteDevice);
                }
                catch (Exception ex)
                {
                    logger.ErrorFormat("Exception:", ex);
                }
                try
                {
                    SoundFactory.SoundInstance.SetWaveDevice(SoundDevice.SoundWaveOut, localDevice);
                }
                catch (Exception ex)
                {
                    logger.ErrorFormat("Exception:", ex);
                }
                try
                {
                    SoundFactory.SoundInstance.SetWaveDevice(SoundDevice.SoundWaveRing, ringDevice);
                }
                catch (Exception ex)
                {
                    logger.ErrorFormat("Exception:", ex);
                }
                try
                {
                    SoundFactory.SoundInstance.SpeakerVolume = speakerVolume;
                }
                catch (Exception ex)
                {
                    logger.ErrorFormat("Exception:", ex);
                }
            }
            catch (Exception ex)
            {
                logger.Error("Failed to stop softphone", ex);
                throw;
            }
        }

        /// <summary>
        /// Final teardown. It releases the module, reconfigures sound, signals the softphone
        /// manager process to shut down without waiting, and clears the static instance so a later
        /// CreateSoftPhone can build a new one.
        /// </summary>
        public void StopWithoutRestart()
        {
            try
            {
                if (Stopped)
                {
                    return;
                }

                Stopped = true;

                Shutdown();

                SoundFactory.Configure(typeof(Sound), true);

                // Send the shutdown signal to the softphone manager process
                SyriFen.Library.ProcessShutdownSynchronizer synchronizer = new SyriFen.Library.ProcessShutdownSynchronizer("UCASoftphoneManager", "UCASoftphoneManager.Shared");
                synchronizer.ShutDownNoWait();

                // The null check is repeated under the same lock CreateSoftPhone uses, so clearing
                // and creating cannot interleave.
                if (instance != null)
                {
                    bool locked = false;

                    try
                    {
                        System.Threading.Monitor.TryEnter(_construct_locker, 10000, ref locked);
                        if (!locked)
                        {
                            throw new ApplicationException("Unable to lock softphone instance.");
                        }

                        if (instance != null)
                        {
                            instance = null;
                        }
                    }
                    finally
                    {
                        if (locked)
                        {
                            System.Threading.Monitor.Exit(_construct_locker);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error("Failed to stop softphone", ex);
                throw;
            }
        }

        /// <summary>
        /// Runs a full stop-and-restart cycle. It returns true only if a registered state is
        /// reported during Restart or within 10 seconds after it. Exceptions from Stop or Restart
        /// are caught and logged, and the result is then false.
        /// </summary>
        public bool ReRegister()
        {
            bool result = false;

            try
            {
                if (!Stopped)
                {
                    Stop();
                }

                connectedEvent.Reset();
                Restart();

                // connectedEvent is reset before restarting, so this wait returns true only once
                // the new registration reports a registered state.
                result = connectedEvent.WaitOne(10*1000);
                if (!result)
                {
                    logger.Error("Timeout attempting to re-register softphone");
                }
            }
            catch (Exception ex)
            {
                logger.Error("Failed to re-register softphone", ex);
            }

            return result;
        }

        /// <summary>
        /// Builds the directory number from the current Extension and appends "@" and the MAC
        /// address when one is set; for example, extension 2001 with MAC M becomes "2001@M". True
        /// only means the module accepted the request without throwing.
        /// </summary>
        private bool Register()
        {
            bool result = false;

            try
            {
                string gatewayIP = this.SwitchIP;
                string spDN = Extension;
                string localIP = this.BestAdapterIP;
                string spMac = this.MacAddress;
                //Reg issue for Teleworkers 90.01 & 150.3
                if (!string.IsNullOrEmpty(spMac))
                {
                    spDN += "@";
                    spDN += spMac;
                }
                logger.InfoFormat(@"Registering softphone with adapter {0}, Extension={1}, gatewayIP={2}", localIP, spDN, gatewayIP);
                softphone.Register(gatewayIP, localIP, spDN, registrationCode, GetQoSOption(), (int)spPhoneModel);
                result = true;
            }
            catch (Exception ex)
            {
                logger.Error("Failed to register softphone.", ex);
            }

            return result;
        }

        /// <summary>
        /// An empty or whitespace address keeps the current adapter and returns false without
        /// registering.
        /// </summary>
        private bool ReRegisterNewAdapterIP(string newBestAdapterIP)
        {
            if (string.IsNullOrWhiteSpace(newBestAdapterIP)) return false;
            this.bestAdapterIP = newBestAdapterIP;
            return this.Register();
        }

        /// <summary>
        /// Each call flips the route, so repeated link failures alternate between the primary
        /// switch and the teleworker address. The local adapter is not recomputed for the new
        /// target. Without a teleworker address nothing changes.
        /// </summary>
        private bool ReRegisterNextBestServer()
        {
            if (string.IsNullOrWhiteSpace(teleworkerIP)) return false;
            this.teleworkerActive = !this.teleworkerActive;
            return this.Register();
        }

        /// <summary>
        /// The delegate value read at this moment is what gets queued, since delegates are
        /// immutable. Subscribers added afterwards are not called for this event, and with no
        /// subscribers nothing is queued.
        /// </summary>
        public void softphone_OnMediaTxClose()
        {
            if (MediaTxClose != null)
            {
                logger.Info("received softphone_OnMediaTxClose");
                softphoneEventQueue.Enqueue(MediaTxClose);
            }
        }

        public void softphone_OnMediaTxOpen()
        {
            if (MediaTxOpen != null)
            {
                logger.Info("received softphone_OnMediaTxOpen");
                softphoneEventQueue.Enqueue(MediaTxOpen);
            }
        }

        public void softphone_OnMediaRxClose()
        {
            if (MediaRxClose != null)
            {
                logger.Info("received softphone_OnMediaRxClose");
                softphoneEventQueue.Enqueue(MediaRxClose);
            }
        }

        /// <summary>
        /// Unlike the other media callbacks, a missing subscriber here is logged as an error.
        /// </summary>
        public void softphone_OnMediaRXOpen()
        {
            if (MediaRxOpen == null)
            {
                logger.Error("Received request MediaRxOpen without interested party. Ignoring...");
                return;
            }

            logger.Info("received softphone_OnMediaRxOpen");
            softphoneEventQueue.Enqueue(MediaRxOpen);
        }

        /// <summary>
        /// DTMF digits are raised synchronously on the calling thread rather than through the event
        /// queue.
        /// </summary>
        public void softphone_OnPhoneDTMFDigit(string digit)
        {
            if (DTMFDigit != null)
            {
                DTMFDigit(this, new DTMFDigitEventArgs(digit));
            }
        }

        /// <summary>
        /// Maps the module's numeric state to SoftphoneStatus, with any unlisted value becoming
        /// Unknown. Example: two cPS_LINK_FAILURE reports in a row both give CxFailure;
        /// SoftphoneStatusChanged fires only for the first, but ReRegisterNextBestServer runs both
        /// times and toggles the route twice.
        /// </summary>
        public void softphone_OnPhoneState(int status)
        {
            SoftphoneStatus oldStatus = this.status;

            switch (status)
            {
                case (int) PhoneState.cPS_NOT_REGISTERED:
                    this.status = SoftphoneStatus.Disconnected;
                    break;

                case (int) PhoneState.cPS_REGISTERED:
                    this.status = SoftphoneStatus.Connected;
                    // Wakes a ReRegister waiting on this event. The event stays set until
                    // ReRegister resets it again.
                    if (this.connectedEvent != null)
                        this.connectedEvent.Set();
                    break;

                case (int) PhoneState.cPS_FALLBACK:
                    this.status = SoftphoneStatus.Fallback;
                    break;

                case (int) PhoneState.cPS_FAILOVER:
                    this.status = SoftphoneStatus.Failover;
                    break;

                case (int) PhoneState.cPS_LINK_FAILURE:
                    this.status = SoftphoneStatus.CxFailure;
                    break;

                default:
                    this.status = SoftphoneStatus.Unknown;
                    break;
            }

            if (this.status != oldStatus)
            {
                logger.InfoFormat("Softphone has changed status. Status={0}", this.status);

                if (this.SoftphoneStatusChanged != null)
                    this.SoftphoneStatusChanged(this, new SoftphoneStatusChangedEventArgs(this.status));
            }

            switch (this.status)
            {
                case SoftphoneStatus.CxFailure:
                    this.ReRegisterNextBestServer();
                    break;
            }
        }

        /// <summary>
        /// Compares against the adapter chosen for the stored switchIP field rather than the
        /// teleworker-aware SwitchIP property. A change triggers a new registration.
        /// </summary>
        public void CheckNetworkInterface()
        {
            string newBestAdapter = GetLocalEndpointIpAddress(this.switchIP);
            if (!string.Equals(this.bestAdapterIP, newBestAdapter))
            {
                logger.InfoFormat("Reregistering softphone due to change in IP address, old IP address: {0} and new IP address: {1}", this.bestAdapterIP, newBestAdapter);
                //To resolve Defect 385006
                if (Elderix.Communicator.Settings.ApplicationSettings.Default.UseTeleworkerForSoftPhone || Elderix.Communicator.Settings.ApplicationSettings.Default.TeleWorkerEnabled)
                {
                    if (!string.IsNullOrEmpty(Elderix.Communicator.Settings.ApplicationSettings.Default.TeleWorkerGatewayFQDN))
                    {
                        // When teleworker use is enabled and the gateway name now resolves to a
                        // different address, the new address is saved to settings and also
                        // replaces switchIP. Later primary-route registrations then use it.
                        string twgatewayIP = NetworkInterop.GetFqdnIP(Elderix.Communicator.Settings.ApplicationSettings.Default.TeleWorkerGatewayFQDN);
                        if (!string.IsNullOrEmpty(twgatewayIP) && (Elderix.Communicator.Settings.ApplicationSettings.Default.TeleWorkerGatewayIP != twgatewayIP))
                        {
                            logger.InfoFormat(string.Format("Teleworker IP {0} will updated to new IP {1} as per teleworker fqdn {2}", Elderix.Communicator.Settings.ApplicationSettings.Default.TeleWorkerGatewayIP, twgatewayIP, Elderix.Communicator.Settings.ApplicationSettings.Default.TeleWorkerGatewayFQDN));
                            Elderix.Communicator.Settings.ApplicationSettings.Default.TeleWorkerGatewayIP = twgatewayIP;
                            switchIP = twgatewayIP;
                            Elderix.Communicator.Settings.ApplicationSettings.Default.Save();
                        }
                    }
                }
                // If the new adapter lookup returned an empty string, nothing is re-registered and
                // bestAdapterIP keeps its old value, so the next check detects the same difference
                // again.
                this.ReRegisterNewAdapterIP(newBestAdapter);
            }
        }

        /// <summary>
        /// Runs a full ReRegister on the calling thread, which may block for up to the 10-second
        /// registration wait.
        /// </summary>
        public void sound_WaveModuleChanged(object sender, EventArgs e)
        {
            logger.Info("Restarting softphone due to change in wave module...");
            this.ReRegister();
        }

        public SoftphoneStatus SoftphoneStatus
        {
            get { return this.status; }
        }

        public string Extension
        {
            // Extension doesn't include MAC address
            get
            {
                // The teleworker DN is returned only when the route is active and both the
                // teleworker address and DN are set; otherwise the primary extension is returned.
                if (this.teleworkerActive
                    && !string.IsNullOrWhiteSpace(this.teleworkerIP)
                    && !string.IsNullOrWhiteSpace(this.teleworkerDN))
                {
                    return this.teleworkerDN;
                }
                return this.sPExtension;
            }
        }

        public string SwitchIP
        {
            get
            {
                // Only the teleworker address needs to be set here; the DN is not checked, unlike
                // Extension.
                if (this.teleworkerActive
                    && !string.IsNullOrWhiteSpace(this.teleworkerIP))
                {
                    return this.teleworkerIP;
                }
                return this.switchIP;
            }
        }

        public string BestAdapterIP
        {
            get { return this.bestAdapterIP; }
        }

        // MAC Address for TW
        public string MacAddress
        {
            get { return this.macAddress; }
        }

        public void OnHook()
        {
            if (softphone == null)
            {
                throw new InvalidOperationException("softphone is not operational");
            }
            softphone.OnHook();
        }

        public void OffHook()
        {
            if (softphone == null)
            {
                throw new InvalidOperationException("softphone is not operational");
            }
            softphone.OffHook();
        }

        /// <summary>
        /// Sends characters left to right and silently skips any character not in the keypad table.
        /// Example: "12a#" sends digit_1, digit_2 and digit_pound.
        /// </summary>
        public void SendDTMF(string dtmfDigits)
        {
            if (softphone == null)
            {
                throw new InvalidOperationException("softphone is not operational");
            }
            for (int i = 0; i < dtmfDigits.Length; ++i)
            {
                char digit = dtmfDigits[i];
                PhoneKey key = PhoneKey.keyNone;

                switch (digit)
                {
                    case '1': key = PhoneKey.digit_1; break;
                    case '2': key = PhoneKey.digit_2; break;
                    case '3': key = PhoneKey.digit_3; break;
                    case '4': key = PhoneKey.digit_4; break;
                    case '5': key = PhoneKey.digit_5; break;
                    case '6': key = PhoneKey.digit_6; break;
                    case '7': key = PhoneKey.digit_7; break;
                    case '8': key = PhoneKey.digit_8; break;
                    case '9': key = PhoneKey.digit_9; break;
                    case '*': key = PhoneKey.digit_star; break;
                    case '0': key = PhoneKey.digit_0; break;
                    case '#': key = PhoneKey.digit_pound; break;
                    case '!': key = PhoneKey.digit_special; break;
                }

                if (key != PhoneKey.keyNone)
                {
                    logger.InfoFormat("softphone.SendKey: digit={0} key={1}", digit, key);
                    softphone.SendKey(key);
                }
            }
        }

        /// <summary>
        /// Strips the configured PNI prefix in the same way as CreateSoftPhone. With PNI "9",
        /// "95551234" is dialled as "5551234"; digits without the prefix pass through unchanged.
        /// </summary>
        public void MiAudioMakeCall(string dtmfDigits)
        {
            if (softphone == null)
            {
                throw new InvalidOperationException("softphone is not operational");
            }
            if (!string.IsNullOrEmpty(dtmfDigits) && !string.IsNullOrEmpty(Elderix.Communicator.Settings.ApplicationSettings.Default.PbxPNI))
            {
                if (dtmfDigits.StartsWith(Elderix.Communicator.Settings.ApplicationSettings.Default.PbxPNI))
                {
                    dtmfDigits = dtmfDigits.Remove(0, Elderix.Communicator.Settings.ApplicationSettings.Default.PbxPNI.Length);
                    logger.DebugFormat("PNI configured on server is {0} and destination line after remove is {1}", Elderix.Communicator.Settings.ApplicationSettings.Default.PbxPNI, dtmfDigits);
                }
            }
            softphone.MiAudioMakeCall(dtmfDigits);
        }

        public void MiAudioAnswerCall()
        {
            if (softphone == null)
            {
                throw new InvalidOperationException("softphone is not operational");
            }
            softphone.MiAudioAnswerCall();
        }

        public void MiAudioHoldCall()
        {
            if (softphone == null)
            {
                throw new InvalidOperationException("softphone is not operational");
            }
            softphone.MiAudioHoldCall();
        }

        public void MiAudioRetrieveCall()
        {
            logger.Info("Processing Call retrieve request");
            if (softphone == null)
            {
                throw new InvalidOperationException("softphone is not operational");
            }
            softphone.MiAudioRetrieveCall();
        }

        public void MiAudioClearCall()
        {
            if (softphone == null)
            {
                throw new InvalidOperationException("softphone is not operational");
            }
            softphone.MiAudioClearCall();
        }

        public void MiAudioTransferCall()
        {
            if (softphone == null)
            {
                throw new InvalidOperationException("softphone is not operational");
            }
            softphone.MiAudioTransferCall();
        }

        /// <summary>
        /// Forwards the status value unchanged to the module.
        /// </summary>
        public void MiCollabServerStatus(int serverStatus)
        {
            if (softphone == null)
            {
                throw new InvalidOperationException("softphone is not operational");
            }
            softphone.MiCollabServerStatus(serverStatus);
        }

        /// <summary>
        /// Raised synchronously from softphone_OnPhoneState, and only when the mapped status
        /// differs from the previous one.
        /// </summary>
        public event SoftphoneStatusChangedEventHandler SoftphoneStatusChanged;

        public event DTMFDigitEventHandler DTMFDigit;

        /// <summary>
        /// The media events are raised on the background event thread, not on the thread that
        /// received the notification.
        /// </summary>
        public event EventHandler MediaRxOpen;

        public event EventHandler MediaRxClose;

        public event EventHandler MediaTxOpen;

        public event EventHandler MediaTxClose;

        /// <summary>
        /// Registers a generic SoftPhone with a Teleworker gateway specified.
        /// </summary>
        /// <param name="gatewayIP">The FQDN IP address of the Teleworker gateway</param>
        /// <param name="spDN">MAC Address of user desk phone</param>
        /// <param name="switchType">SwitchType parameter</param>
        public static bool RegisterMACAddressWithTWGateway(string gatewayIP, string spDN,string regCode,int switchType)
        {
            // Each call uses a fresh registerer with its own module, independent of the static
            // instance. Register releases that module before returning.
            TWGatewayRegisterer reg = new TWGatewayRegisterer();
            return reg.Register(gatewayIP, spDN, regCode, switchType);
        }

        /// <summary>
        /// Short-lived event handler that registers once with a teleworker gateway to learn whether
        /// registration succeeds. It handles only phone state reports and ignores the media and
        /// DTMF callbacks.
        /// </summary>
        private class TWGatewayRegisterer : ISoftPhoneEventHandler
        {
            private ISoftphoneManager manager;
            private ISoftphoneX softphone;
            private SoftphoneStatus status;
            /// <summary>
            /// Set by the first phone state report of any kind, not only by a registered state.
            /// </summary>
            private readonly ManualResetEvent registerEvent;
            private SoftPhoneHiddenWindow window;

            private readonly ILog logger = LogManager.GetLogger<TWGatewayRegisterer>();

            public TWGatewayRegisterer()
            {
                this.registerEvent = new ManualResetEvent(false);
            }

            /// <summary>
            /// Deregisters first, then detaches the window or event, then releases the module. Each
            /// of these steps except the window close logs its own failure and carries on.
            /// </summary>
            private void Shutdown()
            {
                if (this.softphone != null)
                {
                    try
                    {
                        this.softphone.Deregister();
                    }
                    catch (Exception ex)
                    {
                        logger.ErrorFormat("Exception:", ex);
                    }

                    if (SoftPhone.UseHiddenWindow)
                    {
                        window.Close();
                        window.Dispose();
                        window = null;
                    }
                    else
                    {
                        try
                        {
                            this.softphone.OnPhoneState -= this.softphone_OnPhoneState;
                        }
                        catch (Exception ex)
                        {
                            logger.ErrorFormat("Exception:", ex);
                        }
                    }
                    try
                    {
                        this.manager.ReleaseSoftphoneModule(this.softphone);
                    }
                    catch (Exception ex)
                    {
                        logger.ErrorFormat("Exception:", ex);
                    }

                    this.softphone = null;
                }
            }

            /// <summary>
            /// Returns true only if a registered state is reported within 2 seconds. The wait ends
            /// at the first state report of any kind, so a non-registered first report gives false.
            /// The finally block always runs Shutdown, so the gateway registration is not kept.
            /// </summary>
            public bool Register(string gatewayIP, string spDN,string regCode,int switchType)
            {
                string localIP = SoftPhone.GetLocalEndpointIpAddress(gatewayIP);

                try
                {
                    logger.Info("SoftPhone is preparing to register with the switch in TW mode...");
                    // Sound is configured here directly instead of using the factory's current
                    // instance, and a non-Sound result is turned into an exception caught below.
                    Sound sound = SoundFactory.Configure(typeof(Sound), false) as Sound;
                    if (sound == null)
                    {
                        throw new ApplicationException("Failed to create appropriate softphone module.");
                    }
                    this.manager = sound.Manager;
                    this.softphone = this.manager.CreateSoftphoneModule();
                    if (SoftPhone.UseHiddenWindow)
                    {
                        // The window is created on the thread calling Register rather than through
                        // the UI dispatcher.
                        window = new SoftPhoneHiddenWindow(this);
                        ((SoftphoneRemoted)softphone).NotifyWindowHandle = window.Handle;
                    }
                    else
                    {
                        this.softphone.OnPhoneState += softphone_OnPhoneState;
                    }
                    logger.InfoFormat("Registering... GatewayIP: {0}, local IP: {1} DN: {2} SwitchType: {3}", gatewayIP, localIP, spDN, switchType);
                    this.softphone.Register(gatewayIP, localIP, spDN, regCode, SoftPhone.GetQoSOption(),switchType);
                    this.registerEvent.WaitOne(2000, false);
                    bool registered = this.status == SoftphoneStatus.Connected;
                    if (!registered)
                    {
                        logger.Error("Softphone failed to register with the TW Gateway");
                    }
                    return registered;
                }
                catch (Exception ex)
                {
                    logger.Error("Failed to register MAC address with Teleworker gateway", ex);
                    return false;
                }
                finally
                {
                    Shutdown();
                }
            }

            /// <summary>
            /// The status only ever moves to Connected; other reports just end the wait in
            /// Register.
            /// </summary>
            public void softphone_OnPhoneState(int status)
            {
                if (status == (int)PhoneState.cPS_REGISTERED)
                {
                    logger.Info("Softphone state is now registered");
                    this.status = SoftphoneStatus.Connected;
                }

                this.registerEvent.Set();
            }

            public void softphone_OnMediaTxClose() { }
            public void softphone_OnMediaTxOpen() { }
            public void softphone_OnMediaRxClose() { }
            public void softphone_OnMediaRXOpen() { }
            public void softphone_OnPhoneDTMFDigit(string digit) { }

            public void sound_WaveModuleChanged(object sender, EventArgs e)
            {
                // A wave module change during this brief registration is not handled; the
                // exception is thrown from the window's message handler.
                throw new ApplicationException("Unhandled softphone restart event.");
            }
        }

        /// <summary>
        /// Invisible form whose window procedure receives the module's posted messages and calls
        /// the matching handler method on the thread that owns the form.
        /// </summary>
        class SoftPhoneHiddenWindow : Form
        {
            private readonly ISoftPhoneEventHandler handler;

            private readonly ILog logger = LogManager.GetLogger<SoftPhoneHiddenWindow>();
            
            internal SoftPhoneHiddenWindow(ISoftPhoneEventHandler handler)
            {
                this.handler = handler;

                FormBorderStyle = FormBorderStyle.None;
                ShowInTaskbar = false;
                // Placed off-screen at 1x1 with no border or taskbar entry. Show creates the
                // native handle, and Hide then makes the form invisible while the handle stays
                // valid for the module to post to.
                Location = new System.Drawing.Point(-1000, -1000);
                Size = new System.Drawing.Size(1, 1);
                Show();
                Hide();
            }

            protected override void WndProc(ref Message m)
            {
                switch (m.Msg)
                {
                    case SoftphoneRemoted.MsgOnMediaRxClose:
                        logger.Debug("MsgOnMediaRxClose");
                        handler.softphone_OnMediaRxClose();
                        break;

                    case SoftphoneRemoted.MsgOnMediaRXOpen:
                        logger.Debug("MsgOnMediaRXOpen");
                        handler.softphone_OnMediaRXOpen();
                        break;

                    case SoftphoneRemoted.MsgOnMediaTxClose:
                        logger.Debug("MsgOnMediaTxClose");
                        handler.softphone_OnMediaTxClose();
                        break;
                       
                    case SoftphoneRemoted.MsgOnMediaTxOpen:
                        logger.Debug("MsgOnMediaTxOpen");
                        handler.softphone_OnMediaTxOpen();
                        break;

                    case SoftphoneRemoted.MsgOnPhoneState:
                        logger.Debug("MsgOnPhoneState");
                        // The module passes the phone state in LParam, which is cast to int for
                        // the handler.
                        handler.softphone_OnPhoneState((int)m.LParam);
                        break;

                    case SoftphoneRemoted.MsgWaveModuleChanged:
                        logger.Debug("MsgWaveModuleChanged");
                        handler.sound_WaveModuleChanged(this, EventArgs.Empty);
                        break;

                    case SoftphoneRemoted.MsgOnDescriptionChange:
                        logger.Debug("MsgOnDescriptionChange");
                        string message = string.Empty;
                        try
                        {
                            // Text is read only when the static instance exists and its
                            // IsMinetOffLineCall flag is set; otherwise message stays empty and
                            // nothing is forwarded. BinaryReader.ReadString reads a
                            // length-prefixed string from the start of the named memory-mapped
                            // view.
                            if (m.Msg == SoftphoneRemoted.MsgOnDescriptionChange && SoftPhone.instance != null && SoftPhone.instance.IsMinetOffLineCall)
                            {
                                using (System.IO.MemoryMappedFiles.MemoryMappedFile file = System.IO.MemoryMappedFiles.MemoryMappedFile.OpenExisting("MSP1064"))
                                using (var stream = file.CreateViewStream())
                                using (System.IO.BinaryReader binReader = new System.IO.BinaryReader(stream))
                                    message = binReader.ReadString();
                            }
                        }
                        catch (Exception ex)
                        {
                            // Failures such as the named mapping not existing are logged at info
                            // level and treated as no message.
                            logger.Info(ex.Message);
                        }
                        logger.Debug("Received Message from MinetSoftphoneManager: " + message.ToString());
                        
                        if (!string.IsNullOrWhiteSpace(message))
                        {
                            // Non-empty text is forwarded as a call-status message through the
                            // default MVVM Light messenger.
                            GalaSoft.MvvmLight.Messaging.Messenger.Default.ThreadSafeSend(new SyriFen.BrataLio.Messaging.MiAudioMessage(SyriFen.BrataLio.Messaging.MiVBMessageIdentifier.CallStatusMessage, Convert.ToString(message)));
                        }
                        break;
                    default:
                        // All other messages get the standard Form processing.
                        base.WndProc(ref m);
                        break;
                }
            }
        }

        /// <summary>
        /// Returns the host's IPv4 addresses in the order DNS gives them. On any exception it
        /// returns a single empty string, so callers reading element 0 get "" instead of an
        /// exception.
        /// </summary>
        private static string[] GetIPAddressesByName(string hostName)
        {
            string[] hostAddrStrings = new string[] { string.Empty };

            try
            {
                IPAddress[] hostAddrs = Dns.GetHostAddresses(hostName);
                IList<string> tempAddrList = new List<string>();

                for (int i = 0; i < hostAddrs.Length; i++)
                {
                    if (hostAddrs[i].AddressFamily == AddressFamily.InterNetwork)
                    {
                        tempAddrList.Add(hostAddrs[i].ToString());
                    }
                }
                hostAddrStrings = new string[tempAddrList.Count];
                tempAddrList.CopyTo(hostAddrStrings, 0);
            }
            catch (Exception)
            {
            }
            return hostAddrStrings;
        }

        /// <summary>
        /// Connecting a UDP socket sends no packet; it only makes the operating system pick a
        /// route, so the socket's local endpoint shows which local address would be used to reach
        /// destIp. Any failure, such as an unresolvable destination, returns an empty string.
        /// </summary>
        private static string GetLocalEndpointIpAddress(string destIp)
        {
            string bestNetworkInterface = string.Empty;
            try
            {
                // get local IP address
                using (UdpClient udpClient = new UdpClient())
                {
                    if (udpClient != null)
                    {
                        udpClient.Connect(destIp, 6803);
                        bestNetworkInterface = ((IPEndPoint)udpClient.Client.LocalEndPoint).Address.ToString();
                        udpClient.Close();
                    }
                }
            }
            catch (Exception)
            {
                bestNetworkInterface = string.Empty;
            }
            return bestNetworkInterface;
        }

    }
}
