/*
 * Backs the popup shown for an incoming conference invitation from a contact. Construction
 * subscribes to that contact's presence and clears the account's leader flag when no collaboration
 * session or contract data exists. Accepting or declining unsubscribes again and asks the window
 * to close. Accepting branches on the conference type into showing the information window, calling
 * the collaboration server, starting the collaboration client or joining a Vidyo room, depending
 * on teamwork mode, client installation and the Vidyo account.
 */
using Elderix.Collaboration.Models;
using Elderix.Communicator.DataProviders;
using Elderix.Communicator.ExtensionMethods;
using Elderix.Communicator.Licensing;
using Elderix.Communicator.Messaging;
using Elderix.Communicator.Models;
using System;
using System.Windows;
using System.Windows.Input;

namespace Elderix.Communicator.Views.ViewModels
{
    public class ConferenceNotificationViewModel : ContactWindowViewModelBase, IWeakEventListener
    {
        private readonly IAccountProvider accountProvider;
        private readonly IFeatureListProvider featureListProvider;
        private readonly IDialogFactory dialogFactory;
        private readonly ICollaborationActions collaborationActions;
        private ConferenceContract conferenceContract;

        private ICommand acceptInvitationCommand;
        private ICommand declineInvitationCommand;

        public ConferenceNotificationViewModel(IAccountProvider accountProvider, IFeatureListProvider featureListProvider, IDialogFactory dialogFactory, ICollaborationActions collaborationActions, IContact contact, ConferenceContract conferenceContract)
            : base(contact)
        {
            this.accountProvider = accountProvider;
            this.featureListProvider = featureListProvider;
            this.dialogFactory = dialogFactory;
            this.collaborationActions = collaborationActions;
            this.conferenceContract = conferenceContract;

            // Presence is subscribed only for a known contact; AcceptInvitation and
            // DeclineInvitation send the matching unsubscribe under the same null check.
            if (contact != null)
            {
                GalaSoft.MvvmLight.Messaging.Messenger.Default.ThreadSafeSend(new SubscribeForPresenceMessage("CollabPopupViewModel.ConferenceNotificationViewModel", contact));
            }

            DeclareUserAsParticipant();
        }

        public ICommand DeclineInvitationCommand
        {
            get { return declineInvitationCommand ?? (declineInvitationCommand = new GalaSoft.MvvmLight.Command.RelayCommand(DeclineInvitation)); }
        }

        public ICommand AcceptInvitationCommand
        {
            get { return acceptInvitationCommand ?? (acceptInvitationCommand = new GalaSoft.MvvmLight.Command.RelayCommand(AcceptInvitation)); }
        }

        public ConferenceType Type
        {
            get { return conferenceContract.Type; }
        }

        public string Topic
        {
            get { return conferenceContract.Topic; }
        }

        /// <summary>
        /// The three presence flags read the feature list on every get; this class raises no change
        /// notification for them.
        /// </summary>
        public bool CanShowPresence
        {
            get { return featureListProvider.Features[ElderixFeature.AvailabilityStateManagement].Enabled; }
        }

        public bool CanShowChatPresence
        {
            get { return featureListProvider.Features[ElderixFeature.Chat].Enabled; }
        }

        public bool CanShowVideoPresence
        {
            get { return featureListProvider.Features[ElderixFeature.Video].Enabled; }
        }


        /// <summary>
        /// Every information window opened here uses a non-leader ConferenceInformationViewModel.
        /// After the type-specific step, the presence subscription is dropped and a close is
        /// requested; types without a case do only that.
        /// </summary>
        private void AcceptInvitation()
        {
            switch (conferenceContract.Type)
            {
                // AudioBasic in teamwork mode shows the information window instead of calling the
                // collaboration server.
                case ConferenceType.AudioBasic:
                    if (accountProvider.AccountInfo.TeamworkMode)
                    {
                        var viewModel = new ConferenceInformationViewModel(conferenceContract, false);
                        dialogFactory.Show("ConferenceInformationWindow", viewModel, false);
                    }
                    else
                    {
                        GalaSoft.MvvmLight.Messaging.Messenger.Default.ThreadSafeSend(new MakeCallToCollaborationServerMessage(conferenceContract, false));
                    }
                    break;

                case ConferenceType.VideoBasic:
                case ConferenceType.VideoBasicCollaborated:
                case ConferenceType.CollaborationBasic:
                    // Without an installed collaboration client the user gets the information
                    // window; with one, the client is started for the conference.
                    if (!collaborationActions.IsCollaborationClientInstalled)
                    {
                        var viewModel = new ConferenceInformationViewModel(conferenceContract, false);
                        dialogFactory.Show("ConferenceInformationWindow", viewModel, false);
                    }
                    else
                    {
                        GalaSoft.MvvmLight.Messaging.Messenger.Default.ThreadSafeSend(new StartCollaborationClientMessage(conferenceContract, false, null));
                    }
                    break;

                case ConferenceType.AudioAdHoc:
                case ConferenceType.AudioAdvanced:
                case ConferenceType.AudioAdvancedCollaborated:
                    // The three checks are independent and can combine. Not in teamwork mode with
                    // a client installed: call the server and start the client, no window.
                    // Teamwork with a client: window plus client. Not in teamwork mode without a
                    // client: window plus server call. Teamwork without a client: window only.
                    if (accountProvider.AccountInfo.TeamworkMode || !collaborationActions.IsCollaborationClientInstalled)
                    {
                        var viewModel = new ConferenceInformationViewModel(conferenceContract, false);
                        dialogFactory.Show("ConferenceInformationWindow", viewModel, false);
                    }
                    if (!accountProvider.AccountInfo.TeamworkMode)
                    {
                        GalaSoft.MvvmLight.Messaging.Messenger.Default.ThreadSafeSend(new MakeCallToCollaborationServerMessage(conferenceContract, false));
                    }
                    if (collaborationActions.IsCollaborationClientInstalled)
                    {
                        GalaSoft.MvvmLight.Messaging.Messenger.Default.ThreadSafeSend(new StartCollaborationClientMessage(conferenceContract, false, null));
                    }
                    break;

                case ConferenceType.VidyoMeeting:
                    // With a Vidyo account, the room is joined by conference id, passing the first
                    // dial-in number as the audio component, or null when DialInNumbers is null.
                    // Otherwise the participant link is opened only if it is an absolute http or
                    // https URI; if not, nothing happens.
                    if (accountProvider.AccountContact.HasVidyoAccount())
                    {
                        var roomId = conferenceContract.ConferenceId;
                        var audioComponent = conferenceContract.DialInNumbers != null ? conferenceContract.DialInNumbers[0] : null;
                        collaborationActions.VidyoJoinRoom(roomId, audioComponent);
                    }
                    else if (IsWebLink(conferenceContract.ParticipantLink))
                    {
                        System.Diagnostics.Process.Start(conferenceContract.ParticipantLink);
                    }
                    break;
            }

            if (Contact != null)
            {
                GalaSoft.MvvmLight.Messaging.Messenger.Default.ThreadSafeSend(new UnsubscribeForPresenceMessage("CollabPopupViewModel.AcceptInvitation", Contact));
            }
            RaiseCloseRequest();
        }

        /// <summary>
        /// Only releases the presence subscription and closes; no message about the conference is
        /// sent.
        /// </summary>
        private void DeclineInvitation()
        {
            if (Contact != null)
            {
                GalaSoft.MvvmLight.Messaging.Messenger.Default.ThreadSafeSend(new UnsubscribeForPresenceMessage("CollabPopupViewModel.DeclineInvitation", Contact));
            }
            RaiseCloseRequest();
        }

        /// <summary>
        /// True only for non-empty absolute URIs whose scheme is http or https; relative paths and
        /// other schemes return false.
        /// </summary>
        private static bool IsWebLink(string link)
        {
            Uri uri;
            return !string.IsNullOrEmpty(link)
                && Uri.TryCreate(link, UriKind.Absolute, out uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
        }

        /// <summary>
        /// Clears accountProvider.IsLeader when neither the collaboration client nor a collaborated
        /// audio conference is running, or when no conference contract data is stored; otherwise
        /// the flag keeps its value. It never sets the flag to true.
        /// </summary>
        private void DeclareUserAsParticipant()
        {
            if (!collaborationActions.IsCollaborationClientRunning && !collaborationActions.IsCollaboratedAudioConferenceRunning)
            {
                accountProvider.IsLeader = false;
            }
            if (accountProvider.ConferenceContractData == null)
            {
                accountProvider.IsLeader = false;
            }
        }
    }
}
