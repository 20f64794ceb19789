using Common.Logging;
using Interop.WAVEAndSoftphoneLib;
using Elderix.NativeMethods;
using System;
using System.IO;
using System.IO.MemoryMappedFiles;

namespace SyriFen.BrataLio
{
    /// <summary>
    /// A remoted wrapper around a softphone COM instance. Calls are dispatched onto the thread
    /// the COM object was created on, and phone events are passed on either as window messages or as events.
    /// </summary>
    public partial class SoftphoneRemoted : MarshalByRefObject, ISoftphoneX, IDisposable
    {
        #region Win32 defines
        /// <summary>
        /// Private window message ids start at WM_USER. MsgOnPhoneState is 0x0400 + 5 = 0x0405, and
        /// the window that receives these messages must use the same numbers.
        /// </summary>
        private const int WM_USER = 0x0400;

        /// <summary>
        /// The id of the msg sent in OnMediaRxClose
        /// </summary>
        public const int MsgOnMediaRxClose = WM_USER + 1;

        /// <summary>
        /// The id of the msg sent in OnMediaRXOpen
        /// </summary>
        public const int MsgOnMediaRXOpen = WM_USER + 2;

        /// <summary>
        /// The id of the msg sent in OnMediaTxClose
        /// </summary>
        public const int MsgOnMediaTxClose = WM_USER + 3;

        /// <summary>
        /// The id of the msg sent in OnMediaTxOpen
        /// </summary>
        public const int MsgOnMediaTxOpen = WM_USER + 4;

        /// <summary>
        /// The id of the msg sent in OnPhoneState
        /// </summary>
        public const int MsgOnPhoneState = WM_USER + 5;

        /// <summary>
        /// The id of the msg sent in OnDescriptionChanged
        /// </summary>
        public const int MsgOnDescriptionChange = WM_USER + 40;

        /// <summary>
        /// The id of the msg sent in MiWaveModuleChanged
        /// </summary>
        public const int MsgWaveModuleChanged = WM_USER + 10;
        #endregion

        private readonly ILog logger = LogManager.GetLogger<SoftphoneRemoted>();
        private VDPSoftphone softphone;
        private IntPtr notifyWindowHandle = IntPtr.Zero;
        private MemoryMappedFile mmf;

        /// <summary>
        /// Create a new SoftphoneRemoted object.
        /// </summary>
        /// <param name="type">The type of the object to Create. Allows us to create a different type depending on the current situation.</param>
        public SoftphoneRemoted(Type type)
        {
            // The COM object is created through the manager's dispatcher, so it lives on the
            // synchronizing thread. Every later call goes through that same dispatcher.
            logger.InfoFormat("About to create a new Softphone module: {0}", type);
            // This blocks until creation has finished on the owning thread. The delegate returns
            // nothing, so the result is null.
            SoftphoneManager.InvokeOneParamFunctionRet<Type>(new SoftphoneManager.OneParamDelegate<Type>(CreateModule), type);
        }

        /// <summary>
        /// Returning null gives this object an infinite lifetime, unless deliberately Dispose()'d.
        /// </summary>
        /// <returns>Always null.</returns>
        public override object InitializeLifetimeService()
        {
            return null;
        }

        /// <summary>
        /// Cleanup the object.
        /// </summary>
        public void Dispose()
        {
            logger.Info("Disposing softphone...");
            // The module is released on the thread that created it.
            SoftphoneManager.InvokeNoParamFunction(new SoftphoneManager.NoParamDelegate(ReleaseModule));
        }

        /// <summary>
        /// A method that allows you to get or set the NotifyWindowHandle.
        /// </summary>
        public IntPtr NotifyWindowHandle
        {
            get { return notifyWindowHandle; }
            // A non-zero handle makes the phone events go out as posted window messages in place
            // of the .NET events. Zero restores the events.
            set { notifyWindowHandle = value; }
        }

        private void DeregisterImpl()
        {
            // This and the other Impl methods without a check assume the module exists. A null
            // softphone raises NullReferenceException here.
            softphone.Deregister();
        }

        /// <summary>
        /// implements from ISoftphone. Deregister from phone.
        /// </summary>
        public void Deregister()
        {
            SoftphoneManager.InvokeNoParamFunction(new SoftphoneManager.NoParamDelegate(DeregisterImpl));
        }

        private void OffHookImpl()
        {
            softphone.OffHook();
        }

        /// <summary>
        /// implements from ISoftphone. Takes the phone off hook.
        /// </summary>
        public void OffHook()
        {
            SoftphoneManager.InvokeNoParamFunction(new SoftphoneManager.NoParamDelegate(OffHookImpl));
        }

        private void OnHookImpl()
        {
            softphone.OnHook();
        }

        /// <summary>
        /// implements from ISoftphone. Hangs up.
        /// </summary>
        public void OnHook()
        {
            SoftphoneManager.InvokeNoParamFunction(new SoftphoneManager.NoParamDelegate(OnHookImpl));
        }

        private void RegisterImpl(string strSwitchIPAddress, string strAdapterIPAddress, string strNumber, string strRegistrationAccessCode, string strReplacementAccessCode, int deviceType)
        {
            logger.Debug("Register...");

            // This runs on the COM object's thread. The caller in Register waits until it returns.
            softphone.Register(strSwitchIPAddress, strAdapterIPAddress, strNumber, strRegistrationAccessCode, strReplacementAccessCode, deviceType);
            logger.Info("Registered!");
        }

        /// <summary>
        /// implements from ISoftphone. Registers phone to run.
        /// </summary>
        /// <param name="strSwitchIPAddress">switch ip address</param>
        /// <param name="strAdapterIPAddress">address ip address</param>
        /// <param name="strNumber">phone extension number</param>
        /// <param name="strRegistrationAccessCode">registration access code</param>
        /// <param name="strReplacementAccessCode">replacement access code</param>
        /// <param name="deviceType">type of device</param>
        public void Register(string strSwitchIPAddress, string strAdapterIPAddress, string strNumber, string strRegistrationAccessCode, string strReplacementAccessCode, int deviceType)
        {
            logger.Debug("Semi-Register...");

            // The arguments are passed in declaration order, and deviceType is last.
            SoftphoneManager.InvokeSixParamFunction<string, string, string, string, string, int>(new SoftphoneManager.SixParamDelegate<string, string, string, string, string, int>(RegisterImpl), strSwitchIPAddress, strAdapterIPAddress, strNumber, strRegistrationAccessCode, strReplacementAccessCode, deviceType);
            logger.Info("Semi-registered!");
        }

        private void SendDTMFImpl(string dtmfDigits)
        {
            // With no module, the digits are dropped without error.
            if (softphone != null)
            {
                softphone.SendDTMF(dtmfDigits);
            }
        }

        /// <summary>
        /// implements from ISoftphone. sends dtmf tones to phone.
        /// </summary>
        /// <param name="dtmfDigits">describes the necessary dtmf tones to be sent.</param>
        public void SendDTMF(string dtmfDigits)
        {
            SoftphoneManager.InvokeOneParamFunction(new SoftphoneManager.OneParamDelegate<string>(SendDTMFImpl), dtmfDigits);
        }

        private void MiAudioMakeCallImpl(string dialDigits)
        {
            if (softphone != null)
            {
                softphone.MiAudioMakeCall(dialDigits);
            }
        }

        /// <summary>
        /// implements from ISoftphone. Makes a call to the given digits.
        /// </summary>
        /// <param name="dialDigits">The digits to dial.</param>
        public void MiAudioMakeCall(string dialDigits)
        {
            logger.Debug("MiAudiomakeCall () called with destination digit\n");

            SoftphoneManager.InvokeOneParamFunction(new SoftphoneManager.OneParamDelegate<string>(MiAudioMakeCallImpl), dialDigits);
        }

        private void MiAudioAnswerCallImpl()
        {
            if (softphone != null)
            {
                softphone.MiAudioAnswerCall();
            }
        }

        /// <summary>
        /// implements from ISoftphone. Answers a phone call.
        /// </summary>
        public void MiAudioAnswerCall()
        {
            logger.Debug("MiAudioAnswerCall () called \n");

            SoftphoneManager.InvokeNoParamFunction(new SoftphoneManager.NoParamDelegate(MiAudioAnswerCallImpl));
        }

        private void MiAudioHoldCallImpl()
        {
            if (softphone != null)
            {
                softphone.MiAudioHoldCall();
            }
        }

        /// <summary>
        /// Places a call on hold.
        /// </summary>
        public void MiAudioHoldCall()
        {
            logger.Debug("MiAudioHoldCall () called \n");

            SoftphoneManager.InvokeNoParamFunction(new SoftphoneManager.NoParamDelegate(MiAudioHoldCallImpl));
        }

        private void MiAudioRetrieveCallImpl()
        {
            if (softphone != null)
            {
                logger.Info("Processing call retrieve request");
                softphone.MiAudioRetrieveCall();
            }
        }

        /// <summary>
        /// implements from ISoftphone. Calls the appropriate method to retrieve the call that was put on hold.
        /// </summary>
        public void MiAudioRetrieveCall()
        {
            logger.Debug("MiAudioRetrieveCall () called \n");

            SoftphoneManager.InvokeNoParamFunction(new SoftphoneManager.NoParamDelegate(MiAudioRetrieveCallImpl));
        }

        private void MiAudioClearCallImpl()
        {
            if (softphone != null)
            {
                softphone.MiAudioClearCall();
            }
        }

        /// <summary>
        /// implement from ISoftphone. Hangs up a phone call.
        /// </summary>
        public void MiAudioClearCall()
        {
            SoftphoneManager.InvokeNoParamFunction(new SoftphoneManager.NoParamDelegate(MiAudioClearCallImpl));
        }

        private void MiAudioTransferCallImpl()
        {
            if (softphone != null)
            {
                // Transfer is sent as a press of the transfer key, not as a separate call.
                softphone.SendKey(tagKEYID.KEY_XFER);
            }

        }

        /// <summary>
        /// implements from ISoftphone. Simulates the pressing of the transfer key.
        /// </summary>
        public void MiAudioTransferCall()
        {
            SoftphoneManager.InvokeNoParamFunction(new SoftphoneManager.NoParamDelegate(MiAudioTransferCallImpl));
        }

        private void MiCollabServerStatusImpl(Int32 serverStatus)
        {
            softphone.MiCollabServerStatus(serverStatus);
        }

        /// <summary>
        /// implements from ISoftphone. Passes the status of the MiCollab server on to the phone.
        /// </summary>
        /// <param name="serverStatus">The status of the server.</param>
        public void MiCollabServerStatus(Int32 serverStatus)
        {
            SoftphoneManager.InvokeOneParamFunction(new SoftphoneManager.OneParamDelegate<Int32>(MiCollabServerStatusImpl), serverStatus);
        }

        private void SendKeyImpl(tagKEYID keyId)
        {
            softphone.SendKey(keyId);
        }

        /// <summary>
        /// Send a key to the phone instance from the COM library
        /// </summary>
        /// <param name="key">The key to send to the Softphone.</param>
        public void SendKey(PhoneKey key)
        {
            // The zero value is only a placeholder. Every path either assigns a key or throws.
            tagKEYID keyId = 0;

            switch (key)
            {
                case PhoneKey.digit_1:
                    {
                        keyId = tagKEYID.KEY_1;
                        break;
                    }

                case PhoneKey.digit_2:
                    {
                        keyId = tagKEYID.KEY_2;
                        break;
                    }

                case PhoneKey.digit_3:
                    {
                        keyId = tagKEYID.KEY_3;
                        break;
                    }

                case PhoneKey.digit_4:
                    {
                        keyId = tagKEYID.KEY_4;
                        break;
                    }

                case PhoneKey.digit_5:
                    {
                        keyId = tagKEYID.KEY_5;
                        break;
                    }

                case PhoneKey.digit_6:
                    {
                        keyId = tagKEYID.KEY_6;
                        break;
                    }

                case PhoneKey.digit_7:
                    {
                        keyId = tagKEYID.KEY_7;
                        break;
                    }

                case PhoneKey.digit_8:
                    {
                        keyId = tagKEYID.KEY_8;
                        break;
                    }

                case PhoneKey.digit_9:
                    {
                        keyId = tagKEYID.KEY_9;
                        break;
                    }

                case PhoneKey.digit_star:
                    {
                        // Star maps to KEY_s, pound to KEY_h and special to KEY_d. Those are the
                        // names the COM library uses.
                        keyId = tagKEYID.KEY_s;
                        break;
                    }

                case PhoneKey.digit_0:
                    {
                        keyId = tagKEYID.KEY_0;
                        break;
                    }

                case PhoneKey.digit_pound:
                    {
                        keyId = tagKEYID.KEY_h;
                        break;
                    }

                case PhoneKey.digit_special:
                    {
                        keyId = tagKEYID.KEY_d;
                        break;
                    }

                default:
                    {
                        // An unmapped key throws on the caller's thread, before anything is
                        // dispatched.
                        throw new InvalidPhoneKeyException();
                    }
            }

            // Only the translated tagKEYID crosses to the COM thread.
            SoftphoneManager.InvokeOneParamFunction<tagKEYID>(new SoftphoneManager.OneParamDelegate<tagKEYID>(SendKeyImpl), keyId);
        }

        private void SetLoggingLevelImpl(Int32 level)
        {
            softphone.SetLoggingLevel(level);
        }

        /// <summary>
        /// implements from ISoftphone. Sets the level of logging associated with phone logging.
        /// </summary>
        /// <param name="level">specific logging level.</param>
        public void SetLoggingLevel(Int32 level)
        {
            SoftphoneManager.InvokeOneParamFunction<Int32>(new SoftphoneManager.OneParamDelegate<Int32>(SetLoggingLevelImpl), level);
        }

        private void SetLogPathImpl()
        {
            softphone.SetLogPath();
        }

        /// <summary>
        /// implements from ISoftphone. Sets the logging path for phone logs.
        /// </summary>
        public void SetLogPath()
        {
            SoftphoneManager.InvokeNoParamFunction(new SoftphoneManager.NoParamDelegate(SetLogPathImpl));
        }

        #region Events
        /// <summary>
        /// An event for when the incoming audio has stopped.
        /// </summary>
        public event ChannelEventHandler OnMediaRxClose;

        /// <summary>
        /// An event for when incoming audio has started.
        /// </summary>
        public event ChannelEventHandler OnMediaRXOpen;

        /// <summary>
        /// An event for when outgoing audio has stopped.
        /// </summary>
        public event ChannelEventHandler OnMediaTxClose;

        /// <summary>
        /// An event for when outgoing audio has started.
        /// </summary>
        public event ChannelEventHandler OnMediaTxOpen;

        /// <summary>
        /// An event for when the phone reports a DTMF digit.
        /// </summary>
        public event DTMFEventHandler OnPhoneDTMFDigit;

        /// <summary>
        /// An event for when the state of the phone has changed.
        /// </summary>
        public event StateEventHandler OnPhoneState;

        /// <summary>
        /// An event for when the description of a phone page changes.
        /// </summary>
        public event DTMFEventHandler OnDescriptionChange;

        private void softphone_OnPhoneDTMFDigit(string digit)
        {
            logger.Trace(delegate(FormatMessageHandler m) { m("softphone_OnPhoneDTMFDigit"); });
            // DTMF digits always go out as an event, even when a notify window is set.
            if (OnPhoneDTMFDigit != null)
            {
                OnPhoneDTMFDigit(digit);
            }
        }

        private void softphone_OnPhoneState(Int32 status)
        {
            logger.Trace(delegate(FormatMessageHandler m) { m("softphone_OnPhoneState"); });
            // When a window is set, only the message is sent and the event is not raised.
            if (notifyWindowHandle != IntPtr.Zero)
            {
                // PostMessage returns without waiting for the window. The status goes in lParam
                // and wParam is always 0.
                Win32Interop.PostMessage(notifyWindowHandle, MsgOnPhoneState, 0, status);
                return;
            }
            if (OnPhoneState != null)
            {
                OnPhoneState(status);
            }
        }

        private void softphone_OnMediaTxOpen()
        {
            logger.Trace(delegate(FormatMessageHandler m) { m("softphone_OnMediaTxOpen"); });
            if (notifyWindowHandle != IntPtr.Zero)
            {
                Win32Interop.PostMessage(notifyWindowHandle, MsgOnMediaTxOpen, 0, 0);
                return;
            }
            if (OnMediaTxOpen != null)
            {
                OnMediaTxOpen();
            }
        }

        private void softphone_OnMediaTxClose()
        {
            logger.Trace(delegate(FormatMessageHandler m) { m("softphone_OnMediaTxClose"); });
            if (notifyWindowHandle != IntPtr.Zero)
            {
                Win32Interop.PostMessage(notifyWindowHandle, MsgOnMediaTxClose, 0, 0);
                return;
            }
            if (OnMediaTxClose != null)
            {
                OnMediaTxClose();
            }
        }

        private void softphone_OnMediaRXOpen()
        {
            logger.Trace(delegate(FormatMessageHandler m) { m("softphone_OnMediaRXOpen"); });
            if (notifyWindowHandle != IntPtr.Zero)
            {
                Win32Interop.PostMessage(notifyWindowHandle, MsgOnMediaRXOpen, 0, 0);
                return;
            }
            if (OnMediaRXOpen != null)
            {
                OnMediaRXOpen();
            }
        }

        private void softphone_OnMediaRxClose()
        {
            logger.Trace(delegate(FormatMessageHandler m) { m("softphone_OnMediaRxClose"); });

            if (notifyWindowHandle != IntPtr.Zero)
            {
                Win32Interop.PostMessage(notifyWindowHandle, MsgOnMediaRxClose, 0, 0);
                return;
            }
            if (OnMediaRxClose != null)
            {
                OnMediaRxClose();
            }
        }

        /// <summary>
        /// The memory-mapped file is created on the first call and kept in a field, so it stays
        /// open for readers that open it by name. It holds 10000 bytes.
        /// </summary>
        void softphone_OnDescriptionChange(string digit)
        {
            //Creates a new memory mapped file
            mmf = mmf ?? MemoryMappedFile.CreateNew("MSP1064", 10000);

            logger.InfoFormat("softphone_OnDescriptionChange() : softphone_OnDescriptionChange message being processed {0}", digit);

            if (notifyWindowHandle != IntPtr.Zero)
            {
                try
                {
                    // Every write starts at offset 0 and replaces the previous text.
                    using (var stream = mmf.CreateViewStream())
                    {
                        var bwrit = new BinaryWriter(stream);
                        // BinaryWriter writes a length prefix and then UTF-8 bytes, so "Line 1"
                        // becomes the byte 6 followed by six bytes. A reader must decode the same
                        // way.
                        bwrit.Write(digit);
                    }

                }
                catch (FileNotFoundException)
                {
                    // A failed write is only logged, and the window message is still posted.
                    logger.InfoFormat("Memory-mapped file does not exist.");
                }
                catch (Exception ex)
                {
                    logger.InfoFormat(ex.StackTrace);
                }

                // The message carries no text. The receiver reads it from the shared file.
                Win32Interop.PostMessage(notifyWindowHandle, MsgOnDescriptionChange, 0, 0);
                return;
            }

            logger.Trace(delegate(FormatMessageHandler m) { m("softphone_OnDescriptionChange() : DTMFEventHandler = OnDescriptionChange"); });

            // Without a window, the text is passed directly to the event handlers.
            if (OnDescriptionChange != null)
            {
                OnDescriptionChange(digit);
            }
        }
        #endregion
    }
}
