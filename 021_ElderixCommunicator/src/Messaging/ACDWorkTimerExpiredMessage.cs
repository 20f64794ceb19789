using GalaSoft.MvvmLight.Messaging;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// Signals that ACDWork Timer has expired.
    /// </summary>
    public class ACDWorkTimerExpiredMessage : MessageBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ACDWorkTimerExpiredMessage" /> class.
        /// </summary>
        /// <param name="deviceNumber">The device number.</param>
        public ACDWorkTimerExpiredMessage(string deviceNumber)
        {
            // Stored unchecked; a null or empty number reaches receivers exactly as given.
            this.DeviceNumber = deviceNumber;
        }

        public string DeviceNumber { get; private set; }
    }
}
