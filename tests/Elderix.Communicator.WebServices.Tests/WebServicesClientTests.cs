using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using Elderix.Communicator.Models;
using Elderix.Communicator.WebServices.CSTA;
using Elderix.Communicator.WebServices.UCSWebService;
using WebServicesServer;
using Xunit;
using CstaErrorValue = Elderix.Communicator.WebServices.CSTA.ErrorValue;
using UcsErrorValue = Elderix.Communicator.WebServices.UCSWebService.ErrorValue;

namespace Elderix.Communicator.WebServices.Tests
{
    // The generated clients against the local stand-ins, with the binding of the client's app.config
    // (basic HTTP, credentials as HTTP Basic).
    public class WebServicesClientTests
    {
        private static Uri LocalAddress(string path)
        {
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

        private static UCSServiceClient UcsClient(Uri address, string userName, string password)
        {
            var client = new UCSServiceClient(ClientBinding(), new EndpointAddress(address));
            client.ClientCredentials.UserName.UserName = userName;
            client.ClientCredentials.UserName.Password = password;
            return client;
        }

        [Fact]
        public void LogInReturnsTheAccountAndAWrongPasswordFaults()
        {
            using (var server = new UcsServer())
            {
                server.AddAccount("jdoe", "secret", new AccountInfo { accountId = "17", userName = "jdoe", displayName = "John Doe", deskPhone = "2001" });
                server.Start(LocalAddress("ucs/ws/services/UCSService"));

                var account = UcsClient(server.Address, "jdoe", "secret").GetAccountInfo();
                Assert.Equal("17", account.accountId);
                Assert.Equal("John Doe", account.displayName);
                Assert.Equal("2001", account.deskPhone);

                var fault = Assert.Throws<FaultException<UcsErrorValue>>(() => UcsClient(server.Address, "jdoe", "wrong").GetAccountInfo());
                Assert.Equal(ErrorCode.AUTHENTICATION_FAILED, fault.Detail.code);
            }
        }

        [Fact]
        public void HotDeskLogInWithAWrongPinFaultsWithTheTextTheClientShows()
        {
            using (var server = new UcsServer())
            {
                server.AddAccount("jdoe", "secret", new AccountInfo { accountId = "17" });
                server.AddHotDeskUser("3001", "1234");
                server.Start(LocalAddress("ucs/ws/services/UCSService"));
                var client = UcsClient(server.Address, "jdoe", "secret");

                var fault = Assert.Throws<FaultException<UcsErrorValue>>(() => client.HotdeskLoginRequest(new LoginInfo { userDn = "3001", pin = "9999" }));
                Assert.Equal("Bad Pin", fault.Detail.message.message);

                Assert.NotNull(client.HotdeskLoginRequest(new LoginInfo { userDn = "3001", pin = "1234" }));
            }
        }

        [Fact]
        public void CallIsMadeAndClearedAndClearingItAgainFaults()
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
                Assert.Equal(call.CallID, made.callingDevice.Items.OfType<string>().Single());
                Assert.Equal("2001", made.callingDevice.Items.OfType<LocalDeviceID>().Single().Value);

                var clear = new ClearConnection { connectionToBeCleared = made.callingDevice };
                client.CSTAClearConnection(clear);
                Assert.Empty(server.Calls);

                var fault = Assert.Throws<FaultException<CstaErrorValue>>(() => client.CSTAClearConnection(clear));
                Assert.Equal(OperationErrors.invalidConnectionID, fault.Detail.Item);
            }
        }
    }
}
