/*
 * Every member has an explicit value, running 0 to 9 without gaps, so reordering changes nothing.
 */
namespace Elderix.Communicator.Models
{
    public enum PhoneType
    {
        Unknown = 0,
        DeskPhone = 1,
        EHDU = 2,
        PRG = 3,
        SoftPhone = 4,
        Voicemail = 5,
        MobileExtension = 6,
        Other = 7,

        // Names the other parts use.
        EPR = 8,
        PersonalMiCC = 9,
    }
}
