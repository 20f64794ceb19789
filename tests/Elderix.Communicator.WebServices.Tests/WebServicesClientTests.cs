/*
 * Runs the generated CSTA client over HTTP against a local CstaServer. A call placed with
 * CSTAMakeCall must show up on the server, and clearing the returned connection must remove it.
 * LocalAddress supplies a free loopback port, and ClientBinding supplies security settings that
 * send the user name and password as HTTP Basic credentials.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using Elderix.Communicator.WebServices.CSTA;
using WebServicesServer;
using Xunit;

namespace Elderix.Communicator.WebServices.Tests
{
    // The generated CSTA client against the local stand-in, with the binding of the client's app.config
    // (basic HTTP, credentials as HTTP Basic); the UCS paths are tested through WebServicesService.
    public class WebServicesClientTests
    {
        private static Uri LocalAddress(string path)
        {
            // Port 0 lets the operating system choose an unused port. The listener is stopped at
            // once so the server can bind that same port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return new Uri($"http://127.0.0.1:{port}/{path}");
        }

        private static BasicHttpBinding ClientBinding()
        {
            var binding = new BasicHttpBinding(BasicHttpSecurityMode.TransportCredentialOnly);
            binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.Basic;
            return binding;
        }

        [Fact]
        public void CallIsMadeAndCleared()
        {
            using (var server = new CstaServer())
            {
                var address = LocalAddress("csta/services/CSTAProfile");
                server.Start(address);
                var client = new CSTAProfileClient(ClientBinding(), new EndpointAddress(address));
                client.ClientCredentials.UserName.UserName = "jdoe";
                client.ClientCredentials.UserName.Password = "secret";

                var made = client.CSTAMakeCall(new MakeCall
                {
                    callingDevice = new DeviceID { Value = "2001" },
                    calledDirectoryNumber = new DeviceID { Value = "5550100" },
                    callCharacteristics = new CallCharacteristics { highPriorityCall = true, highPriorityCallSpecified = true },
                    extensions = new CSTACommonArguments { privateData = new CSTAPrivateData { Item = new byte[] { 0x61 } } }
                });
                var call = Assert.Single(server.Calls);
                Assert.Equal("5550100", call.CalledNumber);
                // Items holds both the call ID (a string) and the device (a LocalDeviceID), and
                // OfType pulls each one out. The ID must equal the one the server recorded.
                Assert.Equal(call.CallID, made.callingDevice.Items.OfType<string>().Single());
                Assert.Equal("2001", made.callingDevice.Items.OfType<LocalDeviceID>().Single().Value);

                // The connection returned by MakeCall is passed back unchanged, so the server can
                // find the call by the ID it handed out.
                var clear = new ClearConnection { connectionToBeCleared = made.callingDevice };
                client.CSTAClearConnection(clear);
                Assert.Empty(server.Calls);
            }
        }
    }
}
