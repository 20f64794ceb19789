namespace Elderix.Communicator.Models
{
    public enum MessageType
    {
        Unspecified = 0,
        Voicemail = 1,
        Fax = 2
    }
}
