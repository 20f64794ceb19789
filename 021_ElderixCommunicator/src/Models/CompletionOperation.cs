namespace Elderix.Communicator.Models
{
    /// <summary>
    /// How a call that was set up for it is to be completed: outpulsing digits after a made
    /// call, or finishing a consultation call as a conference, transfer, transfer to hold or to
    /// voice mail, or a conference with a recording device.
    /// </summary>
    public enum CompletionOperation
    {
        OutpulseDigits,
        Conference,
        ConferenceRecordingDevice,
        Transfer,
        TransferToHold,
        TransferToVoiceMail,
    }
}
