/*
 * Places outgoing voice and video calls on the account's device lines, and turns contacts, phones
 * or typed text into dial handlers that carry the number to dial. The PrepareToDial overloads
 * check their input and then call ToDialableNumber. ToDialableNumber splits off delayed digits,
 * normalizes the account code, adds a peer prefix or applies regex translation, and reports
 * whether the user should confirm the number. Dial and DialVideo pick a line through GetFreeLine
 * and add a DeviceCall to accountProvider.Calls before placing the call, and they remove that call
 * again when dialling fails. The translation regexes and peer prefixes come from web services only
 * when a CredentialsValidatedMessage arrives, so until then numbers pass through untranslated. Two
 * locks split the work: syncLock guards number preparation, and lockingObjects guards line choice
 * and the changes to the call list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Common.Logging;

using GalaSoft.MvvmLight.Messaging;

using Elderix.Communicator.ExtensionContracts;

using Elderix.Communicator.DataProviders;
using Elderix.Communicator.ExtensionMethods;
using Elderix.Communicator.Messaging;
using Elderix.Communicator.Models;
using Elderix.Communicator.Settings;
using Elderix.Communicator.Views;
using Elderix.Communicator.WebServices;
using Elderix.Communicator.WebServices.UCSWebService;

using SyriFen.Library;
using SyriFen.Utilities;
using ContactType = Elderix.Communicator.Models.ContactType;

namespace Elderix.Communicator.Services
{
    /// <summary>
    /// Keeps no call state of its own: the lines, the calls, the mapped numbers and the account
    /// info all live in the account provider. Only the translation data is held here.
    /// </summary>
    public class DialService : IDialService
    {
        private readonly ILog logger = LogManager.GetLogger<DialService>();
        /// <summary>
        /// Taken by every PrepareToDial overload. The contact-only overload calls the
        /// contact-and-phone overload while it already holds this lock, so that overload takes it
        /// again.
        /// </summary>
        private readonly LockHelper syncLock = new LockHelper(LockHelper.ID.DialService);
        /// <summary>
        /// Held by Dial and DialVideo across line selection, call registration and MakeCall. This
        /// keeps those steps together for each dial.
        /// </summary>
        private readonly LockHelper lockingObjects = new LockHelper(LockHelper.ID.DialServiceObjects);

        private readonly IAccountProvider accountProvider;
        private readonly IContactsProvider contactsProvider;
        private readonly IDialogFactory dialogFactory;
        private readonly IWebServicesService webServicesService;
        private readonly IMessageBoxHelper messageBoxHelper;
        private readonly ICstaWebService cstaProxy;

        /// <summary>
        /// Backs IsTranslationRequired. ToDialableNumber sets it back to true after every number
        /// that takes the normal translation path, so setting it to false skips translation for
        /// only one prepared number.
        /// </summary>
        public bool translationRequired = true;
        /// <summary>
        /// Stays null until the first successful HandleCredentialsValidated; while it is null,
        /// TranslateNumber returns its input unchanged.
        /// </summary>
        private IList<Regex> regexs;
        /// <summary>
        /// Keyed by the first segment of an enterprise-peered contact's ID. The value is the prefix
        /// that ToDialableNumber puts in front of the number.
        /// </summary>
        private IDictionary<string, string> peerIdToDialPrefix;

        #region constructors
        /// <summary>
        /// Only stores its dependencies and subscribes to CredentialsValidatedMessage. Translation
        /// data is therefore reloaded on each validation, not at construction.
        /// </summary>
        public DialService(
            IAccountProvider accountProvider,
            IContactsProvider contactsProvider,
                        ICstaWebService cstaProxy,
            IWebServicesService webServicesService,
            IDialogFactory dialogFactory,
            IMessageBoxHelper messageBoxHelper)
        {
            this.accountProvider = accountProvider;
            this.contactsProvider = contactsProvider;
            this.cstaProxy = cstaProxy;
            this.webServicesService = webServicesService;
            this.dialogFactory = dialogFactory;
            this.messageBoxHelper = messageBoxHelper;

            Messenger.Default.ThreadSafeRegister<CredentialsValidatedMessage>(this, HandleCredentialsValidated);
        }

        /// <summary>
        /// Hard-wired to true whatever the account or contact.
        /// </summary>
        public bool DefaultPhoneOnly
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Does a linear search of contact.Phones using each phone's Equals. It returns false for a
        /// null contact, a null phone or no match, and PrepareToDial uses that false result to
        /// reject a phone that belongs to another contact.
        /// </summary>
        public static bool IsValidContactPhone(IContact contact, IPhone phone)
        {
            if (contact is null)
                return false;

            if (phone is null)
                return false;

            for (int i = 0; i < contact.Phones.Count; i++)
            {
                if (contact.Phones[i].Equals(phone))
                    return true;
            }

            return false;
        }

        #endregion constructors

        /// <summary>
        /// The setter has no side effects beyond the assignment; the equality check only avoids a
        /// redundant write.
        /// </summary>
        public bool IsTranslationRequired
        {
            get
            {
                return translationRequired;
            }
            set
            {
                if (translationRequired != value)
                {
                    translationRequired = value;
                }
            }
        }

        /// <summary>
        /// Each of the shorter overloads passes null down the chain: no extra digits, a discarded
        /// call object and no source destination.
        /// </summary>
        public bool Dial(IDialHandler dialHandler, string subject, bool isHighPriority)
        {
            return this.Dial(dialHandler, subject, isHighPriority, null);
        }

        public bool Dial(IDialHandler dialHandler, string subject, bool isHighPriority, string digitsToSend)
        {
            IDeviceCall call;
            return this.Dial(dialHandler, subject, isHighPriority, digitsToSend, out call);
        }

        /// <summary>
        /// A null sourcePhone makes GetFreeLine fall back to the account's active device.
        /// </summary>
        public bool Dial(IDialHandler dialHandler, string subject, bool isHighPriority, string digitsToSend, out IDeviceCall call)
        {
            return Dial(dialHandler, subject, isHighPriority, digitsToSend, null, out call);
        }
		
		/// <summary>
		/// Places a voice call for the number held in dialHandler.EditedNumber. It returns true
		/// only when a free line was found and MakeCall reported success. The created call comes
		/// back through the out parameter so the caller can follow it.
		/// </summary>
		public bool Dial(IDialHandler dialHandler, string subject, bool isHighPriority, string digitsToSend, Destination sourcePhone, out IDeviceCall call)
        {
            // Assigned first so that the out parameter is set on every path. It stays null when
            // the handler is null or no line is free.
            call = null;
            if (dialHandler is null)
                return false;
            bool result = false;
            // EditedNumber is what ToDialableNumber left there, or what the user typed over it:
            // the translated or mapped number plus any comma-separated delayed digits.
            var phoneNumber = dialHandler.EditedNumber;

            #region logging
            logger.InfoFormat("Dial: phoneNumber: {0}", phoneNumber);
            #endregion logging

            string uuid;
            string accountCode;
            // GetFreeLine skips every line already used by a call in accountProvider.Calls.
            // Holding the lock until this call is added means a second Dial waiting on the lock
            // sees this line as taken.
            using (TimedLock.Lock(this.lockingObjects, "Dial1"))
            {
                // The contact UUID goes to MakeCall only for enterprise contacts; personal and
                // typed numbers send an empty string.
                uuid = dialHandler.Contact != null
                           && dialHandler.Contact.ContactType == ContactType.Enterprise
                    ? dialHandler.Contact.UUID
                    : string.Empty;

                accountCode = string.Empty;
                // The account code comes from the handler's phone and is passed separately. In the
                // contact path ToDialableNumber leaves it out of EditedNumber.
                if (dialHandler.Phone != null && dialHandler.Phone.AccountCode != null)
                    accountCode = dialHandler.Phone.AccountCode.Number;
                // Returns a line on sourcePhone, or on the active device when it is null. It may
                // clear stuck calls first to free a line.
                var freeLine = this.GetFreeLine(sourcePhone);
                if (freeLine != null)
                {
                    // Each call gets a new GUID as its third-party call ID and starts in Outgoing
                    // status with chat allowed.
                    call = new DeviceCall
                            {
                                Status = DeviceCallStatus.Outgoing,
                                Line = freeLine,
                                Subject = subject,
                                IsHighPriority = isHighPriority,
                                ThirdPartyCallID = Guid.NewGuid().ToString(),
                                FeaturesAllowed = DeviceCallFeatures.ChatAllowed,
                            };
                   
                    call.Parties.Add(new DeviceCallParty { Number = phoneNumber });
                    // The call is added before MakeCall runs, so the line already counts as busy
                    // and DialError can find the call and remove it.
                    this.accountProvider.Calls.Add(call);
                    // C# lambdas cannot capture an out parameter, so the error callback below uses
                    // this local copy instead of call.
                    var newCall = call;
                    if (!String.IsNullOrEmpty(digitsToSend))
                    {
                        // Sent before the call is placed, so whoever handles the completion
                        // request already has the digits and the call they belong to.
                        Messenger.Default.ThreadSafeSend(new RequestMakeCallCompletionMessage(call, CompletionOperation.OutpulseDigits, digitsToSend));
                    }

                    this.logger.InfoFormat("Dial: phoneNumber {0} using device {1} and line {2}", phoneNumber, freeLine.PrimeExtension, freeLine.Extension);
                    // The last argument is an error callback. MakeCall can report a failure reason
                    // through it, and that failure then goes through the same DialError cleanup as
                    // a synchronous false.
                    result = freeLine.MakeCall(phoneNumber, accountCode, subject, isHighPriority, uuid, r => this.DialError(freeLine, newCall, phoneNumber, r));

                    if (result)
                    {
                        // Writes the dialled number back only when EditedNumber no longer matches
                        // it after MakeCall.
                        if (dialHandler.EditedNumber != phoneNumber)
                            dialHandler.EditedNumber = phoneNumber;
                    }
                    else
                    {
                        #region logging
                        this.logger.ErrorFormat("Dial: Failed to dial number {0}, DialError", phoneNumber);
                        #endregion logging

                        // A synchronous failure shows the same "FailedToDial" message. The call is
                        // then removed unless it has already been initialized.
                        this.DialError(freeLine, newCall, phoneNumber, "Make Call failed");
                    }
                }
                else
                {
                    #region logging
                    // The user sees a no-free-line message only when there is an active device to
                    // name in it. Without one, the failure is only logged.
                    this.logger.ErrorFormat("Dial: Failed to dial number {0}", phoneNumber);
                    if (this.accountProvider.ActiveDevice != null)
                        this.logger.WarnFormat("Dial: Failed to dial number {0}, no free line on {1}", phoneNumber, this.accountProvider.ActiveDevice);
                    #endregion logging

                    if (this.accountProvider.ActiveDevice != null)
                        this.messageBoxHelper.ShowMessage("FailedToDialCaption", "Exception.NoFreeLine", this.accountProvider.ActiveDevice);

                    this.accountProvider.Calls.Remove(call);
                }
            }

            // False covers three cases: a null handler, no free line, or a failed MakeCall.
            return result;
        }

        /// <summary>
        /// Reports a failed dial to the log and the user. It frees the call's slot in
        /// accountProvider.Calls only when the call never became initialized.
        /// </summary>
        private void DialError(IDestinationLine line, IDeviceCall call, string phoneNumber, string reason)
        {
            this.logger.ErrorFormat("Failed to dial number {0} Reason[{1}]", phoneNumber, reason);
            this.messageBoxHelper.ShowMessage("FailedToDialCaption", "FailedToDial", phoneNumber);

            // If call is initialised, then PhoneActivityManager has raised an event to remove the call and then removed it.  It may then already have been reused for another call on the same line.
            if (!call.IsInitialized)
            {
                // Listeners are told to clear the call first. It then leaves Calls, so GetFreeLine
                // counts its line as free again.
                Messenger.Default.ThreadSafeSend(new ClearCallMessage(call));
                this.accountProvider.Calls.Remove(call);
            }
        }

        /// <summary>
        /// Follows the same pattern as Dial but always uses a line on the active device. It passes
        /// no account code, no delayed digits and no error callback, sets no status or party on the
        /// call, and shows no message on failure.
        /// </summary>
        public bool DialVideo(IDialHandler dialHandler, string subject, bool isHighPriority, string conferenceInfo,
                              out IDeviceCall call)
        {
            call = null;
            if (dialHandler is null)
                return false;
            var result = false;
            var phoneNumber = dialHandler.EditedNumber;

            #region logging
            this.logger.InfoFormat("DialVideo: phoneNumber: {0}", phoneNumber);
            #endregion logging

            string uuid;
            using (TimedLock.Lock(this.lockingObjects, "DialVideo1"))
            {
                // As in Dial, only enterprise contacts contribute a UUID.
                uuid = dialHandler.Contact != null
                           && dialHandler.Contact.ContactType == ContactType.Enterprise
                    ? dialHandler.Contact.UUID
                    : string.Empty;

                var freeLine = this.GetFreeLine();
                if (freeLine != null)
                {
                    // The call is assigned to the out parameter and added to Calls in one step,
                    // before MakeVideoCall, so the line counts as busy while dialling.
                    this.accountProvider.Calls.Add(
                                                   call = new DeviceCall
                                                              {
                                                                  Line = freeLine,
                                                                  ThirdPartyCallID = System.Guid.NewGuid().ToString(),
                                                                  Subject = subject,
                                                                  IsHighPriority = isHighPriority,
                                                              });

                    this.logger.InfoFormat("DialVideo: phoneNumber {0} using device {1} and line {2}", phoneNumber, freeLine.PrimeExtension, freeLine.Extension);
                    result = freeLine.MakeVideoCall(phoneNumber, subject, isHighPriority, conferenceInfo, uuid);

                    if (result)
                    {
                        if (dialHandler.EditedNumber != phoneNumber)
                            dialHandler.EditedNumber = phoneNumber;
                    }
                    else
                    {
                        #region logging
                        this.logger.ErrorFormat("DialVideo: Failed to dial number {0}", phoneNumber);
                        #endregion logging

                        // An uninitialized call is removed on failure; an initialized one is left
                        // for other code to clean up.
                        if (!call.IsInitialized)
                            this.accountProvider.Calls.Remove(call);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Prepares the text as a typed number and dials it straight away, with an empty subject
        /// and normal priority. The confirmation flag from PrepareToDial is ignored. A null or
        /// empty text leaves the handler null, so the method returns false without dialling.
        /// </summary>
        public bool DialString(string dialText)
        {
            IDialHandler dialHandler = null;
            this.PrepareToDial(dialText, out dialHandler);

            return dialHandler != null && this.Dial(dialHandler, string.Empty, false);
        }

        /// <summary>
        /// Dials the contact's default phone. The return value is ToDialableNumber's flag: true
        /// means the user should confirm the number, not that preparation succeeded.
        /// </summary>
        public bool PrepareToDial(IContact contact, out IDialHandler dialHandler)
        {
            bool retVal = false;
            using (TimedLock.Lock(this.syncLock, "PrepareToDial.a"))
            {
                // The null check runs inside the lock, so a null contact throws while the lock is
                // held; the using block releases it.
                if (contact is null)
                    throw new ArgumentNullException("serverContact", "Contact can not be null");
                retVal = this.PrepareToDial(contact, contact.DefaultPhone, out dialHandler);
            }
            return retVal;
        }

        /// <summary>
        /// Handles both a bare phone (contact null) and a contact with an optional chosen phone. It
        /// throws ArgumentException when both are missing, when the contact has no phones, or when
        /// the phone is not one of the contact's phones.
        /// </summary>
        public bool PrepareToDial(IContact contact, IPhone phone, out IDialHandler dialHandler)
        {
            bool retVal;
            using (TimedLock.Lock(this.syncLock, "PrepareToDial.b"))
            {
                if (contact is null)
                {
                    // With no contact, the phone must carry a non-empty number; this is checked
                    // before the number is read.
                    if (phone is null || string.IsNullOrEmpty(phone.Number))
                        throw new ArgumentException("Contact and Phone can not be null at the same time");
                    string phonenum = phone.Number;
                    // The account code digits are appended directly to the number. For example,
                    // "5551234" with account code "77" becomes the text "555123477", which the
                    // string overload then parses as typed input.
                    if (phone.AccountCode != null && !string.IsNullOrEmpty(phone.AccountCode.Number))
                        phonenum += phone.AccountCode.Number;
                    retVal = this.PrepareToDial(phonenum, out dialHandler);

                }
                else
                {
                    // A contact needs at least one phone before a default or a chosen phone can be
                    // used.
                    if (contact.Phones is null || contact.Phones.Count == 0)
                        throw new ArgumentException("Contact must have at least one phone number");

                    dialHandler = null;

                    IPhone defaultPhone = phone;

                    // A null phone means the contact's default phone. A phone that is not in
                    // contact.Phones is rejected and never converted.
                    if (phone is null)
                        defaultPhone = contact.DefaultPhone;
                    else if (!IsValidContactPhone(contact, phone))
                        throw new ArgumentException("Number must be one of the serverContact's phone number");

                    retVal = ToDialableNumber(contact, defaultPhone, string.Empty, out dialHandler);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Treats the number as typed text with no contact or phone. A null or empty number returns
        /// false and leaves the handler null.
        /// </summary>
        public bool PrepareToDial(string number, out IDialHandler dialHandler)
        {
            bool retVal;
            using (TimedLock.Lock(this.syncLock, "PrepareToDial.c"))
            {
                dialHandler = null;
                retVal = !string.IsNullOrEmpty(number) && this.ToDialableNumber(null, null, number, out dialHandler);
            }
            return retVal;
        }

        /// <summary>
        /// Skips numbers that start with "-" because that prefix marks a number to dial as entered.
        /// Otherwise each entry's search pattern is replaced with its replace text in list order,
        /// and each result feeds the next. For example, an entry with search "^9" and replace ""
        /// turns "95551234" into "5551234".
        /// </summary>
        public string TranslateNumber(string number)
        {
            if (!number.StartsWith("-") && regexs != null)
            {
                regexs.ForEach(
                    delegate(Regex regex)
                    {
                        number = System.Text.RegularExpressions.Regex.Replace(number, regex.search, regex.replace);
                    });
            }
            return number;
        }

        /// <summary>
        /// Asks the user to edit or confirm the digits for storedNumber and records the choice as a
        /// mapped number. When prompting is turned off, it returns oldMappedNumber unchanged and
        /// true. A cancelled dialog returns false with empty digits.
        /// </summary>
        public bool ShowEditPhoneDialog(string storedNumber, string oldMappedNumber, out string digitsToDial)
        {
            bool alreadyConfirmed = false;
            if (!ApplicationSettings.Default.PromptToEditOutboundNumbers)
            {
                digitsToDial = oldMappedNumber;
                return true;
            }

            // Mapped numbers are matched by exact StoredNumber text. The first match is the one
            // that is updated.
            MappedNumber mapped = this.accountProvider.MappedNumbers.FirstOrDefault(m => m.StoredNumber == storedNumber);
            // The dialog opens already confirmed whenever a mapping exists, whatever that
            // mapping's own Confirmed value is.
            if (mapped is not null)
                alreadyConfirmed = true;

            var model = new Elderix.Communicator.Views.ViewModels.EditDialStringViewModel(this.accountProvider)
            {
                EditedNumber = oldMappedNumber,
                Confirmed = alreadyConfirmed,
                DoNotPromptToEditOutboundNumbers = false
            };
            var result = this.dialogFactory.ShowDialog("EditDialStringWindow", model);

            // Any result other than true counts as cancelled. Nothing is saved in that case.
            if (result == true)
            {
                if (mapped is not null)
                {
                    // An existing mapping takes the edited text as typed, while a new mapping
                    // stores the digits extracted below.
                    mapped.DigitsToDial = model.EditedNumber;
                    mapped.Confirmed = model.Confirmed;
                }
                else
                {
                    // make the translated number match the format that the digits would be in if they came from WebServices.
                    string translatedNumber = StringTools.ExtractDigitExWithDelayChar(model.EditedNumber, this.accountProvider.AccountInfo.IsWelralinPBX);
                    this.accountProvider.MappedNumbers.Add(new MappedNumber(storedNumber, translatedNumber, model.Confirmed));
                }

                // Saving is requested by message after either branch, so an update and an addition
                // are both persisted.
                Messenger.Default.ThreadSafeSend(new SaveMappedNumbersMessage());

                // The dialog's checkbox is the inverse of the setting. Settings are written only
                // when the user changed it.
                if (ApplicationSettings.Default.PromptToEditOutboundNumbers != !model.DoNotPromptToEditOutboundNumbers)
                {
                    ApplicationSettings.Default.PromptToEditOutboundNumbers = !model.DoNotPromptToEditOutboundNumbers;
                    ApplicationSettings.Default.Save();
                }

                // The returned digits go through ExtractNumber and then
                // ExtractDigitExWithDelayChar. They can therefore differ from the text stored in
                // an updated mapping.
                digitsToDial = StringTools.ExtractDigitExWithDelayChar(StringTools.ExtractNumber(model.EditedNumber), this.accountProvider.AccountInfo.IsWelralinPBX);
                return true;
            }

            digitsToDial = string.Empty;
            return false;
        }

        /// <summary>
        /// Returns true if map table is not empty
        /// </summary>
        public bool HasCachedNumbers()
        {
            // A null collection counts as empty.
            return this.accountProvider.MappedNumbers is not null && this.accountProvider.MappedNumbers.Count > 0;
        }

        /// <summary>
        /// Empties the mapped numbers in memory only; no SaveMappedNumbersMessage is sent here.
        /// </summary>
        public void Clear()
        {
            if (this.accountProvider.MappedNumbers is not null)
            {
                this.accountProvider.MappedNumbers.Clear();
            }
        }

        /// <summary>
        /// Compares what StringTools.RightStr returns for each number with NumberComparisonLength.
        /// A null on either side gives false rather than an exception.
        /// </summary>
        private static bool SameRoot(string originalNumber, string newNumber)
        {
            if (originalNumber is null || newNumber is null)
                return false;
            return StringTools.RightStr(originalNumber, ApplicationSettings.Default.NumberComparisonLength) == StringTools.RightStr(newNumber, ApplicationSettings.Default.NumberComparisonLength);
        }

        /// <summary>
        /// Finds an idle line on dest, or on the active device when dest is null, that no call in
        /// accountProvider.Calls is using. It returns null when no such line exists after up to two
        /// clean-up passes. The first pass frees calls with no parties, but only for the SIP
        /// softphone's DN. The second frees active-device calls that have stayed uninitialized for
        /// more than 30 seconds.
        /// </summary>
        private IDestinationLine GetFreeLine(Destination dest = null)
        {
            if (dest is null)
            {

                // With no destination given and no active device, there is nothing to search.
                if (accountProvider.ActiveDevice != null)
                {
                    dest = accountProvider.ActiveDevice;
                }
                else
                {
                    return null;
                }           
            }

            // The lines of all current calls are excluded, even if their device reports them idle.
            // The first remaining line in DeviceLines order wins.
            var active = this.accountProvider.Calls.Select(a => a.Line).ToList();
            var freeLine = this.accountProvider.DeviceLines
                                      .Where(l => l.Destination == dest && l.IsIdle)
                                      .Except(active)
                                      .FirstOrDefault();

            // With a Welralin PBX and a SIP active device whose display number is shared by more
            // than one destination, only a local softphone line may be used.
            if (this.accountProvider.AccountInfo != null && this.accountProvider.ActiveDevice != null &&
				this.accountProvider.AccountInfo.IsWelralinPBX && freeLine != null &&
				this.accountProvider.Destinations.Count > 1 && this.accountProvider.ActiveDevice.IsSip)
            {
                // This counts every destination whose display number equals the active device's,
                // including the active device itself, so a value above 1 means the number is
                // shared.
                int dnCount =
                    this.accountProvider.Destinations.Where(d => d.DisplayNumber == accountProvider.ActiveDevice.DisplayNumber)
                        .Count();
                if (dnCount > 1)
                {
                    if (!freeLine.IsLocalSoftPhone)
                    {
                        this.logger.InfoFormat("Not allowing make call with duplicate DN with selected deactivated Softphone Returning null");
                        return null;     
                    }
                }
            }
            
            // This pass runs only when the SIP softphone is enabled and the target destination's
            // number equals the configured softphone DN. Calls with no parties count as stuck
            // here.
            if (freeLine == null && ApplicationSettings.Default.IsSipSoftPhoneEnabled && ApplicationSettings.Default.SipSoftPhoneDn.Equals(dest.Number))
            {
                List<IDeviceCall> stuckCalls = this.accountProvider.Calls.Where(a => a.Parties.Count == 0).ToList();
                if (stuckCalls.Any())
                {
                    logger.ErrorFormat("Freeing potentially stuck calls: {0}", string.Join(", ", stuckCalls.Select(a => a.FullyQualifiedGlobalCallID)));
                    foreach (IDeviceCall call in stuckCalls)
                    {
                        Messenger.Default.ThreadSafeSend(new ClearCallMessage(call));
                        this.accountProvider.Calls.Remove(call);
                    }
                    // need to check for free line again.
                    active = this.accountProvider.Calls.Select(a => a.Line).ToList(); 
                    // The busy-line list and the search are rebuilt because the removed calls no
                    // longer hold their lines.
                    freeLine = this.accountProvider.DeviceLines
                                    .Where(l => l.Destination == dest && l.IsIdle)
                                    .Except(active)
                                    .FirstOrDefault();              
                }           
            }

            // if there are still no available lines, free any calls that haven't been initialized within 30s of instantiation, free corresponding line.
            if (freeLine is null)
            {
                // Local time is compared with each call's StartTime. For example, at 10:00:40 the
                // limit is 10:00:10, so only uninitialized calls started before 10:00:10 are
                // freed.
                DateTime now = DateTime.Now;
                DateTime limit = now.Subtract(TimeSpan.FromSeconds(30));
                // This pass and the search after it use the active device rather than dest.
                List<IDeviceCall> uninitCalls = this.accountProvider.Calls.Where(c => c.Line is not null && c.Line.Destination == this.accountProvider.ActiveDevice && !c.IsInitialized && c.StartTime.CompareTo(limit) < 0).ToList();
                logger.ErrorFormat("Freeing potentially stuck uninitialized calls: {0}", string.Join(", ", uninitCalls.Select(a => a.FullyQualifiedGlobalCallID)));
                if (uninitCalls.Any())
                {
                    foreach (IDeviceCall call in uninitCalls)
                    {
                        Messenger.Default.ThreadSafeSend(new ClearCallMessage(call));
                        this.accountProvider.Calls.Remove(call);
                    }
                    // need to check for free line again.
                    active = this.accountProvider.Calls.Select(a => a.Line).ToList();
                    freeLine = this.accountProvider.DeviceLines
                                    .Where(l => l.Destination == this.accountProvider.ActiveDevice && l.IsIdle)
                                    .Except(active)
                                    .FirstOrDefault();
                }
            }

            return freeLine;
        }

        /// <summary>
        /// Leading and trailing whitespace is ignored, so " +4420..." counts as canonical.
        /// </summary>
        private bool IsCanonical(string number)
        {
            return number.Trim().StartsWith("+");
        }

        /// <summary>
        /// Reduces the account code to its digits via ExtractDigit and returns an empty string when
        /// none remain. Otherwise it returns the digits behind a "^".
        /// </summary>
        private string ValidateAccountCode(string accountCode)
        {
            accountCode = StringTools.ExtractDigit(accountCode);
            if (accountCode.Length == 0)
                return string.Empty;

            // MobileExtender requires the account code to be preceded by a "^".
            // For MXPro, there is an optional termination character "#" for the account code, when
            // the account code is less than passcode length configured per user.

            IClientAccountInfo info = ServiceLocator.Get<IAccountProvider>().AccountInfo;
            // For example, with an AccountCodeLength of 6, "1234" becomes "^1234#" and "123456"
            // becomes "^123456". Without account info, no "#" is added.
            if (info is not null && info.AccountCodeLength > accountCode.Length)
                return "^" + accountCode + "#";
            else
                return "^" + accountCode;
        }

        // Make a dialable number from the given phone number - configurable things such as
        // add prefix and remove prefix, etc. => parse it and add dial plan, number conversion prefix, country code, area code, etc. as needed before dial.
        private bool ToDialableNumber(IContact contact, IPhone phone, string number, out IDialHandler dialHandler)
        {
            // Builds the dial handler for a contact phone or typed text and returns true when the
            // user should confirm the number. The handler's stored number keeps the untranslated
            // form with delayed digits and account code. EditedNumber gets the translated,
            // prefixed or mapped form that Dial will actually dial.
            string saveNumber = string.Empty;
            string saveAccountCode = string.Empty;

            dialHandler = null;

            if (phone is not null)
            {
                // A phone's number is the starting point. Typed text, when given, is parsed next
                // and can replace the number and account code.
                saveNumber = StringTools.ExtractNumber(phone.Number);
                if (phone.AccountCode is not null && !string.IsNullOrEmpty(phone.AccountCode.Number))
                    saveAccountCode = phone.AccountCode.Number;
            }

            if (number.Length > 0)
                StringTools.ParseNumber(ref saveNumber, ref saveAccountCode, number);

            // move any delayed dial digits to a separate variable to be inserted after
            // the translation.
            string[] temp = saveNumber.Split(new char[] {','});
            // For example, "5551234,,99" splits into "5551234", "" and "99". The number becomes
            // "5551234" and dtmfPart becomes ",,99", so the delayed digits escape translation and
            // are appended again at the end.
            saveNumber = temp[0]; // pull the original number out
            string dtmfPart = string.Empty;
            string originalNumberPart = string.Empty;  // non-translated


            if (temp.Length > 1)
                dtmfPart += ("," + string.Join(",", temp, 1, temp.Length - 1));  // pull all the remaining delayed dial digits out.

            saveAccountCode = ValidateAccountCode(saveAccountCode);

            logger.DebugFormat("ToDialableNumber: number={0}", saveNumber);
            // The untranslated number is kept as the key for mapped-number lookups and for the
            // handler's stored number.
            originalNumberPart = saveNumber;
            bool skipConfirmationCheck = false;
            // 1. "-" digit: switchtype-specific means to skip translation and override off-net checks.
            if (saveNumber.StartsWith("-"))
            {
                // The "-" is dropped from both forms. Only the Sx200 switch type also skips the
                // confirmation check; other switch types still get the long-number checks below.
                saveNumber = saveNumber.Remove(0, 1);
                originalNumberPart = saveNumber;
                skipConfirmationCheck = accountProvider.AccountInfo.SwitchType == Views.SwitchType.Sx200;
                logger.DebugFormat("ToDialableNumber: strip '-': number={0}", saveNumber);
            }
            // 2. if enterprise peering source, send through UCS translation like before.
            else if (contact is not null && contact.PeeringType == PeeringType.EPRPeering && phone.Type != PhoneType.EPR && phone.Type != PhoneType.PersonalMiCC)    // add local peer calling prefix if in UI, but not internally e.g. outlook
            {
                // Splitting on 'P' and '#' with empty entries removed turns an ID such as "P12#34"
                // into "12" and "34", and "12" is then used to look up the peer prefix.
                string[] ids = contact.ID.Split(new char[] { 'P', '#' }, StringSplitOptions.RemoveEmptyEntries);
                // contact.ID is collated server/remoteSubscriberID/partitionID so the first element is the server/remoteSubscriberId
                if (ids.Any())
                {
                    var id = ids[0];
                    if (!string.IsNullOrEmpty(id))
                    {
                        string dialPrefix;
                        if (this.peerIdToDialPrefix != null && this.peerIdToDialPrefix.TryGetValue(id, out dialPrefix))
                        {
                            if(!string.IsNullOrEmpty(dialPrefix))
                                saveNumber = dialPrefix + saveNumber;
                        }
                    }
                }
                // Peered contacts are never asked to confirm, whether or not a prefix was found.
                skipConfirmationCheck = true;  // skip on-net checks for peer-enterprise integration searches.
                logger.DebugFormat("ToDialableNumber: peer: number={0}", saveNumber);
            }
            // 3. else, do the rest of this method normally (as before)
            else
            {
                // A number that already has a mapping is left untranslated here. Its mapped digits
                // replace it only in the confirmation branch for long numbers.
                var translated = accountProvider.MappedNumbers.FirstOrDefault(n => n.StoredNumber == originalNumberPart);
                if (this.IsTranslationRequired && translated == null)
                    saveNumber = TranslateNumber(saveNumber);
                this.IsTranslationRequired = true;
                logger.DebugFormat("ToDialableNumber: translate: number={0}", saveNumber);
            }

            var info = ServiceLocator.Get<IAccountProvider>().AccountInfo;
            // Numbers no longer than the extension length count as local and skip confirmation.
            // For example, with ExtensionLength 4, "2345" is local and "95551234" is not. Without
            // account info, every number is local.
            bool isLocal = info is null || !(saveNumber.Length > info.ExtensionLength);

            logger.DebugFormat("ToDialableNumber: skipConfirmationCheck={0}", skipConfirmationCheck);

            bool showConfirmation = false;
            if (!isLocal && !skipConfirmationCheck)
            {
                if (contact is null)
                {
                    // Typed numbers are looked up with their delayed digits included. A match
                    // replaces the number with its stored digits and drops dtmfPart, and the user
                    // is asked only if the mapping is still unconfirmed.
                    dialHandler = new DialHandler(null, null, originalNumberPart + dtmfPart);
                    var confirmed = accountProvider.MappedNumbers.FirstOrDefault(n => n.StoredNumber == originalNumberPart + dtmfPart);
                    if (confirmed is not null)
                    {
                        showConfirmation = !confirmed.Confirmed;
                        saveNumber = confirmed.DigitsToDial;
                        dtmfPart = string.Empty;
                    }
                    else
                    {
                        showConfirmation = true;  // always confirm user-entered numbers, even the partial ones that are number-only or contain a subset of the translatable digits.
                    }
                }
                else if (phone.ContactType == ContactType.HandsfreeAnchor || (contact.ContactType == ContactType.HandsfreeAnchor && phone.ContactType == ContactType.HandsfreeAnchorMasked))
                {
                    // Handsfree anchor phones get no mapping lookup and no confirmation.
                    dialHandler = new DialHandler(contact, phone, originalNumberPart + dtmfPart + saveAccountCode);
                }
                else
                {
                    if (contact.ContactType == ContactType.Personal || phone.ContactType == ContactType.Personal || phone.ContactType == ContactType.Enterprise)
                    {
                        // Enterprise phones use a mapping when one exists. Without a mapping, only
                        // personal contacts or phones ask for confirmation.
                        var confirmed = accountProvider.MappedNumbers.FirstOrDefault(n => n.StoredNumber == originalNumberPart + dtmfPart);
                        if (confirmed is not null)
                        {
                            showConfirmation = !confirmed.Confirmed;
                            saveNumber = confirmed.DigitsToDial;
                            dtmfPart = string.Empty;
                        }
                        else if (contact.ContactType == ContactType.Personal || phone.ContactType == ContactType.Personal)
                        {
                            showConfirmation = true;
                        }

                    }
                    dialHandler = new DialHandler(contact, phone, originalNumberPart + dtmfPart + saveAccountCode);  // use default translation too!  
                }
            }


            // Local numbers, "-" numbers and peered contacts reach this point without a handler
            // and get one with no confirmation.
            if (dialHandler is null)
                dialHandler = new DialHandler(contact, phone, originalNumberPart + dtmfPart + saveAccountCode);  // use default translation too!

            //dial handler is defaulted to the newly translated number.
            dialHandler.EditedNumber = saveNumber+dtmfPart;
            // The account code is not part of EditedNumber because Dial passes it separately from
            // the handler's phone. Callers use the returned flag to decide whether to show the
            // edit dialog.
            return showConfirmation;
        }
        
        /// <summary>
        /// Each fetch is guarded on its own, so a failure in one leaves that field as it was and
        /// the other still loads. Every validation replaces both values with fresh data.
        /// </summary>
        private void HandleCredentialsValidated(CredentialsValidatedMessage message)
        {
            try
            {
                // Get the numbers and which digits to remove.
                this.regexs = this.webServicesService.GetDialDigitRegexes();
            }
            catch (Exception e)
            {
                this.logger.Error("Failed to retrieve dial digits regular expressions.", e);
            }

            try
            {
                this.peerIdToDialPrefix = this.webServicesService.GetEnterprisePeerDialPrefixs();
            }
            catch (Exception e)
            {
                this.logger.Error("Failed to retrieve peer dial prefixes.", e);
            }


        }

    }
}
