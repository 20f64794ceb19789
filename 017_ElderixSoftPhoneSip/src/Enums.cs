namespace Elderix.SoftPhone.Sip
{
    /// <summary>
    /// The values are implicit and sequential from 0, so CallInvite is 1 and CallConferenced is 19.
    /// Inserting or reordering members renumbers every later value, which changes what any stored
    /// or exchanged number means.
    /// </summary>
    public enum CallEventType
    {
        /// <summary>
        ///   Call event reporting that the call state has gone back to an idle state. An agent contact has been completed,
        ///   but note that some media may remain on hold.
        /// </summary>
        CallIdle = 0,

        /// <summary>
        ///   Call event reporting an incoming call invite.
        /// </summary>
        CallInvite,

        /// <summary>
        ///   Call event reporting an incoming call invite with video.
        /// </summary>
        CallInviteVideo,

        /// <summary>
        ///   Call event reporting an incoming acknowledge.
        /// </summary>
        CallAcknowledged,

        /// <summary>
        ///   Call event reporting an incoming call clear. The call has ended or the remote party cancelled.
        /// </summary>
        CallCleared,

        /// <summary>
        ///   Call event reporting an incoming proceeding response. For an incoming call, there's no action required by the
        ///   client.
        /// </summary>
        CallProceeding,

        /// <summary>
        ///   Call event reporting an incoming ringing response. For an incoming call, there's no action required
        ///   by the client.
        /// </summary>
        CallRinging,

        /// <summary>
        ///   Call event reporting an incoming call answered response. For incoming calls, there's no action required
        ///   by the client.
        /// </summary>
        CallAnswered,

        /// <summary>
        ///   Call event reporting an incoming hold response. For an incoming call, there's no action required
        ///   by the client.
        /// </summary>
        CallHeld,

        /// <summary>
        ///   Call event reporting a remote party has put the call on hold.
        /// </summary>
        CallHold,

        /// <summary>
        ///   Call event reporting a remote party has taken the call off hold.
        /// </summary>
        CallOffHold,

        /// <summary>
        ///   Call event reporting a remote party has added video to the call.
        /// </summary>
        CallVideoAdded,

        /// <summary>
        ///   Call event reporting a remote party has removed video from the call.
        /// </summary>
        CallVideoRemoved,

        /// <summary>
        ///   Call event reporting an incoming attempted video addition has failed. The remote party may continue to attempt
        ///   video addition. For an incoming call, there's no action required by the client.
        /// </summary>
        CallVideoFailed,

        /// <summary>
        ///   Call event reporting an incoming transfer has succeeded. The calling party is being released, and the transfer
        ///   target must wait for the corresponding CallCleared event before the contact can be completed.
        /// </summary>
        CallTransferSuccess,

        /// <summary>
        ///   Call event reporting an attempted transfer has failed. The contact must be continued and completed by this client.
        /// </summary>
        CallTransferFailed,

        /// <summary>
        /// Sits between CallTransferFailed and CallFailure. Its position fixes its own value and
        /// the values of all members after it.
        /// </summary>
        CallUpdate,

        /// <summary>
        ///   Call event reporting an call attempt failure response.
        /// </summary>
        CallFailure,

        /// <summary>
        ///   Call event reporting a remote party is ringing.
        /// </summary>
        CallRingingMedia,

        /// <summary>
        ///   Call event reporting a remote party has taken off hold on both audio and video.
        /// </summary>
        CallOffHoldVideo,

        /// <summary>
        /// This is the last member. New event types are appended after it so that existing numbers
        /// keep their meaning.
        /// </summary>
        CallConferenced
    }

    /// <summary>
    /// The values are explicit, so members can be reordered without changing their numbers. None
    /// (0) is the default for an unset field.
    /// </summary>
    public enum State
    {
        /// <summary>
        /// Represents an invalid state.
        /// </summary>
        None = 0,

        /// <summary>
        /// Client is initializing.
        /// </summary>
        Initializing = 1,

        /// <summary>
        /// Client is initialized.
        /// </summary>
        Initialized = 2,

        /// <summary>
        /// Client is connecting.
        /// </summary>
        Connecting = 3,

        /// <summary>
        /// Client is connected.
        /// </summary>
        Connected = 4,

        /// <summary>
        /// Client is reconnecting.
        /// </summary>
        ReConnecting = 5,

        /// <summary>
        /// Client is closing.
        /// </summary>
        Closing = 6,

        /// <summary>
        /// Client closed.
        /// </summary>
        Closed = 7
    }

    /// <remarks>Order matches the C library values.</remarks>
    public enum TransportType
    {
        /// <summary>
        /// Uninitialized transport.
        /// </summary>
        Uninitialized = 0,
        /// <summary>
        /// UDP transport.
        /// </summary>
        Udp,
        /// <summary>
        /// TCP transport.
        /// </summary>
        Tcp,
        /// <summary>
        /// Not currently used.
        /// </summary>
        DtlsUdp,
        /// <summary>
        /// TLS transport.
        /// </summary>
        Tls
    }
}
