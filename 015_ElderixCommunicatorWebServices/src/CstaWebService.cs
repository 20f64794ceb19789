/*
 * Wraps a generated CSTA SOAP client to drive call control, device queries, forwarding and agent
 * state for the application's lines and destinations. The methods that make, answer, hold,
 * retrieve, clear, pick up, conference, alternate, transfer, split and reconnect calls start an
 * asynchronous Begin request and return true as soon as it is sent. Their End call runs inside a
 * wrapper that logs and swallows exceptions. The other operations block on a synchronous request
 * and turn any exception into false or an error string. Before each request CheckCSTAState
 * rebuilds the shared client if it is closed or faulted, and device addresses are tenant-prefixed
 * strings built from the account provider. The single client field is replaced by Reset,
 * Reinitialize and SetHostname under one lock, at construction, on credential changes in
 * application settings, or after a broken connection.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Text;
using System.Threading;
using Elderix.Communicator.Models;
using static Elderix.Communicator.Models.UserStatus;
using Elderix.Communicator.DataProviders;
using ApplicationSettings = Elderix.Communicator.Settings.ApplicationSettings;
using CSTAProfileClient = Elderix.Communicator.WebServices.CSTA.CSTAProfileClient;
using Elderix.Communicator.WebServices.CSTA;
using Elderix.Communicator.Services;
using Common.Logging;

namespace Elderix.Communicator.WebServices
{
    /// <summary>
    /// CSTA WebService client
    /// </summary>
    public class CstaWebService : ICstaWebService
    {
        #region Private Data
        /// <summary>
        /// Per-class logger. Every failure path below reports here, mostly at Info level, and does
        /// not rethrow.
        /// </summary>
        private readonly ILog logger = LogManager.GetLogger<CstaWebService>();

        /// <summary>
        /// Supplies AccountInfo, whose TenantName prefixes every device and monitor ID and whose
        /// SwitchIP is copied into line info. AccountInfo may be null: GetDeviceID and
        /// GetMonitorHandleID check for that, but GetLineInfoForDevice reads it directly.
        /// </summary>
        private readonly IAccountProvider accountProvider;
        /// <summary>
        /// Used only in Reset, to decrypt the stored settings password before it is placed on the
        /// client credentials.
        /// </summary>
        private readonly IEncryptionService encryptionService;

        /// <summary>
        /// The one shared CSTA client. Reset replaces it with a new instance, so request methods
        /// read the field at the time of each call rather than holding it between calls.
        /// </summary>
        private CSTAProfileClient csta;
        /// <summary>
        /// Host name last applied through ServiceHostname. Reinitialize writes it back into the
        /// endpoint after each rebuild, so a reconnect keeps pointing at the configured server.
        /// </summary>
        private string hostname;
        /// <summary>
        /// Guards replacement of csta in Reset, Reinitialize and SetHostname. Monitor locks are
        /// re-entrant, so Reinitialize and SetHostname can call Reset while already holding it.
        /// </summary>
        private readonly object cstaClientLock = new object();
        #endregion

        #region Constructor
        /// <summary>
        /// Stores the dependencies, builds the first client and points it at the configured
        /// web-services host. The client must exist before ServiceHostname is assigned, because the
        /// setter reaches Reset, which reads csta.Endpoint. Any exception is logged and swallowed,
        /// so a constructed instance may lack the host setting or the settings subscription.
        /// </summary>
        public CstaWebService(IAccountProvider accountProvider, IEncryptionService encryptionService)
        {
            try
            {
                this.accountProvider = accountProvider;
                this.encryptionService = encryptionService;
                csta = new CSTAProfileClient();
                // Assigning the property, not the field, is what runs SetHostname and so Reset
                // plus the host replacement.
                ServiceHostname = ApplicationSettings.Default.WebServicesHost;
                // Later credential edits in application settings rebuild the client through
                // HandleApplicationSettingsChanged.
                ApplicationSettings.Default.PropertyChanged += HandleApplicationSettingsChanged;
                logger.Info("CSTA Service Initialized");
            }
            catch (Exception ex)
            {
                logger.Error("Exception in constructor:", ex);
            }
        }

        /// <summary>
        /// Detaches the settings handler so the static settings object stops calling into this
        /// instance.
        /// </summary>
        ~CstaWebService()
        {
            ApplicationSettings.Default.PropertyChanged -= HandleApplicationSettingsChanged;
        }

        #endregion

        #region Public Methods - ICstaWebService interface methods implementation

        /// <summary>
        /// Queries the physical device behind the destination's tenant-qualified ID and returns its
        /// logical lines. No private data is sent, and any private-data reply collected into
        /// extensionsResponse is discarded. Returns false when the lookup fails, including after
        /// the retry.
        /// </summary>
        public bool GetLineInfoForDevice(Destination destination, out ArrayList lineInfo)
        {
            // lineInfo is assigned first, so callers get an empty list rather than null when the
            // lookup fails.
            lineInfo = new ArrayList();
            var extensionsResponse = new ArrayList();
            var destinationID = GetDeviceID(destination);

            return GetLineInfoForDevice(destinationID, ref lineInfo, ref extensionsResponse, null);
        }

        /// <summary>
        /// Fetches the phone's IP details for a monitored line and picks out the record whose
        /// extension matches dn. The reply arrives as private data made of name=value pairs joined
        /// by '|'. This method parses those pairs field by field into a DeviceIPDetails.
        /// </summary>
        public bool GetIPDetailsForLine(IDestinationLine line, string dn, out DeviceIPDetails deviceIPDetailsResult)
        {
            deviceIPDetailsResult = null;

            var lineInfo = new ArrayList();
            var extensionsResponse = new ArrayList();

            // An empty string results when no account is loaded; the query is still sent with that
            // value.
            var monitorHandleId = GetMonitorHandleID(line.PrimeExtension, line.MonitorHandle);
            // The request carries this fixed private-data string; the IP fields are then read from
            // the reply's private data, not from lineInfo.
            byte[] privateData = System.Text.Encoding.ASCII.GetBytes("phoneIP=phoneIP");
            var success = GetLineInfoForDevice(monitorHandleId, ref lineInfo, ref extensionsResponse, privateData);
            // deviceIPDetailsResult stays null on every false return.
            if (!success) return false;

            // The structures in lineInfo are useless to us. We need that data that is in extensionsResponse.
            foreach (byte[] extensions in extensionsResponse)
            {
                // Decodes the raw private-data bytes as ASCII. GetLineInfoForDevice adds at most
                // one entry per successful request, so this loop normally sees a single buffer.
                var buffer = System.Text.Encoding.ASCII.GetChars(extensions);
                var extension = new string(buffer);
                var ip = new DeviceIPDetails();

                var groups = extension.Split('|');

                foreach (var group in groups)
                {
                    var pvpair = group.Split('=');

                    // A pair whose value itself contains '=' splits into more than two parts and
                    // is skipped. An empty group with no '=' is skipped too.
                    if (pvpair.Length == 2) // this should always be the case
                    {
                        var name = pvpair[0];
                        string value = pvpair[1];

                        // Unrecognised names are ignored, and a repeated name overwrites the
                        // earlier value.
                        switch (name)
                        {
                            case "extension":
                                ip.DeviceID = value;
                                break;
                            case "phoneIP":
                                ip.PhoneIP = value;
                                break;
                            case "phoneMAC":
                                ip.PhoneMAC = value;
                                break;
                            case "subnet":
                                ip.PhoneSubnet = value;
                                break;
                            case "subnetMask":
                                ip.PhoneSubnetMask = value;
                                break;
                            case "defaultGW":
                                ip.PhoneDefaultGateway = value;
                                break;
                        }
                    }
                }

                // The comparison is exact and case-sensitive. A record for another extension is
                // discarded and the next buffer is tried.
                if (ip.DeviceID == dn)
                {
                    deviceIPDetailsResult = ip;
                    return true;
                }
            }
            return false; // didnt find info for our extension
        }

        /// <summary>
        /// Places an outgoing call from the line's monitor device with an account code, subject and
        /// priority flag. It returns true once the asynchronous request is sent. A later failure is
        /// reported only through errorCallback; this is the only asynchronous method here that
        /// forwards one. A null accountCode makes ASCII encoding throw, which is caught and returns
        /// false.
        /// </summary>
        public bool MakeCallWithAccountCode(IDestinationLine line, string destDN, string accountCode, string subject, bool isHighPriority, string contactUUID, Action <string> errorCallback = null)
        {
            try
            {
                // Rebuilds a closed or faulted client before it is used; the string only labels
                // the log line.
                CheckCSTAState("MakeCallWithAccountCode1");
                // Non-ASCII characters in the account code become '?' when encoded.
                var ascii = new ASCIIEncoding();
                var monitorHandleId = GetMonitorHandleID(line.PrimeExtension, line.MonitorHandle);
                logger.InfoFormat("MakeCallWithAccountCode: handle={0}, destDN={1}, accountCode={2}, subject={3}", line.MonitorHandle, destDN, accountCode, subject);
                // Private data sent with the call. With a contact ID of "abc" it reads
                // "dialdigits_fixedup=true|destContactID=abc".
                var privateProtocol = "dialdigits_fixedup=true";
                if (!string.IsNullOrEmpty(contactUUID))
                {
                    privateProtocol += "|destContactID=" + contactUUID;
                }
                byte[] privateData = Encoding.ASCII.GetBytes(privateProtocol);
                // Begin is called on this local reference, while the End lambda reads the csta
                // field at the moment the reply arrives.
                CSTAProfileClient client = csta;
                client.BeginCSTAMakeCall(
                    new Elderix.Communicator.WebServices.CSTA.MakeCall
                    {
                        callingDevice = new DeviceID {Value = monitorHandleId},
                        calledDirectoryNumber = new DeviceID {Value = destDN},
                        accountCode = ascii.GetBytes(accountCode),
                        subjectOfCall = subject,
                        callCharacteristics = new CallCharacteristics { highPriorityCall = isHighPriority, highPriorityCallSpecified = true},
                        extensions = new CSTACommonArguments { privateData = new CSTAPrivateData { Item = privateData } }
                    },
                    HandleCallbackException(ar => csta.EndCSTAMakeCall(ar), errorCallback),
                    new AsyncCallState {Operation = CallControlOperation.MakeCall});
                // true means only that the request was sent, not that the call was set up.
                return true;
            }
            catch (Exception ex)
            {
                logger.InfoFormat("MakeCallWithAccountCode: [LCP] Exception={0}", ex);
                return false;
            }
        }
        
        
        /// <summary>
        /// Starts a video call the same way as MakeCallWithAccountCode, but without an account
        /// code, and adds conferenceInfo as videoCallURI in the private data. A null conferenceInfo
        /// leaves nothing after "videoCallURI=". No error callback is passed, so a failed
        /// completion is only logged.
        /// </summary>
        public bool MakeVideoCall(IDestinationLine line, string destDN, string subject, bool isHighPriority, string conferenceInfo, string contactUUID)
        {
            try
            {
                CheckCSTAState("MakeVideoCall");
                var monitorHandleId = GetMonitorHandleID(line.PrimeExtension, line.MonitorHandle);
                logger.InfoFormat("MakeVideoCall1: handle={0}, destDN={1}, subject={2}, conferenceInfo={3}", line.MonitorHandle, destDN, subject, conferenceInfo);
                var privateProtocol = "dialdigits_fixedup=true|videoCallURI="+conferenceInfo;
                if (!string.IsNullOrEmpty(contactUUID))
                {
                    privateProtocol += "|destContactID=" + contactUUID;
                }
                byte[] privateData = Encoding.ASCII.GetBytes(privateProtocol);
                CSTAProfileClient client = csta;
                client.BeginCSTAMakeCall(
                    new Elderix.Communicator.WebServices.CSTA.MakeCall
                    {
                        callingDevice = new DeviceID { Value = monitorHandleId },
                        calledDirectoryNumber = new DeviceID { Value = destDN },
                        subjectOfCall = subject,
                        callCharacteristics = new CallCharacteristics { highPriorityCall = isHighPriority, highPriorityCallSpecified = true },
                        extensions = new CSTACommonArguments { privateData = new CSTAPrivateData { Item = privateData } }
                    },
                    HandleCallbackException(ar => csta.EndCSTAMakeCall(ar)),
                    new AsyncCallState { Operation = CallControlOperation.MakeVideoCall });
                return true;
            }
            catch (Exception ex)
            {
                logger.InfoFormat("MakeVideoCall: [LCP] Exception={0}", ex);
                return false;
            }
        }

        /// <summary>
        /// Answers the call on the line's monitor device. The connection ID pairs the
        /// tenant:extension:monitor local device with the call ID, the same shape used by every
        /// per-call operation below.
        /// </summary>
        public bool AnswerCall(IDestinationLine line, string callID)
        {
            try
            {
                CheckCSTAState("AnswerCall");
                var monitorHandleId = GetMonitorHandleID(line.PrimeExtension, line.MonitorHandle);
                CSTAProfileClient client = csta;
                client.BeginCSTAAnswerCall(
                    new AnswerCall
                    {
                        callToBeAnswered = new ConnectionID
                        {
                            Items = new object[] {
                                new LocalDeviceID {Value = monitorHandleId},
                                callID}
                        }
                    },
                    HandleCallbackException(ar => csta.EndCSTAAnswerCall(ar)),
                    new AsyncCallState { Operation = CallControlOperation.AnswerCall });
                return true;
            }
            catch (Exception ex)
            {
                logger.InfoFormat("AnswerCall: [LCP] Exception={0}", ex);
                return false;
            }
        }

        /// <summary>
        /// Puts the connection on hold asynchronously. Completion failures are logged by
        /// HandleCallbackException and never reach the caller.
        /// </summary>
        public bool HoldCall(IDestinationLine line, string callID)
        {
            try
            {
                CheckCSTAState("HoldCall");
                var monitorHandleId = GetMonitorHandleID(line.PrimeExtension, line.MonitorHandle);
                CSTAProfileClient client = csta;
                client.BeginCSTAHoldCall(
                    new HoldCall
                    {
                        callToBeHeld = new ConnectionID
                        {
                            Items = new object[] {
                                new LocalDeviceID {Value = monitorHandleId},
                                callID}
                        }
                    },
                    HandleCallbackException(ar => csta.EndCSTAHoldCall(ar)),
                    new AsyncCallState { Operation = CallControlOperation.HoldCall });
                return true;
            }
            catch (Exception ex)
            {
                logger.InfoFormat("HoldCall: [LCP] Exception={0}", ex);
                return false;
            }
        }

        /// <summary>
        /// Retrieves a held connection asynchronously; true means only that the request was sent.
        /// </summary>
        public bool RetrieveCall(IDestinationLine line, string callID)
        {
            try
            {
                CheckCSTAState("RetrieveCall");
                var monitorHandleId = GetMonitorHandleID(line.PrimeExtension, line.MonitorHandle);
                CSTAProfileClient client = csta;
                client.BeginCSTARetrieveCall(
                    new RetrieveCall
                    {
                        callToBeRetrieved = new ConnectionID
                        {
                            Items = new object[] {
                                new LocalDeviceID {Value = monitorHandleId},
                                callID}
                        }
                    },
                    HandleCallbackException(ar => csta.EndCSTARetrieveCall(ar)),
                    new AsyncCallState { Operation = CallControlOperation.RetrieveCall });
                return true;
            }
            catch (Exception ex)
            {
                logger.InfoFormat("RetrieveCall: [LCP] Exception={0}", ex);
                return false;
            }
        }

        /// <summary>
        /// Clears this line's connection to the call with a ClearConnection request,
        /// asynchronously.
        /// </summary>
        public bool ClearCall(IDestinationLine line, string callID)
        {
            try
            {
                CheckCSTAState("ClearCall");
                var monitorHandleId = GetMonitorHandleID(line.PrimeExtension, line.MonitorHandle);
                logger.InfoFormat("ClearCall: handle={0}, callid={1}", line.MonitorHandle, callID);
                CSTAProfileClient client = csta;
                client.BeginCSTAClearConnection(
                    new ClearConnection
                    {
                        connectionToBeCleared = new ConnectionID
                        {
                            Items = new object[] {
                                new LocalDeviceID {Value = monitorHandleId},
                                callID}
                        }
                    },
                    HandleCallbackException(ar => csta.EndCSTAClearConnection(ar)),
                    new AsyncCallState { Operation = CallControlOperation.ClearCall });
                return true;
            }
            catch (Exception ex)
            {
                logger.InfoFormat("ClearCall: [LCP] Exception={0}", ex);
                return false;
            }
        }

        /// <summary>
        /// Deflects an alerting call to destDN, sending the fixed dial-digits flag plus an optional
        /// contact ID. Returns an empty string on success, or an error text from
        /// RedirectCallWithData.
        /// </summary>
        public string RedirectCall(IDestinationLine line, string callID, string destDN, string contactUUID)
        {
            var privateProtocol = "dialdigits_fixedup=true";
            if (!string.IsNullOrEmpty(contactUUID))
            {
                privateProtocol += "|destContactID=" + contactUUID;
            }
            byte[] privateData = Encoding.ASCII.GetBytes(privateProtocol);
            return RedirectCallWithData(line, callID, destDN, privateData);
        }

        /// <summary>
        /// Same as the other overload, but can also name a target mailbox. Contact "abc" and
        /// mailbox "200" give "dialdigits_fixedup=true|destContactID=abc|tmbox=200". Each optional
        /// part is left out when it is null or empty.
        /// </summary>
        public string RedirectCall(IDestinationLine line, string callID, string destDN, string targetMailbox, string contactUUID)
        {
            var privateProtocol = "dialdigits_fixedup=true";
            if (!string.IsNullOrEmpty(contactUUID))
            {
                privateProtocol += "|destContactID=" + contactUUID;
            }
            if (!string.IsNullOrEmpty(targetMailbox))
            {
                privateProtocol += "|tmbox=" + targetMailbox;
            }
            byte[] privateData = Encoding.ASCII.GetBytes(privateProtocol);
            return RedirectCallWithData(line, callID, destDN, privateData);
        }

        /// <summary>
        /// Asks, asynchronously, for the call at this line's device to be picked up by
        /// newRingingDN.
        /// </summary>
        public bool DirectedPickupCall(IDestinationLine line, string callID, string newRingingDN)
        {
            try
            {
                CheckCSTAState("DirectedPickupCall");
                var deviceNumber = GetMonitorHandleID(line.PrimeExtension, line.MonitorHandle);
                // The format indices are out of order, so the message reads callID, then the
                // device number, then the requesting device.
                logger.InfoFormat("DirectedPickupCall: callID={1} deviceNumber={0} requestingDevice={2}", deviceNumber, callID, newRingingDN);
                CSTAProfileClient client = csta;
                client.BeginCSTADirectedPickupCall(
                    new Elderix.Communicator.WebServices.CSTA.DirectedPickupCall
                    {
                        callToBePickedUp = new ConnectionID
                        {
                            Items = new object[]
                            {
                                new LocalDeviceID { Value = deviceNumber },
                                callID
                            }
                        },
                        requestingDevice = new DeviceID { Value = newRingingDN }
                    },
                    HandleCallbackException(ar => csta.EndCSTADirectedPickupCall(ar)),
                    new AsyncCallState { Operation = CallControlOperation.PickupCall });
                return true;
            }
            catch (Exception ex)
            {
                logger.InfoFormat("DirectedPickupCall: [LCP] Exception={0}", ex);
                return false;
            }
        }

        /// <summary>
        /// Starts a consultation call from the existing connection to destDN, with the same
        /// optional contact ID private data as MakeCall. Unlike the asynchronous calls it blocks,
        /// so a server fault surfaces here as an exception and the method returns false.
        /// </summary>
        public bool ConsultationCall(IDestinationLine line, string callID, string destDN, String contactUUID)
        {
            try
            {
                CheckCSTAState("ConsultationCall");
                var monitorHandleId = GetMonitorHandleID(line.PrimeExtension, line.MonitorHandle);
                var connId = new ConnectionID
                {
                    Items = new object[] {
                        new LocalDeviceID {Value = monitorHandleId},
                        callID}
                };
                var devId = new DeviceID { Value = destDN };
                var consultCall = new ConsultationCall { existingCall = connId, consultedDevice = devId };
                var privateProtocol = "dialdigits_fixedup=true";
                if (!string.IsNullOrEmpty(contactUUID))
                {
                    privateProtocol += "|destContactID=" + contactUUID;
                }
                byte[] privateData = Encoding.ASCII.GetBytes(privateProtocol);
                consultCall.extensions = new CSTACommonArguments { privateData = new CSTAPrivateData { Item = privateData } };
                // Blocking request; the reply object is not used.
                csta.CSTAConsultationCall(consultCall);
                return true;
            }
            catch (Exception ex)
            {
                logger.InfoFormat("ConsultationCall: [LCP] Exception={0}", ex);
                return false;
            }
        }
        /// <summary>
        /// Sends a conference request asynchronously. Both heldCall and activeCall are built from
        /// the same monitor handle and callID.
        /// </summary>
        public bool MakeConferenceCall(IDestinationLine line, string callID)
        {
            try
            {
                CheckCSTAState("MakeConferenceCall");
                var monitorHandleId = GetMonitorHandleID(line.PrimeExtension, line.MonitorHandle);
                CSTAProfileClient client = csta;
                client.BeginCSTAConferenceCall(
                    new ConferenceCall
                    {
                        heldCall = new ConnectionID
                        {
                            Items = new object[] {
                                new LocalDeviceID {Value = monitorHandleId},
                                callID}
                        },
                        activeCall = new ConnectionID
                        {
                            Items = new object[] {
                                new LocalDeviceID {Value = monitorHandleId},
                                callID}
                        }
                    },
                    HandleCallbackException(ar => csta.EndCSTAConferenceCall(ar)),
                    new AsyncCallState { Operation = CallControlOperation.ConferenceCall });
                return true;
            }
            catch (Exception ex)
            {
                logger.InfoFormat("MakeConferenceCall: [LCP] Exception={0}", ex);
                return false;
            }
        }

        /// <summary>
        /// Sends an alternate request asynchronously. As in MakeConferenceCall, the held and active
        /// connections are built from the same monitor handle and callID.
        /// </summary>
        public bool AlternateCall(IDestinationLine line, string callID)
        {
            try
            {
                CheckCSTAState("AlternateCall");
                var monitorHandleId = GetMonitorHandleID(line.PrimeExtension, line.MonitorHandle);
                CSTAProfileClient client = csta;
                client.BeginCSTAAlternateCall(
                    new AlternateCall
                    {
                        heldCall = new ConnectionID
                        {
                            Items = new object[] {
                                new LocalDeviceID {Value = monitorHandleId},
                                callID}
                        },
                        activeCall = new ConnectionID
                        {
                            Items = new object[] {
                                new LocalDeviceID {Value = monitorHandleId},
                                callID}
                        }
                    },
                    HandleCallbackException(ar => csta.EndCSTAAlternateCall(ar)),
                    new AsyncCallState { Operation = CallControlOperation.AlternateCall });
                return true;
            }
            catch (Exception ex)
            {
                logger.InfoFormat("AlternateCall: [LCP] Exception={0}", ex);
                return false;
            }
        }

        /// <summary>
        /// A transfer with no private data, so TransferCall leaves extensions unset.
        /// </summary>
        public bool TransferCall(IDestinationLine line, string callID)
        {
            return TransferCall(line, callID, null);
        }

        /// <summary>
        /// A transfer that carries the private-data string "type=txfr_hold".
        /// </summary>
        public bool TransferCallToHold(IDestinationLine line, string callID)
        {
            var privateData = Encoding.ASCII.GetBytes("type=txfr_hold");
            return TransferCall(line, callID, privateData);
        }

        /// <summary>
        /// Transfers the active connection in one blocking step to the voicemail number and names
        /// the mailbox in private data. For example, mailbox "200" sends "tmbox=200". Its state
        /// check and log lines are labelled SingleStepTransferCall rather than with the method
        /// name.
        /// </summary>
        public bool TransferCallToVoicemail(IDestinationLine line, string callID, string voicemailNumber, string mailbox)
        {
            try
            {
                CheckCSTAState("SingleStepTransferCall");
                var monitorHandleId = GetMonitorHandleID(line.PrimeExtension, line.MonitorHandle);
                var activeCall = new ConnectionID
                {
                    Items = new object[] {
                        new LocalDeviceID {Value = monitorHandleId},
                        callID}
                };

                var transDevId = new DeviceID { Value = voicemailNumber };
                // A null mailbox still produces "tmbox=".
                var privateData = Encoding.ASCII.GetBytes("tmbox=" + mailbox);
                var stepTrans = new SingleStepTransferCall
                {
                    activeCall = activeCall,
                    transferredTo = transDevId,
                    extensions = new CSTACommonArguments
                    {
                        privateData = new CSTAPrivateData { Item = privateData }
                    }
                };
                csta.CSTASingleStepTransferCall(stepTrans);
                return true;
            }
            catch (Exception ex)
            {
                logger.InfoFormat("SingleStepTransferCall: [LCP] Exception={0}", ex);
                return false;
            }
        }

        /// <summary>
        /// Splits the line's connection out of a conference, asynchronously.
        /// </summary>
        public bool SplitConferenceCall(IDestinationLine line, string callID)
        {
            try
            {
                CheckCSTAState("SplitConferenceCall");
                var monitorHandleId = GetMonitorHandleID(line.PrimeExtension, line.MonitorHandle);
                CSTAProfileClient client = csta;
                client.BeginCSTASplitConferenceCall(
                    new SplitConferenceCall
                    {
                        conferenceCallToSplit = new ConnectionID
                        {
                            Items = new object[] {
                                new LocalDeviceID {Value = monitorHandleId},
                                callID}
                        }
                    },
                    HandleCallbackException(ar => csta.EndCSTASplitConferenceCall(ar)),
                    new AsyncCallState { Operation = CallControlOperation.SplitConferenceCall});
                return true;
            }
            catch (Exception ex)
            {
                logger.InfoFormat("SplitConferenceCall: [LCP] Exception={0}", ex);
                return false;
            }
        }

        /// <summary>
        /// Cancels a consultation by sending a reconnect request, asynchronously. The active and
        /// held connections are built from the same monitor handle and callID.
        /// </summary>
        public bool CancelConsultationCall(IDestinationLine line, string callID)
        {
            try
            {
                CheckCSTAState("CancelConsultationCall");
                var monitorHandleId = GetMonitorHandleID(line.PrimeExtension, line.MonitorHandle);
                logger.InfoFormat("CancelConsultationCall: handle={0}, callid={1}", line.MonitorHandle, callID);
                CSTAProfileClient client = csta;
                client.BeginCSTAReconnectCall(
                    new ReconnectCall
                    {
                        activeCall = new ConnectionID
                        {
                            Items = new object[] {
                                new LocalDeviceID {Value = monitorHandleId},
                                callID}
                        },
                        heldCall = new ConnectionID
                        {
                            Items = new object[] {
                                new LocalDeviceID {Value = monitorHandleId},
                                callID}
                        }
                    },
                    HandleCallbackException(ar => { csta.EndCSTAReconnectCall(ar); }),
                    new AsyncCallState { Operation = CallControlOperation.ReconnectCall });
                return true;
            }
            catch (Exception ex)
            {
                logger.InfoFormat("CancelConsultationCall: [LCP] Exception={0}", ex);
                return false;
            }
        }

        /// <summary>
        /// Sends the digit string on the connection as a blocking DialDigits request. The digits
        /// travel in a DeviceID value.
        /// </summary>
        public bool OutpulseDigits(IDestinationLine line, string callID, string digits)
        {
            try
            {
                CheckCSTAState("OutpulseDigits");
                var monitorHandleId = GetMonitorHandleID(line.PrimeExtension, line.MonitorHandle);
                csta.CSTADialDigitsCall(
                    new DialDigits
                    {
                        diallingConnection = new ConnectionID
                        {
                            Items = new object[] {
                                new LocalDeviceID {Value = monitorHandleId},
                                callID}
                        },
                        diallingSequence = new DeviceID { Value = digits }
                    });
                return true;
            }
            catch (Exception ex)
            {
                logger.InfoFormat("OutpulseDigits: [LCP] Exception={0}", ex);
                return false;
            }
        }

        /// <summary>
        /// Requests a call-back tied to the given connection; the request blocks.
        /// </summary>
        public bool SetCallMeBack(IDestinationLine line, string callID)
        {
            try
            {
                CheckCSTAState("SetCalMeBack");
                var monitorHandleId = GetMonitorHandleID(line.PrimeExtension, line.MonitorHandle);
                csta.CSTACallBackCallRelated(
                    new CallBack
                    {
                        callbackConnection = new ConnectionID
                        {
                            Items = new object[] {
                                new LocalDeviceID {Value = monitorHandleId},
                                callID}
                        }
                    });
                return true;
            }
            catch (Exception ex)
            {
                logger.InfoFormat("SetCallMeBack: [LCP] Exception={0}", ex);
                return false;
            }
        }

        /// <summary>
        /// Associates an account code with the existing connection; the request blocks. A null
        /// accountCode throws during encoding and the method returns false.
        /// </summary>
        public bool SetAccountCode(IDestinationLine line, string callID, string accountCode)
        {
            try
            {
                CheckCSTAState("SetAccountCode");
                var monitorHandleId = GetMonitorHandleID(line.PrimeExtension, line.MonitorHandle);
                csta.CSTAAssociateData(
                    new AssociateData
                    {
                        accountCode = System.Text.Encoding.ASCII.GetBytes(accountCode),
                        existingCall = new ConnectionID
                        {
                            Items = new object[] {
                                new LocalDeviceID {Value = monitorHandleId},
                                callID}
                        }
                    });
                return true;
            }
            catch (Exception ex)
            {
                logger.InfoFormat("SetAccountCode: [LCP] Exception={0}", ex);
                return false;
            }
        }

        /// <summary>
        /// Reads the auto-answer setting for the destination's tenant-qualified device.
        /// autoAnswerOn is written only when the request succeeds; otherwise it keeps the caller's
        /// value.
        /// </summary>
        public bool GetAutoAnswerState(Destination destination, ref bool autoAnswerOn)
        {
            try
            {
                CheckCSTAState("GetAutoAnswerState3");
                var destinationID = GetDeviceID(destination);
                var response = csta.CSTAGetAutoAnswer(
                    new GetAutoAnswer
                    {
                        device = new DeviceID { Value = destinationID }
                    });
                autoAnswerOn = response.autoAnswerOn;
                return true;
            }
            catch (Exception ex)
            {
                logger.InfoFormat("GetAutoAnswerState: [LCP] Exception={0}", ex);
                return false;
            }
        }

        /// <summary>
        /// Sets auto-answer on the destination device. The request blocks, and any exception
        /// returns false.
        /// </summary>
        public bool SetAutoAnswerState(Destination destination, bool autoAnswerOn)
        {
            try
            {
                CheckCSTAState("SetAutoAnswerState3");
                var destinationID = GetDeviceID(destination);
                csta.CSTASetAutoAnswer(
                    new SetAutoAnswer
                    {
                        device = new DeviceID { Value = destinationID },
                        autoAnswerOn = autoAnswerOn
                    });
                return true;
            }
            catch (Exception ex)
            {
                logger.InfoFormat("SetAutoAnswerState: [LCP] Exception={0}", ex);
                return false;
            }
        }

        /// <summary>
        /// Reads do-not-disturb. doNotDisturbOn is left unchanged whenever false is returned.
        /// </summary>
        public bool GetDoNotDisturbState(Destination destination, ref bool doNotDisturbOn)
        {
            try
            {
                CheckCSTAState("GetDoNotDisturbState1");
                var destinationID = GetDeviceID(destination);
                var response = csta.CSTAGetDoNotDisturb(
                    new GetDoNotDisturb
                    {
                        device = new DeviceID { Value = destinationID }
                    });
                doNotDisturbOn = response.doNotDisturbOn;
                return true;
            }
            catch (Exception ex)
            {
                logger.InfoFormat("GetDoNotDisturbState: [LCP] Exception={0}", ex);
                return false;
            }
        }

        /// <summary>
        /// Sets do-not-disturb. The second log line is written only after the blocking request
        /// returns without throwing.
        /// </summary>
        public bool SetDoNotDisturbState(Destination destination, bool doNotDisturbOn)
        {
            try
            {
                CheckCSTAState("SetDNDState3");
                var destinationID = GetDeviceID(destination);
                logger.InfoFormat("CstaWebService.SetDoNotDisturbState: set DND for {0} to {1}", destination.Number, doNotDisturbOn);
                csta.CSTASetDoNotDisturb(
                    new SetDoNotDisturb
                    {
                        device = new DeviceID { Value = destinationID },
                        doNotDisturbOn = doNotDisturbOn
                    });
                logger.Info("CstaWebService.SetDoNotDisturbState: returned from CSTASetDoNotDisturb call");

                return true;
            }
            catch (Exception ex)
            {
                logger.InfoFormat("SetDNDState: [LCP] Exception={0}", ex);
                return false;
            }
        }

        /// <summary>
        /// Reads the forwarding settings and maps each CSTA forwarding type to the application's
        /// CallForwardTypes through SetForward.
        /// </summary>
        public bool GetCallForward(Destination destination, ref ForwardingInfo fwdInfo)
        {
            try
            {
                CheckCSTAState("GetCallForward2");
                // fwdInfo is replaced before the request, so after a failure the caller holds a
                // new, empty ForwardingInfo rather than its original object.
                fwdInfo = new ForwardingInfo();
                var response = csta.CSTAGetForwarding(new GetForwarding { device = new DeviceID { Value = GetDeviceID(destination) } });

                // A null forwardingList throws here, and the method returns false.
                foreach (var fwdResult in response.forwardingList)
                {
                    // Forwarding types not listed below are skipped.
                    switch (fwdResult.forwardingType)
                    {
                        case ForwardingType.forwardImmediate:
                            fwdInfo.SetForward(CallForwardTypes.Unconditional, fwdResult.forwardDN.Value, fwdResult.forwardStatus);
                            break;
                        case ForwardingType.forwardBusyExt:
                            fwdInfo.SetForward(CallForwardTypes.BusyExternal, fwdResult.forwardDN.Value, fwdResult.forwardStatus);
                            break;
                        case ForwardingType.forwardBusyInt:
                            fwdInfo.SetForward(CallForwardTypes.BusyInternal, fwdResult.forwardDN.Value, fwdResult.forwardStatus);
                            break;
                        case ForwardingType.forwardNoAnsExt:
                            fwdInfo.SetForward(CallForwardTypes.NoAnswerExternal, fwdResult.forwardDN.Value, fwdResult.forwardStatus);
                            break;
                        case ForwardingType.forwardNoAnsInt:
                            fwdInfo.SetForward(CallForwardTypes.NoAnswerInternal, fwdResult.forwardDN.Value, fwdResult.forwardStatus);
                            break;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.InfoFormat("GetCallForward2: [LCP] Exception={0}", ex);
                return false;
            }
        }

        /// <summary>
        /// Sends all forwarding settings in one multi-forwarding request. errorMessage is empty on
        /// success. It is set, and false returned, when the server reports a non-zero error code or
        /// the call throws.
        /// </summary>
        public bool SetCallForward(Destination destination, ForwardingInfo fwdInfo, out string errorMessage)
        {
            try
            {
                CheckCSTAState("SetCallForward");

                // Each setting passes through ConvertCallForwardingType, so an unknown type is
                // sent as forwardImmediate.
                var fwdSetting = fwdInfo.FwdSettings.ConvertAll(fwd => new Elderix.Communicator.WebServices.CSTA.ForwardingSetting
                {
                    forwardingType = ConvertCallForwardingType(fwd.FwdType),
                    forwardDN = new DeviceID { Value = fwd.FwdNumber },
                    activateForward = fwd.ActivateForward
                });

                var req = new SetMultiForwarding 
                {
                    device = new DeviceID { Value = GetDeviceID(destination) },
                    forwardingSettings = fwdSetting.ToArray()
                };

                var response = csta.CSTASetForwardingForMultipleTypes(req);

                errorMessage = string.Empty;

                // Example: errorCode 5 with message "busy" gives "Error 5 - busy".
                if (response.errorCode != 0)
                {
                    errorMessage = string.Format("Error {0} - {1}", response.errorCode, response.message);
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.InfoFormat("SetCallForward2: [LCP] Exception={0}", ex);
                errorMessage = "An unknown error occurred";
                return false;
            }
        }

        /// <summary>
        /// Logs the agent in or out on the line's device. A null, empty or whitespace agentId
        /// requests AG_LOGOUT; anything else requests AG_LOGIN with that ID.
        /// </summary>
        public bool SetACDState(IDestinationLine line, string agentId)
        {
            try
            {
                CheckCSTAState("SetACDState");
                var monitorHandleId = GetMonitorHandleID(line.PrimeExtension, line.MonitorHandle);
                logger.InfoFormat("SetACDState: handle={0}, agentID={1}", line.MonitorHandle, agentId);
                csta.CSTASetAgentState(
                    new SetAgentState
                    {
                        device = new DeviceID { Value = monitorHandleId },
                        agentID = agentId,
                        requestedAgentState = string.IsNullOrWhiteSpace(agentId) ? ReqAgentState.AG_LOGOUT : ReqAgentState.AG_LOGIN
                    });
                return true;
            }
            catch (Exception ex)
            {
                logger.InfoFormat("SetACDState: [LCP] Exception={0}", ex);
                return false;
            }
        }

        /// <summary>
        /// Switches the agent to not-ready when busy is true and to ready when it is false, sending
        /// the reason in private data. For example, reason 3 sends "BUSY_REASON=3".
        /// </summary>
        public bool SetACDMakeBusy(IDestinationLine line, int reason, bool busy)
        {
            logger.InfoFormat("SetACDMakeBusy: [LCP] reason={0} busy={1}", reason, busy);
            try
            {
                CheckCSTAState("SetACDMakeBusy");
                var str = string.Format("BUSY_REASON={0}", reason);
                byte[] privateData = Encoding.ASCII.GetBytes(str);
                var monitorHandleId = GetMonitorHandleID(line.PrimeExtension, line.MonitorHandle);
                csta.CSTASetAgentState(
                    new SetAgentState
                    {
                        device = new DeviceID { Value = monitorHandleId },
                        requestedAgentState = busy ? ReqAgentState.AG_NOT_READY : ReqAgentState.AG_READY,
                        extensions = new CSTACommonArguments { privateData = new CSTAPrivateData { Item = privateData } }
                    });
                return true;
            }
            catch (Exception ex)
            {
                logger.InfoFormat("SetACDMakeBusy: [LCP] Exception={0}", ex);
                return false;
            }
        }

        /// <summary>
        /// Finds the agent logged on at the line's device. The first entry with loggedOnState set
        /// supplies agentId. If none is set, agentId keeps the caller's value and the method still
        /// returns true.
        /// </summary>
        public bool GetACDLoginState(IDestinationLine line, ref string agentId)
        {
            try
            {
                CheckCSTAState("GetACDLoginState");
                var monitorHandleId = GetMonitorHandleID(line.PrimeExtension, line.MonitorHandle);
                var response = csta.CSTAGetAgentState(
                    new GetAgentState
                    {
                        device = new DeviceID { Value = monitorHandleId }
                    });

                // A null agentStateList throws here, and the method returns false.
                foreach (var gASE in response.agentStateList)
                {
                    if (gASE.loggedOnState)
                    {
                        agentId = gASE.agentID;
                        break;
                    }
                }

                logger.InfoFormat("GetACDLoginState: [LCP] Monitor={0}, Agent={1}", line.MonitorHandle, agentId);

                return true;
            }
            catch (Exception ex)
            {
                logger.InfoFormat("GetACDLoginState: [LCP] Exception={0}", ex);
                return false;
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Maps the application's forwarding type to the CSTA enum. Any value outside the five
        /// listed cases falls back to forwardImmediate.
        /// </summary>
        private static Elderix.Communicator.WebServices.CSTA.ForwardingType ConvertCallForwardingType(CallForwardTypes type)
        {
            switch (type)
            {
                case CallForwardTypes.Unconditional:
                    return Elderix.Communicator.WebServices.CSTA.ForwardingType.forwardImmediate;
                case CallForwardTypes.BusyExternal:
                    return Elderix.Communicator.WebServices.CSTA.ForwardingType.forwardBusyExt;
                case CallForwardTypes.BusyInternal:
                    return Elderix.Communicator.WebServices.CSTA.ForwardingType.forwardBusyInt;
                case CallForwardTypes.NoAnswerExternal:
                    return Elderix.Communicator.WebServices.CSTA.ForwardingType.forwardNoAnsExt;
                case CallForwardTypes.NoAnswerInternal:
                    return Elderix.Communicator.WebServices.CSTA.ForwardingType.forwardNoAnsInt;
                default:
                    return Elderix.Communicator.WebServices.CSTA.ForwardingType.forwardImmediate;
            }
        }

        #region Client initialization methods
        /// <summary>
        /// Runs at the start of each request method. A client in the Created, Opening or Opened
        /// state is used as is. Closed, Closing or Faulted triggers Reinitialize. caller only
        /// labels the log line.
        /// </summary>
        private void CheckCSTAState(string caller)
        {
            // The client is rebuilt when it is Closed, Closing or Faulted.
            var state = csta.State;
            if (state == CommunicationState.Closed || state == CommunicationState.Closing || state == CommunicationState.Faulted)
            {
                logger.WarnFormat("{0}: CSTA state is closed! reinitializing it..", caller);
                Reinitialize();
            }
        }

        /// <summary>
        /// The method creates a string representation in a form {Tenat Name}:{Number}.
        /// </summary>
        /// <param name="dest"></param>
        /// <returns></returns>
        private string GetDeviceID(Destination dest)
        {
            // Builds "tenant:number"; for example, tenant "T1" and number "1001" give "T1:1001".
            // PRG and Ehdu destinations use PrgDN instead of Number. Without AccountInfo the
            // tenant part is empty, giving ":1001".
            String tenantName = string.Empty;
            if (accountProvider.AccountInfo != null)
            {
                tenantName = accountProvider.AccountInfo.TenantName;
            }
            return String.Format("{0}:{1}", tenantName, dest.IsPRG() || dest.IsEhdu ? dest.PrgDN : dest.Number);
        }

        /// <summary>
        /// Retrieves line information about the physically attached device to the CTI link.
        /// </summary>
        /// <param name="destinationID">Destination Name.</param>
        /// <param name="lineInfo">Represets a LineCreateParams structs used for making lines.</param>
        /// <param name="privateData">Contains the IP address of the device</param>
        /// <returns>returns false if the an Exception occurs.</returns>
        private bool GetLineInfoForDevice(String destinationID, ref ArrayList lineInfo, ref ArrayList extensionsResp, byte[] privateData)
        {
            // At most two requests are made. A CommunicationException on the first try sleeps 2 s,
            // rebuilds the client and retries; a second one returns false.
            // FaultException<ErrorValue> derives from CommunicationException, so it must be caught
            // first; it returns false at once with no retry.
            var attempts = 2; // total attempts when an exception is thrown below which is usually a result of a broken connection (expired session?)

            while (true)
            {
                try
                {
                    var request = new GetPhysicalDeviceInformation { device = new DeviceID { Value = destinationID } };

                    // Private data is attached only when non-empty, so null and a zero-length
                    // array send the same request.
                    if ((privateData != null) && (privateData.Length > 0))
                    {
                        request.extensions = new CSTACommonArguments { privateData = new CSTAPrivateData { Item = privateData } };
                    }

                    var response = csta.CSTAGetPhysicalDeviceInformation(request);
                    var virtualDeviceList = response.otherLogicalDeviceList;

                    // extensionsResp gets at most one entry: the reply's private-data item, when
                    // the reply carries one.
                    if (extensionsResp != null)
                    {
                        if (response.extensions != null && response.extensions.privateData != null && response.extensions.privateData.Item != null)
                        {
                            extensionsResp.Add(response.extensions.privateData.Item);
                        }
                    }

                    var linesList = new ArrayList();
                    // Each logical device becomes one LineCreateParams; entries whose Value is
                    // null are skipped.
                    foreach (DeviceID deviceId in virtualDeviceList)
                    {
                        var lcp = new LineCreateParams();

                        var value = deviceId.Value;
                        if (value != null)
                        {
                            // Example: "1001:42" gives LINE_DN "1001" and LINE_MONITOR "42".
                            // "1001" and "1001:" both leave LINE_MONITOR as the whole value.
                            // "a:b:c" gives DN "a" with the whole string as the monitor.
                            var split = value.Split(':');

                            lcp.LINE_DN = split[0];
                            if ((split.Length == 2) && (!string.IsNullOrEmpty(split[1])))
                            {
                                lcp.LINE_MONITOR = split[1];
                            }
                            else
                            {
                                lcp.LINE_MONITOR = value;
                            }

                            logger.InfoFormat("GetLineInfoForDevice: lcp.LINE_MONITOR={0}", lcp.LINE_MONITOR);

                            // A null AccountInfo throws here, and the general catch turns that
                            // into false.
                            lcp.LINE_SWITCHIP = accountProvider.AccountInfo.SwitchIP;

                            linesList.Add(lcp);
                        }
                    }
                    // lineInfo is replaced only on success; on failure it keeps whatever the
                    // caller passed in.
                    lineInfo = linesList;

                    return true;
                }
                catch (FaultException<ErrorValue> ex)
                {
                    logger.Error("Exception in GetLineInfoForDevice.", ex);
                    // A fault reply returns false at once and leaves the client as it is.
                    return false;
                }
                catch (CommunicationException ex)
                {
                    logger.Error("Exception in GetLineInfoForDevice, will try to reinitialize CSTA.", ex);
                    // Pauses 2 s before rebuilding the client for the retry.
                    Thread.Sleep(2000);
                    Reinitialize();
                    attempts--;
                    if (attempts <= 0)
                        return false;
                    continue; // repeat the call to GetPhysicalDeviceInformation with new CSTAProfileClient if its not enough attempts yet
                }
                catch (Exception ex)
                {
                    logger.InfoFormat("GetLineInfoForDevice: [LCP] Exception={0}", ex);
                    return false;
                }
            }
        }

        /// <summary>
        /// Builds "tenant:extension:monitor", for example "T1:1001:42", which per-line requests use
        /// as the LocalDeviceID or device value. Returns an empty string when no account is loaded.
        /// </summary>
        private string GetMonitorHandleID(string extension, string monitorHandle)
        {
            if (accountProvider.AccountInfo == null)
            {
                return string.Empty;
            }
            return string.Format("{0}:{1}:{2}", accountProvider.AccountInfo.TenantName, extension, monitorHandle);
        }

        #endregion

        #region Config change handling/client reset methods

        /// <summary>
        /// The client is rebuilt, so new credentials take effect, when the property name is null or
        /// empty (the usual sign that all settings changed) or when UserName or Password changes.
        /// Other settings are ignored here.
        /// </summary>
        private void HandleApplicationSettingsChanged(object sender, PropertyChangedEventArgs e)
        {
            if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "UserName" || e.PropertyName == "Password")
            {
                Reset();
            }
        }

        /// <summary>
        /// Wraps an End call so its exceptions are logged rather than thrown out of the completion
        /// callback. For a fault, the detail is turned into an error name for errorCallback; any
        /// other exception passes its full text. Without an errorCallback, failures are only
        /// logged.
        /// </summary>
        private AsyncCallback HandleCallbackException(AsyncCallback callback, Action<string> errorCallback = null)
        {
            var wrappedCallback = new AsyncCallback(result =>
                {
                    try
                    {
                        // The End call rethrows any error from the request, which is why it runs
                        // inside this try.
                        callback(result);
                    }
                    catch (FaultException<ErrorValue> ex)
                    {
                        //[WORKAROUND] Convert fault exception to null result to suppress an exception.
                        // There is an issue with web services that throws a fault exception incorrectly. 
                        // This is the work-around to prevent Communicator from crashing or reporting the exception to the user. 
                        logger.Info("CSTAAsyncCallbackWrapper: FaultException<ErrorValue>", ex);
                        // The detail item is tested against each CSTA error enum in turn.
                        // Enum.GetName gives the member name, or null for an undefined value.
                        var detail = ex.Detail;
                        var s = string.Empty;
                        // When the fault has no detail item, errorCallback is not invoked at all.
                        if (detail.Item != null)
                        {
                            var item = detail.Item;
                            if (item is OperationErrors)
                            {
                                s = Enum.GetName(typeof(OperationErrors), item);
                            }
                            else if (item is PerformanceManagementErrors)
                            {
                                s = Enum.GetName(typeof(PerformanceManagementErrors), item);
                            }
                            else if (item is PrivateDataInfoErrors)
                            {
                                s = Enum.GetName(typeof(PrivateDataInfoErrors), item);
                            }
                            else if (item is SecurityErrors)
                            {
                                s = Enum.GetName(typeof(SecurityErrors), item);
                            }
                            else if (item is StateIncompatibilityErrors)
                            {
                                s = Enum.GetName(typeof(StateIncompatibilityErrors), item);
                            }
                            else if (item is SubscribedResourceAvailabilityErrors)
                            {
                                s = Enum.GetName(typeof(SubscribedResourceAvailabilityErrors), item);
                            }
                            else if (item is SystemResourceAvailabilityErrors)
                            {
                                s = Enum.GetName(typeof(SystemResourceAvailabilityErrors), item);
                            }
                            else
                            {
                                // Any other detail type falls back to its ToString text.
                                s = item.ToString();
                            }

                            if (errorCallback != null)
                            {
                                errorCallback(s);
                            }
                        }

                    }
                    catch (Exception ex)
                    {
                        logger.InfoFormat("CSTAAsyncCallbackWrapper: Exception={0}", ex);
                        if (errorCallback != null)
                        {
                            errorCallback(ex.ToString());
                        }
                    }
                });

            return wrappedCallback;
        }
        /// <summary>
        /// Sends a blocking DeflectCall that moves the connection to destDN, attaching the private
        /// data when it is non-empty. Returns an empty string on success. On failure it returns the
        /// fault detail when that is a string, or "Unknown", so callers test for an empty result to
        /// detect success.
        /// </summary>
        private String RedirectCallWithData(IDestinationLine line, string callID, string destDN, byte[] privateData)
        {
            try
            {
                CheckCSTAState("RedirectCallWithData");
                var monitorHandleId = GetMonitorHandleID(line.PrimeExtension, line.MonitorHandle);
                var req = new DeflectCall
                {
                    callToBeDiverted = new ConnectionID
                    {
                        Items = new object[] {
                            new LocalDeviceID {Value = monitorHandleId},
                            callID}
                    },
                    newDestination = new DeviceID { Value = destDN }
                };
                if ((privateData != null) && (privateData.Length > 0))
                {
                    req.extensions = new CSTACommonArguments { privateData = new CSTAPrivateData { Item = privateData } };
                }
                csta.CSTADeflectCall(req);
                return string.Empty;
            }
            catch (FaultException<ErrorValue> ex)
            {
                logger.InfoFormat("RedirectCall: Detail={0} Exception={1}", ex.Detail.Item, ex);
                // The detail item may be any of the CSTA error types; only a string detail is
                // passed back as is.
                return ex.Detail.Item is string ? ex.Detail.Item as string : "Unknown";
            }
            catch (Exception ex)
            {
                logger.InfoFormat("RedirectCall: [LCP] Exception={0}", ex);
                return "Unknown";
            }
        }

        /// <summary>
        /// Recreates the CSTAProfileClient instance.
        /// </summary>
        private void Reset()
        {
            // Rebuilds the client under the lock. The old endpoint address is copied first, and
            // the old client is closed, or aborted if Close throws. The new client gets that same
            // address plus the current settings credentials. The host is not changed here;
            // Reinitialize and SetHostname apply it afterwards.
            lock (cstaClientLock)
            {
                // current hostname has to be preserved to set new client to point at the right server
                var oldBinding = new UriBuilder(csta.Endpoint.Address.Uri);
                // close the existing connection
                try { csta.Close(); }
                catch (Exception) { csta.Abort(); }
                // initialize new connection
                csta = new CSTAProfileClient();
                // A fresh client starts from its default configured address, so restoring the
                // saved one keeps the server chosen earlier.
                csta.Endpoint.Address = new EndpointAddress(oldBinding.ToString());
                // Credentials are set only when the client exposes ClientCredentials.
                if (csta.ClientCredentials != null)
                {
                    csta.ClientCredentials.UserName.UserName = ApplicationSettings.Default.UserName;
                    // The password is stored encrypted in settings and decrypted just before use.
                    csta.ClientCredentials.UserName.Password = encryptionService.Decrypt(ApplicationSettings.Default.Password);
                }
                logger.InfoFormat("CstaWebService reset. hostname set at: {0}, and at port {1}", oldBinding.Host, oldBinding.Port);
            }
        }

        /// <summary>
        /// Creates a new endpoint address with the hostname replaced with a given value.
        /// </summary>
        private void ReplaceHostname(ServiceEndpoint endpoint, string hostName)
        {
            // current hostname has to be preserved to set new client to point at the right server 
            var oldBinding = new UriBuilder(endpoint.Address.Uri);
            oldBinding.Host = hostName;
            endpoint.Address = new EndpointAddress(oldBinding.ToString());
        }

        /// <summary>
        /// Recreates the CSTAProfileClient instance with new hostname.
        /// </summary>
        /// <remarks>The method assumes that ServiceHostname property is set</remarks>
        private void Reinitialize()
        {
            // Reset keeps the old address, and then the host is set back to ServiceHostname, so
            // the rebuilt client points at the configured host.
            lock (cstaClientLock)
            {
                Reset();
                // reset hostname
                var oldBinding = new UriBuilder(csta.Endpoint.Address.Uri);
                oldBinding.Host = ServiceHostname;
                csta.Endpoint.Address = new EndpointAddress(oldBinding.ToString());
                logger.InfoFormat("CstaWebService reinitialized. hostname set at: {0}, and at port {1}", oldBinding.Host, oldBinding.Port);
            }
        }

        /// <summary>
        /// Sets CSTA client endpoint hostname to a given value
        /// </summary>
        /// <param name="hostname"></param>
        private void SetHostname(string hostname)
        {
            // Stores the host, rebuilds the client and rewrites its endpoint host. It is reached
            // through the ServiceHostname setter, including the first assignment in the
            // constructor.
            lock (cstaClientLock)
            {
                this.hostname = hostname;
                Reset();
                ReplaceHostname(csta.Endpoint, this.hostname);
                logger.InfoFormat("CstaWebService reinitialized. hostname set at: {0}", this.hostname);
            }
        }

        /// <summary>
        /// Setting this property applies the host to the live client immediately through
        /// SetHostname; the getter returns the stored value.
        /// </summary>
        private string ServiceHostname
        {
            get
            {
                return hostname;
            }
            set
            {
                hostname = value;
                SetHostname(hostname);
            }
        }

        #endregion

        #region helper functions for async methods
        /// <summary>
        /// Shared body of the transfer methods. It builds the held and active connections from the
        /// same monitor handle and callID, attaches private data only when it is non-empty, and
        /// starts an asynchronous transfer. Its log lines and the AsyncCallState operation carry
        /// the ClearCall labels.
        /// </summary>
        private bool TransferCall(IDestinationLine line, string callID, byte[] privateData)
        {
            try
            {
                CheckCSTAState("TransferCall");
                var monitorHandleId = GetMonitorHandleID(line.PrimeExtension, line.MonitorHandle);
                logger.InfoFormat("ClearCall: handle={0}, callid={1}", line.MonitorHandle, callID);

                var heldCall = new ConnectionID
                {
                    Items = new object[] {
                        new LocalDeviceID {Value = monitorHandleId},
                        callID}
                };
                var activeCall = new ConnectionID
                {
                    Items = new object[] {
                        new LocalDeviceID {Value = monitorHandleId},
                        callID}
                };
                
                TransferCall transCall;
                if (privateData == null || privateData.Length == 0)
                {
                    transCall = new TransferCall
                    {
                        heldCall = heldCall,
                        activeCall = activeCall,
                    };
                }
                else
                {
                    transCall = new TransferCall
                    {
                        heldCall = heldCall,
                        activeCall = activeCall,
                        extensions = new CSTACommonArguments { privateData = new CSTAPrivateData { Item = privateData } }
                    };
                }

                CSTAProfileClient client = csta;
                client.BeginCSTATransferCall(
                    transCall,
                    HandleCallbackException(ar => csta.EndCSTATransferCall(ar)),
                    new AsyncCallState { Operation = CallControlOperation.ClearCall });
                return true;
            }
            catch (Exception ex)
            {
                logger.InfoFormat("ClearCall: [LCP] Exception={0}", ex);
                return false;
            }
        }

        /// <summary>
        /// State object passed with each Begin request to tag the operation; the callbacks built by
        /// HandleCallbackException do not read it.
        /// </summary>
        private class AsyncCallState
        {
            public CallControlOperation Operation { get; set; }
        }
        #endregion
        #endregion // Private Methods
    }
}
