using GalaSoft.MvvmLight.Messaging;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// Signals that the contact chosen for the number Number changed.
    /// </summary>
    public class ContactMatchSelectionChangedMessage : MessageBase
    {
        public ContactMatchSelectionChangedMessage(string number)
        {
            this.Number = number;
        }

        public string Number { get; private set; }
    }
}
