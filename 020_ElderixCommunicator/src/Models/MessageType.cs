namespace Elderix.Communicator.Models
{
    public enum MessageType
    {
        Unspecified = 0,
        Voicemail = 1,
        Fax = 2,

        // Names the other parts use.
        VoiceMail = Voicemail,
        Voice = Voicemail,
        MissedCall = 3,
    }
}
