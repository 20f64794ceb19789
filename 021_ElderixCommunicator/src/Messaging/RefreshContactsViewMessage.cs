using GalaSoft.MvvmLight.Messaging;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// Update the UI's list of contacts.
    /// </summary>
    public class RefreshContactsViewMessage : MessageBase { }
}
