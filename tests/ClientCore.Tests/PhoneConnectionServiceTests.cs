using System.Linq;
using System.Threading;
using Elderix.Phone.Programming;
using Elderix.Phone.Programming.Chameleon;
using JalriRo;
using SyriFen.YA3.Services.PhoneConnectionService;
using Xunit;

namespace ClientCore.Tests
{
    public class PhoneConnectionServiceTests
    {
        /// <summary>
        /// The service with its phone on the navigator stand-in instead of the COM server.
        /// </summary>
        private class NavigatorPhoneConnectionService : PhoneConnectionService
        {
            private readonly InMemoryNavigator navigator;

            public NavigatorPhoneConnectionService(InMemoryNavigator navigator)
                : base(null, null, null, null, null)
            {
                this.navigator = navigator;
            }

            protected override IPhone CreatePhone()
            {
                return new Phone(this.navigator, this.navigator);
            }
        }

        [Fact]
        public void KeysAreReadOnceThePhoneReportsConnected()
        {
            var telephony = new InMemoryTelephony("5312", "5312", "08:00:0f:00:00:01");
            telephony.AddButton("2001", "Line0", "2001", false);
            telephony.AddButton("Bob", "SpeedCall", "2002", false);
            var service = new NavigatorPhoneConnectionService(new InMemoryNavigator("127.0.0.1", "1234", telephony));
            var configuration = new PhoneConfiguration { Extension = "2001", IpAddress = "127.0.0.1", Password = "1234" };
            var connected = new ManualResetEventSlim();
            service.PhoneConnectionStateChanged += (s, e) =>
            {
                if (e.ConnectionState == ConnectionState.Connected)
                {
                    connected.Set();
                }
            };

            service.DoConnectPhone(configuration);

            Assert.True(connected.Wait(5000));
            Assert.Equal("2001", service.ID);
            Assert.Equal(new[] { "2001", "Bob" }, configuration.ButtonConfigurations.Select(b => b.Label));
            Assert.Equal(Function.SpeedCall, configuration.ButtonConfigurations[1].Function);
            Assert.NotEmpty(configuration.SupportedFunctions);
            Assert.Same(configuration, service.GetPhoneConfigurationByExtension("2001"));
            service.DisconnectPhone();
        }
    }
}
