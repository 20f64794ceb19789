// Stands in for the navigator COM server (JalriRoClass: IElderixNavigator2 with the
// IElderixNavigatorEvents source). It connects to one phone held in memory instead of a desk
// phone on the network.
namespace JalriRo
{
    public class InMemoryNavigator : IElderixNavigator2, IElderixNavigatorEvents_Event
    {
        // The codes the server reports through Error: 0 connection ready, 1 connection dropped,
        // Winsock 10065 host unreachable.
        private const int ConnectionReady = 0;
        private const int ConnectionDropped = 1;
        private const int HostUnreachable = 10065;

        private readonly string ipAddress;
        private readonly string password;
        private readonly InMemoryTelephony telephony;
        private bool connected;

        /// <summary>
        /// A navigator for the phone <paramref name="telephony"/>, reachable at
        /// <paramref name="ipAddress"/> with <paramref name="password"/>.
        /// </summary>
        public InMemoryNavigator(string ipAddress, string password, InMemoryTelephony telephony)
        {
            this.ipAddress = ipAddress;
            this.password = password;
            this.telephony = telephony;
        }

        public event IElderixNavigatorEvents_ErrorEventHandler Error;
        public event IElderixNavigatorEvents_BankSwitchedEventHandler BankSwitched;

        public NavigatorTelephony Telephony
        {
            get { return telephony; }
        }

        /// <summary>
        /// An unknown address reports host unreachable and a wrong password a CSTA privilege
        /// violation, and both return false. Otherwise it reports the connection ready, brings the
        /// phone's telephony into service and returns true.
        /// </summary>
        public bool MakeConnection(string ipAddress, string password)
        {
            if (ipAddress != this.ipAddress)
            {
                Error?.Invoke(HostUnreachable);
                return false;
            }
            if (password != this.password)
            {
                telephony.RaiseCSTAErrorCode("privilegeViolation");
                return false;
            }
            connected = true;
            Error?.Invoke(ConnectionReady);
            telephony.RaiseBackInService();
            return true;
        }

        public void CloseConnection()
        {
            if (!connected)
                return;
            connected = false;
            Error?.Invoke(ConnectionDropped);
        }
    }
}
