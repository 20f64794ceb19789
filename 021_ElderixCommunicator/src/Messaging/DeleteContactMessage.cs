using GalaSoft.MvvmLight.Messaging;
using Elderix.Communicator.Models;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// Reports that a contact of a personal organizer was deleted there.
    /// </summary>
    public class DeleteContactMessage : MessageBase
    {
        public DeleteContactMessage(IContact contactInformation)
        {
            this.ContactInformation = contactInformation;
        }

        public IContact ContactInformation { get; private set; }
    }
}
