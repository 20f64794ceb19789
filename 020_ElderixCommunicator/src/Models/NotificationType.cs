/*
 * Members take 0 to 9 by position. None and GoogleToken alias 0 and 5, so a switch cannot list
 * both names of one value; GoogleAuthenticationFailure is 9 + 1 = 10.
 */
namespace Elderix.Communicator.Models
{
    public enum NotificationType
    {
        Unspecified,
        DeviceOffline,
        DndConflict,
        AutoAnswerConflict,
        SIPRegistrationLostClaim,
        GoogleContactsAuthorization,
        SIPSoftphoneAuthenticationFaliure,
        WebsocketPortConnectionFailed,
        IncorrectTeleWorkerHostName,
        CorrectTeleWorkerHostName,

        // Names the other parts use.
        None = Unspecified,
        GoogleToken = GoogleContactsAuthorization,
        GoogleAuthenticationFailure = CorrectTeleWorkerHostName + 1,
    }
}
