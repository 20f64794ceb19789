using GalaSoft.MvvmLight.Messaging;
using Elderix.Communicator.Models;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// A message to signal that a the device has a change in audio status
    /// </summary>
    public class SoftPhoneIOEventMessage : MessageBase
    {
        /// <summary>
        /// Both are set once and read-only afterwards; enum values are not range-checked, so a cast
        /// from an undefined number passes straight through.
        /// </summary>
        public SoftPhoneIOEventMessage(DeviceIOStatus iostatusincoming, DeviceType iotypeincoming)
        {
            IOStatus = iostatusincoming;
            IOType = iotypeincoming;
        }

        /// <summary>
        /// Gets the IO Status.
        /// </summary>
        /// <value>The Speaker and Microphone state.</value>
        public DeviceIOStatus IOStatus { get; private set; }

        /// <summary>
        /// Gets the IO Type.
        /// </summary>
        /// <value>The IO type.</value>
        public DeviceType IOType { get; private set; }        
    }
}
