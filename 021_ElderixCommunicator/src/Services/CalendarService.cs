/*
 * Keeps the user's calendar-integration settings in step with the server and the local mail
 * client, and turns today's appointments into a presence status and an advisory message. The
 * constructor waits for validated credentials, either at once or through the messenger.
 * HandleCredentialsValidated then registers for settings-update and calendar-change messages and,
 * on a worker task, pushes legacy settings, corrects the integration type for what is installed,
 * and reads today's calendar. Settings changes go through SetCalendarIntegrationSettings, which
 * merges the caller's choices into the server copy and then saves them, asks for credentials or
 * disables integration. The cached settings, the suppressCredentialsDialog flag and the started
 * flag are shared by these paths, and each successful save broadcasts a
 * CalendarSettingsUpdateMessage.
 */
using Common.Logging;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Threading;
using SyriFen.DesktopAssistant.PIM;
using SyriFen.PIM;
using Elderix.Communicator.DataProviders;
using Elderix.Communicator.ExtensionMethods;
using Elderix.Communicator.Licensing;
using Elderix.Communicator.Messaging;
using Elderix.Communicator.Models;
using Elderix.Communicator.Settings;
using Elderix.Communicator.Views;
using Elderix.Communicator.Views.Messaging;
using Elderix.Communicator.Views.ViewModels;
using Elderix.Communicator.WebServices;
using SyriFen.Library;
using SyriFen.Library.Advisory;
using SyriFen.YA3;
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Elderix.Communicator.Services
{
    public class CalendarService : ICalendarService
    {
        private readonly ILog logger = LogManager.GetLogger<CalendarService>();

        private readonly IWebServicesService webServicesService;

        private readonly IAccountProvider accountProvider;

        private readonly IPIMService pimService;

        private readonly IDialogFactory dialogFactory;

        private readonly IApplicationSettings applicationSettings;

        private AdvisoryMessageService advisoryMessageService;

        /// <summary>
        /// Holds the calendar-derived presence status; the Status property reads and writes through
        /// it.
        /// </summary>
        private CalendarStatusTriggers calendarStatusTriggers;

        private CalendarAdvisoryManager calendarAdvisoryManager;

        /// <summary>
        /// Set once ReadTodaysCalendar has finished a read; until then ParseMessage returns an
        /// empty string.
        /// </summary>
        private bool started;

        /// <summary>
        /// Cache behind CalendarSettings: null until the first read, then replaced by each
        /// successful save or by a server copy that differs.
        /// </summary>
        private CalendarSettings calendarSettings;

        /// <summary>
        /// Set by DisableCalendarIntegration so that the next EnterCredentials call returns without
        /// a dialog; that call clears it again, and SetCalendarIntegrationSettings clears it before
        /// an explicit request for credentials.
        /// </summary>
        private bool suppressCredentialsDialog;

        private readonly IEncryptionService encryptionService;


        public CalendarSettings CalendarSettings
        {
            get
            {
                // A null result from the server is not cached, so the next read fetches again.
                if(calendarSettings != null)
                {
                    return calendarSettings;
                }

                return calendarSettings = webServicesService.GetCalendarSettings();
            }
            private set => calendarSettings = value;
        }



        public Status Status
        {
            get => calendarStatusTriggers.Status;
            set => calendarStatusTriggers.Status = value;
        }


        public IEncryptionService EncryptionService => encryptionService;


        public CalendarService(IDialogFactory dialogFactory, IWebServicesService webServicesService, IPIMService pimService, IAccountProvider accountProvider, IApplicationSettings applicationSettings, IEncryptionService encryptionService)
        {
            this.dialogFactory = dialogFactory;
            this.webServicesService = webServicesService;
            this.pimService = pimService;
            this.accountProvider = accountProvider;
            this.applicationSettings = applicationSettings;
            this.encryptionService = encryptionService;
            this.advisoryMessageService = new AdvisoryMessageService();
            this.calendarStatusTriggers = new CalendarStatusTriggers();

            // Credentials validated before this service existed would never raise the message, so
            // the handler runs at once; otherwise it waits for CredentialsValidatedMessage.
            if(accountProvider.AreCredentialsValidated)
            {
                HandleCredentialsValidated(new CredentialsValidatedMessage());
            }
            else
            {
                Messenger.Default.ThreadSafeRegister<CredentialsValidatedMessage>(this, HandleCredentialsValidated);
            }
        }


        /// <summary>
        /// Example: Google chosen while the server reports invalid credentials opens the
        /// credentials dialog; Server with valid credentials and a stored password saves with that
        /// decrypted password; Outlook or Notes save with no password. Afterwards the settings are
        /// re-read and, for an enabled Server or Google type, the server's current status is
        /// broadcast. isUpdatingFromOutlook is passed on as EnterCredentials' isUpdating.
        /// </summary>
        public void SetCalendarIntegrationSettings(CalendarSettings calSettings, bool isUpdatingFromOutlook = false)
        {
            // Read fresh, not from the cache, so the server-side fields kept by the merge are
            // current.
            CalendarSettings serverCalendarSettings = webServicesService.GetCalendarSettings();
            logger.Info((serverCalendarSettings).ToString());

            CalendarSettings mergedSettings = MergeCalendarSettings(calSettings, serverCalendarSettings);

            if(mergedSettings.IsCalStatusEnabled)
            {
                if((mergedSettings.CalendarType == CalendarIntegrationType.Server || mergedSettings.CalendarType == CalendarIntegrationType.Google) && !mergedSettings.IsCredentialsValid)
                {
                    // Clears any suppression left by an earlier disable, so this request does show
                    // the dialog.
                    suppressCredentialsDialog = false;
                    EnterCredentials(isUpdatingFromOutlook, mergedSettings, true);
                }
                else if(mergedSettings.CalendarType == CalendarIntegrationType.Server)
                {
                    suppressCredentialsDialog = false;
                    // A stored password is reused only when it decrypts to a non-empty string and
                    // the server still reports valid credentials; otherwise the user is asked.
                    if(!string.IsNullOrEmpty(encryptionService.Decrypt(applicationSettings.ExchangePassword)) && mergedSettings.IsCredentialsValid)
                    {
                        SetCalendarSettings(mergedSettings, encryptionService.Decrypt(applicationSettings.ExchangePassword));
                    }
                    else
                    {
                        EnterCredentials(false, mergedSettings, true);
                    }
                }
                else
                {
                    // Local types need no password; SetCalendarSettings rethrows after logging, so
                    // the error is only logged here.
                    try
                    {
                        SetCalendarSettings(mergedSettings, null);
                    }
                    catch(Exception e)
                    {
                        logger.ErrorFormat("Exception", e);
                    }
                }
            }
            else
            {
                DisableCalendarIntegration(mergedSettings);
            }

            // When called off the UI thread, the dialog from EnterCredentials runs later, so this
            // read may still show the settings from before it.
            GetCalendarSettings();

            if(CalendarSettings.IsCalStatusEnabled)
            {
                if(CalendarSettings.CalendarType == CalendarIntegrationType.Server || CalendarSettings.CalendarType == CalendarIntegrationType.Google)
                {
                    // An empty string is passed as the argument; a null result sends nothing.
                    UserStatus currentStatus = webServicesService.GetCurrentStatus(string.Empty);
                    if(currentStatus != null)
                    {
                        Messenger.Default.Send<CurrentStatusChangedMessage>(new CurrentStatusChangedMessage(currentStatus, false));
                    }
                }
            }
        }


        /// <summary>
        /// Shows the credentials dialog on the UI thread and retries until the server accepts an
        /// entry, the user cancels or four entries are rejected. A pending
        /// suppressCredentialsDialog consumes this call with no dialog. On cancel with
        /// disableOnCancel, integration is disabled after a warning; without it nothing changes.
        /// </summary>
        public void EnterCredentials(bool isUpdating, CalendarSettings settings, bool disableOnCancel = true)
        {
            if(suppressCredentialsDialog)
            {
                suppressCredentialsDialog = false;
                return;
            }

            // Runs at once when already on the UI thread, otherwise it is queued, so a caller on a
            // worker thread returns before the dialog closes.
            DispatcherHelper.CheckBeginInvokeOnUI(delegate
            {
                string primaryEmailAddress = settings.PrimaryEmailAddress ?? string.Empty;
                string username = settings.Username ?? string.Empty;
                bool isImpersonated = settings.IsImpersonated;
                CalendarIntegrationType result;
                // The last saved type from local settings, parsed case-insensitively; an
                // unreadable value counts as Off. The dialog receives it alongside the type in
                // settings.
                CalendarIntegrationType calendarIntegrationType = (!Enum.TryParse<CalendarIntegrationType>(applicationSettings.CurrentCalendar, true, out result)) ? CalendarIntegrationType.Off : result;
                bool done = false;
                // Counts rejected attempts. The loop allows four (0 to 3); the fourth
                // rejection makes it 4, which ends the loop and triggers the warning below.
                int rejectedAttempts = 0;
                while(!done && rejectedAttempts <= 3)
                {
                    // A Google calendar id is offered only when the settings say Google is
                    // available.
                    string googleCalendar = settings.IsGoogleAvailable ? settings.GoogleCalendarId : string.Empty;
                    ServerCalendarCredentialsViewModel serverCalendarCredentialsViewModel = new ServerCalendarCredentialsViewModel(primaryEmailAddress, username, isImpersonated, googleCalendar, settings.CalendarType, calendarIntegrationType);
                    // If the window is already open, this call gives up and leaves the open dialog
                    // in charge.
                    if(dialogFactory.DialogWindowExist("ServerCalendarWindow"))
                    {
                        return;
                    }
                    bool? dialogResult = dialogFactory.ShowDialog<ServerCalendarCredentialsViewModel>("ServerCalendarWindow", serverCalendarCredentialsViewModel);
                    // Only a true result counts as accepted; false or null goes to the cancel
                    // branches.
                    if(dialogResult.GetValueOrDefault() && dialogResult.HasValue)
                    {
                        settings.Username = serverCalendarCredentialsViewModel.UserName;
                        settings.PrimaryEmailAddress = serverCalendarCredentialsViewModel.PrimaryEmail;
                        // Accepted input makes the type Google when available, else Server,
                        // whatever the earlier type was, and turns both status and advisory on.
                        settings.CalendarType = (settings.IsGoogleAvailable ? CalendarIntegrationType.Google : CalendarIntegrationType.Server);
                        if(CalendarIntegrationType.Google == settings.CalendarType)
                        {
                            settings.GoogleCalendarId = serverCalendarCredentialsViewModel.GoogleCalendarId;
                        }
                        settings.IsAdvisoryEnabled = true;
                        settings.IsCalStatusEnabled = true;
                        try
                        {
                            // False means the server rejected the credentials; any exception,
                            // already logged, disables integration and ends the loop.
                            done = SetCalendarSettings(settings, serverCalendarCredentialsViewModel.Password);
                        }
                        catch
                        {
                            try
                            {
                                DisableCalendarIntegration(settings);
                            }
                            catch(Exception e)
                            {
                                logger.ErrorFormat("Exception", e);
                            }
                            done = true;
                        }
                        if(!done)
                        {
                            ShowCalendarWarning("ServerCalendarCredentialsInvalidWarning", "");
                            // The next dialog is prefilled with what the user just typed.
                            primaryEmailAddress = serverCalendarCredentialsViewModel.PrimaryEmail;
                            username = serverCalendarCredentialsViewModel.UserName;
                            rejectedAttempts++;
                        }
                    }
                    else if(disableOnCancel)
                    {
                        ShowCalendarWarning("ServerCalendarCancelWarning", "");
                        DisableCalendarIntegration(settings);
                        done = true;
                    }
                    else
                    {
                        done = true;
                    }
                }
                // Reached only after four rejections; success, cancel or an already open window
                // leave the count at 3 or less.
                if(rejectedAttempts > 3)
                {
                    ShowCalendarWarning("ServerCredentialsNotValidWarning", "");
                    DisableCalendarIntegration(settings);
                }
            });
        }


        public string GetActiveMessage()
        {
            return advisoryMessageService.GetActiveMessage();
        }


        /// <summary>
        /// Before the first finished calendar read nothing is parsed and type keeps its passed
        /// value.
        /// </summary>
        public string ParseMessage(string message, ref AdvisoryCategory type)
        {
            if(started)
            {
                return advisoryMessageService.ParseMessage(message, ref type);
            }

            return string.Empty;
        }


        /// <summary>
        /// Shows a localized message box, titled by the ServerCalendarTitle resource, on the UI
        /// thread; the name ServerCalendarUnknownError is never shown, only its details are logged.
        /// </summary>
        public void ShowCalendarWarning(string messageName, string details = "")
        {
            if("ServerCalendarUnknownError" != messageName)
            {
                // Off the UI thread the method re-enters itself through a blocking Invoke, so the
                // caller waits until the box is closed.
                if(DispatcherHelper.UIDispatcher.CheckAccess())
                {
                    // Caption
                    string calendarTitle = LocalizationHelper.FindString("ServerCalendarTitle");

                    // Message
                    string messageText = LocalizationHelper.FindString(messageName);

                    ElderixMessageBoxViewModel elderixMessageBoxViewModel = new ElderixMessageBoxViewModel(calendarTitle, details, messageText);
                    dialogFactory.ShowDialog<ElderixMessageBoxViewModel>("MessageBox", elderixMessageBoxViewModel);
                }
                else
                {
                    DispatcherHelper.UIDispatcher.Invoke(delegate
                    {
                        ShowCalendarWarning(messageName, details);
                    });
                }
            }
            else
            {
                logger.Error(details);
            }
        }


        /// <summary>
        /// Replaces the cache and broadcasts only when the server copy is non-null and differs from
        /// it; equal settings send nothing. With an empty cache, the comparison itself triggers
        /// another fetch through the property.
        /// </summary>
        public void GetCalendarSettings()
        {
            CalendarSettings calendarSettings = webServicesService.GetCalendarSettings();

            if(calendarSettings != null && !calendarSettings.Equals(CalendarSettings))
            {
                CalendarSettings = calendarSettings;

                Messenger.Default.Send<CalendarSettingsUpdateMessage>(new CalendarSettingsUpdateMessage(calendarSettings));
            }
        }


        /// <summary>
        /// Runs only while online. Examples: Notes with Notes uninstalled becomes Outlook if
        /// available, else Off with both flags cleared; Outlook no longer available keeps its type
        /// but clears both flags; Server or Google with no server calendar falls back to Outlook,
        /// else clears both flags.
        /// </summary>
        private void UpdateCalendarSettings()
        {
            if(ServiceLocator.Get<IStateProvider>().IsOnline)
            {
                // Works on a copy so the cached settings stay untouched until the comparison
                // below.
                CalendarSettings csSettings = new CalendarSettings(CalendarSettings);
                bool ableToExecute = true;
                if(csSettings.CalendarType == CalendarIntegrationType.Notes && !pimService.IsPIMInstalled("lotusnotes"))
                {
                    logger.Warn("Notes is no longer installed, and integration type is set to Notes");

                    if(pimService.IsOutlookAvailable())
                    {
                        csSettings.CalendarType = CalendarIntegrationType.Outlook;
                    }
                    else
                    {
                        csSettings.CalendarType = CalendarIntegrationType.Off;
                        ableToExecute = false;
                    }
                }
                else if(CalendarSettings.CalendarType == CalendarIntegrationType.Outlook && !pimService.IsOutlookAvailable())
                {
                    logger.Info("Outlook is no longer available, but integration type is set to Outlook");
                    ableToExecute = false;
                }
                else if(CalendarSettings.CalendarType == CalendarIntegrationType.Server || CalendarSettings.CalendarType == CalendarIntegrationType.Google)
                {
                    if(!csSettings.IsServerCalendarAvailable)
                    {
                        if(pimService.IsOutlookAvailable())
                        {
                            csSettings.CalendarType = CalendarIntegrationType.Outlook;
                        }
                        else
                        {
                            ableToExecute = false;
                        }
                    }
                }
                if(!ableToExecute)
                {
                    csSettings.IsCalStatusEnabled = false;
                    csSettings.IsAdvisoryEnabled = false;
                }
                // Only an actual change is saved, which also re-runs the merge and save path.
                if(!CalendarSettings.Equals(csSettings))
                {
                    SetCalendarIntegrationSettings(csSettings, false);
                }
            }
        }


        /// <summary>
        /// On true: caches and broadcasts the settings, records the type locally and, for the
        /// Server type only, stores a non-empty password encrypted. False changes nothing locally.
        /// Exceptions are logged and rethrown, so callers must catch them.
        /// </summary>
        private bool SetCalendarSettings(CalendarSettings settings, string password)
        {
            try
            {
                bool success = webServicesService.SetCalendarSettings(settings, password);
                if(success)
                {
                    CalendarSettings = settings;

                    Messenger.Default.Send<CalendarSettingsUpdateMessage>(new CalendarSettingsUpdateMessage(settings));

                    applicationSettings.CurrentCalendar = settings.CalendarType.ToString();

                    if(!string.IsNullOrEmpty(password) && settings.CalendarType == CalendarIntegrationType.Server)
                    {
                        applicationSettings.ExchangePassword = encryptionService.Encrypt(password);
                    }
                }
                return success;
            }
            catch(Exception e)
            {
                logger.Error(e.Message);
                // This message name is logged by ShowCalendarWarning, not shown to the user.
                ShowCalendarWarning("ServerCalendarUnknownError", e.Message);
                throw;
            }
        }


        /// <summary>
        /// Changes the passed object itself. If the save throws, the server advisory is not cleared
        /// and the suppression flag is not set.
        /// </summary>
        private void DisableCalendarIntegration(CalendarSettings settings)
        {
            settings.IsCalStatusEnabled = false;

            settings.IsAdvisoryEnabled = false;

            SetCalendarSettings(settings, null);

            webServicesService.SetCalendarAdvisoryMessage(string.Empty, string.Empty);

            suppressCredentialsDialog = true;
        }


        /// <summary>
        /// Starts from a copy of the server settings and lays the user's type, four status ids and
        /// two enable flags over it; everything else comes from the server copy.
        /// </summary>
        private CalendarSettings MergeCalendarSettings(CalendarSettings calSettings, CalendarSettings serverCalendarSettings)
        {
            CalendarSettings workerCalSettings = new CalendarSettings(serverCalendarSettings)
            {
                CalendarType = calSettings.CalendarType,
                BusyStatusId = calSettings.BusyStatusId,
                AfterBusyStatusId = calSettings.AfterBusyStatusId,
                OutOfOfficeStatusId = calSettings.OutOfOfficeStatusId,
                AfterOutOfOfficeStatusId = calSettings.AfterOutOfOfficeStatusId,
                IsCalStatusEnabled = calSettings.IsCalStatusEnabled,
                IsAdvisoryEnabled = calSettings.IsAdvisoryEnabled
            };

            return workerCalSettings;
        }


        /// <summary>
        /// Order matters: legacy settings reach the server before UpdateCalendarSettings reads
        /// them, and the type is corrected before today's calendar is read.
        /// </summary>
        private void HandleCredentialsValidated(CredentialsValidatedMessage message)
        {
            Messenger.Default.ThreadSafeRegister<UpdateCalendarSettingsMessage>(this, HandleSettingsUpdated);
            // Outlook tells of a change to the user's calendar.
            Messenger.Default.ThreadSafeRegister<CalendarUpdatedMessage>(this, m => System.Threading.Tasks.Task.Factory.StartNew(ReadTodaysCalendar));

            System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                SetLegacyCalendarSettings();
                UpdateCalendarSettings();
                ReadTodaysCalendar();
            });
        }


        /// <summary>
        /// Reads today's appointments from the address book the settings name (Outlook or Notes).
        /// The one under way now that is not free sets the calendar's status (the out-of-office or
        /// the busy status of the settings) and the active advisory message ("Meeting: subject"),
        /// which also goes to the server when advisories are on. With none, both are cleared.
        /// </summary>
        private void ReadTodaysCalendar()
        {
            try
            {
                CalendarSettings settings = CalendarSettings;
                // Other types, or status turned off, leave the status and message as they were.
                if(settings == null || !settings.IsCalStatusEnabled || (settings.CalendarType != CalendarIntegrationType.Outlook && settings.CalendarType != CalendarIntegrationType.Notes))
                {
                    return;
                }

                IFolder calendar = pimService.GetTodaysCalendar(settings.CalendarType == CalendarIntegrationType.Outlook ? PIMType.Outlook : PIMType.LotusNotes);
                DateTime now = DateTime.Now;
                // The first matching item in folder order wins; End is exclusive, so a meeting
                // ending at 10:00 no longer counts at 10:00.
                ICalendarItem current = calendar == null ? null : calendar.Items.OfType<ICalendarItem>().FirstOrDefault(item => item.Start <= now && now < item.End && item.BusyStatus != BusyStatus.Free);
                bool outOfOffice = current != null && current.BusyStatus == BusyStatus.OutOfOffice;
                // With no appointment the id is 0, and Status becomes whatever FindFirst returns
                // for Id 0.
                long statusId = current == null ? 0 : outOfOffice ? settings.OutOfOfficeStatusId : settings.BusyStatusId;
                Status = accountProvider.Statuses.FindFirst(status => status.Id == statusId);

                // Example: a busy item titled Review gives "Meeting: Review", using the enum name
                // of the category.
                string message = current == null ? string.Empty : (outOfOffice ? AdvisoryCategory.OutOfOffice : AdvisoryCategory.Meeting) + ": " + current.Subject;
                advisoryMessageService.SetActiveMessage(message);
                // From here on ParseMessage parses messages.
                started = true;
                if(settings.IsAdvisoryEnabled)
                {
                    webServicesService.SetCalendarAdvisoryMessage(message, string.Empty);
                }
            }
            catch(Exception e)
            {
                // Failures are only logged; the next CalendarUpdatedMessage reads again.
                logger.Error("Failed to read today's calendar.", e);
            }
        }


        /// <summary>
        /// Moves settings from a legacy XML file in the user data directory to the server. Each
        /// element present sets its field, and a later settings element overrides an earlier one. A
        /// parse or load failure is logged and the file stays, to be read again the next time
        /// credentials are validated.
        /// </summary>
        private void SetLegacyCalendarSettings()
        {
            string filePath = Path.Combine(ApplicationSettings.Default.UserDataDirectory, "legacycalendar.xml");
            if(File.Exists(filePath))
            {
                try
                {
                    CalendarSettings calendarSettings = new CalendarSettings();
                    XDocument xDocument = XDocument.Load(filePath);
                    XElement xElement;
                    foreach(XElement item in xDocument.Descendants("settings"))
                    {
                        xElement = item.Element("type");
                        if(xElement != null)
                        {
                            // Enum.Parse is case-sensitive here, so the text must match a
                            // CalendarIntegrationType name exactly.
                            calendarSettings.CalendarType = (CalendarIntegrationType)Enum.Parse(typeof(CalendarIntegrationType), xElement.Value);
                        }
                        xElement = item.Element("status");
                        if(xElement != null)
                        {
                            calendarSettings.IsCalStatusEnabled = bool.Parse(xElement.Value);
                        }
                        xElement = item.Element("advisory");
                        if(xElement != null)
                        {
                            calendarSettings.IsAdvisoryEnabled = bool.Parse(xElement.Value);
                        }
                        xElement = item.Element("busy");
                        if(xElement != null)
                        {
                            calendarSettings.BusyStatusId = int.Parse(xElement.Value);
                        }
                        xElement = item.Element("afterbusy");
                        if(xElement != null)
                        {
                            calendarSettings.AfterBusyStatusId = int.Parse(xElement.Value);
                        }
                        xElement = item.Element("outofoffice");
                        if(xElement != null)
                        {
                            calendarSettings.OutOfOfficeStatusId = int.Parse(xElement.Value);
                        }
                        xElement = item.Element("afteroutofoffice");
                        if(xElement != null)
                        {
                            calendarSettings.AfterOutOfOfficeStatusId = int.Parse(xElement.Value);
                        }
                    }
                    webServicesService.SetCalendarSettings(calendarSettings, null);
                    // The file is deleted whatever the save returns; only an exception keeps it.
                    File.Delete(filePath);
                }
                catch(Exception e)
                {
                    logger.ErrorFormat("Exception", e);
                }
            }
        }


        /// <summary>
        /// Handles a server notice of changed settings on a worker task. After a refresh, a Server
        /// or Google type reacts to the server's InactiveReason text, tested in order by substring.
        /// A request for credentials is answered with the stored Server password when one exists
        /// and is accepted, else with the dialog. Finally, Server or Google with no server calendar
        /// available is disabled.
        /// </summary>
        private void HandleSettingsUpdated(UpdateCalendarSettingsMessage message)
        {
            System.Threading.Tasks.Task.Factory.StartNew(delegate
            {
                GetCalendarSettings();
                bool isServerOrGoogle = CalendarSettings.CalendarType == CalendarIntegrationType.Server || CalendarSettings.CalendarType == CalendarIntegrationType.Google;
                if(isServerOrGoogle)
                {
                    logger.InfoFormat("Server said \"{0}\"", CalendarSettings.InactiveReason);
                    if(CalendarSettings.InactiveReason.Contains("Server Needs User Credentials"))
                    {
                        // Only the Server type reuses the stored password; Google always goes to
                        // the dialog.
                        if(!string.IsNullOrEmpty(encryptionService.Decrypt(applicationSettings.ExchangePassword)) && CalendarSettings.CalendarType == CalendarIntegrationType.Server)
                        {
                            // Starts true so that an exception, already logged, does not open the
                            // dialog.
                            bool saved = true;
                            try
                            {
                                saved = SetCalendarSettings(CalendarSettings, encryptionService.Decrypt(applicationSettings.ExchangePassword));
                            }
                            catch(Exception e)
                            {
                                logger.ErrorFormat("Exception", e);
                            }
                            if(!saved)
                            {
                                EnterCredentials(false, CalendarSettings, true);
                            }
                        }
                        else
                        {
                            EnterCredentials(false, CalendarSettings, true);
                        }
                    }
                    else if(!CalendarSettings.IsCredentialsValid)
                    {
                        EnterCredentials(false, CalendarSettings, true);
                        // Picks up whatever the dialog saved; since this is a worker thread, the
                        // queued dialog may not have finished yet.
                        GetCalendarSettings();
                    }
                    else if(CalendarSettings.InactiveReason.Contains("Admin has disabled server-side calendar integration"))
                    {
                        ShowCalendarWarning("ServerCalendarDisabledWarning", "");
                    }
                    else if(CalendarSettings.InactiveReason.Contains("User has disabled Calendar Integration"))
                    {
                        ShowCalendarWarning("ServerCalendarDisabled", "");
                    }
                    else if(!CalendarSettings.InactiveReason.Contains("User's Calendar Integration is active"))
                    {
                        // Any other reason except the active one goes through the unknown-error
                        // path, which logs it without a dialog.
                        ShowCalendarWarning("ServerCalendarUnknownError", CalendarSettings.InactiveReason);
                    }
                }
                // The type was taken before the reactions above, but availability is read from the
                // possibly refreshed cache.
                if(isServerOrGoogle && !CalendarSettings.IsServerCalendarAvailable)
                {
                    DisableCalendarIntegration(CalendarSettings);
                }
            });
        }
    }
}
