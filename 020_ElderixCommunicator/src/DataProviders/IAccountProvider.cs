/*
 * Describes the signed-in account as a change-notifying contract: identity and account info, the
 * active device, calls, chat rooms, destinations, routing rules, collaboration and conference
 * data, status and mode flags. Every collection is get-only and typed as
 * ThreadSafeObservableCollection, so consumers keep one instance and watch it rather than receive
 * replacements, while most scalar flags have setters.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Elderix.Communicator.Collections;
using Elderix.Communicator.Models;
using Elderix.Collaboration.Models;
using Elderix.Communicator.ExtensionContracts;
using Elderix.Communicator.Licensing;

namespace Elderix.Communicator.DataProviders
{
    public interface IAccountProvider : INotifyPropertyChanged
    {
        IContact AccountContact { get; set; }
        IClientAccountInfo AccountInfo { get; set; }
        Destination ActiveDevice { get; set; }
        bool AreCredentialsValidated { get; set; }
        ThreadSafeObservableCollection<MappedNumber> MappedNumbers { get; }
        ThreadSafeObservableCollection<IDeviceCall> Calls { get; }
        bool CanChat { get; set; }
        ThreadSafeObservableCollection<IChatRoom> ChatRooms { get; }
        CollaborationServerInfo CollaborationServerInfo { get; set; }
        CollaborationUserConfiguration CollaborationUserConfiguration { get; set; }
        ConferenceContract ConferenceContractData { get; set; }
        UserStatus CurrentStatus { get; set; }
        ThreadSafeObservableCollection<Destination> Destinations { get; }
        ThreadSafeObservableCollection<IDestinationLine> DeviceLines { get; }
        ThreadSafeObservableCollection<EmailDestination> EmailDestinations { get; }
        ThreadSafeObservableCollection<IMAddressDestination> IMAddressDestinations { get; }
        ThreadSafeObservableCollection<PreferentialRoutingRule> PreferentialRoutingRules { get; }
        bool IsCommunicatorInitialized { get; set; }
        bool IsMessengerInitialized { get; set; }
        bool IsSoftPhoneAvailable { get; }
        bool IsUsingNuPoint { get; }
        /// <summary>
        /// IsUsingNuPoint has no setter; this method, given an IFeatureListProvider, is its only
        /// write path in the contract.
        /// </summary>
        void SetIsUsingNuPoint(IFeatureListProvider featureListProvider);
        ThreadSafeObservableCollection<Status> Statuses { get; }
        bool IsLyncMode { get; }
        bool IsAudioConference { get; set; }
        bool IsLeader { get; set; }
        string VoiceMailDialingPrefix { get; }

        /// <summary>
        /// Nullable, so it has three values: true, false and null.
        /// </summary>
        bool? ContinueWithSSLError { get; set; }
        
        List<string> ServerListWithCertIssues {get; set;}

        bool ChangePasswordRequested { get; set; }
    }
}
