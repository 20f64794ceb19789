// Stand-in for the communications server's event channel: a WebSocket endpoint on this machine
// (WebSocketSharp) that the client's WebSocketListener connects to after log-in, for the UCS stand-in's accounts. Each message is a
// JSON object with a "type". A client logs in ("login": userName, password, sessionId; answered by
// "session"); it then gets the call events of its account's devices ("callState", raised by the CSTA
// stand-in), the chats sent to its account ("chat", "typing",
// "chatLeave", "chatInvite", "chatFileLink", relayed between the clients of the accounts in the chat;
// a delivered chat is answered with "chatPending" for its room, one that reaches nobody comes back as
// "chatFailure"), the presence of the other accounts when
// their status changes ("presence"), invitations to the conferences that other accounts start
// ("collaborationInvite") and the changes of its voice mail's message waiting ("messageWaiting").
namespace WebServicesServer
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net;
    using Elderix.Communicator.Models;
    using Elderix.Communicator.WebServices.CollaborationService;
    using Newtonsoft.Json.Linq;
    using WebSocketSharp;
    using WebSocketSharp.Server;

    public class EventChannel : IDisposable
    {
        private class Client
        {
            public Session Session;
            public string UserName;
            public string[] Devices;
        }

        private class Session : WebSocketBehavior
        {
            public EventChannel Channel;

            public void SendText(string text)
            {
                Send(text);
            }

            protected override void OnMessage(MessageEventArgs e)
            {
                Channel.Receive(this, JObject.Parse(e.Data));
            }

            protected override void OnClose(CloseEventArgs e)
            {
                lock (Channel.sync) Channel.clients.Remove(ID);
            }
        }

        private readonly Dictionary<string, Client> clients = new Dictionary<string, Client>();
        private readonly object sync = new object();
        private readonly UcsServer ucs;
        private WebSocketServer server;

        /// <summary>The channel of the UCS stand-in's accounts: a client sees the calls of its account's devices.</summary>
        public EventChannel(UcsServer ucs)
        {
            this.ucs = ucs;
        }

        /// <summary>Listens on this machine at ws://127.0.0.1:port/events.</summary>
        public void Start(int port)
        {
            server = new WebSocketServer(IPAddress.Loopback, port);
            server.AddWebSocketService("/events", () => new Session { Channel = this });
            server.Start();
        }

        public void Dispose()
        {
            if (server != null) server.Stop();
        }

        /// <summary>A call event of a device goes to the clients that monitor it.</summary>
        public void PushCallEvent(string device, string rawEventData)
        {
            Push(c => c.Devices.Contains(device), new JObject { ["type"] = "callState", ["data"] = rawEventData });
        }

        /// <summary>An account's new status goes to the clients of the other accounts.</summary>
        public void PushStatus(string userName, UserStatus status)
        {
            var accountId = AccountId(userName);
            Push(c => AccountId(c.UserName) != accountId, new JObject { ["type"] = "presence", ["accountId"] = accountId, ["status"] = JObject.FromObject(status) });
        }

        /// <summary>A conference started by an account invites the other accounts among its participants (by their IDs).</summary>
        public void PushCollaborationInvite(string owner, CreateConferenceInfo info, CreateConferenceResult result)
        {
            var invited = (info.participant ?? new ConferenceParticipant[0]).Select(p => p.participantID).ToList();
            var details = new JObject
            {
                ["Topic"] = info.topic, ["ConferenceId"] = result.conferenceID, ["ParticipantLink"] = result.conferenceURL,
                ["LeaderLink"] = result.conferenceURL, ["DialInNumbers"] = new JArray(new[] { result.dialInNumber }.Where(n => !string.IsNullOrEmpty(n))),
            };
            Push(c => c.UserName != owner && invited.Contains(AccountId(c.UserName)), new JObject { ["type"] = "collaborationInvite", ["from"] = owner, ["details"] = details.ToString() });
        }

        public void PushMessageWaiting(string userName, bool isMessageWaiting)
        {
            Push(c => c.UserName.Equals(userName, StringComparison.OrdinalIgnoreCase), new JObject { ["type"] = "messageWaiting", ["isMessageWaiting"] = isMessageWaiting });
        }

        private string AccountId(string userName)
        {
            return ucs.AccountOf(userName)?.Info.accountId;
        }

        private int Push(Func<Client, bool> to, JObject message)
        {
            List<Client> targets;
            lock (sync) targets = clients.Values.Where(to).ToList();
            targets.ForEach(c => c.Session.SendText(message.ToString()));
            return targets.Count;
        }

        private void Receive(Session session, JObject message)
        {
            Client client;
            lock (sync) clients.TryGetValue(session.ID, out client);
            var type = (string)message["type"];
            if (type == "login")
            {
                var userName = (string)message["userName"];
                var password = (string)message["password"];
                var account = ucs.AccountOf(userName);
                // Without a password (a client of a server without WebSocket authentication) the
                // user name alone is taken.
                if (account == null || (password != null && !ucs.LogsIn(userName, password)))
                {
                    session.Context.WebSocket.Close(CloseStatusCode.PolicyViolation, "Authentication Failed");
                    return;
                }

                lock (sync) clients[session.ID] = new Client { Session = session, UserName = userName, Devices = ucs.DevicesOf(account) };
                var sessionId = (string)message["sessionId"];
                session.SendText(new JObject { ["type"] = "session", ["sessionId"] = string.IsNullOrEmpty(sessionId) ? session.ID : sessionId }.ToString());
                return;
            }

            if (client == null)
            {
                session.Context.WebSocket.Close(CloseStatusCode.PolicyViolation, "Not logged in");
                return;
            }

            // Chat: relayed to the clients of the other accounts in the chat, from this account.
            var from = AccountId(client.UserName);
            var recipients = (message["to"] as JArray)?.Values<string>().Where(id => id != from).ToList() ?? new List<string>();
            var relayed = (JObject)message.DeepClone();
            relayed["from"] = from;
            relayed["to"] = new JArray(recipients.Concat(new[] { from }));
            var delivered = Push(c => recipients.Contains(AccountId(c.UserName)), relayed) > 0;
            if (type == "chat")
            {
                var answer = delivered ? new JObject { ["type"] = "chatPending", ["chatRoomId"] = message["chatRoomId"] } : new JObject { ["type"] = "chatFailure", ["message"] = message };
                session.SendText(answer.ToString());
            }
        }
    }
}
