using GalaSoft.MvvmLight.Messaging;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// A message used to set the statusdata, clearonchange meta data elements of presence update message.
    /// This message is sent from presenc setup window to main window.
    /// </summary>
    public class SetPresenceStatusDataMessage : MessageBase
    {
        /// <summary>
        /// All three values are fixed at construction and stored unchecked; null StatusData or
        /// MetaData reaches the receiver as null.
        /// </summary>
        public SetPresenceStatusDataMessage(string statusData, bool clearOnStatusChange, string metaData)
        {
            StatusData = statusData;
            ClearOnStatusChange = clearOnStatusChange;
            MetaData = metaData;
        }

        public string StatusData { get; private set; }

        public bool ClearOnStatusChange { get; private set; }

        public string MetaData { get; private set; }
    }
}
