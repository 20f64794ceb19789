using GalaSoft.MvvmLight.Messaging;
using Elderix.Communicator.Models;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// Reports that a contact of a personal organizer was changed there (ContactInformation holds the new data).
    /// </summary>
    public class EditContactsMessage : MessageBase
    {
        public EditContactsMessage(IContact contactInformation)
        {
            this.ContactInformation = contactInformation;
        }

        public IContact ContactInformation { get; private set; }
    }
}
