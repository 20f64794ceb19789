// Stand-in for the communications server's UCS web service (the server behind UCSServiceClient):
// a WCF host on this machine that keeps accounts in memory and answers the operations it knows.
namespace WebServicesServer
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.Serialization;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.ServiceModel.Description;
    using System.Text;
    using Elderix.Communicator.Models;
    using Elderix.Communicator.WebServices.UCSWebService;

    /// <summary>The service sends every operation with SOAPAction "", so one handler takes them all.</summary>
    [ServiceContract(Namespace = "http://www.elderix.com/ucs/ws/service")]
    public interface IUcsDispatcher
    {
        [OperationContract(Action = "*", ReplyAction = "*")]
        Message Dispatch(Message request);
    }

    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class UcsServer : IUcsDispatcher, IDisposable
    {
        private class Account
        {
            public string Password;
            public AccountInfo Info;
            public string[] Features;
        }

        // Operations by the wrapper element of their request: the request and response contracts of UCSService.
        private static readonly Dictionary<string, MethodInfo> operations = typeof(UCSService).GetMethods()
            .ToDictionary(m => m.GetParameters()[0].ParameterType.GetCustomAttribute<MessageContractAttribute>().WrapperName);

        private readonly Dictionary<string, Account> accounts = new Dictionary<string, Account>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, string> hotDeskPins = new Dictionary<string, string>();
        private readonly object sync = new object();
        private ServiceHost host;

        public Uri Address { get; private set; }

        public void AddAccount(string userName, string password, AccountInfo info, params string[] features)
        {
            lock (sync) accounts[userName] = new Account { Password = password, Info = info, Features = features };
        }

        public void AddHotDeskUser(string userDn, string pin)
        {
            lock (sync) hotDeskPins[userDn] = pin;
        }

        public void Start(Uri address)
        {
            Address = address;
            host = new ServiceHost(this);
            host.AddServiceEndpoint(typeof(IUcsDispatcher), new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue }, address);
            host.Open();
        }

        public void Dispose()
        {
            if (host != null) host.Close();
        }

        public Message Dispatch(Message request)
        {
            var version = request.Version;
            // Credentials come as HTTP Basic; a request without them is challenged, as a real server does.
            var userName = ReadBasicUser(request, out var password);
            if (userName == null)
            {
                var challenge = Message.CreateMessage(version, (string)null);
                var property = new HttpResponseMessageProperty { StatusCode = System.Net.HttpStatusCode.Unauthorized, SuppressEntityBody = true };
                property.Headers["WWW-Authenticate"] = "Basic realm=\"UCS\"";
                challenge.Properties[HttpResponseMessageProperty.Name] = property;
                return challenge;
            }

            var buffer = request.CreateBufferedCopy(int.MaxValue);
            string wrapper;
            using (var reader = buffer.CreateMessage().GetReaderAtBodyContents())
            {
                reader.MoveToContent();
                wrapper = reader.LocalName;
            }
            try
            {
                Account account;
                lock (sync) accounts.TryGetValue(userName, out account);
                if (account == null || account.Password != password)
                    throw Fault(ErrorCode.AUTHENTICATION_FAILED, "Authentication Failed");
                if (!operations.TryGetValue(wrapper, out var operation))
                    throw Fault(ErrorCode.generic, "Unsupported operation " + wrapper);
                var handler = GetType().GetMethod(operation.Name, BindingFlags.NonPublic | BindingFlags.Instance);
                if (handler == null)
                    throw Fault(ErrorCode.generic, "Unsupported operation " + operation.Name);
                var input = TypedMessageConverter.Create(operation.GetParameters()[0].ParameterType, "").FromMessage(buffer.CreateMessage());
                object output;
                try { output = handler.Invoke(this, new[] { account, input }); }
                catch (TargetInvocationException e) { throw e.InnerException; }
                return TypedMessageConverter.Create(operation.ReturnType, "").ToMessage(output, version);
            }
            catch (FaultException<ErrorValue> e)
            {
                var fault = MessageFault.CreateFault(FaultCode.CreateSenderFaultCode(null), e.Reason, e.Detail, new DataContractSerializer(typeof(ErrorValue)));
                return Message.CreateMessage(version, fault, "");
            }
        }

        private static string ReadBasicUser(Message request, out string password)
        {
            password = null;
            object value;
            if (!request.Properties.TryGetValue(HttpRequestMessageProperty.Name, out value)) return null;
            var header = ((HttpRequestMessageProperty)value).Headers["Authorization"];
            if (header == null || !header.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase)) return null;
            var pair = Encoding.UTF8.GetString(Convert.FromBase64String(header.Substring(6).Trim()));
            var colon = pair.IndexOf(':');
            if (colon < 0) return null;
            password = pair.Substring(colon + 1);
            return pair.Substring(0, colon);
        }

        private static FaultException<ErrorValue> Fault(ErrorCode code, string message)
        {
            return new FaultException<ErrorValue>(new ErrorValue { code = code, message = new ErrorMessage { message = message } }, message);
        }

        // The operations: named as in UCSService, taking the caller's account and the request.

        private GetAccountInfoResponse GetAccountInfo(Account account, GetAccountInfoRequest request)
        {
            return new GetAccountInfoResponse(account.Info);
        }

        private GetFeaturesResponse GetFeatures(Account account, GetFeaturesRequest request)
        {
            var features = new Features();
            features.AddRange(account.Features);
            return new GetFeaturesResponse(features);
        }

        private HotdeskLoginRequestResponse HotdeskLoginRequest(Account account, HotdeskLoginRequestRequest request)
        {
            var login = request.loginDetails;
            lock (sync)
            {
                if (login == null || !hotDeskPins.TryGetValue(login.userDn ?? "", out var pin))
                    throw Fault(ErrorCode.OBJECT_NOT_FOUND, "Unknown User");
                if (pin != login.pin)
                    throw Fault(ErrorCode.INVALID_PARAM, "Bad Pin");
            }
            return new HotdeskLoginRequestResponse(new ResponseInfo());
        }
    }
}
