// Stand-in for the communications server's CSTA profile service (the server behind CSTAProfileClient):
// a WCF host on this machine that keeps its calls and device settings in memory, answers the CSTA
// operations that the client's CstaWebService calls, and raises the call events of each change for
// the monitored devices involved (CallEvent, which the event channel pushes to the clients).
namespace WebServicesServer
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.ServiceModel;
    using System.Text;
    using Elderix.Communicator.WebServices.CSTA;

    /// <summary>The part of the CSTA profile contract that this stand-in answers, with the client's actions.</summary>
    [ServiceContract(Name = "CSTA-Profile", Namespace = "http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed3")]
    public interface ICstaCallControl
    {
        [FaultContract(typeof(ErrorValue), Action = CstaServer.A + "makeCall", Name = "ErrorValue", Namespace = CstaServer.E), XmlSerializerFormat(SupportFaults = true), OperationContract(Action = CstaServer.A + "makeCall", ReplyAction = "*")]
        CSTAMakeCallResponse CSTAMakeCall(CSTAMakeCallRequest request);

        [FaultContract(typeof(ErrorValue), Action = CstaServer.A + "clearConnection", Name = "ErrorValue", Namespace = CstaServer.E), XmlSerializerFormat(SupportFaults = true), OperationContract(Action = CstaServer.A + "clearConnection", ReplyAction = "*")]
        CSTAClearConnectionResponse CSTAClearConnection(CSTAClearConnectionRequest request);

        [FaultContract(typeof(ErrorValue), Action = CstaServer.A + "answerCall", Name = "ErrorValue", Namespace = CstaServer.E), XmlSerializerFormat(SupportFaults = true), OperationContract(Action = CstaServer.A + "answerCall", ReplyAction = "*")]
        CSTAAnswerCallResponse CSTAAnswerCall(CSTAAnswerCallRequest request);

        [FaultContract(typeof(ErrorValue), Action = CstaServer.A + "holdCall", Name = "ErrorValue", Namespace = CstaServer.E), XmlSerializerFormat(SupportFaults = true), OperationContract(Action = CstaServer.A + "holdCall", ReplyAction = "*")]
        CSTAHoldCallResponse CSTAHoldCall(CSTAHoldCallRequest request);

        [FaultContract(typeof(ErrorValue), Action = CstaServer.A + "retrieveCall", Name = "ErrorValue", Namespace = CstaServer.E), XmlSerializerFormat(SupportFaults = true), OperationContract(Action = CstaServer.A + "retrieveCall", ReplyAction = "*")]
        CSTARetrieveCallResponse CSTARetrieveCall(CSTARetrieveCallRequest request);

        [FaultContract(typeof(ErrorValue), Action = CstaServer.A + "deflectCall", Name = "ErrorValue", Namespace = CstaServer.E), XmlSerializerFormat(SupportFaults = true), OperationContract(Action = CstaServer.A + "deflectCall", ReplyAction = "*")]
        CSTADeflectCallResponse CSTADeflectCall(CSTADeflectCallRequest request);

        [FaultContract(typeof(ErrorValue), Action = CstaServer.A + "directedPickupCall", Name = "ErrorValue", Namespace = CstaServer.E), XmlSerializerFormat(SupportFaults = true), OperationContract(Action = CstaServer.A + "directedPickupCall", ReplyAction = "*")]
        CSTADirectedPickupCallResponse CSTADirectedPickupCall(CSTADirectedPickupCallRequest request);

        [FaultContract(typeof(ErrorValue), Action = CstaServer.A + "consultationCall", Name = "ErrorValue", Namespace = CstaServer.E), XmlSerializerFormat(SupportFaults = true), OperationContract(Action = CstaServer.A + "consultationCall", ReplyAction = "*")]
        CSTAConsultationCallResponse CSTAConsultationCall(CSTAConsultationCallRequest request);

        [FaultContract(typeof(ErrorValue), Action = CstaServer.A + "transferCall", Name = "ErrorValue", Namespace = CstaServer.E), XmlSerializerFormat(SupportFaults = true), OperationContract(Action = CstaServer.A + "transferCall", ReplyAction = "*")]
        CSTATransferCallResponse CSTATransferCall(CSTATransferCallRequest request);

        [FaultContract(typeof(ErrorValue), Action = CstaServer.A + "conferenceCall", Name = "ErrorValue", Namespace = CstaServer.E), XmlSerializerFormat(SupportFaults = true), OperationContract(Action = CstaServer.A + "conferenceCall", ReplyAction = "*")]
        CSTAConferenceCallResponse CSTAConferenceCall(CSTAConferenceCallRequest request);

        [FaultContract(typeof(ErrorValue), Action = CstaServer.A + "alternateCall", Name = "ErrorValue", Namespace = CstaServer.E), XmlSerializerFormat(SupportFaults = true), OperationContract(Action = CstaServer.A + "alternateCall", ReplyAction = "*")]
        CSTAAlternateCallResponse CSTAAlternateCall(CSTAAlternateCallRequest request);

        [FaultContract(typeof(ErrorValue), Action = CstaServer.A + "reconnectCall", Name = "ErrorValue", Namespace = CstaServer.E), XmlSerializerFormat(SupportFaults = true), OperationContract(Action = CstaServer.A + "reconnectCall", ReplyAction = "*")]
        CSTAReconnectCallResponse CSTAReconnectCall(CSTAReconnectCallRequest request);

        [FaultContract(typeof(ErrorValue), Action = CstaServer.A + "splitConferenceCall", Name = "ErrorValue", Namespace = CstaServer.E), XmlSerializerFormat(SupportFaults = true), OperationContract(Action = CstaServer.A + "splitConferenceCall", ReplyAction = "*")]
        CSTASplitConferenceCallResponse CSTASplitConferenceCall(CSTASplitConferenceCallRequest request);

        [FaultContract(typeof(ErrorValue), Action = CstaServer.A + "singleStepTransferCall", Name = "ErrorValue", Namespace = CstaServer.E), XmlSerializerFormat(SupportFaults = true), OperationContract(Action = CstaServer.A + "singleStepTransferCall", ReplyAction = "*")]
        CSTASingleStepTransferCallResponse CSTASingleStepTransferCall(CSTASingleStepTransferCallRequest request);

        [FaultContract(typeof(ErrorValue), Action = CstaServer.A + "dialDigitsCall", Name = "ErrorValue", Namespace = CstaServer.E), XmlSerializerFormat(SupportFaults = true), OperationContract(Action = CstaServer.A + "dialDigitsCall", ReplyAction = "*")]
        CSTADialDigitsCallResponse CSTADialDigitsCall(CSTADialDigitsCallRequest request);

        [FaultContract(typeof(ErrorValue), Action = CstaServer.A + "callBackCallRelated", Name = "ErrorValue", Namespace = CstaServer.E), XmlSerializerFormat(SupportFaults = true), OperationContract(Action = CstaServer.A + "callBackCallRelated", ReplyAction = "*")]
        CSTACallBackCallRelatedResponse CSTACallBackCallRelated(CSTACallBackCallRelatedRequest request);

        [FaultContract(typeof(ErrorValue), Action = CstaServer.A + "associateData", Name = "ErrorValue", Namespace = CstaServer.E), XmlSerializerFormat(SupportFaults = true), OperationContract(Action = CstaServer.A + "associateData", ReplyAction = "*")]
        CSTAAssociateDataResponse CSTAAssociateData(CSTAAssociateDataRequest request);

        [FaultContract(typeof(ErrorValue), Action = CstaServer.A + "getAutoAnswer", Name = "ErrorValue", Namespace = CstaServer.E), XmlSerializerFormat(SupportFaults = true), OperationContract(Action = CstaServer.A + "getAutoAnswer", ReplyAction = "*")]
        CSTAGetAutoAnswerResponse CSTAGetAutoAnswer(CSTAGetAutoAnswerRequest request);

        [FaultContract(typeof(ErrorValue), Action = CstaServer.A + "setAutoAnswer", Name = "ErrorValue", Namespace = CstaServer.E), XmlSerializerFormat(SupportFaults = true), OperationContract(Action = CstaServer.A + "setAutoAnswer", ReplyAction = "*")]
        CSTASetAutoAnswerResponse CSTASetAutoAnswer(CSTASetAutoAnswerRequest request);

        [FaultContract(typeof(ErrorValue), Action = CstaServer.A + "getDoNotDisturb", Name = "ErrorValue", Namespace = CstaServer.E), XmlSerializerFormat(SupportFaults = true), OperationContract(Action = CstaServer.A + "getDoNotDisturb", ReplyAction = "*")]
        CSTAGetDoNotDisturbResponse CSTAGetDoNotDisturb(CSTAGetDoNotDisturbRequest request);

        [FaultContract(typeof(ErrorValue), Action = CstaServer.A + "setDoNotDisturb", Name = "ErrorValue", Namespace = CstaServer.E), XmlSerializerFormat(SupportFaults = true), OperationContract(Action = CstaServer.A + "setDoNotDisturb", ReplyAction = "*")]
        CSTASetDoNotDisturbResponse CSTASetDoNotDisturb(CSTASetDoNotDisturbRequest request);

        [FaultContract(typeof(ErrorValue), Action = CstaServer.A + "getForwarding", Name = "ErrorValue", Namespace = CstaServer.E), XmlSerializerFormat(SupportFaults = true), OperationContract(Action = CstaServer.A + "getForwarding", ReplyAction = "*")]
        CSTAGetForwardingResponse CSTAGetForwarding(CSTAGetForwardingRequest request);

        [FaultContract(typeof(ErrorValue), Action = CstaServer.A + "setForwardingForMultipleTypes", Name = "ErrorValue", Namespace = CstaServer.E), XmlSerializerFormat(SupportFaults = true), OperationContract(Action = CstaServer.A + "setForwardingForMultipleTypes", ReplyAction = "*")]
        CSTASetForwardingForMultipleTypesResponse CSTASetForwardingForMultipleTypes(CSTASetForwardingForMultipleTypesRequest request);

        [FaultContract(typeof(ErrorValue), Action = CstaServer.A + "getAgentState", Name = "ErrorValue", Namespace = CstaServer.E), XmlSerializerFormat(SupportFaults = true), OperationContract(Action = CstaServer.A + "getAgentState", ReplyAction = "*")]
        CSTAGetAgentStateResponse CSTAGetAgentState(CSTAGetAgentStateRequest request);

        [FaultContract(typeof(ErrorValue), Action = CstaServer.A + "setAgentState", Name = "ErrorValue", Namespace = CstaServer.E), XmlSerializerFormat(SupportFaults = true), OperationContract(Action = CstaServer.A + "setAgentState", ReplyAction = "*")]
        CSTASetAgentStateResponse CSTASetAgentState(CSTASetAgentStateRequest request);

        [FaultContract(typeof(ErrorValue), Action = CstaServer.A + "getPhysicalDeviceInformation", Name = "ErrorValue", Namespace = CstaServer.E), XmlSerializerFormat(SupportFaults = true), OperationContract(Action = CstaServer.A + "getPhysicalDeviceInformation", ReplyAction = "*")]
        CSTAGetPhysicalDeviceInformationResponse CSTAGetPhysicalDeviceInformation(CSTAGetPhysicalDeviceInformationRequest request);
    }

    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class CstaServer : ICstaCallControl, IDisposable
    {
        public const string A = "http://ws.elderix.com/csta/";
        public const string E = "http://www.ecma-international.org/standards/ecma-323/csta/ed4";

        public class Party
        {
            public string Device;
            public string State;
        }

        public class Call
        {
            public string CallID;
            public string CallingDevice;
            public string CalledNumber;
            public string AccountCode;
            public string Digits = string.Empty;
            public bool IsCallBackRequested;
            public DateTime Started = DateTime.Now;
            public List<Party> Parties = new List<Party>();
        }

        private readonly Dictionary<string, Call> calls = new Dictionary<string, Call>();
        /// <summary>
        /// Auto-answer, do-not-disturb and forwarding settings are only stored and read back by the
        /// get operations. NewCall never looks at them, so a call still rings at a device with
        /// do-not-disturb or forwarding on and is never answered by itself, whereas a real switch
        /// applies these settings to incoming calls.
        /// </summary>
        private readonly Dictionary<string, bool> autoAnswer = new Dictionary<string, bool>();
        private readonly Dictionary<string, bool> doNotDisturb = new Dictionary<string, bool>();
        private readonly Dictionary<string, Dictionary<ForwardingType, ForwardListItem>> forwarding = new Dictionary<string, Dictionary<ForwardingType, ForwardListItem>>();
        private readonly Dictionary<string, string> agents = new Dictionary<string, string>();
        private readonly object sync = new object();
        // The producer session of this server's calls: a call's global ID is "session:number".
        private readonly string session = Guid.NewGuid().ToString("N").Substring(0, 8);
        private int nextCallID = 1;
        private ServiceHost host;

        /// <summary>Raised with a monitored device (its number, which is its monitor handle) and the raw call event for it.</summary>
        public event Action<string, string> CallEvent;

        /// <summary>Raised with the calling and the called number, the start and whether it was answered, when a call ends.</summary>
        public event Action<string, string, DateTime, bool> CallEnded;

        /// <summary>The calls in progress.</summary>
        public IList<Call> Calls
        {
            get { lock (sync) return calls.Values.ToList(); }
        }

        public void Start(Uri address)
        {
            host = new ServiceHost(this);
            host.AddServiceEndpoint(typeof(ICstaCallControl), new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue }, address);
            host.Open();
        }

        public void Dispose()
        {
            if (host != null) host.Close();
        }

        public CSTAMakeCallResponse CSTAMakeCall(CSTAMakeCallRequest request)
        {
            var makeCall = request.MakeCall;
            var calling = makeCall?.callingDevice?.Value;
            var called = makeCall?.calledDirectoryNumber?.Value;
            if (string.IsNullOrEmpty(calling) || string.IsNullOrEmpty(called))
                throw Fault(OperationErrors.invalidDeviceID);
            Call call;
            lock (sync) call = NewCall(calling, called);
            return new CSTAMakeCallResponse(new MakeCallResponse
            {
                callingDevice = new ConnectionID { Items = new object[] { new LocalDeviceID { Value = calling }, call.CallID } }
            });
        }

        public CSTAClearConnectionResponse CSTAClearConnection(CSTAClearConnectionRequest request)
        {
            lock (sync) Drop(Find(request.ClearConnection?.connectionToBeCleared, out var party), party);
            return new CSTAClearConnectionResponse(new ClearConnectionResponse());
        }

        public CSTAAnswerCallResponse CSTAAnswerCall(CSTAAnswerCallRequest request)
        {
            lock (sync)
            {
                var call = Find(request.AnswerCall?.callToBeAnswered, out var party);
                if (party.State != "Received") throw Fault(OperationErrors.invalidConnectionID);
                call.Parties.ForEach(p => p.State = "Established");
                Push(call, "CallEstablished");
            }
            return new CSTAAnswerCallResponse(new AnswerCallResponse());
        }

        public CSTAHoldCallResponse CSTAHoldCall(CSTAHoldCallRequest request)
        {
            lock (sync)
            {
                var call = Find(request.HoldCall?.callToBeHeld, out var party);
                // The party's state is not checked, so a party that is ringing or already held is
                // set to Held too, where CSTA Hold Call expects a connected call.
                party.State = "Held";
                Push(call, "CallHeld");
            }
            return new CSTAHoldCallResponse(new HoldCallResponse());
        }

        public CSTARetrieveCallResponse CSTARetrieveCall(CSTARetrieveCallRequest request)
        {
            lock (sync)
            {
                var call = Find(request.RetrieveCall?.callToBeRetrieved, out var party);
                if (party.State != "Held") throw Fault(OperationErrors.invalidConnectionID);
                party.State = "Established";
                Push(call, "CallRetrieved");
            }
            return new CSTARetrieveCallResponse(new RetrieveCallResponse());
        }

        /// <summary>The ringing call goes on to the new destination.</summary>
        public CSTADeflectCallResponse CSTADeflectCall(CSTADeflectCallRequest request)
        {
            // The party's state is not checked here, so a connected or held party is moved as
            // well, unlike CSTA Deflect Call, which diverts a call still alerting at the device.
            lock (sync) Divert(Find(request.DeflectCall?.callToBeDiverted, out var party), party, Number(request.DeflectCall?.newDestination?.Value), "Received");
            return new CSTADeflectCallResponse(new DeflectCallResponse());
        }

        /// <summary>The call ringing at another device is answered at the requesting one.</summary>
        public CSTADirectedPickupCallResponse CSTADirectedPickupCall(CSTADirectedPickupCallRequest request)
        {
            lock (sync)
            {
                var call = FindCall(request.DirectedPickupCall?.callToBePickedUp);
                var ringing = call.Parties.FirstOrDefault(p => p.State == "Received") ?? throw Fault(OperationErrors.invalidCallID);
                Divert(call, ringing, Number(request.DirectedPickupCall?.requestingDevice?.Value), "Established");
                call.Parties.ForEach(p => p.State = "Established");
                Push(call, "CallEstablished");
            }
            return new CSTADirectedPickupCallResponse(new DirectedPickupCallResponse());
        }

        /// <summary>The existing call is held and a new call goes from the same device to the consulted one.</summary>
        public CSTAConsultationCallResponse CSTAConsultationCall(CSTAConsultationCallRequest request)
        {
            var consult = request.ConsultationCall;
            lock (sync)
            {
                var call = Find(consult?.existingCall, out var party);
                party.State = "Held";
                Push(call, "CallHeld");
                NewCall(party.Device, Number(consult.consultedDevice?.Value));
            }
            return new CSTAConsultationCallResponse(new ConsultationCallResponse());
        }

        /// <summary>The device leaves its two calls and their other parties are joined in one.</summary>
        public CSTATransferCallResponse CSTATransferCall(CSTATransferCallRequest request)
        {
            lock (sync)
            {
                var call = Join(request.TransferCall?.activeCall, out var party);
                Drop(call, party, "CallTransferred");
            }
            return new CSTATransferCallResponse(new TransferCallResponse());
        }

        public CSTAConferenceCallResponse CSTAConferenceCall(CSTAConferenceCallRequest request)
        {
            lock (sync)
            {
                var call = Join(request.ConferenceCall?.activeCall, out var party);
                call.Parties.ForEach(p => p.State = "Established");
                Push(call, "CallConferenced");
            }
            return new CSTAConferenceCallResponse(new ConferenceCallResponse());
        }

        /// <summary>The device's held call and its active one change places.</summary>
        public CSTAAlternateCallResponse CSTAAlternateCall(CSTAAlternateCallRequest request)
        {
            lock (sync)
            {
                var call = Find(request.AlternateCall?.activeCall, out var party);
                var other = OtherCall(call, party.Device);
                var active = party.State == "Held" ? other : call;
                var held = active == call ? other : call;
                active.Parties.First(p => p.Device == party.Device).State = "Held";
                held.Parties.First(p => p.Device == party.Device).State = "Established";
                Push(active, "CallHeld");
                Push(held, "CallRetrieved", "AlternateCallInvoked");
            }
            return new CSTAAlternateCallResponse(new AlternateCallResponse());
        }

        /// <summary>The consultation is cleared and the held call taken back.</summary>
        public CSTAReconnectCallResponse CSTAReconnectCall(CSTAReconnectCallRequest request)
        {
            lock (sync)
            {
                var call = Find(request.ReconnectCall?.activeCall, out var party);
                var other = OtherCall(call, party.Device);
                var held = party.State == "Held" ? call : other;
                var active = held == call ? other : call;
                Drop(active, active.Parties.First(p => p.Device == party.Device));
                held.Parties.First(p => p.Device == party.Device).State = "Established";
                Push(held, "CallRetrieved");
            }
            return new CSTAReconnectCallResponse(new ReconnectCallResponse());
        }

        /// <summary>The party that joined the conference last is taken back into a call of its own with the device.</summary>
        public CSTASplitConferenceCallResponse CSTASplitConferenceCall(CSTASplitConferenceCallRequest request)
        {
            lock (sync)
            {
                var call = Find(request.SplitConferenceCall?.conferenceCallToSplit, out var party);
                if (call.Parties.Count < 3) throw Fault(OperationErrors.invalidCallID);
                var last = call.Parties.Last(p => p != party);
                call.Parties.Remove(last);
                party.State = "Held";
                Push(call, "CallHeld");
                var split = NewCall(party.Device, last.Device, false);
                split.Parties.ForEach(p => p.State = "Established");
                Push(split, "CallEstablished", "ConferenceSplitInvoked");
            }
            return new CSTASplitConferenceCallResponse(new SplitConferenceCallResponse());
        }

        public CSTASingleStepTransferCallResponse CSTASingleStepTransferCall(CSTASingleStepTransferCallRequest request)
        {
            lock (sync) Divert(Find(request.SingleStepTransferCall?.activeCall, out var party), party, Number(request.SingleStepTransferCall?.transferredTo?.Value), "Received");
            return new CSTASingleStepTransferCallResponse(new SingleStepTransferCallResponse());
        }

        public CSTADialDigitsCallResponse CSTADialDigitsCall(CSTADialDigitsCallRequest request)
        {
            lock (sync) Find(request.DialDigits?.diallingConnection, out _).Digits += request.DialDigits.diallingSequence?.Value;
            return new CSTADialDigitsCallResponse(new DialDigitsResponse());
        }

        public CSTACallBackCallRelatedResponse CSTACallBackCallRelated(CSTACallBackCallRelatedRequest request)
        {
            // The request is only flagged on the call; no callback call is ever placed, unlike a
            // switch, which calls back once the device becomes free.
            lock (sync) Find(request.CallBack?.callbackConnection, out _).IsCallBackRequested = true;
            return new CSTACallBackCallRelatedResponse(new CallBackResponse());
        }

        public CSTAAssociateDataResponse CSTAAssociateData(CSTAAssociateDataRequest request)
        {
            lock (sync)
            {
                var call = Find(request.AssociateData?.existingCall, out var party);
                call.AccountCode = Encoding.ASCII.GetString(request.AssociateData.accountCode ?? new byte[0]);
                Push(call, "AccountCodeSet");
            }
            return new CSTAAssociateDataResponse(new AssociateDataResponse());
        }

        public CSTAGetAutoAnswerResponse CSTAGetAutoAnswer(CSTAGetAutoAnswerRequest request)
        {
            lock (sync) return new CSTAGetAutoAnswerResponse(new GetAutoAnswerResponse { autoAnswerOn = autoAnswer.TryGetValue(Device(request.GetAutoAnswer?.device), out var on) && on });
        }

        public CSTASetAutoAnswerResponse CSTASetAutoAnswer(CSTASetAutoAnswerRequest request)
        {
            lock (sync) autoAnswer[Device(request.SetAutoAnswer?.device)] = request.SetAutoAnswer.autoAnswerOn;
            return new CSTASetAutoAnswerResponse(new SetAutoAnswerResponse());
        }

        public CSTAGetDoNotDisturbResponse CSTAGetDoNotDisturb(CSTAGetDoNotDisturbRequest request)
        {
            lock (sync) return new CSTAGetDoNotDisturbResponse(new GetDoNotDisturbResponse { doNotDisturbOn = doNotDisturb.TryGetValue(Device(request.GetDoNotDisturb?.device), out var on) && on });
        }

        public CSTASetDoNotDisturbResponse CSTASetDoNotDisturb(CSTASetDoNotDisturbRequest request)
        {
            lock (sync) doNotDisturb[Device(request.SetDoNotDisturb?.device)] = request.SetDoNotDisturb.doNotDisturbOn;
            return new CSTASetDoNotDisturbResponse(new SetDoNotDisturbResponse());
        }

        public CSTAGetForwardingResponse CSTAGetForwarding(CSTAGetForwardingRequest request)
        {
            lock (sync)
            {
                forwarding.TryGetValue(Device(request.GetForwarding?.device), out var list);
                return new CSTAGetForwardingResponse(new GetForwardingResponse { forwardingList = list?.Values.ToArray() ?? new ForwardListItem[0] });
            }
        }

        public CSTASetForwardingForMultipleTypesResponse CSTASetForwardingForMultipleTypes(CSTASetForwardingForMultipleTypesRequest request)
        {
            lock (sync)
            {
                var device = Device(request.SetMultiForwarding?.device);
                if (!forwarding.TryGetValue(device, out var list)) forwarding[device] = list = new Dictionary<ForwardingType, ForwardListItem>();
                foreach (var setting in request.SetMultiForwarding.forwardingSettings ?? new ForwardingSetting[0])
                    list[setting.forwardingType] = new ForwardListItem { forwardingType = setting.forwardingType, forwardDN = setting.forwardDN, forwardStatus = setting.activateForward };
            }
            return new CSTASetForwardingForMultipleTypesResponse(new SetMultiForwardingResponse());
        }

        public CSTAGetAgentStateResponse CSTAGetAgentState(CSTAGetAgentStateRequest request)
        {
            lock (sync)
            {
                // Only whether an agent is logged in is kept, so a logged-in agent always reports
                // loggedOnState true with no ready or not-ready state. Requests for ready or not
                // ready in CSTASetAgentState change nothing, though CSTA agent state tracks them.
                var entries = agents.TryGetValue(Device(request.GetAgentState?.device), out var agent) ? new[] { new AgentStateEntry { agentID = agent, loggedOnState = true } } : new AgentStateEntry[0];
                return new CSTAGetAgentStateResponse(new GetAgentStateResponse { agentStateList = entries });
            }
        }

        /// <summary>Log-in and log-out of an agent; ready and not ready keep the agent logged in.</summary>
        public CSTASetAgentStateResponse CSTASetAgentState(CSTASetAgentStateRequest request)
        {
            var set = request.SetAgentState;
            lock (sync)
            {
                var device = Device(set?.device);
                if (set.requestedAgentState == ReqAgentState.AG_LOGIN) agents[device] = set.agentID;
                else if (set.requestedAgentState == ReqAgentState.AG_LOGOUT) agents.Remove(device);
                else if (!agents.ContainsKey(device)) throw Fault(OperationErrors.invalidDeviceID);
            }
            return new CSTASetAgentStateResponse(new SetAgentStateResponse());
        }

        /// <summary>A device ("tenant:number") has one line, monitored under its number: "number:number".</summary>
        public CSTAGetPhysicalDeviceInformationResponse CSTAGetPhysicalDeviceInformation(CSTAGetPhysicalDeviceInformationRequest request)
        {
            var number = Number(Device(request.GetPhysicalDeviceInformation?.device));
            return new CSTAGetPhysicalDeviceInformationResponse(new GetPhysicalDeviceInformationResponse
            {
                otherLogicalDeviceList = new[] { new DeviceID { Value = number + ":" + number } }
            });
        }

        private Call NewCall(string calling, string called, bool push = true)
        {
            var call = new Call { CallID = session + ":" + nextCallID++, CallingDevice = calling, CalledNumber = called };
            call.Parties.Add(new Party { Device = Number(calling), State = "Delivered" });
            call.Parties.Add(new Party { Device = Number(called), State = "Received" });
            calls.Add(call.CallID, call);
            if (push)
            {
                Push(call, call.Parties[0], "CallDelivered", "Delivered");
                Push(call, call.Parties[1], "CallReceived", "Received");
            }

            return call;
        }

        /// <summary>The party leaves the call; a call left with one party is cleared.</summary>
        private void Drop(Call call, Party party, string othersEvent = "DeviceDropped")
        {
            bool answered = call.Parties.Any(p => p.State != "Delivered" && p.State != "Received");
            call.Parties.Remove(party);
            Push(call, party, "CallCleared", "Idle");
            if (call.Parties.Count > 1 || othersEvent == "CallTransferred")
            {
                Push(call, othersEvent);
                return;
            }

            call.Parties.ForEach(p => Push(call, p, "CallCleared", "Idle"));
            calls.Remove(call.CallID);
            CallEnded?.Invoke(Number(call.CallingDevice), call.CalledNumber, call.Started, answered);
        }

        /// <summary>The party is replaced in the call by the new device.</summary>
        private void Divert(Call call, Party party, string device, string state)
        {
            if (string.IsNullOrEmpty(device)) throw Fault(OperationErrors.invalidDeviceID);
            call.Parties.Remove(party);
            Push(call, party, "CallDiverted", "Idle");
            call.Parties.Add(new Party { Device = device, State = state });
            call.Parties.ForEach(p => Push(call, p, p.State == "Received" ? "CallReceived" : "CallDelivered", p.State));
        }

        /// <summary>The other parties of the device's other call join this one; the other call ends.</summary>
        private Call Join(ConnectionID connection, out Party party)
        {
            var call = Find(connection, out party);
            var device = party.Device;
            var other = OtherCall(call, device);
            foreach (var p in other.Parties.Where(p => p.Device != device && call.Parties.All(q => q.Device != p.Device)))
                call.Parties.Add(p);
            foreach (var p in other.Parties)
                Push(other, p, "CallCleared", "Idle");
            calls.Remove(other.CallID);
            return call;
        }

        private Call OtherCall(Call call, string device)
        {
            return calls.Values.FirstOrDefault(c => c != call && c.Parties.Any(p => p.Device == device)) ?? throw Fault(OperationErrors.invalidCallID);
        }

        private Call FindCall(ConnectionID connection)
        {
            var callID = connection?.Items?.OfType<string>().FirstOrDefault();
            if (callID == null || !calls.TryGetValue(callID, out var call)) throw Fault(OperationErrors.invalidConnectionID);
            return call;
        }

        /// <summary>The call and the party of the connection's device in it.</summary>
        private Call Find(ConnectionID connection, out Party party)
        {
            var call = FindCall(connection);
            var device = Number(connection.Items.OfType<LocalDeviceID>().FirstOrDefault()?.Value);
            party = call.Parties.FirstOrDefault(p => p.Device == device) ?? throw Fault(OperationErrors.invalidConnectionID);
            return call;
        }

        private void Push(Call call, string eventType, string cause = null)
        {
            call.Parties.ToList().ForEach(p => Push(call, p, eventType, p.State, cause));
        }

        /// <summary>
        /// The event as the client's DeviceCallState reads it: "#PP&lt;n&gt;=value" records separated by 0x1E
        /// (2 event, 3 state, 7 call, 10 cause, 13 device, 15 features, 46 other device, 64 parties,
        /// 65 call, 68 producer session, 69 monitor handle).
        /// </summary>
        private void Push(Call call, Party party, string eventType, string state, string cause = null)
        {
            var id = call.CallID.Substring(session.Length + 1);
            var other = call.Parties.FirstOrDefault(p => p != party)?.Device;
            var records = new List<string>
            {
                "#PP2=" + eventType, "#PP3=" + state, "#PP7=" + id, "#PP13=" + party.Device, "#PP15=" + Features(state),
                "#PP46=" + other, "#PP64=" + string.Concat(call.Parties.Select(p => "[" + p.Device + "||]")),
                "#PP65=" + id, "#PP68=" + session, "#PP69=" + party.Device,
            };
            if (cause != null) records.Add("#PP10=" + cause);
            CallEvent?.Invoke(party.Device, string.Join("\x1e", records));
        }

        private static string Features(string state)
        {
            switch (state)
            {
                case "Received": return "AnswerCall, RedirectCall, ClearCall";
                case "Delivered": return "ClearCall, OutpulseDigits";
                case "Established": return "HoldCall, ClearCall, ConsultationCall, TransferCall, ConferenceCall, AlternateCall, OutpulseDigits, SetAccountCode, SendCallbackMessage";
                case "Held": return "RetrieveCall, ClearCall, ConferenceCall, TransferCall, AlternateCall, CancelConsultationCall";
                default: return "None";
            }
        }

        private static string Device(DeviceID device)
        {
            return device?.Value ?? throw Fault(OperationErrors.invalidDeviceID);
        }

        /// <summary>The number of a device: the last part of "tenant:number" or "tenant:number:handle".</summary>
        private static string Number(string device)
        {
            return device?.Substring(device.LastIndexOf(':') + 1);
        }

        private static FaultException<ErrorValue> Fault(OperationErrors error)
        {
            return new FaultException<ErrorValue>(new ErrorValue { Item = error }, error.ToString());
        }
    }
}
