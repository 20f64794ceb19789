namespace Elderix.SoftPhone.Sip
{
    using Elderix.SoftPhone.Sip.Amsip;

    /// <summary>
    /// SoftPhone-specific data associated with a call
    /// </summary>
    internal class SoftPhoneCallData
    {
        /// <summary>
        /// Initializes a new instance of the SoftPhoneCallData class.
        /// </summary>
        public SoftPhoneCallData()
        {
            // Both sender reports start as Empty rather than null, so the call data can be read
            // before any report has arrived on either stream.
            this.AudioSenderReport = AmRtpRtcpSrEvent.Empty;
            // The video report starts the same way, even on calls that carry no video at all.
            this.VideoSenderReport = AmRtpRtcpSrEvent.Empty;
        }

        /// <summary>
        /// Unique identifier for the dialog
        /// </summary>
        public int DialogId;

        /// <summary>
        /// Unique identifier for the transaction
        /// </summary>
        public int TransactionId;

        /// <summary>
        /// Flag which is true if the call has been established and we can receive mid-call events
        /// </summary>
        public bool CallEstablished;

        /// <summary>
        /// Previous user agent event received for this particular transaction
        /// </summary>
        public Event PreviousEvent;

        /// <summary>Remote endpoint's asserted identity</summary>
        public SipContact AssuredIdentity;

        /// <summary>Audio direction</summary>
        public Direction? AudioDirection;

        /// <summary>Video direction</summary>
        public Direction? VideoDirection;

        /// <summary>Filesystem path of the image that is to be sent instead of the camera's video</summary>
        public string CameraImagePath;

        /// <summary>A value indicating whether sending of the video from the videocamera is muted</summary>
        public bool CameraMuted;

        /// <summary>Information included in the sender report received on the audio</summary>
        public AmRtpRtcpSrEvent AudioSenderReport;

        /// <summary>Information included in the sender report received on the video</summary>
        public AmRtpRtcpSrEvent VideoSenderReport;
    }
}
