// Stand-in for the voice mail server's view service (the server behind NpViewPortTypeClient): a WCF host
// on this machine. Each account's mailbox is its AccountInfo.voiceMailbox, its passcode the PIN of its
// voice mail destination on the UCS stand-in; the messages are those left in it, kept in memory, and their
// recordings are served without credentials (the media player sends none) at the address GetMessageUrl gives.
namespace WebServicesServer
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.ServiceModel.Description;
    using Elderix.Communicator.WebServices.NuPoint.NpViewService;

    /// <summary>The service sends every operation with the same SOAP action, so one handler takes them all.</summary>
    [ServiceContract(Namespace = "http://vendor.example/NpView.wsdl")]
    public interface IVoiceMailDispatcher
    {
        [OperationContract(Action = "*", ReplyAction = "*")]
        Message Dispatch(Message request);
    }

    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class VoiceMailServer : IVoiceMailDispatcher, IDisposable
    {
        private class Session
        {
            public string Mailbox;
            public string UserName;
        }

        private static readonly Dictionary<string, MethodInfo> operations = typeof(NpViewPortType).GetMethods()
            .ToDictionary(m => m.GetParameters()[0].ParameterType.GetCustomAttribute<MessageContractAttribute>().WrapperName);

        private readonly UcsServer ucs;
        private readonly Dictionary<string, List<MessageInfo>> mailboxes = new Dictionary<string, List<MessageInfo>>();
        private readonly Dictionary<string, Session> sessions = new Dictionary<string, Session>();
        private readonly object sync = new object();
        private int nextMessageId = 1;
        private ServiceHost host;
        private Uri listenAddress;
        private FileServer recordings;

        /// <param name="ucs">The server that holds the accounts, their mailboxes and passcodes.</param>
        public VoiceMailServer(UcsServer ucs)
        {
            this.ucs = ucs;
        }

        /// <summary>Raised with the mailbox owner's user name and whether unread messages wait when a message is left.</summary>
        public event Action<string, bool> MessageWaitingChanged;

        /// <summary>A caller leaves a message of the given length in the mailbox.</summary>
        public void LeaveMessage(string mailbox, string callerNumber, string callerName, int lengthSeconds, bool urgent)
        {
            lock (sync)
            {
                if (!mailboxes.TryGetValue(mailbox, out var messages))
                    mailboxes[mailbox] = messages = new List<MessageInfo>();
                messages.Add(new MessageInfo { messageId = nextMessageId++, kind = MessageKind.voice, callerNumber = callerNumber, callerName = callerName, received = DateTime.Now, lengthSeconds = lengthSeconds, urgent = urgent });
            }
            ucs.VoiceMailDestination(mailbox, out var owner);
            if (owner != null)
                MessageWaitingChanged?.Invoke(owner.UserName, true);
        }

        /// <summary>An unanswered call to an account's number: the caller leaves a message as long as the call in the account's mailbox.</summary>
        public void TakeMessage(string callingNumber, string calledNumber, TimeSpan length)
        {
            var mailbox = ucs.AccountOf(ucs.UserNameOfNumber(calledNumber))?.Info.voiceMailbox;
            if (!string.IsNullOrEmpty(mailbox))
                LeaveMessage(mailbox, callingNumber, ucs.AccountOf(ucs.UserNameOfNumber(callingNumber))?.Info.displayName, (int)length.TotalSeconds, false);
        }

        public void Start(Uri address)
        {
            listenAddress = address;
            host = new ServiceHost(this);
            host.AddServiceEndpoint(typeof(IVoiceMailDispatcher), new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue }, address);
            host.Open();
            // The player fetches a recording without credentials.
            recordings = new FileServer(new Uri(address, "messages/"), null);
        }

        public void Dispose()
        {
            if (host != null) host.Close();
            if (recordings != null) recordings.Dispose();
        }

        public Message Dispatch(Message request)
        {
            var version = request.Version;
            if (!ucs.TryAuthenticate(request, out var account))
                return UcsServer.Challenge(version);
            var buffer = request.CreateBufferedCopy(int.MaxValue);
            string wrapper;
            using (var reader = buffer.CreateMessage().GetReaderAtBodyContents())
            {
                reader.MoveToContent();
                wrapper = reader.LocalName;
            }
            var format = new XmlSerializerFormatAttribute();
            try
            {
                if (account == null)
                    throw new FaultException("Authentication Failed");
                var handler = operations.TryGetValue(wrapper, out var operation) ? GetType().GetMethod(operation.Name, BindingFlags.NonPublic | BindingFlags.Instance) : null;
                if (handler == null)
                    throw new FaultException("Unsupported operation " + wrapper);
                var input = TypedMessageConverter.Create(operation.GetParameters()[0].ParameterType, "", format).FromMessage(buffer.CreateMessage());
                object output;
                lock (sync)
                {
                    try { output = handler.Invoke(this, new[] { account.UserName, request.Headers.To, input }); }
                    catch (TargetInvocationException e) { throw e.InnerException; }
                }
                return TypedMessageConverter.Create(operation.ReturnType, "", format).ToMessage(output, version);
            }
            catch (FaultException e)
            {
                return Message.CreateMessage(version, MessageFault.CreateFault(FaultCode.CreateSenderFaultCode(null), e.Reason), "");
            }
        }

        private Session FindSession(string sessionId)
        {
            return sessionId != null && sessions.TryGetValue(sessionId, out var session) ? session : throw new FaultException("Invalid Session");
        }

        private List<MessageInfo> Messages(string mailbox)
        {
            return mailboxes.TryGetValue(mailbox, out var messages) ? messages : new List<MessageInfo>();
        }

        // The operations: named as in NpViewPortType, taking the user, the address the client called and the request.

        private StartSessionResponse1 StartSession(string userName, Uri address, StartSessionRequest1 request)
        {
            var destination = ucs.VoiceMailDestination(request.mailbox, out _);
            if (destination == null)
                return new StartSessionResponse1 { result = ResultCode.invalidMailbox };
            if (string.IsNullOrEmpty(request.passcode) || request.passcode != destination.Pin)
                return new StartSessionResponse1 { result = ResultCode.invalidPasscode };
            var sessionId = Guid.NewGuid().ToString("N");
            sessions[sessionId] = new Session { Mailbox = request.mailbox, UserName = userName };
            return new StartSessionResponse1 { sessionId = sessionId, result = ResultCode.success };
        }

        private EndSessionResponse EndSession(string userName, Uri address, EndSessionRequest1 request)
        {
            FindSession(request.sessionId);
            sessions.Remove(request.sessionId);
            return new EndSessionResponse();
        }

        private GetMessagesResponse GetMessages(string userName, Uri address, GetMessagesRequest1 request)
        {
            return new GetMessagesResponse { message = Messages(FindSession(request.sessionId).Mailbox).OrderByDescending(m => m.received).ToArray() };
        }

        private GetMessageUrlResponse1 GetMessageUrl(string userName, Uri address, GetMessageUrlRequest1 request)
        {
            var session = FindSession(request.sessionId);
            var message = Messages(session.Mailbox).FirstOrDefault(m => m.messageId == request.messageId && m.kind == MessageKind.voice);
            if (message == null)
                return new GetMessageUrlResponse1();
            // The recording, as long as the message, at the host the client called.
            var path = recordings.Publish(session.UserName, ".wav", Recording(message.lengthSeconds));
            return new GetMessageUrlResponse1 { url = new UriBuilder(address ?? listenAddress) { Path = path }.Uri.ToString() };
        }

        private SetMailboxPasscodeResponse SetMailboxPasscode(string userName, Uri address, SetMailboxPasscodeRequest1 request)
        {
            var destination = ucs.VoiceMailDestination(FindSession(request.sessionId).Mailbox, out _);
            if (destination == null)
                return new SetMailboxPasscodeResponse { result = ResultCode.invalidMailbox };
            if (string.IsNullOrEmpty(request.newPasscode) || request.newPasscode.Length < 4 || !request.newPasscode.All(char.IsDigit))
                return new SetMailboxPasscodeResponse { result = ResultCode.passcodeRejected };
            ucs.SetPin(destination, request.newPasscode);
            return new SetMailboxPasscodeResponse { result = ResultCode.success };
        }

        /// <summary>A WAV file of silence: 8 kHz, 8-bit mono PCM.</summary>
        private static byte[] Recording(int seconds)
        {
            const int rate = 8000;
            var samples = rate * Math.Max(seconds, 0);
            using (var data = new MemoryStream())
            using (var writer = new BinaryWriter(data))
            {
                writer.Write(System.Text.Encoding.ASCII.GetBytes("RIFF"));
                writer.Write(36 + samples);
                writer.Write(System.Text.Encoding.ASCII.GetBytes("WAVEfmt "));
                writer.Write(16);
                writer.Write((short)1);
                writer.Write((short)1);
                writer.Write(rate);
                writer.Write(rate);
                writer.Write((short)1);
                writer.Write((short)8);
                writer.Write(System.Text.Encoding.ASCII.GetBytes("data"));
                writer.Write(samples);
                // Each recording here is silence of the message's stated length, whereas the voice
                // mail server this stands in for serves the audio the caller left.
                writer.Write(Enumerable.Repeat((byte)0x80, samples).ToArray());
                writer.Flush();
                return data.ToArray();
            }
        }
    }
}
