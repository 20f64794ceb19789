namespace Elderix.Communicator.Views.Messaging
{
    /// <summary>
    /// Tells the contact folder window whether a folder of the tree is being filled.
    /// </summary>
    public class ContactTreePopulateMessage
    {
        public ContactTreePopulateMessage(bool populating)
        {
            this.Populating = populating;
        }

        public bool Populating { get; private set; }
    }
}
