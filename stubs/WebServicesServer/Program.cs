// Runs the stand-ins for the communications server's SOAP services on this machine, at the paths of
// the client's app.config endpoints, its event channel, error report upload and installer download:
// WebServicesServer [port] [event channel port] [folder] [client version] [installer]
// (defaults 80, 8080 and the current folder; the client's TelephonyServerPort setting names the second).
// The folder keeps the error reports and the HTTPS certificate; the client version is what GetVersion
// offers (none when not given), the installer the file served at https://127.0.0.1/ucs/client/UCA.msi
// (with none given, there is no HTTPS listener).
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
            var folder = args.Length > 2 ? args[2] : Environment.CurrentDirectory;
            var clientVersion = args.Length > 3 ? Version.Parse(args[3]) : null;
            var installer = args.Length > 4 ? args[4] : null;
            using (var ucs = new UcsServer())
            using (var csta = new CstaServer())
            using (var channel = new EventChannel(ucs))
            using (var voiceMail = new VoiceMailServer(ucs))
            using (var collaboration = new CollaborationServer(ucs))
            using (new ErrorReportServer(new Uri($"http://127.0.0.1:{port}/ucs/errorreport/upload"), folder))
            using (installer != null ? new InstallerServer(443, "/ucs/client/UCA.msi", installer, folder) : null)
            {
                ucs.ClientVersion = clientVersion;
                csta.CallEvent += channel.PushCallEvent;
                csta.CallEnded += (calling, called, started, answered) => ucs.LogCall(calling, called, started, DateTime.Now - started, answered);
                // An unanswered call goes to the called account's voice mail.
                csta.CallEnded += (calling, called, started, answered) => { if (!answered) voiceMail.TakeMessage(calling, called, DateTime.Now - started); };
                ucs.StatusChanged += channel.PushStatus;
                voiceMail.MessageWaitingChanged += channel.PushMessageWaiting;
                collaboration.ConferenceStarted += channel.PushCollaborationInvite;
                channel.Start(eventPort);
                ucs.AddAccount("user", "password", new AccountInfo { accountId = "1", contactId = "1", userName = "user", firstName = "Local", lastName = "User", displayName = "Local User", deskPhone = "1000", softPhone = "1001", registrationCode = "5678", switchIP = "127.0.0.1", voiceMailbox = "1000", voiceMailNumber = "5000", voiceMailType = (int)Elderix.Communicator.WebServices.UCSWebService.VoiceMailType.NuPoint }, "Softphone", "VisualVoicemail");
                ucs.AddDestination("user", new Destination { DestType = DestinationType.DeskPhone, DestTypes = new Attributes { Destination.DEST_TYPE_DESKPHONE }, Label = "Desk phone", Number = "1000", Publish = true, DialableFrom = true });
                ucs.AddDestination("user", new Destination { DestType = DestinationType.SoftPhone, DestTypes = new Attributes { Destination.DEST_TYPE_SOFTPHONE }, Label = "Softphone", Number = "1001", MacAddress = "02:00:00:00:10:01", Publish = true, DialableFrom = true });
                ucs.AddDestination("user", new Destination { DestType = DestinationType.Voicemail, DestTypes = new Attributes { Destination.DEST_TYPE_VOICEMAIL }, Label = "Voice mail", Number = "5000", Pin = "1234" });
                // A colleague: a second account in the directory, for presence, chat and conferences between two clients.
                ucs.AddAccount("colleague", "password", new AccountInfo { accountId = "2", contactId = "2", userName = "colleague", firstName = "Other", lastName = "User", displayName = "Other User", deskPhone = "2000", switchIP = "127.0.0.1" });
                ucs.AddDestination("colleague", new Destination { DestType = DestinationType.DeskPhone, DestTypes = new Attributes { Destination.DEST_TYPE_DESKPHONE }, Label = "Desk phone", Number = "2000", Publish = true, DialableFrom = true });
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
