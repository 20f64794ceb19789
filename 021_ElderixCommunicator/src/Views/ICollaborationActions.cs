/*
 * Contract for collaboration features. It exposes ICommand properties for binding and read-only
 * flags about client installation and state. Each Can* check pairs with an action of the same
 * stem, such as CanShowStartConferenceWindow and ShowStartConferenceWindow. There are also methods
 * to start, stop or upgrade the collaboration client and to start conferences. The second block
 * covers portal accounts, rooms and the desktop client's install, launch and shutdown.
 */
using System.Collections.Generic;
using System.Windows.Input;
using Elderix.Collaboration.Models;
using Elderix.Communicator.Models;
using Elderix.Communicator.WebServices.VidyoPortalUserService;
using ConferenceType = Elderix.Collaboration.Models.ConferenceType;
namespace Elderix.Communicator.Views
{
    public interface ICollaborationActions
    {
        bool CanCollaborate { get; }
        ICommand ShowStartConferenceWindowCommand { get; }
        ICommand ScheduleConferenceCommand { get; }
        ICommand VidyoJoinConferenceRoomCommand { get; }
        ICommand VidyoJoinMyRoomCommand { get; }
        ICommand ViewPendingConferencesCommand { get; }
        ICommand StopCollaborationClientCommand { get;}
        ICommand VidyoCopyRoomLinkCommand { get; }
        bool CanVidyoCollaborate { get; }
        bool IsCollaborationClientInstalled { get; }
        bool IsVidyoDesktopClientInstalled { get; }
        bool IsCollaborationClientRunning { get; }
        bool IsCollaboratedAudioConferenceRunning { get; }
        string VidyoClientInstallationPath { get; }
        bool CanShowStartConferenceWindow(IEnumerable<IContact> initialParticipants);
        bool CanShowEscalateCallToConferenceWindow(IEnumerable<IContact> initialParticipants);
        bool CanStartPrivateVideoConference(IDeviceCall call);
        bool CanStopCollaborationClient(IDeviceCall call);
        bool CanConferWithContact(IContact contact);
        bool IsAudioConferenceAllowed(IEnumerable<IContact> participants);
        /// <summary>
        /// Takes a System.Version from the caller; System.Version compares field by field, so 2.10
        /// is greater than 2.9, unlike a string comparison.
        /// </summary>
        bool IsCollaborationClientOldVersion(System.Version serverVersion);
        bool IsVideoConferenceAllowed(IEnumerable<IContact> participants);
        bool IsWebConferenceAllowed(IEnumerable<IContact> participants);
        void ScheduleConference();
        void ShowStartConferenceWindow(IEnumerable<IContact> initialParticipants);
        void ShowEscalateCallToConferenceWindow(IEnumerable<IContact> initialParticipants);
        bool StartCollaborationClient(ConferenceContract contract, bool isHost, IDeviceCall call);
        bool StopCollaborationClient(IDeviceCall call);
        /// <summary>
        /// The three bools select audio, video and web parts independently; the
        /// Is*ConferenceAllowed checks above take the same participant sequence.
        /// </summary>
        bool StartConference(IEnumerable<IContact> participants, string topic, bool isAudioConference, bool isVideoConference, bool isWebConference, string departmentCode, string projectCode, string callID);
        bool StartPrivateVideoConference(IContact contact, IPhone phone, string topic, bool isHighPriority);
        bool StartPrivateVideoConference(IDeviceCall call, string topic);
        void UpgradeCollaborationClient(System.Version serverClientVersion, string serverHostName);
        void ViewPendingConferences();

        //Vidyo portal account management methods
        Entity[] GetVidyoAccounts();
        string GetVidyoTenant();
        bool VidyoLogin();
        bool VidyoLogout();
        bool HandleVidyoLogin(bool forConference);
        bool HandleVidyoLogout();
        /// <summary>
        /// Two overloads join a room, either by contact or by conference ID string, and each takes
        /// a pin.
        /// </summary>
        void VidyoJoinRoom(IContact contact, string pin);
        void VidyoJoinRoom(string conferenceID, string pin);
        void VidyoJoinRoomAsGuest(string participantLink);
        /// <summary>
        /// conferenceType resolves through the using alias at the top to the collaboration models'
        /// ConferenceType, not to any same-named type in the other imported namespaces.
        /// </summary>
        bool VidyoInviteParticipantToMyRoom(IContact participant, string topic, ConferenceType conferenceType);
        MemberStatus VidyoMyEndpointStatus();
        bool VidyoTestAccount();
        void VidyoUpdateMyAccount();
        void UpgradeVidyoClient(string vidyoClientVersion, string installationUri);
        /// <summary>
        /// This method and the next form a pair that writes opposite registry settings for the
        /// desktop client's UI.
        /// </summary>
        void SetRegistryEntryToDisableVidyoClientUI();
        void SetRegistryEntryToEnableVidyoClientUI();
        void LaunchAndLoginToVidyoClient();
        void ShutDownVidyoClient();
        void DownloadVidyoClient(string vidyoClientVersion, string vidyoInstallationUri);
    }
}
