using GalaSoft.MvvmLight.Messaging;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// Reports the progress text of a corporate contacts synchronization.
    /// </summary>
    public class CorporateContactsSyncStatusChangeMessage : MessageBase
    {
        public CorporateContactsSyncStatusChangeMessage(string status)
        {
            this.Status = status;
        }

        public string Status { get; private set; }
    }
}
