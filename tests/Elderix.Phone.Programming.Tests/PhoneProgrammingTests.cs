/*
 * Connects Phone to an InMemoryNavigator over an in-memory desk phone and checks both outcomes of
 * a connect. With the right password, the phone reports Connected and its extension, and a key can
 * be programmed and read back. With a wrong one, Connect fails and the Error and Disconnected
 * events carry the reasons. Connected, Changed and Disconnected are awaited through
 * ManualResetEventSlim with a five-second limit, so the checks run only after the events have
 * fired.
 */
namespace Elderix.Phone.Programming.Tests
{
    using System.Linq;
    using System.Threading;
    using Elderix.Phone.Programming.Chameleon;
    using JalriRo;
    using Xunit;

    public class PhoneProgrammingTests
    {
        private static InMemoryTelephony DeskPhone()
        {
            // The telephony gets three keys: a programming key, a line key with number 2001, and a
            // blank key.
            var telephony = new InMemoryTelephony("5312", "5312", "08:00:0f:00:00:01");
            telephony.AddButton("Prog", "Program", string.Empty, true);
            telephony.AddButton("2001", "Line0", "2001", false);
            telephony.AddButton(string.Empty, string.Empty, string.Empty, false);
            return telephony;
        }

        [Fact]
        public void ProgramsAKeyAndReadsItBack()
        {
            var navigator = new InMemoryNavigator("127.0.0.1", "1234", DeskPhone());
            // The same navigator fills both constructor parameters.
            using (IPhone phone = new Phone(navigator, navigator))
            {
                var connected = new ManualResetEventSlim();
                phone.Connected += (s, e) => connected.Set();

                Assert.True(phone.Connect("127.0.0.1", "1234"));
                Assert.True(connected.Wait(5000));
                Assert.Equal(ConnectionState.Connected, phone.ConnectionState);
                Assert.Equal("2001", phone.Extension);

                IButton button = phone.Buttons.Single(b => b.ID == "3");
                var changed = new ManualResetEventSlim();
                button.Changed += (s, e) => changed.Set();
                // Program returns true when the request is accepted. The new label, function and
                // number are read only after Changed has fired.
                Assert.True(button.Program("Bob", Function.SpeedCall, "2002"));
                Assert.True(changed.Wait(5000));

                Assert.Equal("Bob", button.Label);
                Assert.Equal(Function.SpeedCall, button.Function);
                Assert.Equal("2002", button.Number);
            }
        }

        [Fact]
        public void WrongPasswordFailsTheConnection()
        {
            var navigator = new InMemoryNavigator("127.0.0.1", "1234", DeskPhone());
            using (IPhone phone = new Phone(navigator, navigator))
            {
                ErrorReason error = ErrorReason.None;
                DisconnectReason reason = DisconnectReason.None;
                var disconnected = new ManualResetEventSlim();
                phone.Error += (s, e) => error = e.Reason;
                phone.Disconnected += (s, e) => { reason = e.Reason; disconnected.Set(); };

                Assert.False(phone.Connect("127.0.0.1", "0000"));
                Assert.True(disconnected.Wait(5000));
                // error is set in the Error handler. Only Disconnected is waited for, so the Error
                // event must have been raised by then.
                Assert.Equal(ErrorReason.PrivilegeViolation, error);
                Assert.Equal(DisconnectReason.AuthenticationFailed, reason);
            }
        }
    }
}
