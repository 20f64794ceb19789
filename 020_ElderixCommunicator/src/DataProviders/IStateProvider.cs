/*
 * Change-notifying contract for application-wide connection state: lifecycle and error enums,
 * TimeToReconnect, termination and initialization flags, a read-only IsOnline, and separate SIP
 * and web socket states. Also defines PlaybackCallState and SocketConnectionState, each with
 * Unknown = 0 as its default value.
 */
using System.ComponentModel;

namespace Elderix.Communicator.DataProviders
{
    public interface IStateProvider : INotifyPropertyChanged
    {
        bool IsApplicationTerminating { get; set; }
        bool IsConnectionInitialized { get; set; }
        ClientConnectionErrorState ClientErrorState { get; set; }
        ClientConnectionState ClientState { get; set; }
        int TimeToReconnect { get; set; }
        bool IsOnline { get; }
        SocketConnectionState SipSocketState { get; set; }
        SocketConnectionState WebSocketState { get; set; }
    }

    public enum PlaybackCallState
    {
        Unknown = 0,
        Closed = 1,
        Connected = 2,
        Dialing = 3,
        Playing = 4,
        Recording = 5,
        WaitForAnswer = 6,
    }
    public enum SocketConnectionState
    {
        Unknown = 0,
        Closed = 1,
        Connected = 2,
        ConnectionLost = 3,
        Connecting = 4
    }
}
