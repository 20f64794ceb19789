using System;

namespace Elderix.Phone.Programming.Chameleon
{
    /// <summary>
    /// This is the event enumeration that passed to the callback
    /// function.
    /// </summary>
    internal enum AsEvent : int
    {
        /// <summary>
        /// Values above zero that are not 0 or 1 are Winsock error numbers, for example 10061 for
        /// connection refused.
        /// </summary>
        GenericError = -1,
        ConnectionReady = 0,
        ConnectionDropped = 1,
        ConnectionRefused = 10061,
        TimedOut = 10060,
        WsaEconnabarted = 10053,
        WsaEconnreset = 10054,
        HostDown = 10064,
        HostUnreachable = 10065
    }

    /// <summary>
    /// This flag determines some basic settings of the Interface.
    /// </summary>
    [Flags]
    internal enum AsKeys : int
    {
        /// <summary>
        /// Bit flags that can be combined; for example NoGui | HandleErrors gives 0x003.
        /// </summary>
        NoGui           = 0x001,
        HandleErrors    = 0x002,
        Presence        = 0x004
    }

    /// <summary>
    /// This is the state of the Interface.
    /// </summary>
    internal enum AsState : int
    {
        Inactive    = 0x000,
        Active      = 0x001
    }

}
