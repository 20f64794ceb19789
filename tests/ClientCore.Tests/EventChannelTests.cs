using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Net.WebSockets;
using System.Text;
using System.Threading.Tasks;
using System.ServiceModel;
using System.Threading;
using Elderix.Communicator.DataProviders;
using Elderix.Communicator.Listeners;
using Elderix.Communicator.Messaging;
using Elderix.Communicator.Models;
using Elderix.Communicator.WebServices;
using Elderix.Communicator.WebServices.CSTA;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Threading;
using Newtonsoft.Json.Linq;
using WebServicesServer;
using Xunit;

namespace ClientCore.Tests
{
    // The client's event channel (WebSocketListener, with its address and credentials given) against the stand-in's
    // endpoint. The messages it sends are taken here from the messenger: their receivers (CallStateListener,
    // ChatListener, StatusListener), the calls (DeviceCall) and chat rooms need WPF, which Mono lacks. The calls are made
    // and controlled through the generated CSTA client as CstaWebService builds its requests (CstaWebService reads
    // ApplicationSettings, which can't load under Mono).
    // The messenger and the dispatcher helper are set for the whole process, so these tests run apart from the others.
    [CollectionDefinition(nameof(EventChannelTests), DisableParallelization = true)]
    [Collection(nameof(EventChannelTests))]
    public class EventChannelTests : IDisposable
    {
        private readonly Messenger messenger = new Messenger();

        public EventChannelTests()
        {
            Messenger.OverrideDefault(messenger);
            // The state provider raises its changes through the UI dispatcher.
            DispatcherHelper.Initialize();
        }

        public void Dispose()
        {
            Messenger.Reset();
            DispatcherHelper.Reset();
        }

        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static WebSocketListener Connect(int port, string userName, string password)
        {
            var listener = new WebSocketListener(null, new StateProvider(), new WebServicesService(null, null, "127.0.0.1", userName, password), new Uri($"ws://127.0.0.1:{port}/events"), userName, password);
            listener.Connect();
            Assert.True(SpinWait.SpinUntil(() => listener.SessionID != null, 10000), "No session from the event channel.");
            return listener;
        }

        private static T Next<T>(BlockingCollection<T> received)
        {
            Assert.True(received.TryTake(out var item, 10000), "Nothing arrived on the event channel.");
            return item;
        }

        private static ConnectionID Connection(string device, string callID)
        {
            return new ConnectionID { Items = new object[] { new LocalDeviceID { Value = device }, callID } };
        }

        // The channel as WebSocketListener opens it, logged in, with the call events read from it. The listener hands each
        // event to ProcessCallStateItemMessage, whose DeviceCallState.Parse fills the parties through Dispatcher.Invoke(Action),
        // which Mono's WindowsBase lacks: here the events are parsed without their party records (46, 64).
        private static BlockingCollection<IDeviceCallState> CallStates(int port, string userName, string password)
        {
            var socket = new ClientWebSocket();
            socket.ConnectAsync(new Uri($"ws://127.0.0.1:{port}/events"), CancellationToken.None).Wait();
            var login = new JObject { ["type"] = "login", ["userName"] = userName, ["password"] = password };
            socket.SendAsync(new ArraySegment<byte>(Encoding.UTF8.GetBytes(login.ToString())), WebSocketMessageType.Text, true, CancellationToken.None).Wait();
            var buffer = new byte[65536];
            Func<JObject> receive = () => JObject.Parse(Encoding.UTF8.GetString(buffer, 0, socket.ReceiveAsync(new ArraySegment<byte>(buffer), CancellationToken.None).Result.Count));
            Assert.Equal("session", (string)receive()["type"]);
            var states = new BlockingCollection<IDeviceCallState>();
            Task.Run(() =>
            {
                while (socket.State == WebSocketState.Open)
                {
                    var records = ((string)receive()["data"]).Split('\x1e').Where(r => !r.StartsWith("#PP46=") && !r.StartsWith("#PP64="));
                    states.Add(DeviceCallState.Parse(string.Join("\x1e", records)));
                }
            });
            return states;
        }

        [Fact]
        public void CallMadeOnALineArrivesAsItsStateAndIsHeldAndClearedByItsID()
        {
            var port = FreePort();
            var address = new Uri($"http://127.0.0.1:{FreePort()}/csta/services/CSTAProfile");
            using (var ucs = new UcsServer())
            using (var csta = new CstaServer())
            using (var channel = new EventChannel(ucs))
            {
                ucs.AddAccount("jdoe", "secret", new AccountInfo { accountId = "17", deskPhone = "2001" });
                csta.CallEvent += channel.PushCallEvent;
                channel.Start(port);
                csta.Start(address);
                var states = CallStates(port, "jdoe", "secret");
                var client = new CSTAProfileClient(new BasicHttpBinding(), new EndpointAddress(address));

                // The line's device as CstaWebService names it: tenant, extension and monitor handle.
                client.CSTAMakeCall(new MakeCall { callingDevice = new DeviceID { Value = "acme:2001:2001" }, calledDirectoryNumber = new DeviceID { Value = "2002" } });
                var made = Next(states);
                Assert.Equal(DeviceCallEvent.CallDelivered, made.EventType);
                Assert.Equal("2001", made.MonitorHandle);
                // The call's ID as DeviceCall.FullyQualifiedGlobalCallID makes it from the state.
                var callID = made.SessionID + ":" + made.EventCallID;
                Assert.Equal(callID, Assert.Single(csta.Calls).CallID);

                client.CSTAHoldCall(new HoldCall { callToBeHeld = Connection("acme:2001:2001", callID) });
                Assert.Equal("Held", csta.Calls.Single().Parties.Single(p => p.Device == "2001").State);
                var held = Next(states);
                Assert.Equal(DeviceCallEvent.CallHeld, held.EventType);
                Assert.Equal(DeviceCallStates.Held, held.State);

                client.CSTAClearConnection(new ClearConnection { connectionToBeCleared = Connection("acme:2001:2001", callID) });
                Assert.Empty(csta.Calls);
                Assert.Equal(DeviceCallEvent.CallCleared, Next(states).EventType);
            }
        }
    
        // The chat as ChatListener sends it for SendChatMessage (its rooms need WPF): to the room's participants.
        [Fact]
        public void ChatOfOneAccountArrivesAtTheOthersClientAsAChatItemOfTheRoom()
        {
            var port = FreePort();
            using (var ucs = new UcsServer())
            using (var channel = new EventChannel(ucs))
            {
                ucs.AddAccount("jdoe", "secret", new AccountInfo { accountId = "17" });
                ucs.AddAccount("asmith", "secret2", new AccountInfo { accountId = "18" });
                ucs.AddAccount("nobody", "secret3", new AccountInfo { accountId = "19" });
                channel.Start(port);
                var items = new BlockingCollection<JObject>();
                var pending = new BlockingCollection<string>();
                var refused = new BlockingCollection<JObject>();
                messenger.Register<ProcessChatItemMessage>(this, m => items.Add((JObject)m.Data));
                messenger.Register<ProcessChatPendingMessage>(this, m => pending.Add(m.ChatRoomID));
                messenger.Register<SendChatMessageFailureMessage>(this, m => refused.Add(m.WspMessage));
                var sender = Connect(port, "jdoe", "secret");
                var receiver = Connect(port, "asmith", "secret2");

                sender.Send(new SendWspMessage(new JObject { ["type"] = "chat", ["chatRoomId"] = "room1", ["to"] = new JArray("18"), ["text"] = "Hello", ["time"] = 1L }).WspMessage);
                var item = Next(items);
                Assert.Equal("room1", (string)item["chatRoomId"]);
                Assert.Equal("17", (string)item["from"]);
                Assert.Equal("Hello", (string)item["text"]);
                Assert.Equal("room1", Next(pending));

                // An account with no client: the server refuses the chat.
                sender.Send(new JObject { ["type"] = "chat", ["chatRoomId"] = "room2", ["to"] = new JArray("19"), ["text"] = "Hi" }.ToString());
                Assert.Equal("room2", (string)Next(refused)["chatRoomId"]);
                sender.Close();
                receiver.Close();
            }
        }

        // The presence item as StatusListener receives it (its contacts need WPF); the status set through the generated client.
        [Fact]
        public void StatusSetByOneAccountArrivesAsPresenceAtTheOthersClient()
        {
            var port = FreePort();
            var address = new Uri($"http://127.0.0.1:{FreePort()}/ucs/ws/services/UCSService");
            using (var ucs = new UcsServer())
            using (var channel = new EventChannel(ucs))
            {
                ucs.AddAccount("jdoe", "secret", new AccountInfo { accountId = "17" });
                ucs.AddAccount("asmith", "secret2", new AccountInfo { accountId = "18" });
                ucs.StatusChanged += channel.PushStatus;
                ucs.Start(address);
                channel.Start(port);
                var presence = new BlockingCollection<JObject>();
                messenger.Register<ProcessPresenceItemMessage>(this, m => presence.Add((JObject)m.Data));
                var watcher = Connect(port, "jdoe", "secret");

                var binding = new BasicHttpBinding(BasicHttpSecurityMode.TransportCredentialOnly);
                binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.Basic;
                var client = new Elderix.Communicator.WebServices.UCSWebService.UCSServiceClient(binding, new EndpointAddress(address));
                client.ClientCredentials.UserName.UserName = "asmith";
                client.ClientCredentials.UserName.Password = "secret2";
                var away = new Status { Name = "Away" };
                client.AddStatus(ref away);
                client.SetCurrentStatusId(away.Id, string.Empty);

                var item = Next(presence);
                Assert.Equal("18", (string)item["accountId"]);
                Assert.Equal(away.Id, (long)item["status"]["id"]);
                watcher.Close();
            }
        }
    }
}
