namespace SyriFen.BrataLio
{
    /// <summary>
    /// The phone states the softphone module reports through OnPhoneState (the int status).
    /// </summary>
    public enum PhoneState
    {
        cPS_NOT_REGISTERED = 0,
        cPS_REGISTERED = 1,
        cPS_FALLBACK = 2,
        cPS_FAILOVER = 3,
        cPS_LINK_FAILURE = 4
    }
}
