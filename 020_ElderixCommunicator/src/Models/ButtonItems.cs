namespace Elderix.Communicator.Models
{
    /// <summary>
    /// Button items to be configured.
    /// </summary>
    public enum ButtonItems
    {

        /// <summary>
        /// The help
        /// </summary>
        help = 0,

        /// <summary>
        /// The answer
        /// </summary>
        answer,

        /// <summary>
        /// The pullback
        /// </summary>
        pullback,

        /// <summary>
        /// The hangup
        /// </summary>
        hangup,

        /// <summary>
        /// The exitconference
        /// </summary>
        exitconference,

        /// <summary>
        /// The hold
        /// </summary>
        hold,

        /// <summary>
        /// The xfr_blind
        /// </summary>
        xfr_blind,

        /// <summary>
        /// The xfr_attended
        /// </summary>
        xfr_attended,

        /// <summary>
        /// The xfr_voicemail
        /// </summary>
        xfr_voicemail,

        /// <summary>
        /// The xfr_hold
        /// </summary>
        xfr_hold,

        /// <summary>
        /// The xfr_cancel
        /// </summary>
        xfr_cancel,

        /// <summary>
        /// The xfr_complete
        /// </summary>
        xfr_complete,

        /// <summary>
        /// The conference
        /// </summary>
        conference,

        /// <summary>
        /// The splitconference
        /// </summary>
        splitconference,

        /// <summary>
        /// The trade
        /// </summary>
        trade,

        /// <summary>
        /// The dialpad
        /// </summary>
        dialpad,

        /// <summary>
        /// The noaction
        /// </summary>
        noaction,

        // Names the other parts use.
        Help = help,
        Answer = answer,
        PickUp = pullback,
        Drop = hangup,
        End = exitconference,
        Hold = hold,
        TransferWfms = xfr_blind,
        BlindTransfer = xfr_blind,
        Unsupervised = xfr_blind,
        SupervisedXfer = xfr_attended,
        ConsultTransfer = xfr_attended,
        ToVMail = xfr_voicemail,
        VoiceMessageDeposit = xfr_voicemail,
        HoldTransferTo = xfr_hold,
        Cancel = xfr_cancel,
        Complete = xfr_complete,
        Conference = conference,
        Split = splitconference,
        Swap = trade,
        DialPad = dialpad,
        None = noaction,
        VoiceMessageRetrieve = noaction + 1,
        Favorite = noaction + 2,
    }
}
