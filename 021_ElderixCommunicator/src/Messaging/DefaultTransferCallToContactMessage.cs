using GalaSoft.MvvmLight.Messaging;
using Elderix.Communicator.Models;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// Asks for Call to be transferred to Number (of Contact) the way TransferType says.
    /// </summary>
    public class DefaultTransferCallToContactMessage : MessageBase
    {
        public DefaultTransferCallToContactMessage(IDeviceCall call, string number, IContact contact, ButtonItems transferType)
        {
            this.Call = call;
            this.Number = number;
            this.Contact = contact;
            this.TransferType = transferType;
        }

        public IDeviceCall Call { get; private set; }

        public string Number { get; private set; }

        public IContact Contact { get; private set; }

        public ButtonItems TransferType { get; private set; }
    }
}
