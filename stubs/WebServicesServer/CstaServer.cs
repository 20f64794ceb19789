// Stand-in for the communications server's CSTA profile service (the server behind CSTAProfileClient):
// a WCF host on this machine that keeps the calls it makes in memory and answers the call-control
// operations it knows; any other action is refused by the host.
namespace WebServicesServer
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.ServiceModel;
    using Elderix.Communicator.WebServices.CSTA;

    /// <summary>The part of the CSTA profile contract that this stand-in answers, with the client's actions.</summary>
    [ServiceContract(Name = "CSTA-Profile", Namespace = "http://www.ecma-international.org/standards/ecma-348/csta-wsdl/ed3")]
    public interface ICstaCallControl
    {
        [FaultContract(typeof(ErrorValue), Action = "http://ws.elderix.com/csta/makeCall", Name = "ErrorValue", Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed4")]
        [XmlSerializerFormat(SupportFaults = true)]
        [OperationContract(Action = "http://ws.elderix.com/csta/makeCall", ReplyAction = "*")]
        CSTAMakeCallResponse CSTAMakeCall(CSTAMakeCallRequest request);

        [FaultContract(typeof(ErrorValue), Action = "http://ws.elderix.com/csta/clearConnection", Name = "ErrorValue", Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed4")]
        [XmlSerializerFormat(SupportFaults = true)]
        [OperationContract(Action = "http://ws.elderix.com/csta/clearConnection", ReplyAction = "*")]
        CSTAClearConnectionResponse CSTAClearConnection(CSTAClearConnectionRequest request);
    }

    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class CstaServer : ICstaCallControl, IDisposable
    {
        public class Call
        {
            public string CallID;
            public string CallingDevice;
            public string CalledNumber;
        }

        private readonly Dictionary<string, Call> calls = new Dictionary<string, Call>();
        private readonly object sync = new object();
        private int nextCallID = 1;
        private ServiceHost host;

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
            lock (sync)
            {
                call = new Call { CallID = (nextCallID++).ToString(), CallingDevice = calling, CalledNumber = called };
                calls.Add(call.CallID, call);
            }
            return new CSTAMakeCallResponse(new MakeCallResponse
            {
                callingDevice = new ConnectionID { Items = new object[] { new LocalDeviceID { Value = calling }, call.CallID } }
            });
        }

        public CSTAClearConnectionResponse CSTAClearConnection(CSTAClearConnectionRequest request)
        {
            var items = request.ClearConnection?.connectionToBeCleared?.Items ?? new object[0];
            var callID = items.OfType<string>().FirstOrDefault();
            var device = items.OfType<LocalDeviceID>().FirstOrDefault()?.Value;
            lock (sync)
            {
                if (callID == null || !calls.TryGetValue(callID, out var call) || call.CallingDevice != device)
                    throw Fault(OperationErrors.invalidConnectionID);
                calls.Remove(callID);
            }
            return new CSTAClearConnectionResponse(new ClearConnectionResponse());
        }

        private static FaultException<ErrorValue> Fault(OperationErrors error)
        {
            return new FaultException<ErrorValue>(new ErrorValue { Item = error }, error.ToString());
        }
    }
}
