/*
 * Drives PhoneConnectionService against in-memory telephony: a subclass overrides CreatePhone so
 * the service builds its phone on an InMemoryNavigator. Each test subscribes to
 * PhoneConnectionStateChanged before connecting, because that event is the only signal the test
 * waits on, for at most five seconds. The first test checks that the phone's keys are copied into
 * the configuration once it is connected. The second connects with an explicit configuration,
 * disconnects, and checks that the account's desk phone then reconnects without a configuration
 * being passed in.
 */
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using Elderix.Communicator.DataProviders;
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

            public NavigatorPhoneConnectionService(IAccountProvider accountProvider, InMemoryNavigator navigator)
                : base(accountProvider, null, null, null, null)
            {
                this.navigator = navigator;
            }

            protected override IPhone CreatePhone()
            {
                // The same navigator fills both constructor arguments, so one object serves both
                // roles of Phone.
                return new Phone(this.navigator, this.navigator);
            }
        }

        [Fact]
        public void KeysAreReadOnceThePhoneReportsConnected()
        {
            var telephony = new InMemoryTelephony("5312", "5312", "08:00:0f:00:00:01");
            // Two keys, a line key and a speed-call key; the assertions below expect their labels
            // in this order and the second one's function to be SpeedCall.
            telephony.AddButton("2001", "Line0", "2001", false);
            telephony.AddButton("Bob", "SpeedCall", "2002", false);
            var service = new NavigatorPhoneConnectionService(null, new InMemoryNavigator("127.0.0.1", "1234", telephony));
            var configuration = new PhoneConfiguration { Extension = "2001", IpAddress = "127.0.0.1", Password = "1234" };
            // A ManualResetEventSlim stays set, so the Wait below succeeds even if Connected fired
            // before it began.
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
            // The service's ID takes the extension of the configuration it connected with.
            Assert.Equal("2001", service.ID);
            Assert.Equal(new[] { "2001", "Bob" }, configuration.ButtonConfigurations.Select(b => b.Label));
            Assert.Equal(Function.SpeedCall, configuration.ButtonConfigurations[1].Function);
            Assert.NotEmpty(configuration.SupportedFunctions);
            // The service keeps the very configuration object it was given and returns it when
            // looked up by extension.
            Assert.Same(configuration, service.GetPhoneConfigurationByExtension("2001"));
            service.DisconnectPhone();
        }

        // The desk phone at log-in, as the client's start asks for it once the credentials are validated. AccountProvider's
        // constructor and setters go through WPF's dispatcher (Mono has none): the provider is taken without its constructor,
        // holding the account info that the log-in sets.
        [Fact]
        public void TheAccountsDeskPhoneConnectsAtLogInWithItsKeptConfiguration()
        {
            var telephony = new InMemoryTelephony("5312", "5312", "08:00:0f:00:00:01");
            telephony.AddButton("2001", "Line0", "2001", false);
            var account = (AccountProvider)FormatterServices.GetUninitializedObject(typeof(AccountProvider));
            typeof(AccountProvider).GetField("accountInfo", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(account, new Elderix.Communicator.Models.ClientAccountInfo { DeskPhone = "2001" });
            var service = new NavigatorPhoneConnectionService(account, new InMemoryNavigator("127.0.0.1", "1234", telephony));
            // A semaphore is used rather than a reset event because this test waits for two
            // separate Connected events, and each Wait consumes one Release.
            var connected = new SemaphoreSlim(0);
            service.PhoneConnectionStateChanged += (s, e) =>
            {
                if (e.ConnectionState == ConnectionState.Connected)
                {
                    connected.Release();
                }
            };

            // Connected once through the connection window, its configuration is kept.
            service.ConnectPhone(new PhoneConfiguration { Extension = "2001", IpAddress = "127.0.0.1", Password = "1234" });
            Assert.True(connected.Wait(5000));
            service.DisconnectPhone();
            // Disconnecting clears ID to an empty string, so the later check for 2001 can only
            // pass after a fresh connection.
            Assert.Equal(string.Empty, service.ID);

            // No configuration is passed: the extension comes from the account's DeskPhone, 2001,
            // and is matched to the configuration kept from the first connection.
            service.ConnectPrimaryPhoneIfAppropriate();

            Assert.True(connected.Wait(5000));
            Assert.Equal("2001", service.ID);
            service.DisconnectPhone();
        }
    }
}
