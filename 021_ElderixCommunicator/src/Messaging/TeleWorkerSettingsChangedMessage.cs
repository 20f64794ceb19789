using GalaSoft.MvvmLight.Messaging;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// TeleWorkerSettingsChangedMessage Class
    /// </summary>
    public class TeleWorkerSettingsChangedMessage : MessageBase
    {
        /// <summary>
        /// Initializes a new instance of the TeleWorkerSettingsChangedMessage class.
        /// </summary>
        public TeleWorkerSettingsChangedMessage()
        {
        }
    }
}
