// Stand-in for the communications server's UCS web service (the server behind UCSServiceClient):
// a WCF host on this machine that keeps accounts in memory (destinations and their SIP registration
// claims, e-mail and IM addresses, statuses and the current status, routing rules, call logs, contact
// groups, launch pads, password, picture, uploaded files) and the server's USB device configurations,
// dial rules and client version, and answers the operations that the client's jobs call from that
// state; the corporate directory is the accounts themselves.
namespace WebServicesServer
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.Serialization;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.ServiceModel.Description;
    using System.Text;
    using System.Xml.Linq;
    using Elderix.Communicator.Models;
    using Elderix.Communicator.WebServices.UCSWebService;
    using Contact = Elderix.Communicator.WebServices.UCSWebService.Contact;
    using Phone = Elderix.Communicator.WebServices.UCSWebService.Phone;

    /// <summary>The service sends every operation with SOAPAction "", so one handler takes them all.</summary>
    [ServiceContract(Namespace = "http://www.elderix.com/ucs/ws/service")]
    public interface IUcsDispatcher
    {
        [OperationContract(Action = "*", ReplyAction = "*")]
        Message Dispatch(Message request);
    }

    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class UcsServer : IUcsDispatcher, IDisposable
    {
        internal class Account
        {
            public string UserName;
            public string Password;
            public AccountInfo Info;
            public string[] Features;
            public DateTime Changed = DateTime.UtcNow;
            public readonly List<string> OldPasswords = new List<string>();
            public readonly List<Destination> Destinations = new List<Destination>();
            public readonly List<EmailDestination> Emails = new List<EmailDestination>();
            public readonly List<IMAddressDestination> Presences = new List<IMAddressDestination>();
            // The client holding each destination's SIP registration (its GUID), by destination ID.
            public readonly Dictionary<long, string> Claims = new Dictionary<long, string>();
            // The account codes and busy reasons an administrator gives the account (none here).
            public readonly AccountCodes AccountCodes = new AccountCodes();
            public readonly BusyReasons BusyReasons = new BusyReasons();
            // What the client sent: feature codes dialled (device and code), location, NAT mode, video capability.
            public readonly List<KeyValuePair<string, string>> FeatureCodes = new List<KeyValuePair<string, string>>();
            public string ActiveLocation;
            public PbxNATType NatMode;
            public bool IsVideoCapable;
            public string PictureUrl;
            public readonly List<Status> Statuses = new List<Status>();
            public readonly List<PreferentialRoutingRule> Rules = new List<PreferentialRoutingRule>();
            public readonly List<CallLog> CallLogs = new List<CallLog>();
            public readonly LaunchPads LaunchPads = new LaunchPads();
            public readonly Dictionary<long, CorpContactGroup> Groups = new Dictionary<long, CorpContactGroup>();
            public readonly Dictionary<long, List<string>> GroupMembers = new Dictionary<long, List<string>>();
            // The current status: one of the statuses (0: none chosen yet), with the IM state and inline text.
            public long CurrentStatusId;
            public IMStatuses IMStatus = IMStatuses.Offline;
            public string InlineText;
            public string CalendarAdvisory;
        }

        /// <summary>A file being uploaded in chunks: its owner, name, size and the data so far.</summary>
        private class Upload
        {
            public Account Owner;
            public string FileName;
            public int TotalSize;
            public readonly MemoryStream Data = new MemoryStream();
        }

        // Operations by the wrapper element of their request: the request and response contracts of UCSService.
        private static readonly Dictionary<string, MethodInfo> operations = typeof(UCSService).GetMethods()
            .ToDictionary(m => m.GetParameters()[0].ParameterType.GetCustomAttribute<MessageContractAttribute>().WrapperName);

        private readonly Dictionary<string, Account> accounts = new Dictionary<string, Account>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, string> hotDeskPins = new Dictionary<string, string>();
        private readonly Dictionary<string, Account> hotDeskLogins = new Dictionary<string, Account>();
        private readonly object sync = new object();
        private readonly DateTime started = DateTime.UtcNow;
        private readonly List<Action> pendingEvents = new List<Action>();
        private readonly UsbDevices usbDevices = new UsbDevices();
        private readonly Dictionary<string, Upload> uploads = new Dictionary<string, Upload>();
        private long nextId = 1;
        private ServiceHost host;
        private FileServer files;
        private FileServer pictures;

        public Uri Address { get; private set; }

        /// <summary>Raised with the account's user name and its new current status when a client changes it.</summary>
        public event Action<string, UserStatus> StatusChanged;

        /// <summary>The server's password rules: GetPasswordStrengthDetails names them and a password change is held to them.</summary>
        public PasswordStrengthDescriptor PasswordPolicy { get; } = new PasswordStrengthDescriptor { Restriction = true, MinimumLength = 4, MaximumLength = 64, PwdInHistory = 3, MustNotContainOldPasswordOrLogin = true };

        /// <summary>The client version the server offers (GetVersion); null offers none.</summary>
        public Version ClientVersion { get; set; }

        /// <summary>The server's dial rules (GetDialDigitRegex): a number matching a search pattern is rewritten with its replacement.</summary>
        public Regexs DialDigitRegexes { get; } = new Regexs();

        public void AddAccount(string userName, string password, AccountInfo info, params string[] features)
        {
            lock (sync)
            {
                // The account's IM log-in name, as the server gives it to every account: the presence its contacts know it by.
                var account = new Account { UserName = userName, Password = password, Info = info, Features = features };
                account.Presences.Add(new IMAddressDestination { ID = nextId++, Type = IMAddressType.MiCollab, Login = userName, Name = info.displayName ?? userName });
                accounts[userName] = account;
            }
        }

        /// <summary>Gives the account a destination (desk phone, voice mail …) as an administrator would; one without types has an empty list of them.</summary>
        public void AddDestination(string userName, Destination destination)
        {
            lock (sync)
            {
                destination.Id = nextId++;
                destination.DestTypes = destination.DestTypes ?? new Attributes();
                accounts[userName].Destinations.Add(destination);
            }
        }

        /// <summary>Gives the account a launch pad as an administrator would.</summary>
        public void AddLaunchPad(string userName, string name)
        {
            lock (sync)
            {
                var account = accounts[userName];
                account.LaunchPads.Add(new LaunchPad { id = nextId++, tenantUuid = account.Info.tenantName, name = name });
            }
        }

        public void AddHotDeskUser(string userDn, string pin)
        {
            lock (sync) hotDeskPins[userDn] = pin;
        }

        /// <summary>
        /// Enters a finished call in the call logs of the accounts whose numbers took part: outgoing for the
        /// caller, incoming (missed when not answered) for the called party.
        /// </summary>
        public void LogCall(string callingNumber, string calledNumber, DateTime startTime, TimeSpan duration, bool answered)
        {
            lock (sync)
            {
                var caller = AccountByNumber(callingNumber);
                var called = AccountByNumber(calledNumber);
                if (caller != null)
                    caller.CallLogs.Add(new CallLog { id = (int)nextId++, type = CallLogType.OUTGOING, number = calledNumber, name = called?.Info.displayName, startTime = startTime.ToUniversalTime(), duration = (int)duration.TotalSeconds });
                if (called != null)
                    called.CallLogs.Add(new CallLog { id = (int)nextId++, type = answered ? CallLogType.INCOMING : CallLogType.MISSED, number = callingNumber, name = caller?.Info.displayName, startTime = startTime.ToUniversalTime(), duration = answered ? (int)duration.TotalSeconds : 0 });
            }
        }

        /// <summary>The account that logs in with these credentials; false when the request carries none.</summary>
        internal bool TryAuthenticate(Message request, out Account account)
        {
            account = null;
            var userName = ReadBasicUser(request, out var password);
            if (userName == null) return false;
            if (LogsIn(userName, password))
                lock (sync) account = accounts[userName];
            return true;
        }

        /// <summary>The user name of the account with this contact (directory) ID, as the client names users.</summary>
        public string UserNameOf(string contactId)
        {
            lock (sync) return accounts.Values.FirstOrDefault(a => (a.Info.contactId ?? a.Info.accountId) == contactId)?.UserName;
        }

        /// <summary>The user name of the account with this number (desk phone, softphone or destination), or null.</summary>
        public string UserNameOfNumber(string number)
        {
            lock (sync) return AccountByNumber(number)?.UserName;
        }

        /// <summary>The account of this user name, or null.</summary>
        internal Account AccountOf(string userName)
        {
            lock (sync) return accounts.TryGetValue(userName ?? string.Empty, out var account) ? account : null;
        }

        /// <summary>The numbers of the account's devices: its desk phone, softphone and destinations.</summary>
        internal string[] DevicesOf(Account account)
        {
            lock (sync) return new[] { account.Info.deskPhone, account.Info.softPhone }.Concat(account.Destinations.Select(d => d.Number)).Where(n => !string.IsNullOrEmpty(n)).ToArray();
        }

        internal bool LogsIn(string userName, string password)
        {
            lock (sync) return accounts.TryGetValue(userName, out var account) && account.Password == password;
        }

        /// <summary>The HTTP 401 answer to a request without credentials, as a real server gives.</summary>
        internal static Message Challenge(MessageVersion version)
        {
            var challenge = Message.CreateMessage(version, (string)null);
            var property = new HttpResponseMessageProperty { StatusCode = System.Net.HttpStatusCode.Unauthorized, SuppressEntityBody = true };
            property.Headers["WWW-Authenticate"] = "Basic realm=\"UCS\"";
            challenge.Properties[HttpResponseMessageProperty.Name] = property;
            return challenge;
        }

        /// <summary>The mailbox's account and its voice mail destination, whose PIN is the mailbox passcode.</summary>
        internal Destination VoiceMailDestination(string mailbox, out Account account)
        {
            lock (sync)
            {
                account = accounts.Values.FirstOrDefault(a => !string.IsNullOrEmpty(mailbox) && a.Info.voiceMailbox == mailbox);
                return account?.Destinations.FirstOrDefault(d => d.DestType == DestinationType.Voicemail);
            }
        }

        internal void SetPin(Destination destination, string pin)
        {
            lock (sync) destination.Pin = pin;
        }

        public void Start(Uri address)
        {
            Address = address;
            host = new ServiceHost(this);
            host.AddServiceEndpoint(typeof(IUcsDispatcher), new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue }, address);
            host.Open();
            files = new FileServer(new Uri(address, "/ucs/ws/files/"), LogsIn);
            // Pictures are shown without credentials.
            pictures = new FileServer(new Uri(address, "/ucs/ws/pictures/"), null);
        }

        public void Dispose()
        {
            if (host != null) host.Close();
            if (files != null) files.Dispose();
            if (pictures != null) pictures.Dispose();
        }

        public Message Dispatch(Message request)
        {
            var version = request.Version;
            // Credentials come as HTTP Basic; a request without them is challenged, as a real server does.
            if (!TryAuthenticate(request, out var account))
                return Challenge(version);

            var buffer = request.CreateBufferedCopy(int.MaxValue);
            string wrapper;
            using (var reader = buffer.CreateMessage().GetReaderAtBodyContents())
            {
                reader.MoveToContent();
                wrapper = reader.LocalName;
            }
            try
            {
                if (account == null)
                    throw Fault(ErrorCode.AUTHENTICATION_FAILED, "Authentication Failed");
                if (!operations.TryGetValue(wrapper, out var operation))
                    throw Fault(ErrorCode.generic, "Unsupported operation " + wrapper);
                var handler = GetType().GetMethod(operation.Name, BindingFlags.NonPublic | BindingFlags.Instance);
                if (handler == null)
                    throw Fault(ErrorCode.generic, "Unsupported operation " + operation.Name);
                // A handler that takes the message reads it itself.
                var input = handler.GetParameters()[1].ParameterType == typeof(Message) ? buffer.CreateMessage()
                    : TypedMessageConverter.Create(operation.GetParameters()[0].ParameterType, "").FromMessage(buffer.CreateMessage());
                object output;
                var raise = new List<Action>();
                lock (sync)
                {
                    try { output = handler.Invoke(this, new[] { account, input }); }
                    catch (TargetInvocationException e) { throw e.InnerException; }
                    finally
                    {
                        raise.AddRange(pendingEvents);
                        pendingEvents.Clear();
                    }
                }
                // The events go out after the state is left, so that their handlers may call the server.
                raise.ForEach(e => e());
                return TypedMessageConverter.Create(operation.ReturnType, "").ToMessage(output, version);
            }
            catch (FaultException<ErrorValue> e)
            {
                var fault = MessageFault.CreateFault(FaultCode.CreateSenderFaultCode(null), e.Reason, e.Detail, new DataContractSerializer(typeof(ErrorValue)));
                return Message.CreateMessage(version, fault, "");
            }
        }

        private static string ReadBasicUser(Message request, out string password)
        {
            password = null;
            object value;
            if (!request.Properties.TryGetValue(HttpRequestMessageProperty.Name, out value)) return null;
            var header = ((HttpRequestMessageProperty)value).Headers["Authorization"];
            if (header == null || !header.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase)) return null;
            var pair = Encoding.UTF8.GetString(Convert.FromBase64String(header.Substring(6).Trim()));
            var colon = pair.IndexOf(':');
            if (colon < 0) return null;
            password = pair.Substring(colon + 1);
            return pair.Substring(0, colon);
        }

        private static FaultException<ErrorValue> Fault(ErrorCode code, string message)
        {
            return new FaultException<ErrorValue>(new ErrorValue { code = code, message = new ErrorMessage { message = message } }, message);
        }

        // The operations: named as in UCSService, taking the caller's account and the request.

        private GetAccountInfoResponse GetAccountInfo(Account account, GetAccountInfoRequest request)
        {
            return new GetAccountInfoResponse(account.Info);
        }

        private SetAccountInfoResponse SetAccountInfo(Account account, SetAccountInfoRequest request)
        {
            var info = request.accountInfo ?? throw Fault(ErrorCode.INVALID_PARAM, "No Account Info");
            // The account stays the one logged in; a calendar sent without a password keeps the one the server has.
            info.accountId = account.Info.accountId;
            info.contactId = account.Info.contactId;
            if (info.calendar != null && info.calendar.password == null)
                info.calendar.password = account.Info.calendar?.password;
            account.Info = info;
            account.Changed = DateTime.UtcNow;
            return new SetAccountInfoResponse(info);
        }

        private SetAccountPictureResponse SetAccountPicture(Account account, SetAccountPictureRequest request)
        {
            var picture = request.accountPicture?.picture;
            if (picture == null || picture.Length == 0)
                throw Fault(ErrorCode.INVALID_PARAM, "No Picture");
            account.PictureUrl = new Uri(Address, pictures.Publish(account.UserName, ".png", picture)).ToString();
            account.Changed = DateTime.UtcNow;
            return new SetAccountPictureResponse(account.PictureUrl);
        }

        private SetActiveLocationResponse SetActiveLocation(Account account, SetActiveLocationRequest request)
        {
            account.ActiveLocation = request.location;
            return new SetActiveLocationResponse(account.ActiveLocation);
        }

        private SetNATModeResponse SetNATMode(Account account, SetNATModeRequest request)
        {
            account.NatMode = request.mode;
            return new SetNATModeResponse(account.NatMode);
        }

        private SetAccountIsMCAVideoCapableResponse SetAccountIsMCAVideoCapable(Account account, SetAccountIsMCAVideoCapableRequest request)
        {
            var capable = request.acctIsMCAVideoCapable ?? throw Fault(ErrorCode.INVALID_PARAM, "No Account");
            AccountById(account, capable.username).IsVideoCapable = capable.isVideoCapable;
            return new SetAccountIsMCAVideoCapableResponse(new CommonResponse());
        }

        private GetFeaturesResponse GetFeatures(Account account, GetFeaturesRequest request)
        {
            var features = new Features();
            features.AddRange(account.Features);
            return new GetFeaturesResponse(features);
        }

        private GetFeatures_v2Response GetFeatures_v2(Account account, GetFeatures_v2Request request)
        {
            var features = new Features_v2();
            features.AddRange(account.Features);
            return new GetFeatures_v2Response(features);
        }

        private GetVersionResponse GetVersion(Account account, GetVersionRequest request)
        {
            return new GetVersionResponse(ClientVersion);
        }

        private GetAccountCodesResponse GetAccountCodes(Account account, GetAccountCodesRequest request)
        {
            return new GetAccountCodesResponse(account.AccountCodes);
        }

        private GetBusyReasonsResponse GetBusyReasons(Account account, GetBusyReasonsRequest request)
        {
            return new GetBusyReasonsResponse(account.BusyReasons);
        }

        private GetDialDigitRegexResponse GetDialDigitRegex(Account account, GetDialDigitRegexRequest request)
        {
            return new GetDialDigitRegexResponse(DialDigitRegexes);
        }

        private GetEnterprisePeerDialPrefixsResponse GetEnterprisePeerDialPrefixs(Account account, GetEnterprisePeerDialPrefixsRequest request)
        {
            // The stand-in is one server: it has no peers to dial through.
            return new GetEnterprisePeerDialPrefixsResponse(new contactNVPairsList());
        }

        private UploadFileResponse UploadFile(Account account, UploadFileRequest request)
        {
            var chunk = request.fileData ?? throw Fault(ErrorCode.INVALID_PARAM, "No File");
            // The first chunk opens an upload; the later ones name it and come in order.
            Upload upload;
            if (string.IsNullOrEmpty(chunk.sessionID))
            {
                chunk.sessionID = Guid.NewGuid().ToString("N");
                uploads[chunk.sessionID] = upload = new Upload { Owner = account, FileName = Path.GetFileName(chunk.fileName ?? "file"), TotalSize = chunk.totalSize };
            }
            else if (!uploads.TryGetValue(chunk.sessionID, out upload) || upload.Owner != account)
                throw Fault(ErrorCode.OBJECT_NOT_FOUND, "Upload Not Found");
            var data = chunk.data ?? new byte[0];
            var response = new FileDataResponse { sessionID = chunk.sessionID };
            if (chunk.currentOffset != upload.Data.Length || data.Length != chunk.currentSize)
                response.result = FileUploadResult.Error_Corrupted;
            else if (upload.Data.Length + data.Length > upload.TotalSize)
                response.result = FileUploadResult.Error_InvalidFileSize;
            else
            {
                upload.Data.Write(data, 0, data.Length);
                response.result = upload.Data.Length < upload.TotalSize ? FileUploadResult.Continue : FileUploadResult.Success;
            }
            if (response.result == FileUploadResult.Continue)
                return new UploadFileResponse(response);
            uploads.Remove(chunk.sessionID);
            // A whole file is served to the users who log in, under its name.
            if (response.result == FileUploadResult.Success)
                response.uploadedFileURL = new Uri(Address, files.Publish(null, "/" + Uri.EscapeDataString(upload.FileName), upload.Data.ToArray())).ToString();
            return new UploadFileResponse(response);
        }

        private HotdeskLoginRequestResponse HotdeskLoginRequest(Account account, HotdeskLoginRequestRequest request)
        {
            var login = request.loginDetails;
            lock (sync)
            {
                if (login == null || !hotDeskPins.TryGetValue(login.userDn ?? "", out var pin))
                    throw Fault(ErrorCode.OBJECT_NOT_FOUND, "Unknown User");
                if (pin != login.pin)
                    throw Fault(ErrorCode.INVALID_PARAM, "Bad Pin");
                hotDeskLogins[login.userDn] = account;
            }
            return new HotdeskLoginRequestResponse(new ResponseInfo());
        }

        private HotdeskLogoutRequestResponse HotdeskLogoutRequest(Account account, HotdeskLogoutRequestRequest request)
        {
            var userDn = request.logoutDetails?.userDn ?? "";
            if (!hotDeskLogins.TryGetValue(userDn, out var loggedIn) || loggedIn != account)
                throw Fault(ErrorCode.OBJECT_NOT_FOUND, "Not Logged In");
            hotDeskLogins.Remove(userDn);
            return new HotdeskLogoutRequestResponse(new ResponseInfo());
        }

        // SIP registration claims and feature codes.

        private MakeSipRegistrationClaimResponse MakeSipRegistrationClaim(Account account, MakeSipRegistrationClaimRequest request)
        {
            // One client at a time holds a destination's registration; the answer is the GUID of the one holding it.
            var claim = request.sipRegistrationClaim ?? throw Fault(ErrorCode.INVALID_PARAM, "No Claim");
            var destination = FindDestination(account, claim.destinationId);
            account.Claims.TryGetValue(destination.Id, out var holder);
            switch (claim.claimType)
            {
                case SipRegistrationClaimType.START:
                    if (holder == null) holder = claim.registrationGuid;
                    break;
                case SipRegistrationClaimType.RECLAIM:
                    holder = claim.registrationGuid;
                    break;
                case SipRegistrationClaimType.RELEASE:
                    if (holder == claim.registrationGuid) holder = null;
                    break;
            }
            if (holder == null) account.Claims.Remove(destination.Id);
            else account.Claims[destination.Id] = holder;
            return new MakeSipRegistrationClaimResponse(holder ?? string.Empty);
        }

        private SendFeatureCodeResponse SendFeatureCode(Account account, SendFeatureCodeRequest request)
        {
            var details = request.featureCodeDetails ?? throw Fault(ErrorCode.INVALID_PARAM, "No Feature Code");
            if (!DevicesOf(account).Contains(details.deviceId))
                throw Fault(ErrorCode.OBJECT_NOT_FOUND, "Device Not Found");
            if (string.IsNullOrEmpty(details.featureCode))
                throw Fault(ErrorCode.INVALID_PARAM, "No Feature Code");
            account.FeatureCodes.Add(new KeyValuePair<string, string>(details.deviceId, details.featureCode));
            return new SendFeatureCodeResponse(new FeatureCodeResponseInfo());
        }

        // Password and voice mail PIN.

        private GetPasswordStrengthDetailsResponse GetPasswordStrengthDetails(Account account, GetPasswordStrengthDetailsRequest request)
        {
            return new GetPasswordStrengthDetailsResponse(PasswordPolicy);
        }

        private EditAccountCredentialResponse EditAccountCredential(Account account, EditAccountCredentialRequest request)
        {
            var credential = request.accountCredential;
            if (credential == null || !string.Equals(credential.userName, account.UserName, StringComparison.OrdinalIgnoreCase) || credential.oldPassword != account.Password)
                throw Fault(ErrorCode.AUTHENTICATION_FAILED, "Authentication Failed");
            var password = credential.password ?? "";
            var policy = PasswordPolicy;
            if (password.Length < policy.MinimumLength)
                throw Fault(ErrorCode.PASSWORD_TOO_SHORT, "Password Too Short");
            if (password.Length > policy.MaximumLength)
                throw Fault(ErrorCode.PASSWORD_TOO_LONG, "Password Too Long");
            if (password == account.Password || account.OldPasswords.Contains(password))
                throw Fault(ErrorCode.INVALID_PASSWORD_IN_HISTORY, "Password In History");
            if (policy.MustNotContainOldPasswordOrLogin && (password.IndexOf(account.UserName, StringComparison.OrdinalIgnoreCase) >= 0 || password.Contains(account.Password)))
                throw Fault(ErrorCode.INVALID_PARAM, "Password Contains Old Password Or Login");
            if (policy.MustContainUpperLowerDigitSymbol && !(password.Any(char.IsUpper) && password.Any(char.IsLower) && password.Any(char.IsDigit) && password.Any(c => !char.IsLetterOrDigit(c))))
                throw Fault(ErrorCode.INVALID_PARAM, "Password Too Simple");
            account.OldPasswords.Insert(0, account.Password);
            if (account.OldPasswords.Count > policy.PwdInHistory)
                account.OldPasswords.RemoveAt(account.OldPasswords.Count - 1);
            account.Password = password;
            account.Info.mustChangePassword = false;
            return new EditAccountCredentialResponse(new AccountCredential { userName = account.UserName });
        }

        private UpdatePinResponse UpdatePin(Account account, UpdatePinRequest request)
        {
            var destination = FindDestination(account, request.destid);
            if (destination.DestType != DestinationType.Voicemail)
                throw Fault(ErrorCode.INVALID_PARAM, "Not A Voice Mail Destination");
            if (string.IsNullOrEmpty(request.pin) || !request.pin.All(char.IsDigit))
                throw Fault(ErrorCode.INVALID_PARAM, "Bad Pin");
            destination.Pin = request.pin;
            return new UpdatePinResponse(new changePinResponse());
        }

        // Destinations.

        private Destination FindDestination(Account account, long id)
        {
            return account.Destinations.FirstOrDefault(d => d.Id == id) ?? throw Fault(ErrorCode.OBJECT_NOT_FOUND, "Destination Not Found");
        }

        private GetDestinationsResponse GetDestinations(Account account, GetDestinationsRequest request)
        {
            var destinations = new Destinations();
            destinations.AddRange(account.Destinations);
            return new GetDestinationsResponse(destinations);
        }

        private GetDestinationResponse GetDestination(Account account, GetDestinationRequest request)
        {
            return new GetDestinationResponse(FindDestination(account, request.destinationId));
        }

        private AddDestinationResponse AddDestination(Account account, AddDestinationRequest request)
        {
            var destination = request.destination ?? throw Fault(ErrorCode.INVALID_PARAM, "No Destination");
            destination.Id = nextId++;
            destination.DestTypes = destination.DestTypes ?? new Attributes();
            account.Destinations.Add(destination);
            account.Changed = DateTime.UtcNow;
            return new AddDestinationResponse(destination);
        }

        private EditDestinationResponse EditDestination(Account account, EditDestinationRequest request)
        {
            var edited = request.destination ?? throw Fault(ErrorCode.INVALID_PARAM, "No Destination");
            edited.DestTypes = edited.DestTypes ?? new Attributes();
            account.Destinations[account.Destinations.IndexOf(FindDestination(account, edited.Id))] = edited;
            account.Changed = DateTime.UtcNow;
            return new EditDestinationResponse(edited);
        }

        private RemoveDestinationResponse RemoveDestination(Account account, RemoveDestinationRequest request)
        {
            var destination = FindDestination(account, request.destinationId);
            account.Destinations.Remove(destination);
            // Statuses that took their calls on it no longer name an active device; its routing rules go with it.
            foreach (var status in account.Statuses.Where(s => s.CallSourceId == destination.Id))
                status.CallSourceId = 0;
            account.Rules.RemoveAll(r => r.DestinationID == destination.Id);
            account.Claims.Remove(destination.Id);
            account.Changed = DateTime.UtcNow;
            return new RemoveDestinationResponse();
        }

        private UpdateDestinationInUseResponse SetDestinationInUseByMultipleClients(Account account, SetDestinationInUseByMultipleClientsRequest request)
        {
            var inUse = request.destInUse ?? throw Fault(ErrorCode.INVALID_PARAM, "No Destination");
            FindDestination(account, inUse.destinationId).InUseByMultipleClients = inUse.inUseByMultipleClients;
            return new UpdateDestinationInUseResponse(new DestInUseResponse());
        }

        private UpdateDestinationInUseResponse SetDestinationIsVideoCapable(Account account, SetDestinationIsVideoCapableRequest request)
        {
            var capable = request.destIsVideoCapable ?? throw Fault(ErrorCode.INVALID_PARAM, "No Destination");
            FindDestination(account, capable.destinationId).IsVideoCapable = capable.isVideoCapable;
            return new UpdateDestinationInUseResponse(new DestInUseResponse());
        }

        // E-mail and IM addresses: the directory gives them to the account's contacts.

        private EmailDestination FindEmail(Account account, long id)
        {
            return account.Emails.FirstOrDefault(e => e.ID == id) ?? throw Fault(ErrorCode.OBJECT_NOT_FOUND, "Email Not Found");
        }

        private GetEmailsResponse GetEmails(Account account, GetEmailsRequest request)
        {
            var emails = new Emails();
            emails.AddRange(account.Emails);
            return new GetEmailsResponse(emails);
        }

        private GetEmailResponse GetEmail(Account account, GetEmailRequest request)
        {
            return new GetEmailResponse(FindEmail(account, request.emailId));
        }

        private AddEmailResponse AddEmail(Account account, AddEmailRequest request)
        {
            var email = request.email ?? throw Fault(ErrorCode.INVALID_PARAM, "No Email");
            email.ID = nextId++;
            account.Emails.Add(email);
            account.Changed = DateTime.UtcNow;
            return new AddEmailResponse(email);
        }

        private EditEmailResponse EditEmail(Account account, EditEmailRequest request)
        {
            var edited = request.email ?? throw Fault(ErrorCode.INVALID_PARAM, "No Email");
            account.Emails[account.Emails.IndexOf(FindEmail(account, edited.ID))] = edited;
            account.Changed = DateTime.UtcNow;
            return new EditEmailResponse(edited);
        }

        private RemoveEmailResponse RemoveEmail(Account account, RemoveEmailRequest request)
        {
            account.Emails.Remove(FindEmail(account, request.emailId));
            account.Changed = DateTime.UtcNow;
            return new RemoveEmailResponse();
        }

        private IMAddressDestination FindPresence(Account account, long id)
        {
            return account.Presences.FirstOrDefault(p => p.ID == id) ?? throw Fault(ErrorCode.OBJECT_NOT_FOUND, "Presence Not Found");
        }

        private GetPresencesResponse GetPresences(Account account, GetPresencesRequest request)
        {
            var presences = new Presences();
            presences.AddRange(account.Presences);
            return new GetPresencesResponse(presences);
        }

        private GetPresenceResponse GetPresence(Account account, GetPresenceRequest request)
        {
            return new GetPresenceResponse(FindPresence(account, request.presenceId));
        }

        private AddPresenceResponse AddPresence(Account account, AddPresenceRequest request)
        {
            var presence = request.presence ?? throw Fault(ErrorCode.INVALID_PARAM, "No Presence");
            presence.ID = nextId++;
            account.Presences.Add(presence);
            account.Changed = DateTime.UtcNow;
            return new AddPresenceResponse(presence);
        }

        private EditPresenceResponse EditPresence(Account account, EditPresenceRequest request)
        {
            var edited = request.presence ?? throw Fault(ErrorCode.INVALID_PARAM, "No Presence");
            account.Presences[account.Presences.IndexOf(FindPresence(account, edited.ID))] = edited;
            account.Changed = DateTime.UtcNow;
            return new EditPresenceResponse(edited);
        }

        private RemovePresenceResponse RemovePresence(Account account, RemovePresenceRequest request)
        {
            account.Presences.Remove(FindPresence(account, request.presenceId));
            account.Changed = DateTime.UtcNow;
            return new RemovePresenceResponse();
        }

        // The server's USB device configurations: the button mappings that an administrator's client uploads, given to every client.

        private UsbDevice FindUsbDevice(long id)
        {
            return usbDevices.FirstOrDefault(d => d.id == id) ?? throw Fault(ErrorCode.OBJECT_NOT_FOUND, "Device Not Found");
        }

        private GetUsbDevicesResponse GetUsbDevices(Account account, GetUsbDevicesRequest request)
        {
            var devices = new UsbDevices();
            devices.AddRange(usbDevices);
            return new GetUsbDevicesResponse(devices);
        }

        private AddUsbDeviceResponse AddUsbDevice(Account account, AddUsbDeviceRequest request)
        {
            var device = request.usbDevice ?? throw Fault(ErrorCode.INVALID_PARAM, "No Device");
            device.id = nextId++;
            usbDevices.Add(device);
            return new AddUsbDeviceResponse(device);
        }

        private EditUsbDeviceResponse EditUsbDevice(Account account, EditUsbDeviceRequest request)
        {
            var edited = request.usbDevice ?? throw Fault(ErrorCode.INVALID_PARAM, "No Device");
            usbDevices[usbDevices.IndexOf(FindUsbDevice(edited.id))] = edited;
            return new EditUsbDeviceResponse(edited);
        }

        private RemoveUsbDeviceResponse RemoveUsbDevice(Account account, RemoveUsbDeviceRequest request)
        {
            usbDevices.Remove(FindUsbDevice(request.usbDeviceId));
            return new RemoveUsbDeviceResponse();
        }

        // Statuses and the current status.

        private Account AccountById(Account caller, string accountId)
        {
            if (string.IsNullOrEmpty(accountId)) return caller;
            return accounts.Values.FirstOrDefault(a => a.Info.contactId == accountId || a.Info.accountId == accountId || string.Equals(a.UserName, accountId, StringComparison.OrdinalIgnoreCase))
                ?? throw Fault(ErrorCode.OBJECT_NOT_FOUND, "Account Not Found");
        }

        private Status FindStatus(Account account, long id)
        {
            return account.Statuses.FirstOrDefault(s => s.Id == id) ?? throw Fault(ErrorCode.OBJECT_NOT_FOUND, "Status Not Found");
        }

        private static UserStatus CurrentStatus(Account account)
        {
            // Until a status is chosen the account is in its first one. The user status is read from the
            // status's data, and its own fields set directly: the model's setters and copy need the client's UI dispatcher.
            var status = account.Statuses.FirstOrDefault(s => s.Id == account.CurrentStatusId) ?? account.Statuses.FirstOrDefault() ?? new Status { Name = string.Empty };
            using (var data = new MemoryStream())
            {
                new DataContractSerializer(typeof(Status)).WriteObject(data, status);
                data.Position = 0;
                var current = (UserStatus)new DataContractSerializer(typeof(UserStatus), "Status", "http://www.elderix.com/ucs/ws/model").ReadObject(data);
                typeof(UserStatus).GetField("imStatus", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(current, account.IMStatus);
                typeof(UserStatus).GetField("inlineText", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(current, account.InlineText);
                typeof(UserStatus).GetField("calendarAdvisory", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(current, account.CalendarAdvisory);
                return current;
            }
        }

        private void CurrentStatusChanged(Account account)
        {
            var status = CurrentStatus(account);
            pendingEvents.Add(() => StatusChanged?.Invoke(account.UserName, status));
        }

        private GetStatusesResponse GetStatuses(Account account, GetStatusesRequest request)
        {
            var statuses = new Statuses();
            statuses.AddRange(AccountById(account, request.accountId).Statuses);
            return new GetStatusesResponse(statuses);
        }

        private GetStatusResponse GetStatus(Account account, GetStatusRequest request)
        {
            return new GetStatusResponse(FindStatus(account, request.statusId));
        }

        private CreateDefaultAccountStatusesForUCAMobileUserResponse CreateDefaultAccountStatusesForUCAMobileUser(Account account, CreateDefaultAccountStatusesForUCAMobileUserRequest request)
        {
            // Only an account without statuses gets the defaults, named in the client's language.
            if (account.Statuses.Count == 0)
            {
                foreach (var pair in request.nameTranslation ?? new nameValuePairsList())
                    account.Statuses.Add(new Status { Id = nextId++, Name = string.IsNullOrEmpty(pair.value) ? pair.name : pair.value });
            }
            return new CreateDefaultAccountStatusesForUCAMobileUserResponse();
        }

        private AddStatusResponse AddStatus(Account account, AddStatusRequest request)
        {
            var status = request.status ?? throw Fault(ErrorCode.INVALID_PARAM, "No Status");
            status.Id = nextId++;
            account.Statuses.Add(status);
            return new AddStatusResponse(status);
        }

        private EditStatusResponse EditStatus(Account account, EditStatusRequest request)
        {
            var edited = request.status ?? throw Fault(ErrorCode.INVALID_PARAM, "No Status");
            account.Statuses[account.Statuses.IndexOf(FindStatus(account, edited.Id))] = edited;
            if (edited.Id == CurrentStatus(account).Id)
                CurrentStatusChanged(account);
            return new EditStatusResponse(edited);
        }

        private RemoveStatusResponse RemoveStatus(Account account, RemoveStatusRequest request)
        {
            var status = FindStatus(account, request.statusId);
            var wasCurrent = status.Id == CurrentStatus(account).Id;
            account.Statuses.Remove(status);
            account.Rules.RemoveAll(r => r.StatusID == status.Id);
            if (wasCurrent)
            {
                account.CurrentStatusId = 0;
                CurrentStatusChanged(account);
            }
            return new RemoveStatusResponse();
        }

        private GetCurrentStatusResponse GetCurrentStatus(Account account, GetCurrentStatusRequest request)
        {
            return new GetCurrentStatusResponse(CurrentStatus(AccountById(account, request.accountId)));
        }

        private GetStatusSnapShotResponse GetStatusSnapShot(Account account, GetStatusSnapShotRequest request)
        {
            IMState state;
            switch (AccountById(account, request.accountId).IMStatus)
            {
                case IMStatuses.Idle: state = IMState.Idle; break;
                case IMStatuses.Busy: state = IMState.Busy; break;
                case IMStatuses.Away: state = IMState.Away; break;
                case IMStatuses.Offline:
                case IMStatuses.AppearOffline: state = IMState.OffLine; break;
                default: state = IMState.Unknown; break;
            }
            return new GetStatusSnapShotResponse(new StatusSnapShot { imState = state });
        }

        private SetCurrentStatusResponse SetCurrentStatus(Account account, Message request)
        {
            // The request (SetCurrentStatusRequest) is read as XML: the user status's IM status setter needs the client's UI dispatcher.
            XElement body;
            using (var reader = request.GetReaderAtBodyContents())
                body = XElement.Load(reader);
            Func<XElement, string, string> value = (element, name) => element?.Elements().FirstOrDefault(e => e.Name.LocalName == name)?.Value;
            var status = body.Elements().FirstOrDefault(e => e.Name.LocalName == "status") ?? throw Fault(ErrorCode.INVALID_PARAM, "No Status");
            var target = AccountById(account, value(body, "accountId"));
            target.CurrentStatusId = FindStatus(target, long.Parse(value(status, "id") ?? "0")).Id;
            target.IMStatus = (IMStatuses)Enum.Parse(typeof(IMStatuses), value(status, "imStatus") ?? IMStatuses.Offline.ToString());
            target.InlineText = value(status, "imInlineText");
            CurrentStatusChanged(target);
            return new SetCurrentStatusResponse();
        }

        private SetCurrentStatusCalendarAdvisoryResponse SetCurrentStatusCalendarAdvisory(Account account, SetCurrentStatusCalendarAdvisoryRequest request)
        {
            var target = AccountById(account, request.accountId);
            target.CalendarAdvisory = request.calendarAdvisory;
            CurrentStatusChanged(target);
            return new SetCurrentStatusCalendarAdvisoryResponse();
        }

        private SetCurrentStatusIdResponse SetCurrentStatusId(Account account, SetCurrentStatusIdRequest request)
        {
            var target = AccountById(account, request.accountId);
            target.CurrentStatusId = FindStatus(target, request.statusId).Id;
            CurrentStatusChanged(target);
            return new SetCurrentStatusIdResponse();
        }

        private SetCurrentStatusIMStatusResponse SetCurrentStatusIMStatus(Account account, SetCurrentStatusIMStatusRequest request)
        {
            var target = AccountById(account, request.accountId);
            target.IMStatus = request.imStatus;
            CurrentStatusChanged(target);
            return new SetCurrentStatusIMStatusResponse();
        }

        private SetCurrentStatusIMInlineTextResponse SetCurrentStatusIMInlineText(Account account, SetCurrentStatusIMInlineTextRequest request)
        {
            var target = AccountById(account, request.accountId);
            target.InlineText = request.imInlineText;
            CurrentStatusChanged(target);
            return new SetCurrentStatusIMInlineTextResponse();
        }

        // Preferential routing rules, kept per status.

        private PreferentialRoutingRule FindRule(Account account, long id)
        {
            return account.Rules.FirstOrDefault(r => r.ID == id) ?? throw Fault(ErrorCode.OBJECT_NOT_FOUND, "Rule Not Found");
        }

        private GetRuleActionsResponse GetRuleActions(Account account, GetRuleActionsRequest request)
        {
            var rules = new RuleActions();
            rules.AddRange(account.Rules.Where(r => r.StatusID == request.statusId).OrderBy(r => r.Order));
            return new GetRuleActionsResponse(rules);
        }

        private AddRuleActionResponse AddRuleAction(Account account, AddRuleActionRequest request)
        {
            var rule = request.ruleAction ?? throw Fault(ErrorCode.INVALID_PARAM, "No Rule");
            FindStatus(account, rule.StatusID);
            rule.ID = nextId++;
            account.Rules.Add(rule);
            return new AddRuleActionResponse(rule);
        }

        private EditRuleActionResponse EditRuleAction(Account account, EditRuleActionRequest request)
        {
            var edited = request.ruleAction ?? throw Fault(ErrorCode.INVALID_PARAM, "No Rule");
            FindStatus(account, edited.StatusID);
            account.Rules[account.Rules.IndexOf(FindRule(account, edited.ID))] = edited;
            return new EditRuleActionResponse(edited);
        }

        private RemoveRuleActionResponse RemoveRuleAction(Account account, RemoveRuleActionRequest request)
        {
            var rule = FindRule(account, request.ruleAction?.ID ?? 0);
            account.Rules.Remove(rule);
            return new RemoveRuleActionResponse(rule);
        }

        // Call logs.

        private Account AccountByNumber(string number)
        {
            return string.IsNullOrEmpty(number) ? null : accounts.Values.FirstOrDefault(a => a.Info.deskPhone == number || a.Info.softPhone == number || a.Destinations.Any(d => d.Number == number));
        }

        private GetCallLogsByDateResponse GetCallLogsByDate(Account account, GetCallLogsByDateRequest request)
        {
            var since = request.dateTime.ToUniversalTime();
            var until = request.currentTime.ToUniversalTime();
            var logs = new CallLogs();
            logs.AddRange(account.CallLogs.Where(l => l.type == request.type && l.startTime >= since && l.startTime <= until));
            return new GetCallLogsByDateResponse(logs);
        }

        // The corporate directory (the accounts) and the account's contact groups.

        private ContactSync DirectoryChanges(DateTime since)
        {
            since = since.ToUniversalTime();
            var contacts = new Contacts();
            contacts.AddRange(accounts.Values.Where(a => a.Changed > since).Select(DirectoryContact));
            // Before the server started the client knew nothing of it: all of the directory comes, and replaces what it has.
            return new ContactSync { contacts = contacts, deletedContactIds = new ContactIds(), timeStamp = DateTime.UtcNow, isDeltaBig = since < started };
        }

        /// <summary>The account as a contact of the directory, in its group "Corporate Directory": its published numbers, e-mail and IM addresses (the first its log-in name) and picture.</summary>
        private Contact DirectoryContact(Account account)
        {
            var info = account.Info;
            var phones = new Contact.phonesType();
            phones.AddRange(account.Destinations.Where(d => d.Publish && d.DestType != DestinationType.Voicemail).Select(d => new Phone { name = d.Label, number = d.Number }));
            if (!string.IsNullOrEmpty(info.deskPhone) && !phones.Any(p => p.number == info.deskPhone))
                phones.Insert(0, new Phone { name = "Desk phone", number = info.deskPhone });
            var emails = new Contact.emailsType();
            emails.AddRange(account.Emails);
            var presences = new Contact.presencesType();
            presences.AddRange(account.Presences.OrderBy(p => p.Login == account.UserName ? 0 : 1));
            return new Contact
            {
                id = info.contactId ?? info.accountId,
                contactType = Elderix.Communicator.WebServices.UCSWebService.ContactType.Corporate,
                group = "Corporate Directory",
                firstName = info.firstName,
                lastName = info.lastName,
                companyName = info.tenantName,
                pictureUrl = account.PictureUrl,
                voicemailBox = info.voiceMailbox,
                voicemailNumber = info.voiceMailNumber,
                phones = phones,
                emails = emails,
                presences = presences
            };
        }

        private GetDirectoryContactsResponse GetDirectoryContacts(Account account, GetDirectoryContactsRequest request)
        {
            var ids = request.contactIds ?? new ContactIds();
            var contacts = new Contacts();
            contacts.AddRange(accounts.Values.Where(a => ids.Contains(a.Info.contactId ?? a.Info.accountId)).Select(DirectoryContact));
            return new GetDirectoryContactsResponse(contacts);
        }

        private GetDirectoryContactFileResponse GetDirectoryContactFile(Account account, GetDirectoryContactFileRequest request)
        {
            var changes = DirectoryChanges(request.timeStamp);
            using (var data = new MemoryStream())
            {
                new DataContractSerializer(typeof(ContactSync)).WriteObject(data, changes);
                var path = files.Publish(account.UserName, ".zip", FileServer.Zip("contacts.xml", data.ToArray()));
                return new GetDirectoryContactFileResponse(new DirectoryContactFileRes { fileUrl = path, timeStamp = changes.timeStamp });
            }
        }

        private SynchronizeDirectoryContactsResponse SynchronizeDirectoryContacts(Account account, SynchronizeDirectoryContactsRequest request)
        {
            return new SynchronizeDirectoryContactsResponse(DirectoryChanges(request.timeStamp));
        }

        private CorpContactGroup FindGroup(Account account, long id)
        {
            return account.Groups.TryGetValue(id, out var group) ? group : throw Fault(ErrorCode.OBJECT_NOT_FOUND, "Group Not Found");
        }

        private GetCorpContactGroupsByTypeResponse GetCorpContactGroups(Account account, GetCorpContactGroupsRequest request)
        {
            var groups = new CorpContactGroups();
            groups.AddRange(account.Groups.Values);
            return new GetCorpContactGroupsByTypeResponse(groups);
        }

        private AddCorpContactGroupResponse AddCorpContactGroup(Account account, AddCorpContactGroupRequest request)
        {
            var group = request.corpContactGroup ?? throw Fault(ErrorCode.INVALID_PARAM, "No Group");
            group.id = nextId++;
            account.Groups.Add(group.id, group);
            account.GroupMembers.Add(group.id, new List<string>());
            return new AddCorpContactGroupResponse(group);
        }

        private EditCorpContactGroupResponse EditCorpContactGroup(Account account, EditCorpContactGroupRequest request)
        {
            var edited = request.corpContactGroup ?? throw Fault(ErrorCode.INVALID_PARAM, "No Group");
            FindGroup(account, edited.id);
            account.Groups[edited.id] = edited;
            return new EditCorpContactGroupResponse(edited);
        }

        private GetCorpContactGroupMembersResponse GetCorpContactGroupMembers(Account account, GetCorpContactGroupMembersRequest request)
        {
            FindGroup(account, request.corpGroupId);
            return new GetCorpContactGroupMembersResponse(Members(account, request.corpGroupId));
        }

        private CorpContactGroupMembers Members(Account account, long groupId)
        {
            var members = new CorpContactGroupMembers();
            members.AddRange(account.GroupMembers[groupId].Select(id => new CorpContactGroupMember { id = id }));
            return members;
        }

        private void ChangeMembers(Account account, long groupId, IEnumerable<CorpContactGroupMember> add, IEnumerable<CorpContactGroupMember> remove)
        {
            FindGroup(account, groupId);
            var members = account.GroupMembers[groupId];
            foreach (var member in remove ?? Enumerable.Empty<CorpContactGroupMember>())
                members.Remove(member.id);
            foreach (var member in add ?? Enumerable.Empty<CorpContactGroupMember>())
                if (!string.IsNullOrEmpty(member.id) && !members.Contains(member.id))
                    members.Add(member.id);
        }

        private AddCorpContactGroupMemberResponse AddCorpContactGroupMember(Account account, AddCorpContactGroupMemberRequest request)
        {
            ChangeMembers(account, request.corpGroupId, new[] { request.corpContactGroupMember }, null);
            return new AddCorpContactGroupMemberResponse();
        }

        private RemoveCorpContactGroupMemberResponse RemoveCorpContactGroupMember(Account account, RemoveCorpContactGroupMemberRequest request)
        {
            ChangeMembers(account, request.corpGroupId, null, new[] { request.corpContactGroupMember });
            return new RemoveCorpContactGroupMemberResponse();
        }

        private EditCorpContactGroupMembershipResponse EditCorpContactGroupMembership(Account account, EditCorpContactGroupMembershipRequest request)
        {
            ChangeMembers(account, request.corpGroupId, request.addMembers, request.removeMembers);
            return new EditCorpContactGroupMembershipResponse(Members(account, request.corpGroupId));
        }

        // Launch pads.

        private GetLaunchPadsResponse GetLaunchPads(Account account, GetLaunchPadsRequest request)
        {
            return new GetLaunchPadsResponse(account.LaunchPads);
        }
    }
}
