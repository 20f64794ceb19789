/*
 * Wraps a desk phone's COM programming component as an IPhone. Connect and Disconnect call the
 * navigator, and callbacks such as ChameleonError, TelephonyOutOfService, TelephonyBackInService
 * and the CSTA error handler move ConnectionState through Connecting, Connected and Disconnected.
 * Coming back into service queues Telephony_Connected on the internal thread pool. That method
 * reads the model data and rebuilds the cached button list, which ProgramButton,
 * ProgramButtonState and Telephony_ButtonInformation later reach by position or ID. Every public
 * event is raised on the event thread pool, each caught COMException is turned into a disconnect,
 * and Dispose stops both pools in every case but releases the COM objects only when disposing.
 */
namespace Elderix.Phone.Programming.Chameleon
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Threading;

    using Common.Logging;

    using JalriRo;

    /// <summary>
    /// Provides a virtual phone that can be used to access and change the programmable buttons.
    /// </summary>
    public partial class Phone : IPhone, IDisposable
    {
        #region Instance Data

        /// <summary>
        /// Set on the first Dispose call so that a second call, or the finalizer after an explicit
        /// Dispose, returns at once instead of stopping the pools or releasing COM objects twice.
        /// </summary>
        private bool disposed;

        /// <summary>
        /// Every log call below passes a formatting callback, so the message is only formatted when
        /// that log level is enabled.
        /// </summary>
        private readonly ILog log = LogManager.GetLogger<Phone>();

        #endregion Instance Data

        #region Constructors and Finalizer

        /// <summary>
        /// Initializes a new instance of the <see cref="Phone"/> class.
        /// </summary>
        public Phone()
        {
            // A new instance has not yet been initialized, so a non-null Navigator or Telephony
            // here gets a warning rather than an exception.
            if (Navigator != null)
                log.Warn(m=>m("Phone() - Navigator is not null!" ));

            if (Telephony != null)
                log.Warn(m => m("Phone() - Telephony is not null!"));

            // The same component object is passed both as the navigator and as its event source,
            // so its class implements both interfaces.
            JalriRoClass navigator = new JalriRoClass();
            Initialize(navigator, navigator);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Phone"/> class.
        /// </summary>
        /// <remarks>This constructor is provided for testing purposes.</remarks>
        /// <param name="navigator">The MiTAI COM component wrapped in Chameleon.</param>
        /// <param name="navigatorEvent">The MiTAI COM component events wrapped in Chameleon.</param>
        public Phone(IElderixNavigator2 navigator, IElderixNavigatorEvents_Event navigatorEvent) 
        {
            // The caller supplies both objects, so a test can pass fakes in place of the COM
            // component.
            Initialize(navigator, navigatorEvent); 
        }

        /// <summary>
        /// Finalizes a new instance of the <see cref="Phone"/> class.
        /// </summary>
        ~Phone()
        {
            // Passing false means only the thread pools are stopped here; the COM references are
            // left alone during finalization.
            this.Dispose(false);
        }

        #endregion Constructors and Finalizer

        #region IDisposable Methods

        /// <summary>
        /// Releases all resources used by this <see cref="Phone"/> instance.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);

            // # - thread aware code
            // DO NOT SUPPRESS finalization here. This is because we need to clean up the threads
            // when GC finds this object.
        }

        /// <summary>
        /// Releases all resources used by this <see cref="Phone"/> instance.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources or false to release only unmanaged resources.</param>
        public void Dispose(bool disposing)
        {

            // The guard comes before any cleanup so that the finalizer running after an explicit
            // Dispose does nothing.
            if (this.disposed) 
                return;

            this.disposed = true;


            // The pools are stopped whether or not disposing is true, which is why the finalizer
            // still reaches this point.
            if (this.EventThreadPool != null)
                this.EventThreadPool.Dispose();

            if (this.InternalThreadPool != null)
                this.InternalThreadPool.Dispose();

            // IpAddress and Extension are logged so that the messages from several phone instances
            // can be told apart.
            log.Debug(m => m("Dispose: disposing={0}, extension={1}, ipAddress={2}", disposing, Extension, IpAddress));
            if (disposing)
            {
                if (Telephony != null)
                {
                    log.Debug(m=>m("Dispose: releasing Telephony COM object"));
                    // Only real COM objects are released; test fakes handed to the second
                    // constructor are just dropped.
                    if (Marshal.IsComObject(Telephony))
                        Marshal.ReleaseComObject(Telephony);
                    // The property is cleared so the null checks in a later call do not release it
                    // again, although any later member that reads Telephony will now fail.
                    Telephony = null;
                }

                if (Navigator != null)
                {
                    log.Debug(m => m("Dispose: releasing Navigator COM object"));
                    if (Marshal.IsComObject(Navigator))
                        Marshal.ReleaseComObject(Navigator);
                    Navigator = null;
                }

                // Only a diagnostic check: if a process with this name is still running once both
                // references are released, a warning is logged and nothing is stopped.
                Process[] processes = Process.GetProcessesByName("53xxPCApp");
                if (processes != null && processes.Length >= 1)
                    log.Warn(m => m("Dispose: 53xxPCApp process still running after COM releases!! "));

            }

        }

        #endregion IDisposable Methods

        /// <summary>
        /// Occurs when the connection to the telephone is lost.
        /// </summary>
        public event EventHandler<DisconnectedEventArgs> Disconnected;

        /// <summary>
        /// Occurs when disconnecting from the phone.
        /// </summary>
        public event EventHandler Disconnecting;

        /// <summary>
        /// Occurs when connecting to the phone.
        /// </summary>
        public event EventHandler Connecting;

        /// <summary>
        /// Occurs when connected to the phone.
        /// </summary>
        public event EventHandler Connected;

        /// <summary>
        /// Occurs when a phone driver error occurs.
        /// </summary>
        public event EventHandler<ErrorEventArgs> Error;

        /// <summary>
        /// Connects to the telephone.
        /// </summary>
        /// <param name="ipAddress">The IP address of the telephone.</param>
        /// <param name="password">The password to access the telephone.</param>
        /// <returns>True if a connection was established; otherwise false.</returns>
        public bool Connect(string ipAddress, string password)
        {
            // The password is left out of the log on purpose.
            log.Debug(m=>m("Connect: ipAddress={0}", ipAddress));

            // The address and password are stored before the attempt, so Dispose logging and later
            // reconnects see the values that were last requested.
            IpAddress = ipAddress;
            Password = password;

            // This sets ConnectionState to Connecting before the COM call; Connected is only
            // raised later, when Telephony_Connected has finished reading the phone.
            OnConnecting();

            bool isConnected = false;
            try
            {
                // A true result only means the navigator accepted the request; the button list is
                // not ready until the back-in-service path runs.
                isConnected = Navigator.MakeConnection(IpAddress, Password);
            }
            catch (COMException )
            {
                // The failure is swallowed: a Disconnected event with RemoteHostClosedConnection
                // is queued and the method returns false.
                HandleCOMException();
            }
            return isConnected;
        }

        /// <summary>
        /// Disconnects from the Telephone.
        /// </summary>
        public void Disconnect()
        {
            log.Debug(m => m("Disconnect"));
            // Disconnecting is raised before the COM call, while Disconnected comes only from a
            // callback or a COM failure.
            OnDisconnecting();
            try
            {
                Navigator.CloseConnection();
            }
            catch (COMException e)
            {
                log.Error(m=>m("Disconnect. COMException occurred."), e);
                // Unlike ProgramButton, this does not rethrow, so callers learn of the failure
                // only through the Disconnected event.
                HandleCOMException();
            }
        }

        /// <summary>
        /// Both values are written by Connect and can also be set directly; Password is kept in
        /// plain form for the COM call.
        /// </summary>
        public string IpAddress { get; set; }
        public string Password { get; set; }
        /// <summary>
        /// Set by Telephony_Connected to the number of the first Line button; it keeps its old
        /// value if a refresh finds no such button.
        /// </summary>
        public string Extension { get; private set; }
        /// <summary>
        /// Changed only by the On* raisers below, each of which returns early when the state is
        /// already the target state.
        /// </summary>
        public ConnectionState ConnectionState { get; private set; }

        /// <summary>
        /// These backing fields are filled from the phone on each Telephony_Connected run and keep
        /// the previous values if that run fails partway.
        /// </summary>
        private string modelName;
        private string modelNumber;
        private CommunicationMode communicationsMode;
        private PhoneMode phoneMode;

        public CommunicationMode CommunicationMode
        {
            get { return communicationsMode; }
            private set { communicationsMode = value; }
        }
        public string ModelName
        {
            get { return modelName; }
            private set { modelName = value; }
        }
        public string ModelNumber
        {
            get { return modelNumber; }
            private set { modelNumber = value; }
        }

        /// <summary>
        /// Unlike ModelName, this is read live from the COM object on every access, so it fails
        /// once Dispose has cleared Telephony.
        /// </summary>
        public string PhoneMac
        {
            get { return Telephony.PhoneMAC; }
        }

        /// <summary>
        /// SupportedButtonFunctions reads this to choose its starting set of functions.
        /// </summary>
        public PhoneMode PhoneMode
        {
            get { return phoneMode; }
            private set { phoneMode = value; }
        }

        /// <summary>
        /// Rebuilt from scratch by Telephony_Connected and searched by ID in
        /// Telephony_ButtonInformation; both run on internal pool threads, while Buttons hands this
        /// same list out to callers.
        /// </summary>
        private List<IButton> buttons = new List<IButton>();

        public IEnumerable<IButton> Buttons
        {
            get { return buttons; }
        }

        /// <summary>
        /// Writes a function to the physical button at button.Index. That index is the position in
        /// Telephony.Buttons that Telephony_Connected stored when it built the Button.
        /// </summary>
        public bool ProgramButton(Button button, string label, Function function, string number)
        {
            log.Debug(m=>m("ProgramButton: button.Index={0}, label={1}, function={2}, number={3}", button.Index, label, function, number));

            try
            {
                ButtonCollection buttons = Telephony.Buttons;
                // Telephony.Buttons is read again on each call rather than cached, so the index
                // always refers to the component's current collection.
                PhoneButton phoneButton = buttons[button.Index];

                string functionStr = Button.ConvertFunctionToString( function );
                string functionParamStr = Button.ConvertFunctionToStringParam(function);

                // When the function has no fixed parameter string of its own, the caller's number
                // becomes the parameter; otherwise number is ignored.
                if (String.IsNullOrEmpty(functionParamStr))
                    functionParamStr = number;

                log.Debug(m=>m("ProgramButton: button.Index={0}, label={1}, functionStr={2}, functionParamStr={3}", button.Index, label, functionStr, functionParamStr));

                // The COM call reports success as any nonzero value. The local Button object is
                // not updated here; its fields change later when Telephony_ButtonInformation sees
                // the new values.
                bool programmed = (0 != phoneButton.SetButtonFunction(0, label, functionStr, String.Empty, functionParamStr)); 

                log.Debug(m=>m("ProgramButton: programmed={0}", programmed));

                return programmed;
            }
            catch (COMException e)
            {
                log.Error(m=>m("COM Exception while doing button programming"), e);
                HandleCOMException();
                // After the disconnect is queued the exception is rethrown, so the caller sees
                // both the event and the exception.
                throw;
            }
        }

        /// <devdoc>
        ///     Controls switching the display IM ON and OFF on specific Elderix 53XX phones.
        ///     
        ///     This error indicates that the feature is not supported.
        ///     <CSTAErrorCode>invalidFeature</CSTAErrorCode>
        ///     To change the display IM state on a button, use CSTASendPrivate with the 
        ///         form:
        ///             SetButtonIMState:ButtonX=Y 
        ///         where X is the display (i.e. – 4)
        ///         where Y is the IM state (0 – off, 1, 2, 3 – various States)
        ///     The device returns the command string and result without error or position.
        /// </devdoc>
        public bool ProgramButtonState(Button button, ButtonState state)
        {
            // Changes only the indicator state of a button by sending a raw CSTA escape request,
            // not by going through the button collection.
            log.Debug(m=>m("ProgramButtonState: button.Index={0}, state={1}", button.Index, state));

            // For example, a button whose ID is "4" and a state with numeric value 1 produce the
            // private data "SetButtonIMState:Button4=1;". The state is sent as its integer value,
            // not its name.
            string csta = String.Format(@"
<Escape xmlns=""http://www.ecma-international.org/standards/ecma-323/csta/ed3"">
  <CSTAPrivateData>SetButtonIMState:Button{0}={1};</CSTAPrivateData>
</Escape>
",
                                               button.ID, (int) state);

            bool programmed = false;
            try
            {
                // Only a return value of exactly 1 counts as success, unlike ProgramButton, which
                // accepts any nonzero value.
                programmed = (1 == Telephony.SendCSTA(csta));
            }
            catch (COMException e)
            {
                log.Error(m=>m("ProgramButtonState COM Exception -"), e);
                HandleCOMException();
                throw;
            }

            // The local state is updated only after the phone accepts the command, so a refused
            // command leaves the Button unchanged.
            if (programmed)
            {
                // The change is tested before the assignment, so OnChanged fires only for a real
                // change and not when the same state is sent again.
                bool changed = ((button.state != state));
                button.state = state;

                if (changed)
                    button.OnChanged();
            }

            log.Debug(m=>m("ProgramButtonState: programmed={0}", programmed));

            return programmed;
        }

        /// <summary>
        ///     Raises the <see cref="Connected"/> event.
        /// </summary>
        private void OnConnected()
        {
            // All four connection raisers follow the same pattern: return if already in the target
            // state, set the state right away on the calling thread, then queue the handler call
            // on EventThreadPool.
            log.Debug(m=>m("OnConnected: ConnectionState={0}", ConnectionState));

            // This early return stops a second Connected event when both Connect and a
            // back-in-service callback reach this point.
            if (ConnectionState == ConnectionState.Connected) 
                return;

            ConnectionState = ConnectionState.Connected;

            if (Connected != null)
            {
                log.Debug(m => m("OnConnected: ThreadPool.QueueUserWorkItem(connected), ext={0}", Extension));
                // The handler runs on a pool thread, so subscribers must not expect to be on the
                // caller's thread and must marshal to a UI thread themselves.
                EventThreadPool.QueueUserWorkItem(
                    o =>
                        {
                            // The delegate is read again inside the work item, so a handler
                            // removed after queuing is not called and a null event does not throw.
                            EventHandler del = Connected;
                            if (del != null)
                                del(this, EventArgs.Empty);
                        });
            }
        }

        /// <summary>
        ///     Raises the <see cref="Connecting"/> event.
        /// </summary>
        private void OnConnecting()
        {
            log.Debug(m => m("OnConnecting: ConnectionState={0}", ConnectionState));

            // ChameleonError's ConnectionReady and Connect both call this; the guard keeps that
            // pair from raising Connecting twice.
            if (ConnectionState == ConnectionState.Connecting) 
                return;

            ConnectionState = ConnectionState.Connecting;

            if (Connecting != null)
            {
                log.Debug(m => m("OnConnecting: ThreadPool.QueueUserWorkItem(connecting), ext={0}", Extension));
                EventThreadPool.QueueUserWorkItem(
                    o =>
                        {
                            EventHandler del = Connecting;
                            if (del != null)
                                del(this, EventArgs.Empty);
                        });
            }
        }

        /// <summary>
        ///     Raises the <see cref="Disconnecting"/> event.
        /// </summary>
        private void OnDisconnecting()
        {
            log.Debug(m=>m("OnDisconnecting: ConnectionState={0}", ConnectionState));

            // Calling Disconnect twice without an intermediate state change raises Disconnecting
            // only once.
            if (ConnectionState == ConnectionState.Disconnecting) 
                return;

            ConnectionState = ConnectionState.Disconnecting;

            if (Disconnecting != null)
            {
                log.Debug(m => m("OnDisconnecting: ThreadPool.QueueUserWorkItem(disconnecting), ext={0}", Extension));
                EventThreadPool.QueueUserWorkItem(
                    o =>
                        {
                            EventHandler del = Disconnecting;
                            if (del != null)
                                del(this, EventArgs.Empty);
                        });
            }
        }

        /// <summary>
        ///     Raises the <see cref="Disconnected"/> event.
        /// </summary>
        /// <param name="reason">The reason for disconnect.</param>
        private void OnDisconnected(DisconnectReason reason)
        {
            log.Debug(m=>m("OnDisconnected: ConnectionState={0}, reason={1}", ConnectionState, reason));

            // HandleCOMException and several callbacks can all land here for one failure; only the
            // first one raises Disconnected, and the reason it carries is the one that is kept.
            if (ConnectionState == ConnectionState.Disconnected) 
                return;

            ConnectionState = ConnectionState.Disconnected;

            if (Disconnected != null)
            {
                log.Debug(m => m("OnDisconnected: ThreadPool.QueueUserWorkItem(Disconnected), ext={0}", Extension));

                EventThreadPool.QueueUserWorkItem(
                    o =>
                        {
                            EventHandler<DisconnectedEventArgs> del = Disconnected;
                            if (del != null)
                                del(this, new DisconnectedEventArgs(reason));
                        });
            }
        }

        /// <summary>
        ///     Raises the <see cref="Error"/> event.
        /// </summary>
        /// <param name="reason">The reason for the error.</param>
        private void OnError(ErrorReason reason)
        {
            // Unlike the connection raisers there is no state guard, so every reported error is
            // queued even when it repeats the last one.
            log.Debug(m=>m("OnError: reason={0}", reason));
            if (Error != null)
            {
                log.Debug(m => m("OnError: ThreadPool.QueueUserWorkItem(Error), ext={0}", Extension));
                EventThreadPool.QueueUserWorkItem(
                    o =>
                        {
                            EventHandler<ErrorEventArgs> del = Error;
                            if (del != null)
                                del(this, new ErrorEventArgs(reason));
                        });
            }
        }

        /// <summary>
        /// Used for the connection calls; it is released and set to null when disposing.
        /// </summary>
        private IElderixNavigator2 Navigator { get; set; }

        /// <summary>
        /// Holds the event side of the component passed to Initialize; the default constructor
        /// supplies the same object as Navigator.
        /// </summary>
        private IElderixNavigatorEvents_Event NavigatorEvent { get; set; }

        /// <summary>
        ///     Gets the <see cref="NavigatorTelephony"/> instance referenced by this <see cref="Phone"/>.
        /// </summary>
        private NavigatorTelephony Telephony { get; set; }

        /// <summary>
        /// Runs subscriber callbacks, kept apart from InternalThreadPool, which runs the work that
        /// reads from the phone.
        /// </summary>
        private SimpleThreadPool EventThreadPool { get; set; }
        private SimpleThreadPool InternalThreadPool { get; set; }

        /// <summary>
        /// The static Telephony_ handlers here either write a single console line or do nothing;
        /// being static, they cannot touch phone state or raise events.
        /// </summary>
        private static void Telephony_Transferred(String LineDN)
        {
            Console.WriteLine("Telephony_Transferred");
        }

        private static void Telephony_Retrieved(String LineDN)
        {
            Console.WriteLine("Telephony_Retrieved");
        }

        private static void Telephony_Originated(String LineDN)
        {
            Console.WriteLine("Telephony_Originated");
        }

        private static void Telephony_NetworkReached(String LineDN)
        {
            Console.WriteLine("Telephony_NetworkReached");
        }

        private static void Telephony_MessageWaiting(String LineDN)
        {
            Console.WriteLine("Telephony_MessageWaiting");
        }

        private static void Telephony_LampMode(short LampID, short LampState)
        {
        }

        private static void Telephony_Held(String LineDN)
        {
            Console.WriteLine("Telephony_Held");
        }

        private static void Telephony_Forwarding(String LineDN)
        {
            Console.WriteLine("Telephony_Forwarding");
        }

        private static void Telephony_Failed(String LineDN)
        {
            Console.WriteLine("Telephony_Failed");
        }

        private static void Telephony_Established(String LineDN)
        {
            Console.WriteLine("Telephony_Established");
        }

        private static void Telephony_DoNotDisturb(String LineDN)
        {
            Console.WriteLine("Telephony_DoNotDisturb");
        }

        private static void Telephony_DNChanged()
        {
            Console.WriteLine("Telephony_DNChanged");
        }

        private static void Telephony_Delivered(String LineDN, String CLID)
        {
            Console.WriteLine("Telephony_Delivered");
        }

        private static void Telephony_CSTASent(String cstaCode)
        {
        }

        private static void Telephony_CSTAReceived(String cstaCode)
        {
        }

        /// <summary>
        /// Moves the work onto the internal pool so the calling thread returns at once; the queued
        /// handler then reads Telephony status over COM.
        /// </summary>
        private void TelephonyCSTAErrorCode(String errorCode)
        {
            InternalThreadPool.QueueUserWorkItem(o => Telephony_CSTAErrorCode(errorCode));
        }

        private void Telephony_CSTAErrorCode(String errorCode)
        {
            log.Debug(m=>m("Telephony_CSTAErrorCode: errorCode={0}", errorCode));
            log.Debug(m=>m("Telephony_CSTAErrorCode: Telephony.CommunicationsStatus={0}, Telephony.SystemStatus={1}",
                                  Telephony.CommunicationsStatus, Telephony.SystemStatus));

            // Matching is by substring and the first match wins. For example, text containing
            // "<CSTAErrorCode>invalidFeature</CSTAErrorCode>" raises only InvalidFeature, and
            // codes that match none of the tests are ignored.
            if (errorCode.Contains("privilegeViolation"))
            {
                // A privilege violation is the only code that also ends the connection; it is
                // reported as failed authentication, with the error queued before the disconnect.
                OnError(ErrorReason.PrivilegeViolation);
                OnDisconnected(DisconnectReason.AuthenticationFailed);
            }
            else if (errorCode.Contains("invalidFeature"))
                OnError(ErrorReason.InvalidFeature);
            else if (errorCode.Contains("invalidButtonIdentifier"))
                OnError(ErrorReason.InvalidButtonIdentifier);
            else if (errorCode.Contains("buttonNotSupported"))
                OnError(ErrorReason.ButtonNotSupported);
            else if (errorCode.Contains("invalidParameterValue"))
                OnError(ErrorReason.InvalidParameterValue);
            else if (errorCode.Contains("invalidDeviceID"))
                OnError(ErrorReason.InvalidDeviceID);
            else if (errorCode.Contains("invalidCallID"))
                OnError(ErrorReason.InvalidCallID);
            else if (errorCode.Contains("noCallToAnswer"))
                OnError(ErrorReason.NoCallToAnswer);
            else if (errorCode.Contains("noHeldCall"))
                OnError(ErrorReason.NoHeldCall);
        }

        private static void Telephony_ConnectionCleared(String LineDN)
        {
            Console.WriteLine("Telephony_ConnectionCleared");
        }

        private static void Telephony_Conferenced(String LineDN)
        {
            Console.WriteLine("Telephony_Conferenced");
        }

        private static void Telephony_ButtonPress(String ButtonID)
        {
            Console.WriteLine("Telephony_ButtonPress" + ButtonID);
        }
       

        private static void TelephonyServiceInitiated(String LineDN)
        {
            Console.WriteLine(Thread.CurrentThread.ManagedThreadId + "! TelephonyServiceInitiated");
        }

        /// <summary>
        /// The integer from the component is read as an AsEvent value. Values that are not listed
        /// in the switch, including any that are not defined in the enum, fall through with no
        /// effect.
        /// </summary>
        private void ChameleonError(int errorId)
        {
            log.Debug(m=>m("ChameleonError: errorId={0}", errorId));
            log.Debug(m=>m("ChameleonError: Telephony.CommunicationsStatus={0}, Telephony.SystemStatus={1}",
                                  Telephony.CommunicationsStatus, Telephony.SystemStatus));

            AsEvent asEvent = (AsEvent) errorId;
            switch (asEvent)
            {
                case AsEvent.ConnectionReady:
                    // A ready connection only sets Connecting. Connected needs the button read
                    // that the back-in-service path triggers.
                    OnConnecting();
                    break;

                case AsEvent.ConnectionDropped:
                    OnDisconnected(DisconnectReason.RemoteHostClosedConnection);
                    break;

                case AsEvent.ConnectionRefused:
                    OnDisconnected(DisconnectReason.RemoteHostRefused);
                    break;

                case AsEvent.TimedOut:
                // All of these transport-level failures collapse into one RemoteHostUnreachable
                // reason, so subscribers cannot tell them apart.
                case AsEvent.WsaEconnabarted:
                case AsEvent.WsaEconnreset:
                case AsEvent.HostDown:
                case AsEvent.HostUnreachable:
                case AsEvent.GenericError:
                    OnDisconnected(DisconnectReason.RemoteHostUnreachable);
                    break;
            }
        }

        private void TelephonyOutOfService()
        {
            log.Debug(m => m("TelephonyOutOfService"));

            log.Debug(m=>m("TelephonyOutOfService: Telephony.CommunicationsStatus={0}, Telephony.SystemStatus={1}",
                                  Telephony.CommunicationsStatus, Telephony.SystemStatus));
            // Out of service is treated the same as the remote host closing the connection.
            OnDisconnected(DisconnectReason.RemoteHostClosedConnection);
        }
        
        private void TelephonyBackInService()
        {
            log.Debug(m => m("TelephonyBackInService"));

            log.Debug(m=>m("TelephonyBackInService: Telephony.CommunicationsStatus={0}, Telephony.SystemStatus={1}",
                                  Telephony.CommunicationsStatus, Telephony.SystemStatus));
            // Queued rather than called directly, because Telephony_Connected makes many COM reads
            // before it raises Connected.
            InternalThreadPool.QueueUserWorkItem(o => Telephony_Connected());
        }
             
        private void Telephony_Connected()
        {
            log.Debug(m => m("Telephony_Connected"));

            // The list is emptied first, so a refresh that throws partway leaves only the buttons
            // added before the failure.
            buttons.Clear();

            try
            {
                ButtonCollection phoneButtons = Telephony.Buttons;

                ModelName = (Telephony.ModelName);
                ModelNumber = (Telephony.ModelNumber);
                // The COM integer values are cast straight to the local enums;
                // SupportedButtonFunctions relies on PhoneMode for its filtering.
                PhoneMode = (PhoneMode)Telephony.PhoneMode;

                log.Debug(m => m("Telephony_Connected: Telephony.ModelName={0} Telephony.ModelNumber={1} Telephony.FirmwareVersion={2}", ModelName, ModelNumber, Telephony.FirmwareVersion));
                CommunicationMode = (CommunicationMode)Telephony.CommunicationsMode;

                if (phoneButtons != null)
                {
                    log.Debug(m=>m("Telephony_Connected: Telephony.Buttons.Count={0}", phoneButtons.Count));
                    // This first loop only logs every button the component reports, including
                    // read-only ones; nothing is cached here.
                    for (int i = 0; i != phoneButtons.Count; i++)
                    {
                        PhoneButton phoneButton = phoneButtons[i];
                        // A per-iteration copy, so the log callback gets this pass's index rather
                        // than the shared for-loop variable.
                        int i1 = i;
                        log.Debug(m=>m("Telephony_Connected: Telephony.Button.{0}: Index={1} Label={2} Function={3} Number={4} ReadOnly={5}",
                                              i1,
                                              phoneButton.Index,
                                              phoneButton.Label,
                                              phoneButton.Function,
                                              phoneButton.AssociatedNumber,
                                              phoneButton.ReadOnly));
                    }

                    // The limit is 24 unless PhoneModel recognises ModelName, in which case the
                    // model's own total is used.
                    int totalButtonCount = 24;
                    PhoneModel model = PhoneModel.GetPhoneModel(ModelName);
                    if (model != null)
                        totalButtonCount = model.GetTotalButtonCount();

                    bool foundExtension = false;
                    string functionExtension = Button.ConvertFunctionToString(Function.Line);
                    // Buttons before the first Line button are skipped, and from that button on
                    // each one is added until the limit is reached. For example, with 30 reported
                    // buttons, the first Line at index 2 and a limit of 24, indexes 2 to 25 are
                    // cached.
                    for (int i = 0; buttons.Count < totalButtonCount && i < phoneButtons.Count; i++)
                    {
                        PhoneButton phoneButton = phoneButtons[i];
                        int i1 = i;
                        log.Debug(m=>m("Telephony_Connected: Telephony.Cached.Button.{0}: Index={1} Label={2} Function={3} Number={4} ",
                                              i1,
                                              phoneButton.Index,
                                              phoneButton.Label,
                                              phoneButton.Function,
                                              phoneButton.AssociatedNumber));

                        // Only the first Line button sets Extension; later Line buttons are cached
                        // as ordinary buttons.
                        if (!foundExtension && functionExtension == phoneButton.Function)
                        {
                            foundExtension = true;
                            Extension = phoneButton.AssociatedNumber;
                        }

                        if (foundExtension)
                        {
                            // The loop index i is kept as the Button's index, so ProgramButton and
                            // Telephony_ButtonInformation can later look it up again in
                            // Telephony.Buttons.
                            Button button = new Button(this, i, phoneButton);
                            buttons.Add(button);
                        }
                    }
                }

                // This runs even when no Line button was found or the collection was null, so a
                // phone can be reported as connected with an empty button list.
                OnConnected();
            }
            catch (COMException )
            {
                // A COM failure during the read skips OnConnected and raises Disconnected instead.
                HandleCOMException();
            }
        }

        private void TelephonyButtonInformation(string buttonId)
        {
            // Queued because the handler may sleep for up to three seconds while it polls the
            // phone; a pool thread stays busy for that time.
            InternalThreadPool.QueueUserWorkItem(o => Telephony_ButtonInformation(buttonId));
        }

        private void Telephony_ButtonInformation(String buttonId)
        {
            log.Debug(m=>m("Telephony_ButtonInformation: buttonId={0}", buttonId));

            // Only buttons in the cached list are looked up; notices for skipped buttons or
            // unknown IDs are ignored.
            Button button = (Button) buttons.Find(b => b.ID == buttonId);
            if (button == null) return;

            try
            {
                ButtonCollection phoneButtons = Telephony.Buttons;
                PhoneButton phoneButton = phoneButtons[button.Index];

                string label = phoneButton.Label,
                       function = phoneButton.Function,
                       number = phoneButton.AssociatedNumber;

                log.Debug(m=>m("Telephony_ButtonInformation: Snapshot: label={0}, function={1}, number={2}", label, function, number));

               // Command Set Version: 53xxPCAppServices_2.16
               // 53xx_PC_App_2_2_24
               // cqChameleon: 4.0.0.16
               //
               // Contrary to the Developer Guide, when changing the function of a button, these properties do not
               // change immediately. Unfortunately, the Chameleon will only emit a request for the button
               // information once - which occurs before the change to the physical phone completes. Therefore
               // the following delay is used (for a maximum of 3 seconds during which the properties will then be
               // examined).

                bool waitLoopSucceeded = false;

                // 100ms
                int waitStepTimeInMilliseconds = 100; 
                // 1000ms * 3 = 3s, wait time is 30x100ms
                int waitTotalTimeInMilliseconds = 1000 * 3;

                // The loop stops at the first poll that shows any change, so a quick update costs
                // only about one step of 100 ms.
                for (int waitLoopIterations = 0; waitLoopIterations < waitTotalTimeInMilliseconds / waitStepTimeInMilliseconds; waitLoopIterations++)
                {
                    System.Threading.Thread.Sleep(waitStepTimeInMilliseconds);
                    if (label != phoneButton.Label || function != phoneButton.Function || number != phoneButton.AssociatedNumber)
                    {
                        // The contents of some trait has changed, finish wait loop since one of the expected value has changed
                        // and re-snapshot all trait values to ensure we have the most recent values
                        label = phoneButton.Label;
                        function = phoneButton.Function;
                        number = phoneButton.AssociatedNumber;

                        waitLoopSucceeded = true;
                        break;
                    }
                }

                // When nothing changed, the original snapshot still goes through the comparison
                // below, so the Button is updated only if that snapshot already differed from its
                // cached values.
                if (waitLoopSucceeded)
                {
                    log.Debug(m => m("Telephony_ButtonInformation: Final: label={0}, function={1}, number={2}", label, function, number));
                }
                else
                {
                    log.Error(m => m("Telephony_ButtonInformation: Final: waited for {0}ms, but no change detected!", waitTotalTimeInMilliseconds));
                }

                // Set Button
                Function newFunction = Button.ConvertStringToFunction(function, number);
                // Reset the number if function does not require a parameter value (such as for HeadSetToggle)
                number = Button.IsFunctionParamRequired(newFunction) ? String.Empty : number;

                // The private fields are written directly so that OnChanged fires once for all
                // three values, and only when at least one of them differs.
                if (button.Label != label || button.Function != newFunction || button.Number != number)
                {
                    button.label = label;
                    button.function = newFunction;
                    button.number = number;
                    button.OnChanged();
                    log.Debug(
                        m =>m("Telephony_ButtonInformation: Changed! label={0}, function={1}, number={2}", label, newFunction, number));

                }
            }
            catch (COMException e)
            {
                log.Error(m=>m("Telephony_ButtonInformation: COM Exception"), e);
                HandleCOMException();
            }
        }

        /// <summary>
        /// Computed again on each read, so it follows the PhoneMode and ModelName from the most
        /// recent Telephony_Connected.
        /// </summary>
        public IEnumerable<Function> SupportedButtonFunctions
        {
            get
            {
                // The starting set is every Function value. Minet removes five of them, Sip
                // replaces the set with five fixed ones, and any other mode keeps them all.
                IEnumerable<Function> supportedFunctions = Enum.GetValues(typeof(Function)).Cast<Function>();

                switch (PhoneMode)
                {
                    case PhoneMode.Minet: supportedFunctions = supportedFunctions.Except(unsupportedFunctionsInMinet); break;
                    case PhoneMode.Sip: supportedFunctions = supportedFunctionsInSIP; break;
                }

                Function[] unsupportedFunctions;
                // A model-specific exclusion list, if present for the model, is removed last, so
                // it also applies on top of the Sip set.
                if (mapOfModelsToUnsupportedFunctions.TryGetValue(
                    PhoneModel.GetPhoneModel53xx(ModelName),
                    out unsupportedFunctions))
                    supportedFunctions = supportedFunctions.Except(unsupportedFunctions);

                return supportedFunctions;
            }
        }

        private static readonly Function[] supportedFunctionsInSIP = new[]
                                                                         {
                                                                             Function.SpeedCall,
                                                                             Function.PhoneBook,
                                                                             Function.Headset,
                                                                             Function.DoNotDisturb,
                                                                             Function.CallLog
                                                                         };
        private static readonly Function[] unsupportedFunctionsInMinet = new[]
                                                                             {
                                                                                 Function.Line,
                                                                                 Function.OtherLine,
                                                                                 Function.CdeSpeedcall,
                                                                                 Function.DssBlf,
                                                                                 Function.Secretarial
                                                                             };
        private static readonly Dictionary<PhoneModel.Model53xx, Function[]> mapOfModelsToUnsupportedFunctions = new Dictionary
                                                                                                                     <PhoneModel.Model53xx, Function[]>();

        /// <summary>
        /// This list does not depend on phone mode or model; DoesButtonFunctionRequireNumber checks
        /// its eight entries one by one.
        /// </summary>
        private static readonly Function[] functionsThatRequireNumber = new[]
                                                                {
                                                                    Function.SpeedCall,
                                                                    Function.PrivateSpeedCall,
                                                                    Function.MessageWaitingIndicator,
                                                                    Function.CallPark,
                                                                    Function.CallParkRetrieve,
                                                                    Function.GroupPark,
                                                                    Function.GroupPresence,
                                                                    Function.PersonalRingGroupPresence
                                                                };

        public static bool DoesButtonFunctionRequireNumber(Function function)
        {
            return functionsThatRequireNumber.Contains(function);
        }

        /// <summary>
        /// Every caught COMException is treated as the host closing the connection. Because
        /// OnDisconnected has a guard, repeated failures after the first raise no more events.
        /// </summary>
        private void HandleCOMException()
        {
            OnDisconnected(DisconnectReason.RemoteHostClosedConnection);
        }
    }
}
