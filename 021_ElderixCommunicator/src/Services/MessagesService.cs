namespace Elderix.Communicator.Services
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.ServiceModel;
    using Common.Logging;
    using DataProviders;
    using ExtensionMethods;
    using Models;
    using Settings;
    using WebServices;
    using WebServices.NuPoint.NpViewService;

    /// <summary>
    /// The user's NuPoint voice mailbox, through the voice mail view service (NpView). Each call opens
    /// a session on the account's mailbox with its passcode, does its work and ends the session; the
    /// outcome of opening it is the messages provider's PIN validation state. The host and the user's
    /// credentials are those of the other web services.
    /// </summary>
    public class MessagesService : IMessagesService
    {
        private readonly ILog logger = LogManager.GetLogger<MessagesService>();
        private readonly IAccountProvider accountProvider;
        private readonly IMessagesProvider messagesProvider;
        private readonly IApplicationSettings applicationSettings;
        private readonly IEncryptionService encryptionService;
        private readonly IWebServicesService webServicesService;

        public MessagesService(IAccountProvider accountProvider, IMessagesProvider messagesProvider, IApplicationSettings applicationSettings, IEncryptionService encryptionService, IWebServicesService webServicesService)
        {
            this.accountProvider = accountProvider;
            this.messagesProvider = messagesProvider;
            this.applicationSettings = applicationSettings;
            this.encryptionService = encryptionService;
            this.webServicesService = webServicesService;
        }

        /// <summary>
        /// The mailbox's messages, forwarded ones as children; null (not an empty list) when the
        /// account has no NuPoint mailbox or the mailbox could not be read, so known messages stay.
        /// </summary>
        public IList<IMessageEntry> GetMessages()
        {
            if (!this.accountProvider.IsUsingNuPoint)
            {
                return null;
            }

            IList<IMessageEntry> messages = null;
            this.InSession(this.StoredPasscode(), (client, sessionId) =>
            {
                var response = client.GetMessages(new GetMessagesRequest1 { sessionId = sessionId });
                messages = (response.message ?? new MessageInfo[0]).Select(m => ToMessageEntry(client, sessionId, m, null)).ToList();
            });
            return messages;
        }

        /// <summary>
        /// If the mailbox opens with the known passcode, its passcode is changed to the given one;
        /// otherwise the given one is taken as the mailbox's current passcode and tried. A passcode
        /// that works is kept in the account info and in the server's voice mail destination.
        /// </summary>
        public bool SetMailboxPasscode(string passcode)
        {
            var stored = this.StoredPasscode();
            var result = ResultCode.failure;
            if (this.InSession(stored, (client, sessionId) => result = client.SetMailboxPasscode(new SetMailboxPasscodeRequest1 { sessionId = sessionId, newPasscode = passcode }).result))
            {
                if (result != ResultCode.success)
                {
                    this.logger.WarnFormat("The mailbox passcode was not changed: {0}", result);
                    return false;
                }

                this.messagesProvider.PinValidationState = PinValidation.Valid;
            }
            else if (!string.IsNullOrEmpty(stored) && this.messagesProvider.PinValidationState != PinValidation.InvalidPin)
            {
                return false;
            }
            else if (!this.InSession(passcode, (client, sessionId) => { }))
            {
                return false;
            }

            this.accountProvider.AccountInfo.VoiceMailPassword = passcode;
            this.webServicesService.SetVoicemailPIN(passcode);
            return true;
        }

        private static IMessageEntry ToMessageEntry(NpViewPortType client, string sessionId, MessageInfo info, IMessageEntry parent)
        {
            // Read before Urgent: setting Read clears Urgent.
            var entry = new MessageEntry
            {
                Id = info.messageId,
                Type = info.kind == MessageKind.fax ? MessageType.Fax : info.kind == MessageKind.missedCall ? MessageType.MissedCall : MessageType.Voicemail,
                Name = info.callerName,
                Number = info.callerNumber,
                SenderMailbox = info.senderMailbox,
                Date = info.received,
                RecordingLength = TimeSpan.FromSeconds(info.lengthSeconds),
                Read = info.read,
                Urgent = info.urgent,
                Confidential = info.confidential,
                Parent = parent,
            };
            if (entry.Type == MessageType.Voicemail)
            {
                var url = client.GetMessageUrl(new GetMessageUrlRequest1 { sessionId = sessionId, messageId = info.messageId }).url;
                if (!string.IsNullOrEmpty(url))
                {
                    entry.RecordingURL = url;
                }
            }

            foreach (var forwarded in info.forwarded ?? new MessageInfo[0])
            {
                entry.Children.Add(ToMessageEntry(client, sessionId, forwarded, entry));
            }

            return entry;
        }

        private static PinValidation ToPinValidation(ResultCode result)
        {
            switch (result)
            {
                case ResultCode.success: return PinValidation.Valid;
                case ResultCode.passcodeExpired: return PinValidation.PinNeedsChange;
                case ResultCode.invalidPasscode: return PinValidation.InvalidPin;
                case ResultCode.invalidMailbox: return PinValidation.MailboxInvalid;
                case ResultCode.mailboxLocked: return PinValidation.Locked;
                case ResultCode.mailboxInUse: return PinValidation.MailboxInUse;
                default: return PinValidation.OtherError;
            }
        }

        /// <summary>
        /// The passcode known for the mailbox: the account's, else the PIN of the voice mail destination.
        /// </summary>
        private string StoredPasscode()
        {
            var accountInfo = this.accountProvider.AccountInfo;
            if (accountInfo != null && !string.IsNullOrEmpty(accountInfo.VoiceMailPassword))
            {
                return accountInfo.VoiceMailPassword;
            }

            var voiceMail = this.accountProvider.Destinations.ThreadSafeFirstOrDefault(d => d.DestType == DestinationType.Voicemail);
            return voiceMail != null ? voiceMail.Pin : null;
        }

        /// <summary>
        /// Opens a session with the passcode, runs the work in it and ends it. False when the mailbox
        /// did not open (the PIN validation state says why) or the service failed.
        /// </summary>
        private bool InSession(string passcode, Action<NpViewPortType, string> work)
        {
            var accountInfo = this.accountProvider.AccountInfo;
            if (accountInfo == null || string.IsNullOrEmpty(accountInfo.VoiceMailbox))
            {
                this.messagesProvider.PinValidationState = PinValidation.MailboxUnset;
                return false;
            }

            if (string.IsNullOrEmpty(passcode))
            {
                this.messagesProvider.PinValidationState = PinValidation.NotInitialized;
                return false;
            }

            NpViewPortTypeClient client;
            try
            {
                client = this.CreateClient();
            }
            catch (InvalidOperationException ex)
            {
                // No endpoint for the service in the configuration.
                this.logger.Error("The voice mail service client could not be created.", ex);
                this.messagesProvider.PinValidationState = PinValidation.ServerNotConfigured;
                return false;
            }

            string sessionId = null;
            try
            {
                var session = client.StartSession(new StartSessionRequest1 { mailbox = accountInfo.VoiceMailbox, passcode = passcode });
                this.messagesProvider.PinValidationState = ToPinValidation(session.result);
                if (session.result != ResultCode.success && session.result != ResultCode.passcodeExpired)
                {
                    this.logger.WarnFormat("Mailbox {0} did not open: {1}", accountInfo.VoiceMailbox, session.result);
                    client.Close();
                    return false;
                }

                sessionId = session.sessionId;
                work(client, sessionId);
                client.EndSession(new EndSessionRequest1 { sessionId = sessionId });
                client.Close();
                return true;
            }
            catch (Exception ex) when (ex is CommunicationException || ex is TimeoutException)
            {
                this.logger.Error("The voice mail service failed.", ex);
                if (sessionId == null)
                {
                    this.messagesProvider.PinValidationState = ex is FaultException ? PinValidation.OtherError : PinValidation.BadConnection;
                }

                client.Abort();
                return false;
            }
        }

        /// <summary>
        /// The generated client from the configured endpoint, with the web services host and the user's credentials.
        /// </summary>
        private NpViewPortTypeClient CreateClient()
        {
            var client = new NpViewPortTypeClient();
            var host = this.applicationSettings.WebServicesHost;
            if (!string.IsNullOrEmpty(host))
            {
                client.Endpoint.Address = new EndpointAddress(new UriBuilder(client.Endpoint.Address.Uri) { Host = host }.Uri);
            }

            client.ClientCredentials.UserName.UserName = this.applicationSettings.UserName;
            client.ClientCredentials.UserName.Password = this.encryptionService.Decrypt(this.applicationSettings.Password);
            return client;
        }
    }
}
