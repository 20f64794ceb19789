/*
 * Wraps the telephony device service and integration service behind one process-wide instance that
 * selects a single headset and translates between softphone calls and headset state. Initialize
 * creates both services, copies the current device list, connects the client and subscribes to
 * device arrival and removal. SetDevice then picks a headset by USB path, and the Headset setter
 * moves the button subscription and passes the headset name to the integration service. Headset
 * buttons, acted on only while the headset is locked, become CallAnswered, CallEnded or
 * MuteChanged, while the Set and FromSoftphone methods push ringer, hook, mute and caller ID to
 * the device.
 */
using Common.Logging;
using JabraHidTelephonyApi;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reflection;

namespace Jabra.UC.DeviceApiWrapper
{
    public sealed class JabraDeviceHandler
    {
        #region Constructor
        /// <summary>
        /// The volatile field and the lock in Instance give double-checked creation. The first null
        /// check avoids locking once the instance exists, and the second, inside the lock, stops
        /// two threads from both constructing it.
        /// </summary>
        private static volatile JabraDeviceHandler instance;
        private static object syncRoot = new Object();
        readonly ILog logger = LogManager.GetLogger<JabraDeviceHandler>();

        /// <summary>
        /// The constructor is private, so Instance is the only way to obtain the handler.
        /// </summary>
        private JabraDeviceHandler() { }

        public static JabraDeviceHandler Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                            instance = new JabraDeviceHandler();
                    }
                }

                return instance;
            }
        }
        #endregion

        #region Declarations
        /// <summary>
        /// The selected headset. It is written only through the Headset property, so the button
        /// subscription follows whichever device is selected.
        /// </summary>
        private IHidTelephonyDevice headset;
        private Guid myId;

        private IDeviceService deviceService;
        private IIntegrationService integrationService;
        /// <summary>
        /// Holds ConnectClient's result. Uninitialize sets the client inactive and disconnects it
        /// only when this is true.
        /// </summary>
        private bool isConnectedToIntegrationService;
        /// <summary>
        /// Starts as a copy of the service's device list and is then kept up to date by the
        /// DeviceAdded and DeviceRemoved handlers; SetDevice searches it.
        /// </summary>
        private ObservableCollection<IHidTelephonyDevice> availableDevices;

        /// <summary>
        /// Set true only at the end of a successful Initialize, and set false by Uninitialize.
        /// </summary>
        public bool Initialized { get; set; }
        public EventHandler JabraServiceShutdown;
        #endregion


        #region Event Delegates and Event Handler declaration
        public delegate void AttachedEventHandler(object sender, AttachedArgs e);
        public delegate void DetachedEventHandler(object sender, EventArgs e);
        public delegate void CallAnsweredEventHandler(object sender, EventArgs e);
        public delegate void CallEndedEventHandler(object sender, EventArgs e);
        public delegate void HeadSetMuteEventHandler(object sender, EventArgs e);

        public event CallAnsweredEventHandler CallAnswered;
        public event CallEndedEventHandler CallEnded;
        public event HeadSetMuteEventHandler MuteChanged;
        public event DetachedEventHandler DeviceDetached;
        #endregion

        #region Event Handler Overrides
        /// <summary>
        /// The argument is ignored, and subscribers always receive EventArgs.Empty; the same holds
        /// for the other argument-less raisers.
        /// </summary>
        private void OnCallEnded(EventArgs e = null)
        {
            if (CallEnded != null)
                CallEnded(this, EventArgs.Empty);
        }

        private void OnHeadSetMute(EventArgs e = null)
        {
            if (MuteChanged != null)
                MuteChanged(this, EventArgs.Empty);
        }

        private void OnAttached(AttachedArgs e)
        {
            
        }

        /// <summary>
        /// Unlike the other raisers, this passes its DeviceDetachedEventArgs through, so
        /// subscribers can read the removed device's path.
        /// </summary>
        private void OnDeviceDetached(DeviceDetachedEventArgs e)
        {
            if (DeviceDetached != null)
                DeviceDetached(this, e);
        }

        private void OnCallAnswered(EventArgs e = null)
        {
            if (CallAnswered != null)
                CallAnswered(this, EventArgs.Empty);
        }
        #endregion

        #region Headset property and handling
        private IHidTelephonyDevice Headset
        {
            get { return headset; }
            // The old headset's button subscription is removed and its lock released before it is
            // replaced, so its presses stop arriving. Failures there are swallowed, so the new
            // device is still set.
            set
            {
                if (headset != null)
                {
                    try
                    {
                        headset.ButtonInput -= Headset_ButtonInput;
                        if (headset.IsLocked)
                        {
                            headset.Unlock();
                        }
                    }
                    catch (Exception)
                    {
                    }
                }

                headset = value;
                if (headset != null)
                {
                    headset.ButtonInput += Headset_ButtonInput;

                    try
                    {
                        // The lock is taken only briefly to name this headset as the integration
                        // service's call-control, input and output device, then released. Until a
                        // FromSoftphone method locks it again, button input is dropped and the Set
                        // methods return false.
                        if (headset.Lock())
                        {
                            integrationService.CallControlDeviceName = headset.Name;
                            integrationService.AudioInputDeviceName = headset.Name;
                            integrationService.AudioOutputDeviceName = headset.Name;

                        }
                        headset.Unlock();
                    }
                    catch (Exception ex)
                    {
                        this.logger.ErrorFormat("Following error while setting headset {0}", ex.Message.ToString());
                    }
                }
            }
        }

        private void Headset_ButtonInput(object sender, ButtonInputEventArgs buttonInputEventArgs)
        {
            var headset_ = sender as IHidTelephonyDevice;

            // Presses are acted on only from a locked headset, so presses made outside a call that
            // has taken the lock are ignored.
            if (headset_ == null || !headset_.IsLocked) return;

            switch (buttonInputEventArgs.Button)
            {
                case ButtonId.HookSwitch:
                    {
                        // A hook-switch report with no value is treated as off hook, which raises
                        // CallAnswered.
                        this.FromHeadsetHookSwitch(buttonInputEventArgs.Value ?? true);
                    }
                    break;
                case ButtonId.MicrophoneMute:
                    {
                        this.FromHeadsetMicrophoneMute();
                    }
                    break;
            }
        }
        #endregion

        #region API Wrappers
        public bool Initialize()
        {
            this.logger.Debug("JabraDeviceHandler:Initialize");
            // Calling Uninitialize first means that, when the handler was already initialized, the
            // earlier connection and device service are released before new ones are created.
            this.Uninitialize();

            try
            {
                // Create Services
                this.integrationService = ServiceFactory.CreateIntegrationService();
                this.deviceService = ServiceFactory.CreateDeviceService();

                // Setup Devices list
                this.availableDevices = new ObservableCollection<IHidTelephonyDevice>(this.deviceService.AvailableDevices);
               
                myId = new Guid(@"00000000-0000-0000-0000-000000000000");
                // The entry assembly's name and version identify this client to the integration
                // service when connecting.
                var version = Assembly.GetEntryAssembly().GetName().Version;
                var name = Assembly.GetEntryAssembly().GetName().Name;
                this.isConnectedToIntegrationService = this.integrationService.ConnectClient(myId, name, version);

                this.deviceService.DeviceAdded += this.deviceService_DeviceAdded;
                this.deviceService.DeviceRemoved += this.deviceService_DeviceRemoved;

                this.integrationService.FocusChanged += OnFocusChanged;
                this.integrationService.ClientState = ClientStateId.Active;

                // This line is reached only if every step above succeeded. On an exception,
                // Initialized stays false from Uninitialize and the error is logged, so the method
                // returns false.
                this.Initialized = true;
                this.logger.Debug("JabraDeviceHandler:Initialize - success");
            }
            catch (Exception ex)
            {
                this.logger.ErrorFormat("JabraDeviceHandler:Initialize - Failed to initialize with reason {0}", ex.Message.ToString());
            }

            return Initialized;
        }

        /// <summary>
        /// This api is called when jabra service donw
        /// </summary>
        public void Uninitialize()
        {
            this.logger.Debug("JabraDeviceHandler:Uninitialize");

            // When not initialized, nothing is released and only the flag below is reset.
            if (this.Initialized)
            {
                try
                {
                    if (integrationService != null && isConnectedToIntegrationService)
                    {
                        integrationService.ClientState = ClientStateId.Inactive;
                        integrationService.FocusChanged -= OnFocusChanged;
                        integrationService.DisconnectClient(myId);
                    }

                    // Any exception in this block is logged, and Initialized is still reset to
                    // false afterwards.
                    this.availableDevices.Clear();
                    if (deviceService != null)
                    {
                        deviceService.DeviceAdded -= this.deviceService_DeviceAdded;
                        deviceService.DeviceRemoved -= this.deviceService_DeviceRemoved;
                        ((IDisposable)deviceService).Dispose();
                    }
                }
                catch (Exception ex)
                {
                    this.logger.ErrorFormat("Failed to Uinitialize with reason {0}", ex.Message.ToString());
                }
            }

            this.Initialized = false;
        }

        /// <summary>
        /// The mute, ringer and hook setters share this pattern. They return false without touching
        /// the device when no headset is selected or it is not locked, and also false when the
        /// device call throws. True means the command was sent.
        /// </summary>
        public bool SetMicrophoneMute(bool mute)
        {
            if (Headset == null || !Headset.IsLocked)
            {
                return false;
            }
            try
            {
                Headset.SetMicrophoneMuted(mute);
                return true;
            }
            catch (Exception ex)
            {
                this.logger.ErrorFormat("Got exception while setting mute {0} on headset, here are the details {1}", (mute ? "ON" : "OFF"), ex.Message.ToString());
            }
            return false;
        }

        /// <summary>
        /// Same guard and result as SetMicrophoneMute, applied to the ringer.
        /// </summary>
        public bool SetDeviceRinger(bool ringer)
        {
            if (Headset == null || !Headset.IsLocked)
            {
                return false;
            }

            try
            {
                Headset.SetRinger(ringer);
                return true;
            }
            catch (Exception ex)
            {
                this.logger.ErrorFormat("Got exception while putting headset offhook, here are the details {0}", ex.Message.ToString());
            }
            return false;
        }

        /// <summary>
        /// Sends offHook to SetHookState, with the same guard and result as SetMicrophoneMute.
        /// </summary>
        public bool SetDeviceOffHookState(bool offHook)
        {
            if (Headset == null || !Headset.IsLocked)
            {
                return false;
            }

            try
            {
                Headset.SetHookState(offHook);
                return true;
            }
            catch (Exception ex)
            {
                this.logger.ErrorFormat("Got exception while putting headset offhook, here are the details {0}", ex.Message.ToString());
            }
            return false;
        }

        /// <summary>
        /// Behaves the same as SetDeviceOffHookState: both pass the flag straight to SetHookState.
        /// </summary>
        public bool SetDeviceHookState(bool offHook)
        {
            if (Headset == null || !Headset.IsLocked)
            {
                return false;
            }
            try
            {
                Headset.SetHookState(offHook);
                return true;
            }
            catch (Exception ex)
            {
                this.logger.ErrorFormat("Got exception while putting headset offhook, here are the details {0}", ex.Message.ToString());
            }
            return false;
        }

        public void SetDevice(string devPath)
        {
            // Paths are compared with ordinal string equality. If several devices match, the last
            // one ends up selected, and with no match Headset keeps its previous value.
            foreach (IHidTelephonyDevice availableDevice in availableDevices)
            {
                if (String.Equals(devPath, availableDevice.UsbDevicePath))
                {
                    // Set selected device
                    Headset = availableDevice;
                }
                else
                {
                    this.logger.ErrorFormat("Failed to set device as device path does not match");
                }
            }
        }

        // incoming call API
        public void FromSoftphoneIncomingCall(string callId, string callerId = null)
        {
            // With no headset selected, the call is simply not shown on any device.
            if (Headset == null) return;
            try
            {
                // The lock taken here stays held after the method returns. It is what lets button
                // input through and lets the Set methods act for the rest of the call.
                if (!Headset.Lock())
                {
                    this.logger.ErrorFormat("Could not obtain headset lock, we will not be able to control this call (with call id {0}) through headset", callId);
                    return;
                }
                Headset.SetRinger(true);

                // Caller ID is sent only to devices that report support for it, and callerId
                // defaults to null.
                if (Headset.IsCallerIdSupported)
                {
                    Headset.SetCallerId(callerId);
                }
            }
            catch (Exception ex)
            {
                this.logger.ErrorFormat(" Exception on setting incoming call on headset, details {0}", ex.Message.ToString());
            }
        }

        //outgoing call API
        public void FromSoftphoneCallInProgress(string callId)
        {
            if (Headset == null) return;

            try
            {
                if (!Headset.Lock())
                {
                    this.logger.ErrorFormat("Could not obtain headset lock, we will not be able to control this call (with call id {0}) through headset", callId);
                    return;
                }

                // An outgoing call goes straight off hook, with no ringing.
                Headset.SetHookState(true);
            }
            catch (Exception ex)
            {
                this.logger.ErrorFormat(" Exception on setting outgoing call on headset, details {0}", ex.Message.ToString());
            }
        }

        public string GetCurrentDevicePath()
        {
            // Returns an empty string rather than null when no headset is selected;
            // JabraController.Opened compares this value against its own path.
            string currentDevicePath = string.Empty;

            if (Headset != null)
                currentDevicePath = Headset.UsbDevicePath;

            return currentDevicePath;
        }

        private void FromHeadsetHookSwitch(bool offHook)
        {
            if (Headset == null || !Headset.IsLocked) return;

            // Off hook maps to CallAnswered and on hook to CallEnded. The subscriber decides which
            // call each one applies to.
            if (offHook)
                this.OnCallAnswered();
            else
                this.OnCallEnded();
        }

        private void FromHeadsetMicrophoneMute()
        {
            // The press carries no mute value, so subscribers toggle from their own tracked state.
            this.OnHeadSetMute();
        }
        #endregion

        #region APIS for device detection
        private static void OnFocusChanged(object sender, EventArgs eventArgs)
        {
        }

        void deviceService_DeviceRemoved(object sender, DeviceRemovedEventArgs deviceRemovedEventArgs)
        {
            IHidTelephonyDevice headset = deviceRemovedEventArgs.Device;
            // Only a device present in the list raises DeviceDetached, carrying that device's USB
            // path. The selected Headset is not cleared here.
            if (headset != null && this.availableDevices.Contains(headset))
            {
                this.availableDevices.Remove(headset);
                OnDeviceDetached(new DeviceDetachedEventArgs(headset.UsbDevicePath));
            }
        }

        void deviceService_DeviceAdded(object sender, DeviceAddedEventArgs deviceAddedEventArgs)
        {
            IHidTelephonyDevice headset = deviceAddedEventArgs.Device;
            // The Contains check ignores a repeated arrival notification for a device already in
            // the list.
            if (headset != null && !this.availableDevices.Contains(headset))
            {
                this.availableDevices.Add(headset);
            }
        }

        private void OnShutdown(bool serverIsShuttingDown)
        {
            logger.Info("JabraDeviceHandler:OnShutdown - we are closing=" + serverIsShuttingDown);
            // The services are released through Uninitialize before JabraServiceShutdown
            // subscribers are notified, and the notification passes a null sender.
            this.Uninitialize();
            if (this.JabraServiceShutdown != null)
                this.JabraServiceShutdown(null, EventArgs.Empty);
        }
        #endregion

        #region Differnet event argument declarations
        public class AttachedArgs : EventArgs
        {
            public AttachedArgs()
            {

            }
        }
        public class CallAnsweredArgs : EventArgs
        {
            public int CallId { get; set; }
            public string CallSource { get; set; }

            public CallAnsweredArgs(int callid, string callsource)
            {
                CallId = callid;
                CallSource = callsource;
            }
        }

        public class DeviceDetachedEventArgs : EventArgs
        {
            /// <summary>
            /// Public field holding the removed device's USB path.
            /// </summary>
            public string devPath;
            public DeviceDetachedEventArgs(string devPath)
            {
                this.devPath = devPath;
            }
        }
        #endregion
    }
}
