// Runs the stand-ins for the communications server's SOAP services on this machine, at the paths of
// the client's app.config endpoints: WebServicesServer [port] (default 80).
namespace WebServicesServer
{
    using System;
    using Elderix.Communicator.Models;

    public static class Program
    {
        public static void Main(string[] args)
        {
            var port = args.Length > 0 ? int.Parse(args[0]) : 80;
            using (var ucs = new UcsServer())
            using (var csta = new CstaServer())
            {
                ucs.AddAccount("user", "password", new AccountInfo { accountId = "1", userName = "user", firstName = "Local", lastName = "User", displayName = "Local User", deskPhone = "1000" });
                ucs.AddHotDeskUser("1000", "1234");
                ucs.Start(new Uri($"http://127.0.0.1:{port}/ucs/ws/services/UCSService"));
                csta.Start(new Uri($"http://127.0.0.1:{port}/csta/services/CSTAProfile"));
                Console.WriteLine("Listening on port {0}; press Enter to stop.", port);
                Console.ReadLine();
            }
        }
    }
}
