// Stand-in for the collaboration server's client web service (the server behind CollabClientServiceClient):
// a WCF host on this machine that names its settings and starts the conferences the users ask for,
// keeping them in memory. Users log in with their accounts on the UCS stand-in.
namespace WebServicesServer
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.ServiceModel.Description;
    using Elderix.Communicator.WebServices.CollaborationService;

    /// <summary>The service sends every operation with SOAPAction "" and an unwrapped body, so one handler takes them all.</summary>
    [ServiceContract(Namespace = "http://vendor.example/collab/clientws/service")]
    public interface ICollaborationDispatcher
    {
        [OperationContract(Action = "*", ReplyAction = "*")]
        Message Dispatch(Message request);
    }

    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class CollaborationServer : ICollaborationDispatcher, IDisposable
    {
        // Operations by the body element of their request (its first member).
        private static readonly Dictionary<string, MethodInfo> operations = typeof(CollabClientService).GetMethods()
            .Where(m => !m.Name.StartsWith("Begin") && !m.Name.StartsWith("End"))
            .Select(m => new { Method = m, Member = m.GetParameters()[0].ParameterType.GetFields().FirstOrDefault(f => f.IsDefined(typeof(MessageBodyMemberAttribute))) })
            .Where(o => o.Member != null)
            .ToDictionary(o => o.Member.GetCustomAttribute<MessageBodyMemberAttribute>().Name ?? o.Member.Name, o => o.Method);

        private readonly UcsServer ucs;
        private readonly Dictionary<string, CreateConferenceInfo> conferences = new Dictionary<string, CreateConferenceInfo>();
        private readonly Dictionary<string, string> personalIDs = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private readonly Random random = new Random();
        private readonly object sync = new object();
        private int nextId = 1;
        private ServiceHost host;

        /// <param name="ucs">The server that holds the accounts.</param>
        public CollaborationServer(UcsServer ucs)
        {
            this.ucs = ucs;
        }

        /// <summary>Raised with the owner's user name, the request and the result when a conference starts.</summary>
        public event Action<string, CreateConferenceInfo, CreateConferenceResult> ConferenceStarted;

        // The server's configuration, as getCollabServerData names it.
        public string[] Features { get; set; } = new string[0];
        public string[] DepartmentCodes { get; set; } = new string[0];
        public string[] ProjectCodes { get; set; } = new string[0];
        public bool DepartmentCodeRequired { get; set; }
        public bool ProjectCodeRequired { get; set; }
        public string DialInNumber { get; set; }

        public void Start(Uri address)
        {
            host = new ServiceHost(this);
            host.AddServiceEndpoint(typeof(ICollaborationDispatcher), new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue }, address);
            host.Open();
        }

        public void Dispose()
        {
            if (host != null) host.Close();
        }

        public Message Dispatch(Message request)
        {
            var version = request.Version;
            if (!ucs.TryAuthenticate(request, out var account))
                return UcsServer.Challenge(version);
            var buffer = request.CreateBufferedCopy(int.MaxValue);
            string element;
            using (var reader = buffer.CreateMessage().GetReaderAtBodyContents())
            {
                reader.MoveToContent();
                element = reader.LocalName;
            }
            var format = new XmlSerializerFormatAttribute();
            try
            {
                if (account == null)
                    throw new FaultException("Authentication Failed");
                var handler = operations.TryGetValue(element, out var operation) ? GetType().GetMethod(operation.Name, BindingFlags.NonPublic | BindingFlags.Instance) : null;
                if (handler == null)
                    throw new FaultException("Unsupported operation " + element);
                var input = TypedMessageConverter.Create(operation.GetParameters()[0].ParameterType, "", format).FromMessage(buffer.CreateMessage());
                object output;
                try { output = handler.Invoke(this, new[] { account.UserName, request.Headers.To, input }); }
                catch (TargetInvocationException e) { throw e.InnerException; }
                return TypedMessageConverter.Create(operation.ReturnType, "", format).ToMessage(output, version);
            }
            catch (FaultException e)
            {
                return Message.CreateMessage(version, MessageFault.CreateFault(FaultCode.CreateSenderFaultCode(null), e.Reason), "");
            }
        }

        // The operations: named as in CollabClientService, taking the user, the address the client called and the request.

        private getCollabServerDataResponse getCollabServerData(string userName, Uri address, getCollabServerDataRequest request)
        {
            // The server is where the client reached it.
            return new getCollabServerDataResponse(new conferenceServerInfo
            {
                hostName = address?.Host,
                port = address?.Port ?? 0,
                externalHostName = address?.Host,
                externalPort = address?.Port ?? 0,
                serverVersion = GetType().Assembly.GetName().Version.ToString(),
                departmentCodeRequired = DepartmentCodeRequired,
                projectCodeRequired = ProjectCodeRequired,
                departmentCode = DepartmentCodes,
                projectCode = ProjectCodes,
                feature = Features
            });
        }

        private GetUserConfigParametersResponse GetUserConfigParameters(string userName, Uri address, GetUserConfigParametersRequest request)
        {
            // Each collaboration user has a personal conference ID, given on first asking.
            var user = string.IsNullOrEmpty(request.userID) ? userName : request.userID;
            lock (sync)
            {
                if (!personalIDs.TryGetValue(user, out var personalID))
                    personalIDs[user] = personalID = random.Next(1000000, 9999999).ToString();
                return new GetUserConfigParametersResponse(new GetUserConfigParametersResult { personalID = personalID });
            }
        }

        private CreateConferenceResponse CreateConference(string userName, Uri address, CreateConferenceRequest request)
        {
            var info = request.CreateConferenceRequestInfo ?? throw new FaultException("No Conference");
            // A code the server requires must be one it knows; the result code says which is wrong.
            if (DepartmentCodeRequired && !DepartmentCodes.Contains(info.departmentCode))
                return new CreateConferenceResponse(new CreateConferenceResult { resultCode = 1 });
            if (ProjectCodeRequired && !ProjectCodes.Contains(info.projectCode))
                return new CreateConferenceResponse(new CreateConferenceResult { resultCode = 2 });
            CreateConferenceResult result;
            lock (sync)
            {
                var id = (nextId++).ToString();
                conferences[id] = info;
                result = new CreateConferenceResult
                {
                    conferenceID = id,
                    conferenceURL = new UriBuilder(address) { Path = "/collab/conference/" + id }.Uri.ToString(),
                    dialInNumber = info.audioConference ? DialInNumber : null,
                    accessCode = info.audioConference ? random.Next(100000, 999999).ToString() : null,
                    videoURI = info.videoConference ? "sip:conference" + id + "@" + address.Host : null
                };
            }
            ConferenceStarted?.Invoke(userName, info, result);
            return new CreateConferenceResponse(result);
        }
    }
}
