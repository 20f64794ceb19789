namespace Elderix.Communicator.Models
{
    /// <summary>
    /// Represents a partial event cause for the received events.
    /// </summary>
    public enum DeviceCallEventCause
    {
        #region account

        /// <summary>
        /// Response to set account code invoke.
        /// </summary>
        Unknown = 0,

        AccountCodeSet = 394,

        #endregion account

        #region acd events

        /// <summary>
        /// An ACD agent has not accepted the request in time causing the request to be rerouted. Note: This only applies if using the ACD Agent Definity feature.
        /// </summary>
        ACDAgentTimeout = 381,

        /// <summary>
        /// Call abandoned feature is present.
        /// </summary>
        ACDCallAbandoned = 309,

        /// <summary>
        /// Call delivered feature is present.
        /// </summary>
        ACDCallDelivered = 293,

        /// <summary>
        /// Call queued feature is present.
        /// </summary>
        ACDCallQueued = 289,

        /// <summary>
        /// Delivery failed.
        /// </summary>
        ACDCallQueuedFailed = 337,

        /// <summary>
        /// Call queue has overflowed.
        /// </summary>
        ACDCallQueuedOverflowed = 341,

        /// <summary>
        /// Queued call has been received.
        /// </summary>
        ACDCallReceived = 385,

        /// <summary>
        /// Call has been redirected.
        /// </summary>
        ACDCallRedirected = 345,

        /// <summary>
        /// Help call feature is present.
        /// </summary>
        ACDHelpCall = 177,

        /// <summary>
        /// Interflowed call dequeued.
        /// </summary>
        ACDInterflowedDisconnected = 349,

        /// <summary>
        /// Interflowed call queued feature is present.
        /// </summary>
        ACDInterflowedRerouted = 353,

        /// <summary>
        /// Rad started feature is present.
        /// </summary>
        ACDRadStarted = 317,

        /// <summary>
        /// Another call queued an a different split has been dequeued due to the call being serviced on another split.
        ///</summary>
        ACDRemoteCallDequeued = 453,

        /// <summary>
        /// Remote call queued distributed.
        /// </summary>
        ACDRemoteCallDistributed = 457,

        /// <summary>
        /// Another ACD Split has reported to the ASC that a call has been queued to a split and the ASC has initiated a routing request to the split.
        /// If other devices are silently monitoring the queue device then a communications event is also sent to these devices
        /// </summary>
        ACDRemoteCallQueued = 449,

        /// <summary>
        /// Calls has been distributed.
        /// </summary>
        ACDRequest = 357,

        /// <summary>
        /// Call Distributed-- Request has disconnected from the call.
        /// </summary>
        ACDRequestDisconnected = 361,

        /// <summary>
        /// Call Distributed cause--Distributed to delivered request again.
        /// </summary>
        ACDRequestRerouted = 365,

        /// <summary>
        /// Re-queued to distributed--Re-queued to deliver the request to another device.
        /// </summary>
        ACDRequeueRequest = 369,

        /// <summary>
        /// Request details--Request disconnected from the call.
        /// </summary>
        ACDRequeueRequestDisconnected = 373,

        /// <summary>
        /// Requeued- Rerouted--Rerouted to deliver the request to another request.
        /// </summary>
        ACDRequeueRequestRerouted = 377,

        /// <summary>
        /// Silent monitor--Effective from R6.0, this value indicates tthat the device sent the silent monitor invoke to its local ASC.
        /// </summary>
        ACDSilentMonitor = 285,

        /// <summary>
        /// Monitored device dropped-- The monitored device has dropped from the call.
        /// </summary>
        ACDSilentMonitorDropped = 445,

        /// <summary>
        /// Silent monitor established.
        /// </summary>
        ACDSilentMonitorEstablished = 282,

        /// <summary>
        /// Silent monitor invoke--An invoke to monitor the call silently has been received.
        /// </summary>
        ACDSilentMonitorInvoked = 30,

        /// <summary>
        /// Features Changed--an ACD Split has requested an change to the features allowed in the call.
        /// </summary>
        FeaturesAllowedChanged = 618,

        /// <summary>
        /// Monitored device dropped--The monitored device has dropped from the call.
        /// </summary>
        ACDSilentMonitorMemberDropped = 445

        #endregion acd events

        , 

        #region call lifecycle

        /// <summary>
        /// Alternate performed--An alternate call is performed.
        /// </summary>
        AlternateCallInvoked = 226,

        /// <summary>
        /// Answer.
        /// </summary>
        Answered = 73,

        /// <summary>
        /// Answer performed--An answer call invoke has been received.
        /// </summary>
        AnswerInvoked = 78,

        /// <summary>
        /// Answer received.
        /// </summary>
        CallAnswered = 545,

        /// <summary>
        /// Callback performed--The callback invoke has been received.
        /// </summary>
        CallbackInvoked = 146,

        /// <summary>
        /// Callback matured.
        /// </summary>
        CallbackMatured = 181,

        /// <summary>
        /// Connection cleared--The call is no longer active.
        /// </summary>
        CallDisconnected = 549,

        /// <summary>
        /// ACD split distributing the call.
        /// </summary>
        CallDistributed = 541,

        /// <summary>
        /// Trying to contact user whose call is waiting.
        /// </summary>
        CallIsWaiting = 169,

        /// <summary>
        /// Call has been overflowed.
        /// </summary>
        CallOverflowed = 553,

        /// <summary>
        /// On queue--The call has been queued.
        /// </summary>
        CallQueued = 164,

        /// <summary>
        /// Remote user has cleared already queued call.
        /// </summary>
        CallWaitingPartyDisconnected = 557,

        /// <summary>
        /// On queue persistent call forward.
        /// </summary>
        CFACallQueued = 565,

        /// <summary>
        /// Persistent call forward number busy.
        /// </summary>
        CFADestinationBusy = 572,

        /// <summary>
        /// On queue persistent call forward when busy.
        /// </summary>
        CFBCallQueued = 569,

        /// <summary>
        /// Persistent call forward when busy number busy
        /// </summary>
        CFBDestinationBusy = 576,

        /// <summary>
        /// On queue persistent call forward when no answer.
        /// </summary>
        CFNCallQueued = 561,

        /// <summary>
        /// Call is cleared but requested to remain established long enough to be reported to a silent monitoring device. 
        /// Cause value of one alerts silent monitor the restricted information may be requested. 
        /// Cause value of two notifies silent monitor restricted information is not retained in new ASC messages.
        /// </summary>
        Cleared = 5,

        /// <summary>
        /// Request received to clear the call.
        /// </summary>
        ClearInvoked = 10,

        /// <summary>
        /// Conference On Hold--The conference call has been placed in a on hold state its connections are dropped.
        /// </summary>
        ConferenceCallHeld = 497,

        /// <summary>
        /// Conference Retrieved--The conference call has been placed into a retrieved state its connections are re-established.
        /// </summary>
        ConferenceCallRetrieved = 501,

        /// <summary>
        /// Conference consultation call on hold--A conference consultation call has been placed on hold.
        /// </summary>
        ConferenceConsHeld = 489,

        /// <summary>
        /// Conference consultation call retrieved--A conference consultation call has been retrieved.
        /// </summary>
        ConferenceConsRetrieved = 493,

        /// <summary>
        /// Called parties reconnected in response to a conference invoke.
        /// </summary>
        /// <remarks>
        /// Subsequently an event cause conference established is sent on both calls with the same device identifier to indicate 
        /// that these calls have been conferenced creating a conference call at the digital switch.
        /// If calls are not able to connect following a conference invoke then new calls.
        /// </remarks>
        Conferenced = 13,

        /// <summary>
        /// Conference established.
        /// </summary>
        ConferenceEstablished = 481,

        /// <summary>
        /// Conference performed--Request to conference calls together received.
        /// </summary>
        ConferenceInvoked = 18,

        /// <summary>
        /// New device added to conference.
        /// </summary>
        ConferenceMemberAdded = 485,

        /// <summary>
        /// Device removed from conference.
        /// </summary>
        ConferenceMemberDropped = 241,

        /// <summary>
        /// Conference monitor set.
        /// </summary>
        ConferenceMonitorSet = 477,

        /// <summary>
        /// Advice of changes to conference parties.
        /// </summary>
        ConferenceRemoteUpdate = 509,

        /// <summary>
        /// Split performed--A split call is performed.
        /// </summary>
        ConferenceSplit = 81,

        /// <summary>
        /// Call Performed--A split call invoke has been received.
        /// </summary>
        ConferenceSplitInvoked = 86,

        /// <summary>
        /// Transfer Performed--A transfer invoke without a consultation call has been received.
        /// </summary>
        ConferenceTransferred = 505,

        /// <summary>
        /// Held Performed.
        /// </summary>
        ConfRetrieveInvoked = 437,

        /// <summary>
        /// Cals Performed--A consultation call has been requested.
        /// </summary>
        ConsCallInvoked = 150,

        /// <summary>
        /// Consultation dropped as a result of the consultation device releasing its call. This is a forced clear event.
        /// </summary>
        ConsHeldPartyDropped = 245,

        /// <summary>
        /// Call performed--A request has been received to put the call into a held state. error cause  could also be given.
        /// </summary>
        ConsHold = 133,

        /// <summary>
        /// Hold performed--A Hold invoke has been received from the device to put the call into a held state.
        /// </summary>
        ConsHoldInvoked = 593,

        /// <summary>
        /// Communication failure to ACD SLM.
        /// </summary>
        ControllerCommsFailed = 520,

        /// <summary>
        /// Communication restored to ACD SLM.
        /// </summary>
        ControllerCommsRestored = 524,

        /// <summary>
        /// Ringing.
        /// </summary>
        Delivered = 32,

        /// <summary>
        /// External party busy.
        /// </summary>
        DestinationBusy = 100,

        /// <summary>
        /// External party DND.
        /// </summary>
        DestinationDoNotDisturb = 104,

        /// <summary>
        /// External party does not answer.
        /// </summary>
        DestinationNotObtainable = 108,

        /// <summary>
        /// Destination device unavailable.
        /// </summary>
        DestinationUnavailable = 388,

        /// <summary>
        /// Device has been changed from out of service to a human activated state from a remote location.
        /// </summary>
        DeviceInService = 270,

        /// <summary>
        /// Device is not available to use for example busied manually try again later.
        /// </summary>
        DeviceOutOfService = 278,

        /// <summary>
        /// Forward all performed.
        /// </summary>
        DivertedAlwaysFrom = 185,

        /// <summary>
        /// Called call forward all.
        /// </summary>
        DivertedAlwaysTo = 36,

        /// <summary>
        /// Call Forward Away.
        /// </summary>
        DivertedNoAnswerAway = 60,

        /// <summary>
        /// Call forward no answer performed.
        /// </summary>
        DivertedNoAnswerFrom = 189,

        /// <summary>
        /// Called call forward no answer.
        /// </summary>
        DivertedNoAnswerTo = 40,

        /// <summary>
        /// Call forward on busy performed.
        /// </summary>
        DivertedOnBusyFrom = 193,

        /// <summary>
        /// Call forward on busy.
        /// </summary>
        DivertedOnBusyTo = 44,

        /// <summary>
        /// Call Coverage Pickup Away.
        /// </summary>
        DivertedPickupAway = 65,

        /// <summary>
        /// The EHDU is opening the EHDU door or has pressed the EHDU access button and is currently accessing voicemail.
        /// </summary>
        EHDUAccess = 604,

        /// <summary>
        /// The EHDU is performing a callback.
        /// </summary>
        EHDUCallback = 608,

        /// <summary>
        /// Error detected in invoke message.
        /// </summary>
        ErrorDetected = 112,

        /// <summary>
        /// The device has requested an establish for a device the AVD has reported that The device is in use and its status event will be transmitted shortly.
        /// </summary>
        ExtensionInUse = 264,

        /// <summary>
        /// Global Call ID updated.
        /// </summary>
        GlobalCallIDUpdated = 537,

        /// <summary>
        /// The device has initiated an active handoff of a call to another voice engine device.
        /// </summary>
        HandoffPush = 584,

        /// <summary>
        /// Consultation call dropped as a result of the speech path cleared and/or engineered change.
        /// </summary>
        HardHeldPartyDropped = 249,

        /// <summary>
        /// The device has requested a path replacement operation on an active established call.
        /// </summary>
        HardHold = 137,

        /// <summary>
        /// Call Hold performed.
        /// </summary>
        HardHoldInvoked = 142,

        /// <summary>
        /// Held Call retrieved.
        /// </summary>
        HardHoldRetrieve = 441,

        /// <summary>
        /// An error occurred because too many intrusions have been selected.
        /// </summary>
        Intrusion = 21,

        /// <summary>
        /// The device has requested a intrusion on another party.
        /// </summary>
        IntrusionInvoked = 26,

        /// <summary>
        /// User has entered an non-existent account code.
        /// </summary>
        InvalidAccountCode = 116,

        /// <summary>
        /// The has been selected by one of the device selection functions.
        /// </summary>
        MemberAnswered = 589,

        /// <summary>
        /// Two or more devices have inadvertently monitored the same device.
        /// </summary>
        MonitorSet = 272,

        /// <summary>
        /// Calls were queued to an ACD or route point split but all the calls have been delivered to agents and no agents are available to take the call.
        /// </summary>
        NetworkBusy = 324,

        /// <summary>
        /// ISDN network congestion detected. The network could not successfully deliver the call.
        /// </summary>
        NetworkCongestion = 332,

        /// <summary>
        /// ISDN network returned a congestion message.
        /// </summary>
        NetworkNotObtainable = 328,

        /// <summary>
        /// The device established a new call.
        /// </summary>
        NewCall = 197,

        /// <summary>
        /// Request to make a new call.
        /// </summary>
        NewCallInvoked = 158,

        /// <summary>
        /// External party does not answer in allocated ringing time.
        /// </summary>
        NoAnswer = 120,

        /// <summary>
        /// Invalid digits outpulsed.
        /// </summary>
        NoSuchNumber = 124,

        /// <summary>
        /// Originated on ONS--A trunk device with barge in allowed originated a call on ONS.
        /// </summary>
        ONSCallOriginated = 468,

        /// <summary>
        /// End Consultation.
        /// </summary>
        OtherDeviceCleared = 161,

        /// <summary>
        /// The device has been dropped from the call by another device or an external party has hung up.
        /// </summary>
        OtherDeviceDropped = 253,

        /// <summary>
        /// The ASC has requested that an ACD agent device should start monitoring the call at the device if the new controller can satisfy the request.
        /// </summary>
        PeerInService = 596,

        /// <summary>
        /// The ASC cannot satisfy the request to add an ACD Agent device to the busyout list.
        /// </summary>
        PeerOutOfService = 600,

        /// <summary>
        /// The device has answered another device call.
        /// </summary>
        Pickup = 89,

        /// <summary>
        /// Pickup Of Network Rerouted Calls.
        /// </summary>
        PickupInvoked = 94,

        /// <summary>
        /// Request denied invalid device identifier in invoke.
        /// </summary>
        PrivilegeViolation = 128,

        /// <summary>
        /// The device has ceased to listen to the queue music.
        /// </summary>
        QueuedPartyDropped = 257,

        /// <summary>
        /// ACD manager unavailable.
        /// </summary>
        RADUnavailable = 514,

        /// <summary>
        /// Consultation dropped as a result of the divert call not being answered and recalling the call.
        /// </summary>
        RecallHeldParty = 201,

        /// <summary>
        /// Away from a redirect.
        /// </summary>
        RedirectedAway = 68,

        /// <summary>
        /// The device established a new call,calling redirecting to a remote party.
        /// </summary>
        RedirectedFrom = 205,

        /// <summary>
        /// Handoff completed callback redirecting to a remote.
        /// </summary>
        RedirectedHandoff = 532,

        /// <summary>
        /// Pickup redirected calls.
        /// </summary>
        RedirectedOnError = 48,

        /// <summary>
        /// Called redirection to a remote party.
        /// </summary>
        RedirectedTo = 52,

        /// <summary>
        /// The remote party number for the device changed.
        /// </summary>
        RemotePartyUpdated = 473,

        /// <summary>
        /// Release.
        /// </summary>
        Retrieve = 229,

        /// <summary>
        /// Retrieve performed--A retrieve call invoke has been received.
        /// </summary>
        RetrieveInvoked = 234,

        /// <summary>
        /// Call abandoned.
        /// </summary>
        RoutingDeviceCallAbandoned = 409,

        /// <summary>
        /// Call offloaded used when the route point split to which the call has beeen queued has been overflowed to a different split.
        /// </summary>
        RoutingDeviceCallOverflow = 401,

        /// <summary>
        /// Call queued the call has been queued to an ACD split.
        /// </summary>
        RoutingDeviceCallQueued = 397,

        /// <summary>
        /// Call rerouted the request has been rerouted to a different device.
        /// </summary>
        RoutingDeviceCallRerouted = 405,

        /// <summary>
        /// Call forward all call queued the call has been queued to an RP because of a Forward All preference on the called device.
        /// </summary>
        RoutingDeviceCFALWAYSCallQueued = 429,

        /// <summary>
        /// Call forward busy call queued the call has been queued to an RP because of a Forward Busy preference on the called device.
        /// </summary>
        RoutingDeviceCFBUSYCallQueued = 421,

        /// <summary>
        /// Call forward no answer call queued.
        /// </summary>
        RoutingDeviceCFNOANSCallQueued = 425,

        /// <summary>
        /// Indicates to the RP device that RAD has started for the call.
        /// </summary>
        RoutingDeviceRadStarted = 433,

        /// <summary>
        /// Call rerouted Call queued the re-queued the call has been queued to an RP.
        /// </summary>
        RoutingDeviceReroutedCallQueued = 417,

        /// <summary>
        /// Call transfer timeout call queued the transfer timeout call has been queued to an RP because a party to a transferred call has been held too long.
        /// </summary>
        RoutingDeviceTransCallQueued = 413,

        /// <summary>
        /// Communication failure to secondary controller.
        /// </summary>
        SecondaryControllerCommsFailed = 528,

        /// <summary>
        /// Request to monitor devi fro ACD activity sent to secondary controller.
        /// </summary>
        SecondaryMonitorSet = 516,

        /// <summary>
        /// Consultation call dropped. As a result of the transfer complete from the consultation call.
        /// </summary>
        SupervisedTransfer = 97,

        /// <summary>
        /// The device has been tapped on a call.
        /// </summary>
        TapCall = 465,

        /// <summary>
        /// The device has dropped.
        /// </summary>
        ThisDeviceDropped = 262,

        /// <summary>
        ///  Transfer performed--A transfer call request has been received.
        /// </summary>
        TransferInvoked = 238,

        /// <summary>
        /// Call forward on no answer cancelled.
        /// </summary>
        TransferRecallNoAnswer = 209,

        /// <summary>
        /// Call forward on busy cancelled.
        /// </summary>
        TransferRecallOnBusy = 213,

        /// <summary>
        /// The device received a transferred call from another device.
        /// </summary>
        TransferredCall = 217,

        /// <summary>
        /// Re-try consultation call destination busy still tryng.
        /// </summary>
        TransferToBusy = 173,

        /// <summary>
        /// The device received a trunk outpulsed event.
        /// </summary>
        TrunkDigitsOutpulsed = 580,

        /// <summary>
        /// All member trunks are currently busy.
        /// </summary>
        TrunksBusy = 460,

        /// <summary>
        /// Transfer complete--transfer without consultation is complete.
        /// </summary>
        UnsupervisedTransfer = 56,

        /// <summary>
        /// Called EHDU with calling party status display of ringing.
        /// </summary>
        WaitingCallRinging = 221,

        /// <summary>
        /// Work timer expired.
        /// </summary>
        WorkTimerExpired = 322,

        #endregion
    }
}
