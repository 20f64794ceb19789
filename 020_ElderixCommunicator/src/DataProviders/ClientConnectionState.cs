/*
 * Connection lifecycle states; LoggedIn aliases Connected (2) and ConnectedSfB takes the next free
 * value, 5.
 */
namespace Elderix.Communicator.DataProviders
{
	public enum ClientConnectionState
	{
        Disconnected,
        Connecting,
        Connected,
        Reconnecting,
        WaitingForReconnect,

        // Names the other parts use.
        LoggedIn = Connected,
        ConnectedSfB = WaitingForReconnect + 1,
	}
}
