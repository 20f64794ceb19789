using Elderix.Collaboration.Models;
using Elderix.Communicator.Collections;
using Elderix.Communicator.Models;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Elderix.Communicator.DataProviders
{
    /// <summary>
    /// Interface for using account provider
    /// </summary>
    public interface IAccountProvider : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets the account contact as defined by the designated CServer.
        /// </summary>
        IContact AccountContact
        {
            // AccountContact and AccountInfo are read-only through this interface; setting them
            // requires AccountProvider.
            get;
        }

        /// <summary>
        /// Gets the account information.
        /// </summary>
        IClientAccountInfo AccountInfo
        {
            get;
        }

        /// <summary>
        /// Gets or sets a value indicating whether [change password requested].
        /// </summary>
        bool ChangePasswordRequested
        {
            // No change notice is raised for this flag.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets default device for calls tied to this account.
        /// </summary>
        Destination ActiveDevice
        {
            // On a Welralin PBX, the getter can return a call line's destination rather than the
            // instance assigned, and an assignment may raise no notice.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether credentials are valid, and account login can continue.
        /// </summary>
        bool AreCredentialsValidated
        {
            get;
            set;
        }

        /// <summary>
        /// Gets and Sets the list of <see cref="MappedNumber"/> representing numbers that are mapped 
        /// from call state changed events to CLID
        /// </summary>
        ThreadSafeObservableCollection<MappedNumber> MappedNumbers { get; }

        /// <summary>
        /// Gets or sets the list of <see cref="IDeviceCall"/> calls for this instance.
        /// </summary>
        ThreadSafeObservableCollection<IDeviceCall> Calls
        {
            // On a Welralin PBX, ActiveDevice reads this collection to choose which destination to
            // report.
            get;
        }

        /// <summary>
        /// Gets or sets a value indicating whether this account can chat.
        /// </summary>
        bool CanChat
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the list of <see cref="IChatRoom"/> representing the list of chat rooms for this account
        /// </summary>
        ThreadSafeObservableCollection<IChatRoom> ChatRooms
        {
            get;
        }

        /// <summary>
        /// Gets or sets the collaboration server info.
        /// </summary>
        CollaborationServerInfo CollaborationServerInfo
        {
            // The server supplies this at login. A notice is raised only when a different instance
            // is assigned.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the collaboration user configuration.
        /// </summary>
        CollaborationUserConfiguration CollaborationUserConfiguration
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the current status.
        /// </summary>
        UserStatus CurrentStatus
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the list of <see cref="Destination"/> representing the destinations for this account
        /// </summary>
        ThreadSafeObservableCollection<Destination> Destinations
        {
            get;
        }

        /// <summary>
        /// Gets or sets the list of <see cref="IDestinationLine"/> representing the destination lines for this account
        /// </summary>
        ThreadSafeObservableCollection<IDestinationLine> DeviceLines
        {
            // The ActiveDevice setter searches these lines to connect or disconnect soft phones.
            get;
        }

        /// <summary>
        /// Gets or sets the list of <see cref="EmailDestination"/> representing email destinations (IMAP and Exchange) for this account
        /// </summary>
        ThreadSafeObservableCollection<EmailDestination> EmailDestinations
        {
            get;
        }

        /// <summary>
        /// Gets or sets the list of <see cref="IMAddressDestination"/> representing available Instant Messenger destinations for this account
        /// </summary>
        ThreadSafeObservableCollection<IMAddressDestination> IMAddressDestinations
        {
            get;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the CCT server is successful
        /// </summary>
        bool IsCommunicatorInitialized
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the Collaboration server is successful
        /// </summary>
        bool IsMessengerInitialized
        {
            get;
            set;
        }

        /// <summary>
        /// Gets a value indicating whether this client or user has the necessary rights
        /// in order to use a softphone (eg. SIP or MiNET)
        /// </summary>
        bool IsSoftPhoneAvailable
        {
            // Computed on each read from the feature table and Destinations; no change notice is
            // raised.
            get;
        }

        /// <summary>
        /// Gets a value indicating whether this account is using NuPoint or not.
        /// </summary>
        bool IsUsingNuPoint { get; }

        /// <summary>
        /// Gets or sets the list of <see cref="PreferentialRoutingRule"/>  representing the preferential routing rules for this account
        /// </summary>
        ThreadSafeObservableCollection<PreferentialRoutingRule> PreferentialRoutingRules
        {
            get;
        }

        /// <summary>
        /// Gets or sets the list of <see cref="Status"/> representing statuses that can be set for this account
        /// </summary>
        ThreadSafeObservableCollection<Status> Statuses
        {
            get;
        }

        /// <summary>
        /// Gets a value indicating whether Lync Mode is enabled.
        /// </summary>
        bool IsLyncMode { get; }

        /// <summary>
        /// Gets dialing prefix according to VoiceMail Type.
        /// </summary>
        string VoiceMailDialingPrefix { get; }

        /// <summary>
        /// Gets or sets contract data for meetings
        /// </summary>
        ConferenceContract ConferenceContractData { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether I am the leader of the current conference
        /// </summary>
        bool IsLeader { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the current conference is an audio conference
        /// </summary>
        bool IsAudioConference { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the user wants to continue despite having SSL validation issues or not
        /// </summary>
        bool? ContinueWithSSLError { get; set; }

        /// <summary>
        /// Gets or sets list of servers that have certificate issues
        /// </summary>
        List<string> ServerListWithCertIssues { get; set; }

        /// <summary>
        /// Determines if we are using NuPoint.
        /// </summary>
        /// <param name="featureListProvider">Service that gives us information about what features we have.</param>
        void SetIsUsingNuPoint(IFeatureListProvider featureListProvider);
    }
}
