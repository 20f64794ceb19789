/*
 * Wraps the collaboration service and the video portal behind members that hide the generated WCF
 * clients. Collaboration requests go through the shared collaboration client, either by the
 * generic Call path in the other half of this class (via Collab) or as asynchronous Begin/End
 * pairs whose outcome reaches a callback. Portal requests use one user client that is created on
 * first use with the user's credentials and kept until it faults or the host or credentials
 * change. Guest requests use a fresh client for each call, without credentials. Portal failures
 * never throw: ToVidyoResult turns them into a VidyoResult, and members that return data give null
 * or a default instead.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Security;
using System.Web;
using Elderix.Communicator.Models;
using Elderix.Communicator.WebServices.CollaborationService;
using Elderix.Communicator.WebServices.VidyoPortalGuestService;
using Elderix.Communicator.WebServices.VidyoPortalUserService;
using ApplicationSettings = Elderix.Communicator.Settings.ApplicationSettings;
using Entity = Elderix.Communicator.WebServices.VidyoPortalUserService.Entity;
using MemberStatus = Elderix.Communicator.WebServices.VidyoPortalUserService.MemberStatus;
using VidyoClientType = Elderix.Communicator.WebServices.VidyoPortalUserService.ClientType;
using VidyoGuestClientType = Elderix.Communicator.WebServices.VidyoPortalGuestService.ClientType;

namespace Elderix.Communicator.WebServices
{
    /// <summary>
    /// Collaboration conferences and the video portal.
    /// </summary>
    public partial class WebServicesService
    {
        // The desktop client's endpoint ID, as the video desktop client keeps it for the user.
        private const string VidyoDesktopRegistryKey = @"HKEY_CURRENT_USER\Software\Vidyo\Vidyo Desktop";

        /// <summary>
        /// Set by GetVidyoClientVersion from the portal's answer; a failed request leaves the
        /// previous value in place.
        /// </summary>
        public string VidyoDesktopInstallationUri { get; set; }

        public string VidyoDesktopClientInstalledVersion
        {
            get
            {
                var path = ApplicationSettings.Default.VidyoDesktop;
                // Empty when no path is configured or no file exists at it; otherwise the file's
                // version resource, which can itself be null.
                return !string.IsNullOrEmpty(path) && File.Exists(path) ? FileVersionInfo.GetVersionInfo(path).FileVersion : string.Empty;
            }
        }

        #region Collaboration
        public CollaborationServerInfo GetCollaborationServerSettings()
        {
            // The requested server type comes from the loaded account, and is 0 when no account is
            // known yet.
            var collabServerType = accountProvider != null && accountProvider.AccountInfo != null ? accountProvider.AccountInfo.CollabServerType : 0;
            var server = Collab("GetCollaborationServerSettings", c => c.getCollabServerData(collabServerType));
            // A missing answer leaves collaborationFeatures unset, so the next
            // HasCollaborationFeature asks again.
            if (server == null)
            {
                return null;
            }
            // A missing list becomes an empty array rather than null, so after one answered
            // request HasCollaborationFeature stops asking the server.
            collaborationFeatures = server.feature ?? new string[0];
            Version clientVersion;
            // Text such as "1.2.3" becomes Version 1.2.3; empty or non-numeric text gives a null
            // ClientVersion instead of an exception.
            return new CollaborationServerInfo
            {
                HostName = server.hostName,
                Port = server.port,
                ExternalHostName = server.externalHostName,
                ExternalPort = server.externalPort,
                ServerVersion = server.serverVersion,
                ClientVersion = Version.TryParse(server.clientVersion, out clientVersion) ? clientVersion : null,
                IsDepartmentCodeRequired = server.departmentCodeRequired,
                IsProjectCodeRequired = server.projectCodeRequired,
                DepartmentCodes = (server.departmentCode ?? new string[0]).ToList(),
                ProjectCodes = (server.projectCode ?? new string[0]).ToList()
            };
        }

        public CollaborationUserConfiguration GetCollaborationUserConfiguration()
        {
            // A collaboration user name set on the account wins; otherwise the user name the
            // service logs in with is sent.
            var collabUser = accountProvider != null && accountProvider.AccountInfo != null && !string.IsNullOrEmpty(accountProvider.AccountInfo.CollabUsername)
                ? accountProvider.AccountInfo.CollabUsername
                : userName;
            var result = Collab("GetCollaborationUserConfiguration", c => c.GetUserConfigParameters(collabUser));
            // A null answer gives null, so callers must handle a missing configuration.
            return result == null ? null : new CollaborationUserConfiguration { PersonalID = result.personalID };
        }

        public string GetCollaborationHtml(string hostname, string userName, string xml, string settings, string xsl, string htmlFileName)
        {
            // The four values are sent as named query parameters, in this order, to build the
            // launch page.
            var parameters = new[]
            {
                new HtmlQueryParam { name = "userName", value = userName },
                new HtmlQueryParam { name = "xml", value = xml },
                new HtmlQueryParam { name = "settings", value = settings },
                new HtmlQueryParam { name = "xsl", value = xsl }
            };
            string html;
            // The launch page comes from the collaboration server named by the caller.
            var client = CreateClient<CollabClientServiceClient, CollabClientService>(() => new CollabClientServiceClient(), string.IsNullOrEmpty(hostname) ? this.hostname : hostname, true);
            try
            {
                html = client.GetAWCLaunchHTML(parameters);
            }
            catch (Exception ex)
            {
                // WCF failures come out as WebServiceException; any other exception is rethrown
                // unchanged by the bare throw, which keeps its stack.
                var wse = ToWebServiceException("GetCollaborationHtml", ex, client);
                if (wse == null)
                {
                    throw;
                }
                throw wse;
            }
            finally
            {
                CloseClient(client);
            }
            // Without a file name the page text is returned. With one, the page is written to that
            // file (a null page as an empty file) and the file name is returned instead.
            if (string.IsNullOrEmpty(htmlFileName))
            {
                return html;
            }
            File.WriteAllText(htmlFileName, html ?? string.Empty);
            return htmlFileName;
        }

        public bool StartConference(IContact initiatingContact, IEnumerable<IContact> participants, string topic,
            bool isAudioConference, bool isVideoConference, bool isWebConference, string departmentCode,
            string projectCode, string callID, Action<CreateConferenceInfo, IEnumerable<IContact>, string, CreateConferenceResult, Exception> callback)
        {
            // The owner and topic come from NewConferenceInfo; only the media flags and codes are
            // added here.
            var details = NewConferenceInfo(initiatingContact, topic);
            details.audioConference = isAudioConference;
            details.videoConference = isVideoConference;
            details.webConference = isWebConference;
            details.departmentCode = departmentCode;
            details.projectCode = projectCode;
            return StartConference(details, participants, callID, callback);
        }

        public bool StartConference(CreateConferenceInfo details, IEnumerable<IContact> participants, string callID, Action<CreateConferenceInfo, IEnumerable<IContact>, string, CreateConferenceResult, Exception> callback)
        {
            // A null participant list counts as empty. The list is built once, so the request and
            // the callback see the same contacts.
            var participantList = (participants ?? Enumerable.Empty<IContact>()).ToList();
            details.callID = callID;
            // Passing a null phone makes ToParticipant use each contact's first phone.
            details.participant = participantList.Select(p => ToParticipant(p, null)).ToArray();
            // The return value only says whether the request was sent; the result arrives later
            // through the callback.
            return BeginCreateConference("StartConference", details, (result, ex) =>
            {
                // A null callback is allowed, and then the outcome is dropped.
                if (callback != null)
                {
                    callback(details, participantList, callID, result, ex);
                }
            });
        }

        public bool StartPrivateVideoConference(IContact initiatingContact, IContact contact, IPhone phone, string topic, bool isHighPriority,
            Action<CreateConferenceInfo, IContact, IPhone, string, bool, CreateConferenceResult, Exception> callback)
        {
            var details = NewConferenceInfo(initiatingContact, topic);
            details.videoConference = true;
            return StartPrivateVideoConference(details, contact, phone, topic, isHighPriority, callback);
        }

        public bool StartPrivateVideoConference(CreateConferenceInfo details, IContact contact, IPhone phone, string topic, bool isHighPriority,
            Action<CreateConferenceInfo, IContact, IPhone, string, bool, CreateConferenceResult, Exception> callback)
        {
            // The topic is set here as well, so details passed straight into this overload also
            // carry it.
            details.topic = topic;
            details.privateVideo = true;
            details.highPriority = isHighPriority;
            // Exactly one participant: the given phone, or the contact's first one when phone is
            // null.
            details.participant = new[] { ToParticipant(contact, phone) };
            return BeginCreateConference("StartPrivateVideoConference", details, (result, ex) =>
            {
                if (callback != null)
                {
                    callback(details, contact, phone, topic, isHighPriority, result, ex);
                }
            });
        }

        public bool StartUpdateCollabCredentials(AWCCredentials credentials, Action<AWCCredentials, int> callback)
        {
            // The shared client is read under the lock, but the request runs outside it.
            CollabClientServiceClient client;
            lock (clientLock)
            {
                client = collab;
            }
            try
            {
                // The completion delegate runs when the answer arrives, not on the calling
                // thread's stack.
                client.BeginUpdateAWCCredentials(credentials, ar =>
                {
                    // A failed update reaches the callback as -1.
                    var result = -1;
                    try
                    {
                        result = client.EndUpdateAWCCredentials(ar);
                    }
                    catch (Exception ex)
                    {
                        logger.Error("StartUpdateCollabCredentials: the update failed.", ex);
                        // The converted exception is dropped. The call is kept for its log line
                        // and because it replaces the collaboration client when that client's
                        // channel is faulted.
                        ToWebServiceException("StartUpdateCollabCredentials", ex, client);
                    }
                    if (callback != null)
                    {
                        callback(credentials, result);
                    }
                }, null);
                return true;
            }
            catch (Exception ex)
            {
                logger.Error("StartUpdateCollabCredentials failed.", ex);
                return false;
            }
        }
        #endregion

        #region Video portal
        /// <summary>
        /// Each portal member returns OK when the request does not throw; the reply is not examined
        /// unless the lambda stores part of it in a local.
        /// </summary>
        public VidyoResult VidyoLogin()
        {
            return Vidyo("VidyoLogin", c => c.logIn(new LogInRequest { clientType = VidyoClientType.W }));
        }

        public VidyoResult VidyoLogout()
        {
            return Vidyo("VidyoLogout", c => c.logOut(new LogOutRequest()));
        }

        public VidyoResult VidyoTestAccount()
        {
            Entity account = null;
            // A request that succeeds but returns no account entity is reported as Unauthorized;
            // any other outcome passes through unchanged.
            var result = Vidyo("VidyoTestAccount", c => account = c.myAccount(new MyAccountRequest()).Entity);
            return result == VidyoResult.OK && account == null ? VidyoResult.Unauthorized : result;
        }

        public Entity VidyoMyAccount()
        {
            Entity account = null;
            // The VidyoResult is ignored, so any failure simply leaves the entity null.
            Vidyo("VidyoMyAccount", c => account = c.myAccount(new MyAccountRequest()).Entity);
            return account;
        }

        public MemberStatus VidyoMyEndpointStatus()
        {
            // Without an answer the endpoint counts as offline.
            var status = MemberStatus.Offline;
            Vidyo("VidyoMyEndpointStatus", c => status = c.myEndpointStatus(new MyEndpointStatusRequest()).EndpointStatus);
            return status;
        }

        public Entity[] GetVidyoAccounts()
        {
            // The portal answers a page at a time.
            const int pageSize = 100;
            // Example with a portal total of 250: requests at start 0 and start 100 each return
            // 100 entities, so the loop goes on; start 200 returns 50, fewer than a page, and the
            // loop stops with 250. With a total of exactly 200, the count reaching the total ends
            // the loop after two pages.
            var accounts = new List<Entity>();
            SearchResponse page = null;
            do
            {
                var start = accounts.Count;
                // The start index is the count read so far. A failure on any page returns null and
                // drops the pages already read.
                if (Vidyo("GetVidyoAccounts", c => page = c.search(new SearchRequest { query = string.Empty, start = start, limit = pageSize, EntityType = EntityType.Member })) != VidyoResult.OK)
                {
                    return null;
                }
                accounts.AddRange(page.Entity ?? new Entity[0]);
            }
            while (page.Entity != null && page.Entity.Length == pageSize && accounts.Count < page.total);
            // No accounts at all gives null, not an empty array.
            return accounts.Count == 0 ? null : accounts.ToArray();
        }

        public Entity[] VidyoGetParticipants()
        {
            Entity[] participants = null;
            // Finding the room can itself take a portal request; see MyVidyoRoomID.
            var roomID = MyVidyoRoomID();
            Vidyo("VidyoGetParticipants", c => participants = c.getParticipants(new GetParticipantsRequest { conferenceID = roomID }).Entity);
            return participants;
        }

        public VidyoResult VidyoDirectCall(string entityID)
        {
            return Vidyo("VidyoDirectCall", c => c.directCall(new DirectCallRequest { entityID = entityID }));
        }

        public VidyoResult VidyoDropParticipant(string participantID)
        {
            var roomID = MyVidyoRoomID();
            return Vidyo("VidyoDropParticipant", c => c.leaveConference(new LeaveConferenceRequest { conferenceID = roomID, participantID = participantID }));
        }

        public VidyoResult VidyoInviteToConference(IContact contact)
        {
            // The room is looked up before the contact is checked, so that lookup runs even when
            // the invitation is refused below.
            var request = new InviteToConferenceRequest { conferenceID = MyVidyoRoomID() };
            // A portal entity ID takes precedence over any phone number.
            if (!string.IsNullOrEmpty(contact.VidyoEntityID))
            {
                request.Item = contact.VidyoEntityID;
                request.ItemElementName = ItemChoiceType.entityID;
            }
            else
            {
                // A contact without a portal account is invited by a number the portal dials.
                var phone = contact.Phones.FirstOrDefault();
                // With no phone, InvalidDestination is returned without calling the portal.
                if (phone == null)
                {
                    return VidyoResult.InvalidDestination;
                }
                request.Item = phone.Number;
                request.ItemElementName = ItemChoiceType.invite;
            }
            return Vidyo("VidyoInviteToConference", c => c.inviteToConference(request));
        }

        public VidyoResult VidyoJoinRoom(string conferenceID, string pin = null)
        {
            return Vidyo("VidyoJoinRoom", c => c.joinConference(new JoinConferenceRequest { Item = conferenceID, ItemElementName = ItemChoiceType1.conferenceID, PIN = pin }));
        }

        public VidyoResult VidyoJoinRoomAsGuest(string participantLink)
        {
            // The link names the portal and carries the room key: https://portal/flex.html?roomdirect.html&key=...
            Uri link;
            // A relative or malformed link is rejected before any request is made.
            if (!Uri.TryCreate(participantLink, UriKind.Absolute, out link))
            {
                return VidyoResult.InvalidDestination;
            }
            // ParseQueryString decodes the "key" query parameter; a link without it is rejected.
            var roomKey = HttpUtility.ParseQueryString(link.Query)["key"];
            if (string.IsNullOrEmpty(roomKey))
            {
                return VidyoResult.InvalidDestination;
            }
            // The guest appears under the account's display name, or under the login user name
            // when no account is loaded.
            var guestName = accountProvider != null && accountProvider.AccountInfo != null ? accountProvider.AccountInfo.DisplayName : userName;
            // A separate guest client aims at the link's own host and carries no credentials; the
            // finally block closes it.
            var client = CreateClient<VidyoPortalGuestServicePortTypeClient, VidyoPortalGuestServicePortType>(() => new VidyoPortalGuestServicePortTypeClient(), link.Host, false);
            try
            {
                var guest = client.logInAsGuest(new logInAsGuestRequest1 { roomKey = roomKey, guestName = guestName, clientType = VidyoGuestClientType.W });
                // For a locked room, RoomLocked is returned and joining is not attempted.
                if (guest.isLocked)
                {
                    return VidyoResult.RoomLocked;
                }
                client.guestJoinConference(new guestJoinConferenceRequest1 { guestID = guest.guestID });
                return VidyoResult.OK;
            }
            catch (Exception ex)
            {
                // The failure is only mapped; no shared client is involved, so nothing is reset.
                return ToVidyoResult("VidyoJoinRoomAsGuest", ex);
            }
            finally
            {
                CloseClient(client);
            }
        }

        public VidyoResult VidyoLockMyRoom()
        {
            var roomID = MyVidyoRoomID();
            return Vidyo("VidyoLockMyRoom", c => c.lockRoom(new LockRoomRequest { roomID = roomID }));
        }

        public VidyoResult VidyoUnlockMyRoom()
        {
            var roomID = MyVidyoRoomID();
            return Vidyo("VidyoUnlockMyRoom", c => c.unlockRoom(new UnlockRoomRequest { roomID = roomID }));
        }

        public VidyoResult VidyoMuteParticipant(string participantID)
        {
            var roomID = MyVidyoRoomID();
            return Vidyo("VidyoMuteParticipant", c => c.muteAudio(new MuteAudioRequest { conferenceID = roomID, participantID = participantID }));
        }

        public VidyoResult VidyoUnmuteParticipant(string participantID)
        {
            var roomID = MyVidyoRoomID();
            return Vidyo("VidyoUnmuteParticipant", c => c.unmuteAudio(new UnmuteAudioRequest { conferenceID = roomID, participantID = participantID }));
        }

        public VidyoResult VidyoSetPIN(string pin)
        {
            var roomID = MyVidyoRoomID();
            // An empty PIN takes the PIN off the room.
            return string.IsNullOrEmpty(pin)
                ? Vidyo("VidyoSetPIN", c => c.removeRoomPIN(new RemoveRoomPINRequest { roomID = roomID }))
                : Vidyo("VidyoSetPIN", c => c.createRoomPIN(new CreateRoomPINRequest { roomID = roomID, PIN = pin }));
        }

        public string VidyoMyRoomModeratorURL()
        {
            string url = null;
            var roomID = MyVidyoRoomID();
            // Null when the request fails or the portal returns no URL.
            Vidyo("VidyoMyRoomModeratorURL", c => url = c.getModeratorURL(new GetModeratorURLRequest { roomID = roomID }).moderatorURL);
            return url;
        }

        public void VidyoSetLanguage(string language)
        {
            // "en-US" → en, "zh-CN" → zh_CN; a language the portal does not know leaves it as it is.
            Language portalLanguage;
            // A null language becomes empty, so neither parse succeeds and the method only logs.
            // Both parses ignore case.
            var code = (language ?? string.Empty).Replace('-', '_');
            // The second attempt tries only the part before the first underscore, e.g. "en" from
            // "en_US".
            if (!Enum.TryParse(code, true, out portalLanguage) && !Enum.TryParse(code.Split('_')[0], true, out portalLanguage))
            {
                logger.InfoFormat("VidyoSetLanguage: no portal language for {0}", language);
                return;
            }
            Vidyo("VidyoSetLanguage", c => c.updateLanguage(new UpdateLanguageRequest { Language = portalLanguage }));
        }

        public void UpdateVidyoCredentials()
        {
            // A missing value, or one that is not a string, gives null through the as cast.
            var endpointID = Microsoft.Win32.Registry.GetValue(VidyoDesktopRegistryKey, "EID", null) as string;
            if (string.IsNullOrEmpty(endpointID))
            {
                logger.Info("UpdateVidyoCredentials: no desktop client endpoint to link.");
                return;
            }
            // The portal's reply is not examined; a failure is only logged by ToVidyoResult.
            Vidyo("UpdateVidyoCredentials", c => c.linkEndpoint(new LinkEndpointRequest { EID = endpointID, clientType = VidyoClientType.W }));
        }

        public string GetVidyoClientVersion()
        {
            // The portal names the desktop client version it serves and where to install it from.
            var client = CreateClient<VidyoPortalGuestServicePortTypeClient, VidyoPortalGuestServicePortType>(() => new VidyoPortalGuestServicePortTypeClient(), VidyoHost(), false);
            try
            {
                // The guest client goes to the same host that VidyoHost picks for the user client.
                var version = client.getClientVersion(new getClientVersionRequest { clientType = VidyoGuestClientType.W });
                VidyoDesktopInstallationUri = version.InstallerURI;
                // A missing tag becomes an empty string, which is the same value a failure gives.
                return version.CurrentTag ?? string.Empty;
            }
            catch (Exception ex)
            {
                // The failure is mapped only for its log line; the installation URI stays as it
                // was.
                logger.InfoFormat("GetVidyoClientVersion: {0}", ToVidyoResult("GetVidyoClientVersion", ex));
                return string.Empty;
            }
            finally
            {
                CloseClient(client);
            }
        }
        #endregion

        #region Private Methods
        private T Collab<T>(string operation, Func<CollabClientServiceClient, T> call)
        {
            // Same path as the UCS calls: the field is read under the lock, and failures come out
            // as WebServiceException.
            return Call<CollabClientService, CollabClientServiceClient, T>(operation, () => collab, "collaboration client", call);
        }

        private bool HasCollaborationFeature(string feature)
        {
            try
            {
                // The first use fetches the server settings, which fill the feature array when the
                // server answers.
                if (collaborationFeatures == null)
                {
                    GetCollaborationServerSettings();
                }
                // Still null means the server gave no answer, so every feature counts as absent.
                return collaborationFeatures != null && collaborationFeatures.Contains(feature);
            }
            catch (Exception ex)
            {
                logger.Error("The collaboration server's features could not be read.", ex);
                return false;
            }
        }

        private CreateConferenceInfo NewConferenceInfo(IContact initiatingContact, string topic)
        {
            // Without an initiating contact, the account's own contact is used. With neither, the
            // login user name stands in for both owner ID and name.
            var owner = initiatingContact ?? (accountProvider != null ? accountProvider.AccountContact : null);
            // The owner's first phone, or null.
            var ownerPhone = owner != null ? owner.Phones.FirstOrDefault() : null;
            return new CreateConferenceInfo
            {
                conferenceOwnerID = owner != null ? owner.UUID : userName,
                ownerName = owner != null ? string.Join(" ", new[] { owner.FirstName, owner.LastName }.Where(n => !string.IsNullOrEmpty(n))) : userName,
                ownerNumber = ownerPhone != null ? ownerPhone.Number : null,
                topic = topic
            };
        }

        private static ConferenceParticipant ToParticipant(IContact contact, IPhone phone)
        {
            // An explicit phone wins over the contact's first phone.
            var number = phone ?? contact.Phones.FirstOrDefault();
            var email = contact.Emails.FirstOrDefault();
            return new ConferenceParticipant
            {
                participantID = contact.UUID,
                name = string.Join(" ", new[] { contact.FirstName, contact.LastName }.Where(n => !string.IsNullOrEmpty(n))),
                number = number != null ? number.Number : null,
                email = email != null ? email.EmailAddress : null
            };
        }

        /// <summary>
        /// Sends the conference request; the answer, or the failure, goes to done on the client's thread.
        /// </summary>
        private bool BeginCreateConference(string operation, CreateConferenceInfo details, Action<CreateConferenceResult, Exception> done)
        {
            CollabClientServiceClient client;
            lock (clientLock)
            {
                client = collab;
            }
            try
            {
                // The completion delegate runs when the server answers; its exceptions are caught
                // inside it.
                client.BeginCreateConference(details, ar =>
                {
                    CreateConferenceResult result = null;
                    Exception error = null;
                    try
                    {
                        // EndCreateConference rethrows the failure of the request.
                        result = client.EndCreateConference(ar);
                    }
                    catch (Exception ex)
                    {
                        // Error is a WebServiceException for WCF failures and the raw exception
                        // otherwise; the result stays null on failure.
                        error = (Exception)ToWebServiceException(operation, ex, client) ?? ex;
                        logger.Error(operation + ": the conference could not be created.", ex);
                    }
                    // Each request that was started reaches done exactly once.
                    done(result, error);
                }, null);
                return true;
            }
            catch (Exception ex)
            {
                logger.Error(operation + " failed.", ex);
                return false;
            }
        }

        private string VidyoHost()
        {
            // An explicitly set portal host wins, then the host of the account's portal URL, then
            // the main service host.
            if (!string.IsNullOrEmpty(vidyoHostname))
            {
                return vidyoHostname;
            }
            var portal = accountProvider != null && accountProvider.AccountInfo != null ? accountProvider.AccountInfo.VidyoPortalURL : null;
            // HostOf leaves a value that is not an absolute URL unchanged.
            return string.IsNullOrEmpty(portal) ? hostname : HostOf(portal);
        }

        private VidyoPortalUserServicePortTypeClient VidyoClient()
        {
            lock (clientLock)
            {
                // The client is built on first use and kept until ResetVidyoClient clears it.
                // Building under the lock keeps two threads from each making one.
                return vidyo ?? (vidyo = CreateClient<VidyoPortalUserServicePortTypeClient, VidyoPortalUserServicePortType>(() => new VidyoPortalUserServicePortTypeClient(), VidyoHost(), true));
            }
        }

        /// <summary>
        /// The user's own room: the one the account names, else the user's portal entity.
        /// </summary>
        private string MyVidyoRoomID()
        {
            // The account's room ID comes first; otherwise the user's own portal entity is asked
            // for, which is an extra request.
            var roomID = accountProvider != null && accountProvider.AccountInfo != null ? accountProvider.AccountInfo.VidyoUserRoomId : null;
            if (string.IsNullOrEmpty(roomID))
            {
                var account = VidyoMyAccount();
                // Null when that request fails, so callers may send a null room ID.
                roomID = account != null ? account.entityID : null;
            }
            return roomID;
        }

        /// <summary>
        /// Calls the video portal; the outcome as a <see cref="VidyoResult"/>.
        /// </summary>
        private VidyoResult Vidyo(string operation, Action<VidyoPortalUserServicePortTypeClient> call)
        {
            VidyoPortalUserServicePortTypeClient client;
            try
            {
                // When the client cannot be built, UnableToConnectToServer is returned without a
                // request.
                client = VidyoClient();
            }
            catch (Exception ex)
            {
                logger.Error(operation + ": no video portal client.", ex);
                return VidyoResult.UnableToConnectToServer;
            }
            try
            {
                // Success means only that the lambda did not throw.
                call(client);
                return VidyoResult.OK;
            }
            catch (Exception ex)
            {
                // A faulted channel cannot be used again, so it is dropped; the next call builds a
                // new client.
                if (client.State == CommunicationState.Faulted)
                {
                    ResetVidyoClient();
                }
                return ToVidyoResult(operation, ex);
            }
        }

        private VidyoResult ToVidyoResult(string operation, Exception ex)
        {
            VidyoResult result;
            var fault = ex as FaultException;
            // Uses the name of the generic detail type: FaultException<WrongPINFault> gives
            // "WrongPINFault" and so InvalidPIN. A non-generic FaultException, or any other
            // exception, gives null and goes to the default branch.
            var detailType = fault != null && fault.GetType().IsGenericType ? fault.GetType().GetGenericArguments()[0].Name : null;
            switch (detailType)
            {
                case "ConferenceLockedFault":
                    result = VidyoResult.RoomLocked;
                    break;
                case "WrongPINFault":
                case "WrongPinFault":
                case "InvalidModeratorPINFormatFault":
                    result = VidyoResult.InvalidPIN;
                    break;
                case "InvalidArgumentFault":
                    result = VidyoResult.InvalidDestination;
                    break;
                case "NotLicensedFault":
                case "SeatLicenseExpiredFault":
                case "AccessRestrictedFault":
                    result = VidyoResult.Unauthorized;
                    break;
                case "InPointToPointCallFault":
                    result = VidyoResult.AlreadyInConference;
                    break;
                case "EndpointNotBoundFault":
                    result = VidyoResult.UnableToConnectToDesktop;
                    break;
                case "ResourceNotAvailableFault":
                case "AllLinesInUseFault":
                case "RoomIsFullFault":
                    result = VidyoResult.UnableToProcessRequest;
                    break;
                default:
                    // Derived types are tested before CommunicationException; a plain
                    // FaultException, which is a CommunicationException, ends up as GenericError.
                    if (ex is MessageSecurityException)
                    {
                        result = VidyoResult.Unauthorized;
                    }
                    else if (ex is EndpointNotFoundException)
                    {
                        result = VidyoResult.UnableToConnectToServer;
                    }
                    else if (ex is TimeoutException)
                    {
                        result = VidyoResult.TimedOut;
                    }
                    else if (ex is ServerTooBusyException)
                    {
                        result = VidyoResult.UnableToProcessRequest;
                    }
                    else if (ex is CommunicationException)
                    {
                        result = VidyoResult.GenericError;
                    }
                    else
                    {
                        // Only exceptions outside WCF's known types are logged as errors.
                        logger.Error(operation + " failed.", ex);
                        result = VidyoResult.GenericError;
                    }
                    break;
            }
            // Every outcome is logged at info level with the exception's message.
            logger.InfoFormat("{0}: {1} ({2})", operation, result, ex.Message);
            return result;
        }
        #endregion
    }
}
