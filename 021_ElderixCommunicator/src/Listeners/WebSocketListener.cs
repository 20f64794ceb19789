/*
 * Keeps one WebSocket to the server at a time in a field guarded by socketLock. Connect closes any
 * open socket, makes the new one current, connects and waits, logs in, and starts a long-running
 * Receive loop bound to that socket. Receive assembles frames into text messages and hands each to
 * Dispatch, which turns it into a messenger message. Close takes the socket out of the field, so a
 * Receive loop that ends can tell a deliberate close from a lost channel. Whether an encryption
 * service was given decides whether settings are read and saved and how messages are posted.
 */
namespace Elderix.Communicator.Listeners
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Net.WebSockets;
    using System.Text;
    using System.Threading;
    using System.Threading.Tasks;

    using Common.Logging;

    using GalaSoft.MvvmLight.Messaging;

    using Elderix.Communicator.DataProviders;
    using Elderix.Communicator.ExtensionMethods;
    using Elderix.Communicator.Messaging;
    using Elderix.Communicator.Models;
    using Elderix.Communicator.Services;
    using Elderix.Communicator.Settings;
    using Elderix.Communicator.WebServices;

    using Newtonsoft.Json.Linq;

    /// <summary>
    /// The server's event channel ("WSP"): a WebSocket to the telephony server of the settings
    /// (ws://TelephonyServerHost:TelephonyServerPort/events), opened after log-in. Every message is a
    /// JSON object whose "type" names it. The client logs in first ("login" with the user name, the
    /// password where the server supports WebSocket authentication, and the session it had); the
    /// server answers with the session ("session"). Incoming messages become the client's messages in
    /// <see cref="Dispatch"/>: call states, chat items (chat, typing, leave, invite, file link),
    /// pending chats, refused chats, presence and the server's notifications. SendWspMessage sends its
    /// JSON as it is.
    /// </summary>
    public class WebSocketListener
    {
        /// <summary>
        /// Maximum number of messages kept for the dump; the 101st drops the oldest.
        /// </summary>
        private const int DumpSize = 100;

        private readonly ILog logger = LogManager.GetLogger<WebSocketListener>();
        private readonly IAccountProvider accountProvider;
        private readonly IStateProvider stateProvider;
        private readonly IWebServicesService webServicesService;
        private readonly IEncryptionService encryptionService;
        /// <summary>
        /// Guarded by its own lock, separate from the socket's.
        /// </summary>
        private readonly Queue<string> recentMessages = new Queue<string>();
        /// <summary>
        /// Guards the socket field; Send holds it for the whole send.
        /// </summary>
        private readonly object socketLock = new object();
        /// <summary>
        /// The current socket, null when closed or lost.
        /// </summary>
        private ClientWebSocket socket;
        private Uri address;
        private string userName;
        private string password;
        private string sessionID;

        public WebSocketListener(IAccountProvider accountProvider, IStateProvider stateProvider, IWebServicesService webServicesService, IEncryptionService encryptionService)
            : this(accountProvider, stateProvider, webServicesService, null, null, null)
        {
            this.encryptionService = encryptionService;
            // Connect runs on a task because it waits for the connection synchronously.
            Messenger.Default.ThreadSafeRegister<CredentialsValidatedMessage>(this, m => Task.Factory.StartNew(this.Connect));
            Messenger.Default.ThreadSafeRegister<WebSocketReconnectMessage>(this, m => Task.Factory.StartNew(this.Connect));
            Messenger.Default.ThreadSafeRegister<CloseWebSocketMessage>(this, m => this.Close());
            Messenger.Default.ThreadSafeRegister<ApplicationTerminatingMessage>(this, m => this.Close());
            Messenger.Default.ThreadSafeRegister<SendWspMessage>(this, m => this.Send(m.WspMessage));
            Messenger.Default.ThreadSafeRegister<SendWspDumpMessage>(this, m => this.Dump());
        }

        /// <summary>
        /// Takes the server's address and the credentials as given; the application settings are not
        /// read or written, and no message starts or closes the channel.
        /// </summary>
        public WebSocketListener(IAccountProvider accountProvider, IStateProvider stateProvider, IWebServicesService webServicesService, Uri address, string userName, string password)
        {
            this.accountProvider = accountProvider;
            this.stateProvider = stateProvider;
            this.webServicesService = webServicesService;
            this.address = address;
            this.userName = userName;
            this.password = password;
        }

        /// <summary>The session the server gave this client.</summary>
        public string SessionID
        {
            get { return this.sessionID; }
        }

        /// <summary>
        /// Opens the channel (closing one that is open) and logs in. A failure leaves the state
        /// ConnectionLost and tells the user.
        /// </summary>
        public void Connect()
        {
            // Closing first keeps at most one socket current.
            this.Close();
            if (this.encryptionService != null)
            {
                // Settings are read on every connect, so changed host, port or credentials apply
                // at the next reconnect.
                this.ReadSettings();
            }

            var newSocket = new ClientWebSocket();
            lock (this.socketLock)
            {
                // The socket becomes current before connecting, so a Close during the connect
                // finds it.
                this.socket = newSocket;
            }

            this.SetState(SocketConnectionState.Connecting, null);
            try
            {
                // Wait wraps failures in an AggregateException; GetBaseException gives the
                // underlying message.
                newSocket.ConnectAsync(this.address, CancellationToken.None).Wait();
            }
            catch (Exception e)
            {
                this.logger.Error("The event channel could not connect to " + this.address, e);
                this.SetState(SocketConnectionState.ConnectionLost, e.GetBaseException().Message);
                this.Post(new NotificationEventMessage(NotificationType.WebsocketPortConnectionFailed));
                return;
            }

            this.SetState(SocketConnectionState.Connected, null);
            // The session is the one from the settings or from an earlier "session" reply; on the
            // first login it is null and goes out as JSON null.
            var login = new JObject { ["type"] = "login", ["userName"] = this.userName, ["sessionId"] = this.sessionID };
            if (this.webServicesService.IsSupportingWebSocketAuthentication)
            {
                login["password"] = this.password;
            }

            this.Send(login.ToString());
            // The loop gets this socket, not the field, so it can later see whether it is still
            // current.
            Task.Factory.StartNew(() => this.Receive(newSocket), TaskCreationOptions.LongRunning);
        }

        public void Close()
        {
            ClientWebSocket oldSocket;
            lock (this.socketLock)
            {
                // Swapped out under the lock; the close and dispose happen outside it so Send is
                // not held up by the close handshake.
                oldSocket = this.socket;
                this.socket = null;
            }

            if (oldSocket == null)
            {
                return;
            }

            try
            {
                // The close handshake is given at most one second; the socket is disposed whether
                // or not it finished.
                oldSocket.CloseAsync(WebSocketCloseStatus.NormalClosure, string.Empty, CancellationToken.None).Wait(1000);
            }
            catch (Exception e)
            {
                this.logger.Warn("The event channel did not close cleanly.", e);
            }

            oldSocket.Dispose();
            // After this the Receive loop of the old socket finds it is no longer current and ends
            // without reporting a lost channel.
            this.SetState(SocketConnectionState.Closed, null);
        }

        public void Send(string text)
        {
            lock (this.socketLock)
            {
                // Text sent while the channel is not open is logged and dropped.
                if (this.socket == null || this.socket.State != WebSocketState.Open)
                {
                    this.logger.WarnFormat("The event channel is not open; not sent: {0}", text);
                    return;
                }

                // Kept before sending, so the dump shows every attempted send; ">" marks outgoing,
                // "<" incoming.
                this.Keep("> " + text);
                // The send waits inside the lock, so sends from several threads never overlap.
                this.socket.SendAsync(new ArraySegment<byte>(Encoding.UTF8.GetBytes(text)), WebSocketMessageType.Text, true, CancellationToken.None).Wait();
            }
        }

        /// <summary>
        /// Each message from the server as the client's message for it.
        /// </summary>
        private void Dispatch(string text)
        {
            this.Keep("< " + text);
            // Text that is not JSON throws here; the exception reaches Receive's catch, which ends
            // the loop and reports the channel lost.
            var message = JObject.Parse(text);
            switch (message.GetStringValue("type"))
            {
                case "session":
                    // Stored for the next login; saved to the settings only when the settings are
                    // in use.
                    this.sessionID = message.GetStringValue("sessionId");
                    if (this.encryptionService != null)
                    {
                        this.SaveSessionID();
                    }

                    break;
                case "callState":
                    this.Post(new ProcessCallStateItemMessage(message.GetStringValue("data")));
                    break;
                case "chat":
                case "typing":
                case "chatLeave":
                case "chatInvite":
                case "chatFileLink":
                    this.Post(new ProcessChatItemMessage(message));
                    break;
                case "chatPending":
                    this.Post(new ProcessChatPendingMessage(message.GetStringValue("chatRoomId")));
                    break;
                case "chatFailure":
                    this.Post(new SendChatMessageFailureMessage((JObject)message["message"]));
                    break;
                case "presence":
                    this.Post(new ProcessPresenceItemMessage(message));
                    break;
                case "collaborationInvite":
                    this.Post(new ShowCollaborationInviteNotificationMessage(message.GetStringValue("from"), message.GetStringValue("details")));
                    break;
                case "failedSipVideoCall":
                    // A video call failure for an extension with no line is ignored.
                    var line = this.accountProvider.DeviceLines.ThreadSafeFirstOrDefault(l => l.Extension == message.GetStringValue("extension"));
                    if (line != null)
                    {
                        this.Post(new FailedSipVideoCallMessage(line));
                    }

                    break;
                case "messageWaiting":
                    this.Post(new SetMessageWaitingIndicatorMessage(message.GetBooleanValue("isMessageWaiting")));
                    // The same flag both sets the indicator and starts a mailbox synchronization.
                    this.Post(new SynchronizeMessagesMessage(message.GetBooleanValue("isMessageWaiting")));
                    break;
                case "statusDetails":
                    // An unknown operation name throws and, as with bad JSON, ends the receive
                    // loop.
                    var operation = (OperationChangedMessage.Operation)Enum.Parse(typeof(OperationChangedMessage.Operation), message.GetStringValue("operation"));
                    this.Post(new StatusDetailsChangedMessage(operation, message.GetLongValue("id"), message.GetStringValue("name")));
                    break;
                case "statuses":
                    this.Post(new StatusesChangedMessage());
                    break;
                case "calendar":
                    this.Post(new UpdateCalendarSettingsMessage());
                    break;
                case "corporateContactsSync":
                    this.Post(new CorporateContactsSyncStatusChangeMessage(message.GetStringValue("status")));
                    break;
                default:
                    // Unknown types are logged and the channel stays open.
                    this.logger.WarnFormat("Unknown event channel message: {0}", text);
                    break;
            }
        }

        private void Receive(ClientWebSocket receiving)
        {
            // A message longer than the buffer arrives over several reads, collected until
            // EndOfMessage: 20000 bytes come as 8192, 8192 and 3616.
            var buffer = new byte[8192];
            string error = null;
            try
            {
                using (var text = new MemoryStream())
                {
                    while (receiving.State == WebSocketState.Open)
                    {
                        var result = receiving.ReceiveAsync(new ArraySegment<byte>(buffer), CancellationToken.None).Result;
                        if (result.MessageType == WebSocketMessageType.Close)
                        {
                            // The server's close description is reported as the reason.
                            error = receiving.CloseStatusDescription;
                            break;
                        }

                        text.Write(buffer, 0, result.Count);
                        if (result.EndOfMessage)
                        {
                            this.Dispatch(Encoding.UTF8.GetString(text.ToArray()));
                            // Emptied for the next message so the stream is reused.
                            text.SetLength(0);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                error = e.GetBaseException().Message;
            }

            // A channel that this client did not close was lost.
            lock (this.socketLock)
            {
                // A socket replaced or cleared by Close or a new Connect ends quietly; otherwise
                // the field is cleared so Send stops using it.
                if (this.socket != receiving)
                {
                    return;
                }

                this.socket = null;
            }

            this.logger.WarnFormat("The event channel was lost: {0}", error);
            this.SetState(SocketConnectionState.ConnectionLost, error);
        }

        private void ReadSettings()
        {
            var settings = ApplicationSettings.Default;
            this.address = new UriBuilder("ws", settings.TelephonyServerHost, settings.TelephonyServerPort, "events").Uri;
            this.userName = settings.UserName;
            // The stored password is decrypted here.
            this.password = this.encryptionService.Decrypt(settings.Password);
            this.sessionID = settings.WebSocketSessionID;
        }

        private void SaveSessionID()
        {
            ApplicationSettings.Default.WebSocketSessionID = this.sessionID;
        }

        private void SetState(SocketConnectionState state, string error)
        {
            // Stored before posting, so handlers that read the provider see the new state.
            this.stateProvider.WebSocketState = state;
            this.Post(new WebSocketConnectionStateChangedMessage(state, error));
        }

        /// <summary>
        /// The client's listener (the one of the settings) sends its messages on the UI thread, as
        /// the other listeners do; one with its address given sends them on the channel's thread.
        /// </summary>
        private void Post<TMessage>(TMessage message)
        {
            if (this.encryptionService != null)
            {
                Messenger.Default.ThreadSafeSend(message);
            }
            else
            {
                Messenger.Default.Send(message);
            }
        }

        /// <summary>
        /// The last messages of the channel are kept for the error report's log.
        /// </summary>
        private void Keep(string text)
        {
            lock (this.recentMessages)
            {
                this.recentMessages.Enqueue(text);
                if (this.recentMessages.Count > DumpSize)
                {
                    this.recentMessages.Dequeue();
                }
            }
        }

        private void Dump()
        {
            lock (this.recentMessages)
            {
                // Logged under the queue's lock, so the listed messages are one consistent
                // snapshot, oldest first.
                this.logger.InfoFormat("Event channel {0}, session {1}, state {2}; last messages:{3}{4}", this.address, this.sessionID, this.stateProvider.WebSocketState, Environment.NewLine, string.Join(Environment.NewLine, this.recentMessages));
            }
        }
    }
}
