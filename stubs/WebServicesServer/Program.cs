// Runs the stand-ins for the communications server's SOAP services on this machine, at the paths of
// the client's app.config endpoints, and its event channel: WebServicesServer [port] [event channel port]
// (defaults 80 and 8080; the client's TelephonyServerPort setting names the second).
namespace WebServicesServer
{
    using System;
    using Elderix.Communicator.Models;

    public static class Program
    {
        public static void Main(string[] args)
        {
            var port = args.Length > 0 ? int.Parse(args[0]) : 80;
            var eventPort = args.Length > 1 ? int.Parse(args[1]) : 8080;
            using (var ucs = new UcsServer())
            using (var csta = new CstaServer())
            using (var channel = new EventChannel(ucs))
            using (var voiceMail = new VoiceMailServer(ucs))
            using (var collaboration = new CollaborationServer(ucs))
            {
                csta.CallEvent += channel.PushCallEvent;
                csta.CallEnded += (calling, called, started, answered) => ucs.LogCall(calling, called, started, DateTime.Now - started, answered);
                ucs.StatusChanged += channel.PushStatus;
                voiceMail.MessageWaitingChanged += channel.PushMessageWaiting;
                collaboration.ConferenceStarted += channel.PushCollaborationInvite;
                channel.Start(eventPort);
                ucs.AddAccount("user", "password", new AccountInfo { accountId = "1", userName = "user", firstName = "Local", lastName = "User", displayName = "Local User", deskPhone = "1000", voiceMailbox = "1000", voiceMailNumber = "5000" });
                ucs.AddDestination("user", new Destination { DestType = DestinationType.DeskPhone, Label = "Desk phone", Number = "1000", Publish = true });
                ucs.AddDestination("user", new Destination { DestType = DestinationType.Voicemail, Label = "Voice mail", Number = "5000", Pin = "1234" });
                ucs.AddHotDeskUser("1000", "1234");
                ucs.Start(new Uri($"http://127.0.0.1:{port}/ucs/ws/services/UCSService"));
                csta.Start(new Uri($"http://127.0.0.1:{port}/csta/services/CSTAProfile"));
                voiceMail.Start(new Uri($"http://127.0.0.1:{port}/np-view/"));
                collaboration.Start(new Uri($"http://127.0.0.1:{port}/collab/clientws/services/CollabClientService"));
                Console.WriteLine("Listening on port {0}; press Enter to stop.", port);
                Console.ReadLine();
            }
        }
    }
}
