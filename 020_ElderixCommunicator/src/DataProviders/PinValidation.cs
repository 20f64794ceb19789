/*
 * PIN check outcomes with explicit values 0 to 12; InvalidPin is an alias of Invalid, so both
 * equal 2, and PinNeedsChange is 12.
 */
namespace Elderix.Communicator.DataProviders
{
    public enum PinValidation
    {
        Unknown = 0,
        NotInitialized = 1,
        Invalid = 2,
        Valid = 3,
        Locked = 4,
        MailboxInUse = 5,
        ServerNotConfigured = 6,
        BadConnection = 7,
        OtherError = 8,
        MailboxInvalid = 9,
        MailboxUnset = 10,
        OperationPending = 11,

        // Names the other parts use.
        InvalidPin = Invalid,
        PinNeedsChange = 12,
    }
}
