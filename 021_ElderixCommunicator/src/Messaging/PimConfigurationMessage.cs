using GalaSoft.MvvmLight.Messaging;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// Reports whether a personal organizer is being configured.
    /// </summary>
    public class PimConfigurationMessage : MessageBase
    {
        public PimConfigurationMessage(bool isConfiguring)
        {
            this.IsConfiguring = isConfiguring;
        }

        public bool IsConfiguring { get; private set; }
    }
}
