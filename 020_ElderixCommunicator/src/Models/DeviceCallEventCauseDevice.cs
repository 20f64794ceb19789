using System;

namespace Elderix.Communicator.Models
{
    /// <summary>
    /// Represents a device call event cause device type.
    /// </summary>
    [Flags]
    public enum DeviceCallEventCauseDevice
    {
        /// <summary>
        /// There is no device.
        /// </summary>
        NADevice = 0,

        /// <summary>
        /// Another device has dropped from the call.
        /// </summary>
        AnotherDevice = 1,

        /// <summary>
        /// This device has dropped from the call.
        /// </summary>
        ThisDevice = 2,
    }
}
