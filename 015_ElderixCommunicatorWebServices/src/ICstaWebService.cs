namespace Elderix.Communicator.WebServices
{
    using Common.Logging;
    using Elderix.Communicator.Models;
    using Elderix.NativeMethods;
    using Elderix.Communicator.WebServices.CSTA;
    using System;
    using System.Collections;
    using System.ServiceModel;

    public interface ICstaWebService
    {
        /// <summary>
        /// Method to Get line Info
        /// </summary>
        /// <param name="destination">Destination</param>
        /// <param name="lineInfo">Active Call Id</param>
        /// <returns>Returns the line info</returns>
        bool GetLineInfoForDevice(Destination destination, out ArrayList lineInfo);

        /// <summary>
        /// Gets the IP details for line.
        /// </summary>
        /// <param name="line">The line.</param>
        /// <param name="dn">The dn.</param>
        /// <param name="deviceIPDetailsResult">The device IP details result.</param>
        /// <returns>True if success; otherwise false.</returns>
		bool GetIPDetailsForLine(IDestinationLine line, string dn, out DeviceIPDetails deviceIPDetailsResult);

        /// <summary>
        /// Make Call with Account code 
        /// </summary>
        /// <param name="line">Line</param>
        /// <param name="destDN">Destination DN</param>
        /// <param name="accountCode">Account code</param>
        /// <param name="subject">Subject</param>
        /// <param name="isHighPriority">High Priority</param>
        /// <param name="contactUUID">The contact UUID.</param>
        /// <param name="errorCallback">The error callback.</param>
        /// <returns>True if success; otherwise false.</returns>
		bool MakeCallWithAccountCode(IDestinationLine line, string destDN, string accountCode, string subject, bool isHighPriority, string contactUUID, Action<string> errorCallback = null);

        /// <summary>
        /// Make Video Call 
        /// </summary>
        /// <param name="line">Line</param>
        /// <param name="destDN">Destination DN</param>
        /// <param name="subject">Subject</param>
        /// <param name="isHighPriority">Is high priority</param>
        /// <param name="conferenceInfo">Conference info</param>
        /// <param name="contactUUID">The contact UUID.</param>
        /// <returns>True if success; otherwise false.</returns>
		bool MakeVideoCall(IDestinationLine line, string destDN, string subject, bool isHighPriority, string conferenceInfo, string contactUUID);

        /// <summary>
        /// Answer Call 
        /// </summary>
        /// <param name="line">Line</param>
        /// <param name="callID">Call ID</param>
        /// <returns>True if success; otherwise false.</returns>
        bool AnswerCall(IDestinationLine line, string callID);

        /// <summary>
        /// Clear call 
        /// </summary>
        /// <param name="line">Line</param>
        /// <param name="callID">Call ID</param>
        /// <returns>True if success; otherwise false.</returns>
        bool ClearCall(IDestinationLine line, string callID);

        /// <summary>
        /// Cancel Consultation Call 
        /// </summary>
        /// <param name="line">Line</param>
        /// <param name="callID">Call ID</param>
        /// <returns>True if success; otherwise false.</returns>
        bool CancelConsultationCall(IDestinationLine line, string callID);

        /// <summary>
        /// Transfer Call 
        /// </summary>
        /// <param name="line">Line</param>
        /// <param name="callID">Call ID</param>
        /// <returns>True if success; otherwise false.</returns>
        bool TransferCall(IDestinationLine line, string callID);

        /// <summary>
        /// Transfer call to hold 
        /// </summary>
        /// <param name="line">Line</param>
        /// <param name="callID">Call ID</param>
        /// <returns>True if success; otherwise false.</returns>
        bool TransferCallToHold(IDestinationLine line, string callID);

        /// <summary>
        /// Transfer Call to voicemail
        /// </summary>
        /// <param name="line">Line</param>
        /// <param name="callID">Call ID</param>
        /// <param name="voicemailNumber">Voicemail number</param>
        /// <param name="mailbox">mailbox</param>
        /// <returns>True if success; otherwise false.</returns>
        bool TransferCallToVoicemail(IDestinationLine line, string callID, string voicemailNumber, string mailbox);

        /// <summary>
        /// Consultation  Call 
        /// </summary>
        /// <param name="line">Line</param>
        /// <param name="callID">Call ID</param>
        /// <param name="destDN">Destination DN</param>
        /// <param name="contactUUID">The contact UUID.</param>
        /// <returns>True if success; otherwise false.</returns>
        bool ConsultationCall(IDestinationLine line, string callID, string destDN, string contactUUID);

        /// <summary>
        /// DirectedPickup  Call 
        /// </summary>
        /// <param name="line">Line</param>
        /// <param name="callID">Call ID</param>
        /// <param name="newRingingDN">New Ringing DN</param>
        /// <returns>True if success; otherwise false.</returns>
        bool DirectedPickupCall(IDestinationLine line, string callID, string newRingingDN);

        /// <summary>
        /// Redirect Call 
        /// </summary>
        /// <param name="line">Line</param>
        /// <param name="callID">Call ID</param>
        /// <param name="destDN">Destination DN</param>
        /// <param name="contactUUID">The contact UUID.</param>
		string RedirectCall(IDestinationLine line, string callID, string destDN, string contactUUID);

        /// <summary>
        /// Redirect Call 
        /// </summary>
        /// <param name="line">Line</param>
        /// <param name="callID">Call ID</param>
        /// <param name="destDN">Destination DN</param>
        /// <param name="targetMailbox">Target mailbox</param>
        /// <param name="contactUUID">The contact UUID.</param>
		string RedirectCall(IDestinationLine line, string callID, string destDN, string targetMailbox, string contactUUID);

        /// <summary>
        /// Retrieve Call 
        /// </summary>
        /// <param name="line">Line</param>
        /// <param name="callID">Call ID</param>
        /// <returns>True if success; otherwise false.</returns>
        bool RetrieveCall(IDestinationLine line, string callID);
        
        /// <summary>
        /// Hold Call 
        /// </summary>
        /// <param name="line">Line</param>
        /// <param name="callID">Call ID</param>
        /// <returns>True if success; otherwise false.</returns>
        bool HoldCall(IDestinationLine line, string callID);

        /// <summary>
        /// Sends digits.
        /// </summary>
        /// <param name="line">Line.</param>
        /// <param name="callID">Call ID</param>
        /// <param name="digits">The digits.</param>
        /// <returns>True if success; otherwise false.</returns>
		bool OutpulseDigits(IDestinationLine line, string callID, string digits);

        /// <summary>
        /// Method to Make the conference call to hold TPhone
        /// </summary>
        /// <param name="line">Line</param>
        /// <param name="callID">Call ID</param>
        /// <returns>True if success; otherwise false.</returns>
        bool MakeConferenceCall(IDestinationLine line, string callID);

        /// <summary>
        /// Split Conference Call
        /// </summary>
        /// <param name="line">Line</param>
        /// <param name="callID">Call ID</param>
        /// <returns>True if success; otherwise false.</returns>
        bool SplitConferenceCall(IDestinationLine line, string callID);

        /// <summary>
        /// Method to toggle between TPhone and remore phone
        /// </summary>
        /// <param name="line">Line</param>
        /// <param name="callID">Call ID</param>
        /// <returns>True if success; otherwise false.</returns>
        bool AlternateCall(IDestinationLine line, string callID);

        /// <summary>
        /// Method to Set Call me back
        /// </summary>
        /// <param name="line">Line to be used for the request</param>
        /// <param name="callID">Call ID to be used for request</param>
        /// <returns>True if success; otherwise false.</returns>
		bool SetCallMeBack(IDestinationLine line, string callID);

        /// <summary>
        /// Method to Set Account Code
        /// </summary>
        /// <param name="line">Line to be used for the request</param>
        /// <param name="callID">Call ID to be used for request</param>
        /// <param name="accountCode">Account to be set.</param>
        /// <returns>True if success; otherwise false.</returns>
		bool SetAccountCode(IDestinationLine line, string callID, string accountCode);

        /// <summary>
        /// Gets the state of the auto answer.
        /// </summary>
        /// <param name="destination">The destination.</param>
        /// <param name="autoAnswerOn">if set to <c>true</c> [autoAnswerOn].</param>
        /// <returns>True if success; otherwise false.</returns>
		bool GetAutoAnswerState(Destination destination, ref bool autoAnswerOn);

        /// <summary>
        /// Sets the state of the auto answer.
        /// </summary>
        /// <param name="destination">The destination.</param>
        /// <param name="autoAnswerOn">if set to <c>true</c> [autoAnswerOn].</param>
        /// <returns>True if success; otherwise false.</returns>
		bool SetAutoAnswerState(Destination destination, bool autoAnswerOn);

        /// <summary>
        /// Gets the state of the do not disturb.
        /// </summary>
        /// <param name="destination">The destination.</param>
        /// <param name="doNotDisturbOn">if set to <c>true</c> [doNotDisturbOn].</param>
        /// <returns>True if success; otherwise false.</returns>
        bool GetDoNotDisturbState(Destination destination, ref bool doNotDisturbOn);

        /// <summary>
        /// Sets the state of the do not disturb.
        /// </summary>
        /// <param name="destination">The destination.</param>
        /// <param name="doNotDisturbOn">if set to <c>true</c> [doNotDisturbOn].</param>
        /// <returns>True if success; otherwise false.</returns>
        bool SetDoNotDisturbState(Destination destination, bool doNotDisturbOn);

        /// <summary>
        /// Gets the state of the call forward.
        /// </summary>
        /// <param name="destination">The destination.</param>
        /// <param name="fwdInfo">The forwarding info.</param>
        /// <returns>True if success; otherwise false.</returns>
		bool GetCallForward(Destination destination, ref Models.UserStatus.ForwardingInfo fwdInfo);

        /// <summary>
        /// Sets the state of the call forward.
        /// </summary>
        /// <param name="destination">The destination.</param>
        /// <param name="fwdInfo">The forwarding info to set.</param>
        /// <param name="errorMessage">The error message.</param>
        /// <returns><c>true</c> if call forwarding was set successfully; otherwise <c>false</c>.</returns>
        bool SetCallForward(Destination destination, Models.UserStatus.ForwardingInfo fwdInfo, out string errorMessage);

        /// <summary>
        /// Sets the ACD state.
        /// </summary>
        /// <param name="line">The line.</param>
        /// <param name="agentId">The agent id.</param>
        /// <returns>True if success; otherwise false.</returns>
		bool SetACDState(IDestinationLine line, string agentId);

        /// <summary>
        /// Sets make the agent busy. (busy in the sense, not ready to receive automatic calls from the ACD. Manual calls are OK).
        /// </summary>
        /// <param name="line">Line of the call.</param>
        /// <param name="reason">The reason ID corresponding to what reason needs to be displayed.</param>
        /// <param name="busy">True if busy.</param>
        /// <returns>True if success; otherwise false.</returns>
		bool SetACDMakeBusy(IDestinationLine line, int reason, bool busy);

        /// <summary>
        /// Method to Get ACD Login state
        /// </summary>
        /// <param name="line">Line</param>
        /// <param name="agentId">Agent ID</param>
        /// <returns>True if success; otherwise false.</returns>
		bool GetACDLoginState(IDestinationLine line, ref string agentId);
    }

    /// <summary>
    /// Describes a call control operation
    /// </summary>
    public enum CallControlOperation
    {
        /// <summary>
        /// Make call
        /// </summary>
        MakeCall,

        /// <summary>
        /// Answer call
        /// </summary>
        AnswerCall,

        /// <summary>
        /// Clear call
        /// </summary>
        ClearCall,

        /// <summary>
        /// Hold call
        /// </summary>
        HoldCall,

        /// <summary>
        /// Retrieve call
        /// </summary>
        RetrieveCall,

        /// <summary>
        /// Alternate call
        /// </summary>
        AlternateCall,

        /// <summary>
        /// Pickup call
        /// </summary>
        PickupCall,

        /// <summary>
        /// Conference call
        /// </summary>
        ConferenceCall,

        /// <summary>
        /// Split conference call
        /// </summary>
        SplitConferenceCall,

        /// <summary>
        /// Reconnect call
        /// </summary>
        ReconnectCall,

        /// <summary>
        /// Make a video call
        /// </summary>
        MakeVideoCall
    }

    /// <summary>
    /// Describes a destination short code
    /// </summary>
    public enum DestinationTypeShortCode
    {
        /// <summary>
        /// Unknown destination
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Desktop destination
        /// </summary>
        Desktop = 1,

        /// <summary>
        /// iPhone destination
        /// </summary>
        iPhone = 2,

        /// <summary>
        /// iPad destination
        /// </summary>
        iPad = 3,

        /// <summary>
        /// Android destination
        /// </summary>
        Android = 4,

        /// <summary>
        /// Physical (desk phone) destination
        /// </summary>
        PhysicalDestination = 5,

        /// <summary>
        /// Softphone destination
        /// </summary>
        SoftPhone = 6,

        /// <summary>
        /// Client application destination
        /// </summary>
        ClientApplication = 7,

        /// <summary>
        /// Self
        /// </summary>
        Self = 9,
    }
}
