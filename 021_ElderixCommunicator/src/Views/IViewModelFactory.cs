/*
 * Factory contract for the application's view models. Each Create method takes only the state its
 * view model needs, such as a call, chat room, contact, Destination or line. The panel view models
 * take isTearOffWindow, so the same kind can be built for an embedded panel or a separate window.
 * A generic method covers any view model type through Ninject parameters.
 */
using Elderix.Communicator.Models;
using Elderix.Communicator.Views.ViewModels;
using Ninject.Parameters;
using SyriFen.Telephony;
using System.Collections.Generic;

namespace Elderix.Communicator.Views
{
    public interface IViewModelFactory
    {
        ACDViewModel CreateACDViewModel(bool isTearOffWindow);
        ActiveCallsViewModel CreateActiveCallsViewModel(bool isTearOffWindow);
        CallDetailsViewModel CreateCallDetailsViewModel(IDeviceCall call);
        CallHistoryViewModel CreateCallHistoryViewModel(bool isTearOffWindow);
        CallNotificationViewModel CreateCallNotificationViewModel(IDeviceCall call, IContact contact);
        ChatNotificationViewModel CreateChatNotificationViewModel(IChatRoom chatRoom);
        ChatWindowViewModel CreateChatWindowViewModel(IChatRoom chatRoom);
        ConfigurationViewModel CreateConfigurationViewModel();
        ContactIndexConfigViewModel CreateContactIndexConfigViewModel();
        ContactsViewViewModel CreateContactsViewViewModel(bool isTearOffWindow);
        /// <summary>
        /// Takes the parent tree item along with the contact, tying the new view model to its place
        /// under that parent.
        /// </summary>
        ContactViewModel CreateContactViewModel(IContactGroupMemberViewModel parent, IContact contact);
        DestinationActiveCallsViewModel CreateDestinationActiveCallsViewModel(Destination destination);
        /// <summary>
        /// This and the next method take the same Destination as
        /// CreateDestinationActiveCallsViewModel but return soft-phone-specific types.
        /// </summary>
        DestinationSipSoftPhoneActiveCallsViewModel CreateSipSoftPhoneDestinationActiveCallsViewModel(Destination destination);
        DestinationMinetSoftPhoneActiveCallsViewModel CreateMinetSoftPhoneDestinationActiveCallsViewModel(Destination destination);
        DynamicStatusViewModel CreateDynamicStatusViewModel();
        EnterPasswordViewModel CreateEnterPasswordViewModel();
        InviteChatParticipantsViewModel CreateInviteChatParticipantsViewModel(IEnumerable<IContact> excludedContacts, IChatRoom chatRoom);
        LaunchPadViewModel CreateLaunchPadViewModel(bool isTearOffWindow);
        LoginNotificationViewModel CreateLoginNotificationViewModel(IContact contact, bool hasLoggedIn);
        MessagesViewModel CreateMessagesViewModel(bool isTearOffWindow);
        ResetPasswordViewModel CreateResetPasswordViewModel();
        SipSoftPhoneCredentialsViewModel CreateSipSoftPhoneCredentialsViewModel(SipSoftPhoneDestinationLine sipSoftPhoneDestinationLine);
        StartConferenceViewModel CreateStartConferenceViewModel(IEnumerable<IContact> initialParticipants, bool vidyoConference);
        UpgradeNotificationViewModel CreateUpgradeNotificationViewModel();
        UpgradeVersionWindowViewModel CreateUpgradeVersionWindowViewModel(bool onStartup, string version, string fileUrl);
        /// <summary>
        /// Generic fallback that passes Ninject IParameter values, such as constructor arguments,
        /// to build a view model that has no dedicated method.
        /// </summary>
        TDialogViewModel CreateViewModel<TDialogViewModel>(params IParameter[] parameters);
        DownloadVidyoWindowViewModel CreateDownloadVidyoWindowViewModel(bool onStartup, string version, string fileUrl, CollaborationActions collaborationActions);
    }
}
