namespace Elderix.Communicator.Models
{
    /// <summary>
    /// Represents the name of device call events received from the server.
    /// </summary>
    public enum DeviceCallEvent
    {

        #region Call Lifecycle

        /// <summary>
        /// The account code has been set for the call.
        /// </summary>
        Unknown = 0,

        AccountCodeSet = 3022,

        /// <summary>
        /// An ACD2 call was answered and delivered to a device, but was not automatically associated with an ACD2 group.
        /// </summary>
        ACD2Path = 3030,

        /// <summary>
        /// An ACD2 call was sent to the Path device but was not answered within the timeout period so is reported as a CallEstablished event (although the call has been dropped).
        /// </summary>
        ACD2Group = 3031,

        /// <summary>
        /// An ACD Agent logout event was received.
        /// </summary>
        ACDAgentFeature = 3028,

        /// <summary>
        /// An ACD Express Group event was received.
        /// </summary>
        ACDExpressGroup = 3035,

        /// <summary>
        /// An event was received for an O24 feature.
        /// </summary>
        ActivateFeature = 3027,

        /// <summary>
        /// The device received acall clear event.
        /// </summary>
        CallCleared = 3001,

        /// <summary>
        /// A new conferenced call was created as a result of conferencing calls together.
        /// </summary>
        CallConferenced = 3002,

        /// <summary>
        /// An incoming call has been offered to the device.
        /// </summary>
        CallDelivered = 3003,

        /// <summary>
        /// The call was diverted.
        /// </summary>
        CallDiverted = 3004,

        /// <summary>
        /// An incoming call has been established by the device.
        /// </summary>
        CallEstablished = 3005,

        /// <summary>
        /// The call has failed.
        /// </summary>
        CallFailed = 3006,

        /// <summary>
        /// The call has been held by the device.
        /// </summary>
        CallHeld = 3007,

        /// <summary>
        /// An outgoing call has been originated by the device for an external party.
        /// </summary>
        CallOriginated = 3008,

        /// <summary>
        /// The call has been queued.
        /// </summary>
        CallQueued = 3009,

        /// <summary>
        /// The device has received a call by the party call has been established by the device in error—.
        /// </summary>
        CallReceived = 3010,

        /// <summary>
        /// The call to the device has been taken out of a held state by the device.
        /// </summary>
        CallRetrieved = 3011,

        /// <summary>
        /// The call has been transferred, creating a new call for that device.
        /// </summary>
        CallTransferred = 3012,

        /// <summary>
        /// A response to an invoke has been received.
        /// </summary>
        CmdResponse = 3021,

        /// <summary>
        /// The device has received a conference held event.
        /// </summary>
        ConferenceHeld = 3020,

        /// <summary>
        /// A return response event is received on this device.
        /// </summary>
        ConferenceFeature = 3024,

        /// <summary>
        /// The device has dropped a call or has been deflected from a call.
        /// </summary>
        DeviceDropped = 3013,

        /// <summary>
        /// The device has received an event that ASC has stopped monitoring the device.
        /// </summary>
        ExtensionInUse = 3014,

        /// <summary>
        /// A forward event has been received on this device.
        /// </summary>
        ForwardFeature = 3029,

        /// <summary>
        /// An event associated with the devices group has been received.
        /// </summary>
        Group = 3032,

        /// <summary>
        /// A group presence event has been received on this device.
        /// </summary>
        GroupPresenceFeature = 3033,

        /// <summary>
        /// The device has received an event that ASC has started monitoring the device.
        /// </summary>
        InService = 3015,

        /// <summary>
        /// A monitor set has been received for the device.
        /// </summary>
        MonitorSet = 3016,

        /// <summary>
        /// The extension is not available to use for example no knowledge.
        /// </summary>
        OutOfService = 3017,

        /// <summary>
        /// A remote party update has been received for the device informing it of a change of its remote extension.
        /// </summary>
        RemotePartyUpdate = 3025,

        /// <summary>
        /// The device has received an event indicating that its controller link has been lost and an alternative controller link has been established.
        /// </summary>
        ResilientDevice = 3026,

        /// <summary>
        /// A routing device event has been received on this device.
        /// </summary>
        RoutingDevice = 3023,

        /// <summary>
        /// The device received a trunk outpulsed event.
        /// </summary>
        TrunkDigitsOutpulsed = 3034,

        /// <summary>
        /// The Work timer has expired.
        /// </summary>
        WorkTimerExpired = 3018,

        /// <summary>
        /// A userID feature event has been received.
        /// </summary>
        UserIdFeature = 3019,

        /// <summary>
        /// Work not Ready feature--.
        /// </summary>
        WorkNotReady = 9999

        #endregion

    }
}
