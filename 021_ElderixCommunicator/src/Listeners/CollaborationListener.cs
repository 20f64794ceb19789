/*
 * Wires the collaboration and video-calling features to application messages. The constructor
 * stores its services and registers one handler per message type on the default messenger. Once
 * credentials are validated it loads the collaboration server settings. It keeps them on the
 * account provider, where the dialing, upgrade and terminating handlers read them back. The
 * handlers place audio or video calls, show conference invites and upgrade the collaboration
 * client. A successful corporate contact sync subscribes this object to the account contact's
 * VidyoAccountType changes. Those changes reach ReceiveWeakEvent and then
 * HandleAccountContactPropertyChanged, which enables or disables the Vidyo client.
 */
namespace Elderix.Communicator.Listeners
{
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows;

    using Common.Logging;

    using GalaSoft.MvvmLight.Messaging;
    using GalaSoft.MvvmLight.Threading;

    using Elderix.Communicator.DataProviders;
    using Elderix.Communicator.ExtensionMethods;
    using Elderix.Communicator.Gateways;
    using Elderix.Communicator.Helpers;
    using Elderix.Communicator.Messaging;
    using Elderix.Communicator.Models;
    using Elderix.Communicator.Services;
    using Elderix.Communicator.Settings;
    using Elderix.Communicator.Views;
    using Elderix.Communicator.Views.Messaging;
    using Elderix.Communicator.Views.ViewModels;
    using Elderix.Communicator.WebServices;
    using Elderix.Communicator.WebServices.VidyoPortalUserService;
    using Elderix.Collaboration.Models;

    /// <summary>
    /// Listens for application messages and for property changes of the account contact, delivered
    /// through the weak event pattern so that the contact holds no strong reference to this
    /// listener.
    /// </summary>
    public class CollaborationListener : IWeakEventListener
    {
        private readonly ILog logger;

        private readonly IAccountProvider accountProvider;

        private readonly IFeatureListProvider featureListProvider;

        private readonly IApplicationSettings applicationSettings;

        private readonly ICollaborationActions collaborationActions;

        private readonly IContactsProvider contactsProvider;

        private readonly IDialogFactory dialogFactory;

        private readonly IDialService dialService;

        private readonly IJsonSerializationGateway jsonGateway;

        private readonly ILocalizedStringHelper localizedStringHelper;

        private readonly IWebServicesService webServicesService;

        private readonly IMessageBoxHelper messageBoxHelper;

        public CollaborationListener(
            IAccountProvider accountProvider,
            IFeatureListProvider featureListProvider, 
            IApplicationSettings applicationSettings,
            ICollaborationActions collaborationActions,
            IContactsProvider contactsProvider,
            IDialogFactory dialogFactory,
            IDialService dialService,
            IJsonSerializationGateway jsonGateway,
            ILocalizedStringHelper localizedStringHelper,
            IWebServicesService webServicesService,
            IMessageBoxHelper messageBoxHelper)
        {
            this.logger = LogManager.GetLogger<CollaborationListener>();
            this.accountProvider = accountProvider;
            this.featureListProvider = featureListProvider;
            this.applicationSettings = applicationSettings;
            this.collaborationActions = collaborationActions;
            this.contactsProvider = contactsProvider;
            this.dialogFactory = dialogFactory;
            this.dialService = dialService;
            this.jsonGateway = jsonGateway;
            this.localizedStringHelper = localizedStringHelper;
            this.webServicesService = webServicesService;
            this.messageBoxHelper = messageBoxHelper;

            // If validation already happened before this object was built, the message has already
            // gone out, so the handler runs at once with a fresh message. Otherwise it waits for
            // the message.
            if (this.accountProvider.AreCredentialsValidated)
            {
                this.HandleCredentialsValidated(new CredentialsValidatedMessage());
            }
            else
            {
                Messenger.Default.ThreadSafeRegister<CredentialsValidatedMessage>(this, this.HandleCredentialsValidated);
            }

            Messenger.Default.ThreadSafeRegister<FailedVideoCallToContactMessage>(
                this,
                this.HandleFailedVideoCallToContact);
            Messenger.Default.ThreadSafeRegister<MakeCallToCollaborationServerMessage>(
                this,
                this.HandleMakeCallToCollaborationServer);
            Messenger.Default.ThreadSafeRegister<MakeVideoCallToContactMessage>(
                this,
                this.HandleMakeVideoCallToContact);
            Messenger.Default.ThreadSafeRegister<ShowCollaborationInviteNotificationMessage>(
                this,
                this.HandleShowCollaborationInviteNotification);
            Messenger.Default.ThreadSafeRegister<StartCollaborationClientMessage>(
                this,
                this.HandleStartCollaborationClient);
            Messenger.Default.ThreadSafeRegister<ApplicationTerminatingMessage>(
                this,
                this.HandleApplicationTerminating);
            Messenger.Default.ThreadSafeRegister<ShowMcaUpgradeWindowMessage>(
                this,
                this.HandleShowUpgradeWindow);
            Messenger.Default.ThreadSafeRegister<FailedSipVideoCallMessage>(
                this,
                this.HandleFailedSipVideoCall);
            Messenger.Default.ThreadSafeRegister<CorporateContactsSyncFinishedMessage>(
                this,
                this.HandleCorporateContactsSyncFinishedMessage);
        }
        
        /// <summary>Handles the event data from the event manager.</summary>
        /// <param name="managerType">The type of the <see cref="T:System.Windows.WeakEventManager"/> calling this method.</param>
        /// <param name="sender">The object that originated the event.</param>
        /// <param name="e">The event arguments.</param>
        /// <returns>true if the listener handled the event; otherwise, false.</returns>
        public virtual bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            // Only PropertyChanged events raised by the current account contact are handled. The
            // event counts as handled even when the arguments are not PropertyChangedEventArgs,
            // and any other source or manager returns false.
            if ((managerType == typeof(PropertyChangedEventManager))
                && (sender == this.accountProvider.AccountContact))
            {
                var args = e as PropertyChangedEventArgs;
                if (args != null)
                {
                    this.HandleAccountContactPropertyChanged(sender, args);
                }

                return true;
            }

            return false;
        }

        #region Handlers
        
        private void HandleCredentialsValidated(CredentialsValidatedMessage message)
        {
            // A failed settings call is logged and treated like having no server. The rest of the
            // method then stores null and skips the upgrade check.
            CollaborationServerInfo serverInfo = null;
            try
            {
                serverInfo = this.webServicesService.GetCollaborationServerSettings();
            }
            catch (Exception ex)
            {
                this.logger.Error("Failed to retrieve collaboration server settings.", ex);
                serverInfo = null;
            }

            if (serverInfo != null)
            {
                // IndexOf replaces only the first "none" entry in each code list with its
                // localized display text. Later duplicates stay as they are.
                int departmentIndex = serverInfo.DepartmentCodes.IndexOf("none");
                if (departmentIndex >= 0)
                {
                    serverInfo.DepartmentCodes[departmentIndex] = this.localizedStringHelper.Get("CollaborationDepartmentCodeNone");
                }

                int projectIndex = serverInfo.ProjectCodes.IndexOf("none");
                if (projectIndex >= 0)
                {
                    serverInfo.ProjectCodes[projectIndex] = this.localizedStringHelper.Get("CollaborationProjectCodeNone");
                }

                // Reports whether the collaboration client is installed on a background task
                // without waiting for it. A fault is only logged through the OnlyOnFaulted
                // continuation.
                Task.Factory.StartNew(
                    () =>
                        {
                            this.webServicesService.SetAccountIsMCAVideoCapable(
                                ApplicationSettings.Default.UserName,
                                this.collaborationActions.IsCollaborationClientInstalled);
                        }).ContinueWith(
                            (t) =>
                                {
                                    this.logger.Error("Failed to set MCAVideoCapable!", t.Exception);
                                },
                            TaskContinuationOptions.OnlyOnFaulted);
            }

            // Must be assigned before HandleShowUpgradeWindow runs, because that method reads the
            // server info from the account provider rather than from a parameter.
            this.accountProvider.CollaborationServerInfo = serverInfo;

            if (serverInfo != null)
            {
                // Passes null because the upgrade handler ignores its message argument.
                this.HandleShowUpgradeWindow(null);
            }
        }

        private void HandleFailedVideoCallToContact(FailedVideoCallToContactMessage message)
        {
            // Asks whether to fall back to an audio call after the video call failed. Any answer
            // other than Yes ends the method.
            ElderixMessageBoxResult result = messageBoxHelper.ShowYesNoMessage(
                "CollabServiceErrorCaption",
                "CollabServiceMessageDetailGenericVideoCall",
                message.ErrorDetail);
            if (result == ElderixMessageBoxResult.Yes)
            {
                try
                {
                    IDialHandler handler;
                    // When PrepareToDial returns true the number may be edited first. Cancelling
                    // that dialog abandons the call, and a confirmed edit is stored on the handler
                    // before dialing.
                    if (this.dialService.PrepareToDial(message.Contact, message.Phone, out handler))
                    {
                        string editedNumber;
                        if (!this.dialService.ShowEditPhoneDialog(
                            message.Phone.Number,
                            handler.EditedNumber,
                            out editedNumber))
                        {
                            return;
                        }
                        handler.EditedNumber = editedNumber;
                    }

                    // Place audio call instead of video call
                    this.logger.InfoFormat("Placing alternate audio call to video participant: {0}.", message.Contact.UUID);
                    this.dialService.Dial(handler, message.Subject, message.IsHighPriority);
                }
                catch (Exception e)
                {
                    // Any exception while preparing or dialing is logged and reported with the
                    // generic dial failure message.
                    this.logger.Error("HandleFailedVideoCallToContact failed", e);
                    this.messageBoxHelper.ShowMessage(
                    "FailedToDialCaption",
                    "FailedToDial",
                    "the conference call");
                }
            }
        }

        private void HandleMakeCallToCollaborationServer(MakeCallToCollaborationServerMessage message)
        {
            // Grab a dial in number
            string phoneNumber = message.Contract.DialInNumbers.FirstOrDefault(s => !string.IsNullOrEmpty(s) && (s.Length <= this.applicationSettings.NumberComparisonLength));
            // Numbers no longer than NumberComparisonLength are preferred. If none qualify, the
            // first non-empty number of any length is used. When the list holds no usable number,
            // the error branch below is taken.
            if (string.IsNullOrEmpty(phoneNumber))
            {
                phoneNumber = message.Contract.DialInNumbers.FirstOrDefault(s => !string.IsNullOrEmpty(s));
            }

            if (!string.IsNullOrEmpty(phoneNumber))
            {
                IDialHandler handler;
                // The return value is ignored here, unlike the contact dialing handlers, and no
                // edit dialog is offered.
                this.dialService.PrepareToDial(phoneNumber, out handler);

                // Grab the bridge prefix if one exists, otherwise use the default
                string prefix = this.applicationSettings.CollaborationServerDialingPrefix;
                if (string.IsNullOrEmpty(prefix))
                {
                    // Without a configured bridge prefix a single comma is used.
                    prefix = ",";
                }

                // Indicate this is a PersonalID call if parameters in confernce contract match current CollabServerInfo
                string personalIDSuffix = string.Empty;
                // The PersonalID suffix is added only when personal IDs are supported and the host
                // names and ports of the contract all match the stored server info.
                if ((this.accountProvider.CollaborationServerInfo != null)
                    && this.accountProvider.CollaborationServerInfo.IsPersonalIDSupported
                    && this.accountProvider.CollaborationServerInfo.HostName == message.Contract.Hostname
                    && this.accountProvider.CollaborationServerInfo.Port == message.Contract.Port
                    && this.accountProvider.CollaborationServerInfo.ExternalHostName == message.Contract.ExternalHostname
                    && this.accountProvider.CollaborationServerInfo.ExternalPort == message.Contract.ExternalPort)
                {
                    // The suffix starts with "0" and the personal ID is appended when a user
                    // configuration is available. An ID of 678 gives "0678". Without a
                    // configuration the suffix stays "0".
                    personalIDSuffix = "0";
                    if (this.accountProvider.CollaborationUserConfiguration == null)
                    {
                        // Requests the configuration through the messenger when none is loaded.
                        // The following null check picks up whatever the retrieval handler stored.
                        Messenger.Default.ThreadSafeSendSync(new RetrieveCollaborationUserConfigurationMessage());
                    }

                    if (this.accountProvider.CollaborationUserConfiguration != null)
                    {
                        personalIDSuffix += this.accountProvider.CollaborationUserConfiguration.PersonalID;
                    }
                }

                // These digits are passed to Dial after the number. With prefix ",", conference
                // 12345 and suffix "0678" they are ",123450678#"; with no PersonalID match they
                // are ",12345#".
                string streetDigits = prefix + message.Contract.ConferenceId + personalIDSuffix + "#";

                this.logger.InfoFormat("Dialing into collaboration server: {0} outpulsing: {1}.", phoneNumber, streetDigits);

                bool success = this.dialService.Dial(handler, string.Empty, false, streetDigits);
                if (!success)
                {
                    // After reporting the failure, the conference information window is shown with
                    // the contract and leader flag.
                    this.messageBoxHelper.ShowMessage(
                        "FailedToDialCaption",
                        "FailedToDial",
                        "the conference call");

                    ConferenceInformationViewModel viewModel = new ConferenceInformationViewModel(
                        message.Contract,
                        message.IsLeader);
                    this.dialogFactory.Show(ApplicationViews.ConferenceInformationWindow, viewModel, false);
                }
                else
                {
                    // Marks the account as being in an audio conference only after a successful
                    // dial.
                    this.accountProvider.IsAudioConference = true;
                }
            }
            else
            {
                this.logger.ErrorFormat(
                    "Unable to place call to collaboration server for conference: {0}",
                    message.Contract.ConferenceId);

                this.messageBoxHelper.ShowMessage(
                    "FailedToDialCaption",
                    "FailedToDial",
                    "the conference call");
            }
        }

        private void HandleMakeVideoCallToContact(MakeVideoCallToContactMessage message)
        {
            // Without both a contact and a phone no call can be placed, so the message is dropped
            // silently.
            if ((message.Contact == null)
                || (message.Phone == null))
            {
                return;
            }

            try
            {
                IDialHandler handler;
                if (this.dialService.PrepareToDial(message.Contact, message.Phone, out handler))
                {
                    string editedNumber;
                    if (!this.dialService.ShowEditPhoneDialog(
                        message.Phone.Number,
                        handler.EditedNumber,
                        out editedNumber))
                    {
                        return;
                    }
                    handler.EditedNumber = editedNumber;
                }

                this.logger.InfoFormat("Placing call to video participant: {0}.", message.Contact.UUID);

                IDeviceCall call;
                // The conference info JSON goes along with the video dial. Only when DialVideo
                // succeeds is that same text turned into a contract, and the collaboration client
                // is started for it.
                if (this.dialService.DialVideo(
                    handler,
                    message.Subject,
                    message.IsHighPriority,
                    message.ConferenceInfo,
                    out call))
                {
                    var conferenceContract = this.jsonGateway.DeserializeObjectFromString<ConferenceContract>(message.ConferenceInfo);
                    if (conferenceContract != null)
                    {
                        // Sends a StartCollaborationClientMessage that
                        // HandleStartCollaborationClient in this class receives. It hands the
                        // contract, the flag and the dialed call on to collaborationActions.
                        Messenger.Default.ThreadSafeSend(new StartCollaborationClientMessage(conferenceContract, true, call));
                    }
                }
            }
            catch (Exception e)
            {
                this.logger.Error("HandleMakeVideoCallToContact failed", e);
                this.messageBoxHelper.ShowMessage(
                    "FailedToDialCaption",
                    "FailedToDial",
                    "the conference call");
            }
        }

        private void HandleShowCollaborationInviteNotification(ShowCollaborationInviteNotificationMessage message)
        {
            // Invites from senders that cannot be matched to a known contact by presence login
            // name are ignored.
            IContact hostContact = this.contactsProvider.Contacts.GetByCommunicatorPresenceLoginName(message.From);
            if (hostContact != null)
            {
                ConferenceContract conferenceContract = null;
                try
                {
                    conferenceContract = this.jsonGateway.DeserializeObjectFromString<ConferenceContract>(message.Details);
                }
                catch (Exception)
                {
                    this.logger.ErrorFormat("Failed to deserialize the collaboration details: {0}", message.Details);
                }

                // If the first deserialize attempt fails, the details may carry an extra prefix.
                // We'll see if we can locate the actual JSON by first trimming of any extra prefix.
                if (conferenceContract == null)
                {
                    string details = string.Empty;
                    try
                    {
                        // Drops everything before the first '{', so "xyz{...}" becomes "{...}".
                        // With no '{' IndexOf returns -1, and Substring then throws. That
                        // exception is caught and logged with the still empty details.
                        details = message.Details.Substring(message.Details.IndexOf('{'));
                        conferenceContract = this.jsonGateway.DeserializeObjectFromString<ConferenceContract>(details);
                    }
                    catch (Exception)
                    {
                        this.logger.ErrorFormat("Failed to deserialize the collaboration details (2nd attempt): {0}", details);
                    }
                }
                
                if (conferenceContract != null)
                {
                    // The notification view model and window are created on the UI dispatcher
                    // asynchronously, so this handler returns without waiting for the window.
                    DispatcherHelper.UIDispatcher.BeginInvoke(
                        (Action)(() =>
                            {
                                var viewModel = new ConferenceNotificationViewModel(
                                    this.accountProvider,
                                    this.featureListProvider,
                                    this.dialogFactory,
                                    this.collaborationActions, 
                                    hostContact,
                                    conferenceContract);
                                this.dialogFactory.Show(ApplicationViews.ConferenceNotificationWindow, viewModel, true);
                            }));
                }
            }
        }

        private void HandleStartCollaborationClient(StartCollaborationClientMessage message)
        {
            this.collaborationActions.StartCollaborationClient(
                message.Contract,
                message.IsHost,
                message.Call);
        }
        
        private void HandleApplicationTerminating(ApplicationTerminatingMessage message)
        {
            // Set MCAVideoCapable to false before closing
            if (this.accountProvider.AreCredentialsValidated)
            {
                try
                {
                    this.webServicesService.SetAccountIsMCAVideoCapable(
                                ApplicationSettings.Default.UserName,
                                false);
                }
                catch (Exception ex)
                {
                    this.logger.Error("Failed to SetAccountIsMCAVideoCapable.", ex);                    
                }
            }

            // Terminating Vidyo login session and vidyo client on app terminating
            if (this.accountProvider != null && this.accountProvider.AccountContact != null)
            {
                // Vidyo cleanup applies only to accounts whose Vidyo type is not None. A failed
                // logout is only logged, and the client is shut down whether or not the endpoint
                // was online.
                if (this.accountProvider.AccountContact.VidyoAccountType != VidyoAccountType.None)
                {
                    MemberStatus memeberStatus = this.collaborationActions.VidyoMyEndpointStatus();
                    if (memeberStatus == MemberStatus.Online)
                    {
                        if (!this.collaborationActions.HandleVidyoLogout())
                        {
                            this.logger.Error("HandleCurrentStatusChanged - Vidyo Logout Failed");
                        }
                    }

                    this.collaborationActions.ShutDownVidyoClient();
                }
            }
        }

        /// <summary>
        /// The message argument is not read; the server info comes from the account provider, so a
        /// null message is accepted.
        /// </summary>
        private void HandleShowUpgradeWindow(ShowMcaUpgradeWindowMessage message)
        {
            CollaborationServerInfo collabServerInfo = this.accountProvider.CollaborationServerInfo;
            if (collabServerInfo != null)
            {
                // Check that MCA is installed and is of  correct version.
                if ((this.collaborationActions.IsCollaborationClientInstalled == false
                    || this.collaborationActions.IsCollaborationClientOldVersion(collabServerInfo.ClientVersion)))
                {
                    // The background upgrade runs when no upgrade is flagged as available or when
                    // the upgrade is skipped. Faults are logged by the continuation.
                    if (!ApplicationSettings.Default.IsUpgradeAvailable || ApplicationSettings.Default.SkipUpgrade)
                    {
                        Task.Factory.StartNew(() =>
                        {
                            this.collaborationActions.UpgradeCollaborationClient(
                                collabServerInfo.ClientVersion,
                                collabServerInfo.HostName);
                        }).ContinueWith(
                                (t) => { logger.Error("Failed to upgrade MCA client.", t.Exception); },
                                TaskContinuationOptions.OnlyOnFaulted);
                    }
                }
            }
        }
        
        private void HandleCorporateContactsSyncFinishedMessage(CorporateContactsSyncFinishedMessage message)
        {
            // Subscribes only when the sync reported no error text. Later changes to
            // VidyoAccountType on the account contact then arrive through ReceiveWeakEvent.
            if (string.IsNullOrEmpty(message.ErroInSync))
            {
                IContact account = this.accountProvider.AccountContact;
                PropertyChangedEventManager.AddListener(account, this, "VidyoAccountType");
            }
        }

        private void HandleFailedSipVideoCall(FailedSipVideoCallMessage message)
        {
            this.logger.InfoFormat(
                "HandleFailedSipVideoCall: DestinationLine={0}:{1}",
                message.DestinationLine.PrimeExtension,
                message.DestinationLine.Extension);

            // Get the SIP call associated with the failed video.
            IDeviceCall sipCall = this.accountProvider.Calls.FirstOrDefault(c => c.Line == message.DestinationLine);
            if (sipCall != null)
            {
                // If we're still connected, try to start a private video conference. Otherwise, show a failed video message.
                if (this.collaborationActions.CanStartPrivateVideoConference(sipCall))
                {
                    this.collaborationActions.StartPrivateVideoConference(
                        sipCall,
                        LocalizedStringHelper.FindString("CollaborationInvitationVideoTopic"));
                }
                else
                {
                    this.messageBoxHelper.ShowMessage("CollabTypeVideo", "VideoFailedStart");
                }
            }
        }
        #endregion

        #region Helpers
        
        // Handles PropertyChanged events for the AccountContact object raised by the PropertyChangedEventManager
        // which is a WeakEventManager specially designed to handle standard PropertyChangedEventHandler delegates.
        private void HandleAccountContactPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.logger.TraceFormat("HandleAccountContactPropety Changed");
            // Other property names are ignored. For VidyoAccountType, Service enables the client,
            // and any other value only shows the disabled message.
            if (e.PropertyName == "VidyoAccountType")
            {
                if (this.accountProvider.AccountContact.VidyoAccountType == VidyoAccountType.Service)
                {
                    this.logger.Info("Vidyo Service enabled for the user");
                    this.messageBoxHelper.ShowMessage("VidyoSuccessCaption", "VidyoServicesEnabled");

                    if (!this.collaborationActions.IsVidyoDesktopClientInstalled)
                    {
                        // Both the client version and the installation URI from the web services
                        // must be non-empty before a download starts. If either is missing, the
                        // problem is only logged.
                        string clientVersion = this.webServicesService.GetVidyoClientVersion();
                        string installationUri = this.webServicesService.VidyoDesktopInstallationUri;
                        if (!string.IsNullOrEmpty(clientVersion) && !string.IsNullOrEmpty(installationUri))
                        {
                            this.collaborationActions.DownloadVidyoClient(clientVersion, installationUri);
                        }
                        else
                        {
                            this.logger.Error("Vidyo portal did not provide the Download link for Vidyo desktop client to install.");
                        }
                    }
                    else
                    {
                        // Runs before LaunchAndLoginToVidyoClient so that the registry entry is
                        // written before the client starts.
                        this.collaborationActions.SetRegistryEntryToDisableVidyoClientUI();
                        this.collaborationActions.LaunchAndLoginToVidyoClient();
                    }
                }
                else
                {
                    this.logger.Info("Vidyo Service disabled for the user");
                    this.messageBoxHelper.ShowMessage("VidyoSuccessCaption", "VidyoServicesDisabled");
                }
            }
        }
        #endregion
    }
}
