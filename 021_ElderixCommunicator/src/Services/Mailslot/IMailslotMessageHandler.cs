namespace Elderix.Communicator.Services.Mailslot
{
    /// <summary>
    /// A handler of the commands that other programs send to one of the client's mailslots.
    /// </summary>
    public interface IMailslotMessageHandler
    {
        string MailslotName { get; }

        void Shutdown();
    }
}
