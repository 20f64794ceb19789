namespace Elderix.SoftPhone.Sip.Amsip
{
    // The managed types of the amsip SIP stack wrapper that SoftPhoneCallData holds (the wrapper
    // itself is not in the repository): only the types and the members the part uses.

    /// <summary>Media direction of an audio or video stream (SDP attribute).</summary>
    public enum Direction
    {
        Inactive,
        ReceiveOnly,
        SendOnly,
        SendReceive
    }

    /// <summary>A user agent event received from the SIP stack.</summary>
    public class Event
    {
    }

    /// <summary>A SIP contact: display name and URI.</summary>
    public class SipContact
    {
    }

    /// <summary>Information carried by an RTCP sender report.</summary>
    public class AmRtpRtcpSrEvent
    {
        /// <summary>The report read before any sender report has arrived.</summary>
        public static readonly AmRtpRtcpSrEvent Empty = new AmRtpRtcpSrEvent();
    }
}
