namespace Elderix.Communicator
{
    using System;
    using System.Diagnostics;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows;
    using Common.Logging;
    using GalaSoft.MvvmLight.Ioc;
    using GalaSoft.MvvmLight.Messaging;
    using Elderix.Communicator.DataProviders;
    using Elderix.Communicator.ExtensionMethods;
    using Elderix.Communicator.Gateways;
    using Elderix.Communicator.Helpers;
    using Elderix.Communicator.Licensing;
    using Elderix.Communicator.Listeners;
    using Elderix.Communicator.Messaging;
    using Elderix.Communicator.Models;
    using Elderix.Communicator.OfficeIntegration;
    using Elderix.Communicator.Services;
    using Elderix.Communicator.Services.Mailslot;
    using Elderix.Communicator.Settings;
    using Elderix.Communicator.Views;
    using Elderix.Communicator.Views.HelperClasses;
    using Elderix.Communicator.Views.Interfaces;
    using Elderix.Communicator.Views.ViewModels;
    using Elderix.Communicator.WebServices;
    using Elderix.NativeMethods;
    using Elderix.SettingsUpgrader;
    using SyriFen.BrataLio;
    using SyriFen.DesktopAssistant.PIM;
    using SyriFen.HidService;
    using SyriFen.KMCore;
    using SyriFen.Telephony;
    using SyriFen.YA3.DataProviders;
    using SyriFen.YA3.Services;
    using SyriFen.YA3.Services.PhoneConnectionService;

    /// <summary>
    /// The composition root: registers the providers, services, actions, listeners and view models
    /// with the container behind ServiceLocator, starts what runs for the whole session (listeners,
    /// sound, HID, PIM, the mailslots and the windows of the COM proxies), shows the main window and
    /// starts the log-in. After the log-in it upgrades a legacy settings store; the account's
    /// softphone starts through its line (StatusListener).
    /// </summary>
    public class Bootstrapper
    {
        /// <summary>
        /// The legacy settings store, looked for in the user's data folder beside the legacy
        /// database (uc.mdb) that the upgrader reads from there.
        /// </summary>
        private const string LegacyStoreFileName = "uc.dat";

        private readonly ILog logger = LogManager.GetLogger<Bootstrapper>();
        private MailslotClientService mailslotClientService;
        private ComProxyChannels comProxyChannels;
        private TrayIcon trayIcon;

        public void Run()
        {
            Register();
            this.StartServices();

            var mainWindowViewModel = ServiceLocator.Get<MainWindowViewModel>();
            var loginViewModel = mainWindowViewModel.LoginViewModel;
            loginViewModel.UserFolderSelected += (sender, e) => this.UpgradeLegacySettings();
            Messenger.Default.ThreadSafeRegister<CredentialsValidatedMessage>(this, this.HandleCredentialsValidated);
            Messenger.Default.ThreadSafeRegister<SoftPhoneSettingsChangedMessage>(this, this.HandleSoftPhoneSettingsChanged);

            var mainWindow = new MainWindow();
            Application.Current.MainWindow = mainWindow;
            // The compact window waits hidden for compact mode (CompactModeChangedMessage).
            this.Start("compact window", () => new CompactMainWindow());
            this.Start("tray icon", () => this.trayIcon = new TrayIcon(ServiceLocator.Get<TrayIconViewModel>()));
            // In Lync mode the main window stays hidden (MainWindow hides it), unless the user has to
            // log in by hand.
            if (!mainWindowViewModel.IsLyncMode || !loginViewModel.CanLogin())
            {
                mainWindow.Show();
            }

            // In Lync mode the client serves Office as its IM provider (a COM local server).
            if (mainWindowViewModel.IsLyncMode)
            {
                ClassFactoryInitRoutines.StartClassFactory();
            }

            loginViewModel.AutoLogin();
        }

        public void Shutdown()
        {
            if (this.trayIcon != null)
            {
                this.trayIcon.Dispose();
            }

            if (this.comProxyChannels != null)
            {
                this.comProxyChannels.Close();
            }

            if (SoftPhone.Instance != null)
            {
                SoftPhone.Instance.StopWithoutRestart();
            }

            this.Start("HID service shutdown", () => ServiceLocator.Get<IHidService>().Shutdown());

            // The browser dial helper removes its menu entry and ends on WM_CLOSE to its window.
            this.Start("browser dial helper close", () =>
            {
                IntPtr dialHelper = Win32Interop.FindWindow(null, "DialIEHelper");
                if (dialHelper != IntPtr.Zero)
                {
                    Win32Interop.PostMessage(dialHelper, 0x0010, 0, 0); // WM_CLOSE
                }
            });

            SoundFactory.SoundInstance.Shutdown();

            if (ServiceLocator.Get<IAccountProvider>().IsLyncMode)
            {
                ClassFactoryInitRoutines.StopClassFactory();
            }
        }

        private static void Register()
        {
            var ioc = SimpleIoc.Default;

            // Settings and plain helpers.
            ioc.Register<IApplicationSettings>(() => ApplicationSettings.Default);
            ioc.Register<IEncryptionService, EncryptionService>();
            ioc.Register<IJsonSerializationGateway, JsonSerializationGateway>();
            ioc.Register<ILocalizedStringHelper, LocalizedStringHelper>();

            // Providers.
            ioc.Register<IFeatureListProvider, FeatureListProvider>();
            ioc.Register<IAccountProvider, AccountProvider>();
            ioc.Register<ICallHistoryProvider, CallHistoryProvider>();
            ioc.Register<IContactsProvider, ContactsProvider>();
            ioc.Register<IExtensionsProvider, ExtensionsProvider>();
            ioc.Register<IIndexingStateProvider, IndexingStateProvider>();
            ioc.Register<ILaunchPadProvider, LaunchPadProvider>();
            ioc.Register<IMessagesProvider, MessagesProvider>();
            ioc.Register<IQuickTransferProvider, QuickTransferProvider>();
            ioc.Register<IStateProvider, StateProvider>();
            ioc.Register<IWindowsProvider, WindowsProvider>();

            // The server's web services (015): host and credentials come from the settings.
            ioc.Register<IWebServicesService>(() => new WebServicesService(ServiceLocator.Get<IAccountProvider>(), ServiceLocator.Get<IEncryptionService>()));
            ioc.Register<ICstaWebService, CstaWebService>();

            // Windows, view models and the actions behind the views.
            ioc.Register<IModalDialogService, ModalDialogService>();
            ioc.Register<IViewModelFactory, ViewModelFactory>();
            ioc.Register<IDialogFactory, DialogFactory>();
            ioc.Register<IMessageBoxHelper, MessageBoxHelper>();
            ioc.Register<ICollaborationActions, CollaborationActions>();
            ioc.Register<IDialService, DialService>();
            ioc.Register<ICallActions, CallActions>();
            ioc.Register<IContactActions, ContactActions>();
            ioc.Register<IMainMenuActions, MainMenuActions>();

            // Services.
            ioc.Register<ICredentialsService, CredentialsService>();
            ioc.Register<IPIMService, PIMService>();
            ioc.Register<IKMService, KMService>();
            ioc.Register<ICalendarService, CalendarService>();
            ioc.Register<ISslTunnelService, SslTunnelService>();
            ioc.Register<IPhoneConnectionService, PhoneConnectionService>();
            ioc.Register<IMessagesService, MessagesService>();
            // The service scans and starts its timer in its constructor.
            ioc.Register<IHidService>(() => new HidService());
            ioc.Register<IHidActionService, HidActionService>();

            // Listeners.
            ioc.Register<StatusListener>();
            ioc.Register<CollaborationListener>();
            ioc.Register<LaunchPadListener>();
            ioc.Register<QuickTransferListener>();
            ioc.Register<MessagesListener>();
            ioc.Register<ErrorReportListener>();
            ioc.Register<GroupsListener>();
            ioc.Register<CallStateListener>();
            ioc.Register<ChatListener>();
            ioc.Register(() => new WebSocketListener(ServiceLocator.Get<IAccountProvider>(), ServiceLocator.Get<IStateProvider>(), ServiceLocator.Get<IWebServicesService>(), ServiceLocator.Get<IEncryptionService>()));

            // View models the code takes from the container.
            RegisterViewModel<MainWindowViewModel>();
            RegisterViewModel<TrayIconViewModel>();
            RegisterViewModel<CompactMainWindowViewModel>();
            RegisterViewModel<RssWindowViewModel>();
            RegisterViewModel<UpgradeNotificationViewModel>();
            RegisterViewModel<NumberPromptViewModel>();
            RegisterViewModel<GroupEditorViewModel>();
        }

        private static void RegisterViewModel<TViewModel>() where TViewModel : class
        {
            SimpleIoc.Default.Register(() => ServiceLocator.Get<IViewModelFactory>().CreateViewModel<TViewModel>());
        }

        private void StartServices()
        {
            // The listeners and services that wait for CredentialsValidatedMessage or other messages.
            this.Start("status listener", () => ServiceLocator.Get<StatusListener>());
            this.Start("collaboration listener", () => ServiceLocator.Get<CollaborationListener>());
            this.Start("launch pad listener", () => ServiceLocator.Get<LaunchPadListener>());
            this.Start("quick transfer listener", () => ServiceLocator.Get<QuickTransferListener>());
            this.Start("messages listener", () => ServiceLocator.Get<MessagesListener>());
            this.Start("error report listener", () => ServiceLocator.Get<ErrorReportListener>());
            this.Start("groups listener", () => ServiceLocator.Get<GroupsListener>());
            this.Start("call state listener", () => ServiceLocator.Get<CallStateListener>());
            this.Start("chat listener", () => ServiceLocator.Get<ChatListener>());
            this.Start("event channel", () => ServiceLocator.Get<WebSocketListener>());
            this.Start("call history provider", () => ServiceLocator.Get<ICallHistoryProvider>());
            this.Start("call actions", () => ServiceLocator.Get<ICallActions>());
            this.Start("contact actions", () => ServiceLocator.Get<IContactActions>());
            this.Start("dial service", () => ServiceLocator.Get<IDialService>());
            this.Start("calendar service", () => ServiceLocator.Get<ICalendarService>());

            // PIM sources and the contact indexes open once the credentials are validated.
            ServiceLocator.Get<IPIMService>();
            Messenger.Default.ThreadSafeRegister<PIMServiceReadyMessage>(this, m => this.Start("knowledge management index", () => ServiceLocator.Get<IKMService>()));

            // USB headsets: device scan and hot-plug (013) and their buttons.
            this.Start("HID service", () => ServiceLocator.Get<IHidActionService>());

            // Sound devices through the softphone manager, which Sound starts beside the client.
            Task.Factory.StartNew(() => this.Start("sound", () => SoundFactory.Configure(typeof(Sound))));

            // The teleworker gateway's SSL tunnel (it stops at exit); the tunnels start once a
            // certificate is ready.
            if (!string.IsNullOrEmpty(ApplicationSettings.Default.TeleWorkerGatewayIP))
            {
                Messenger.Default.ThreadSafeRegister<SslTunnelCertificateRequestStateChanged>(this, m =>
                {
                    if (m.Operation == SslTunnelCertificateRequestStateChanged.TunnelOperation.RetrievingCertificate && m.IsSuccess)
                    {
                        Task.Factory.StartNew(() => this.Start("teleworker tunnels", StartTeleworkerTunnels));
                    }
                });
                Task.Factory.StartNew(() => this.Start("teleworker tunnel", StartTeleworkerTunnel));
            }

            // Dialling and call events for other programs: the mailslots and the COM proxies' windows.
            this.Start("mailslots", () => this.mailslotClientService = new MailslotClientService(
                new IMailslotMessageHandler[]
                {
                    new ThirdPartyDialHandler(ServiceLocator.Get<IDialogFactory>(), ServiceLocator.Get<IContactActions>(), ServiceLocator.Get<IContactsProvider>(), ServiceLocator.Get<IDialService>()),
                    new TSPHandler(ServiceLocator.Get<IContactActions>(), ServiceLocator.Get<ICallActions>(), ServiceLocator.Get<IDialService>()),
                    new ApiMailslotHandler(() => this.comProxyChannels, ServiceLocator.Get<IContactActions>())
                }));
            this.Start("COM proxy windows", () =>
            {
                this.comProxyChannels = new ComProxyChannels(ServiceLocator.Get<IAccountProvider>(), ServiceLocator.Get<ICollaborationActions>(), ServiceLocator.Get<IContactActions>(), ServiceLocator.Get<IContactsProvider>());
                this.comProxyChannels.Open();
            });

            // The browser's "Dial with" menu entry (001): the helper adds it while it runs and removes it
            // when its window gets WM_CLOSE; its page (DialIE.dll) dials through TelephonyProxy (029),
            // which the API mailslot answers.
            this.Start("browser dial helper", () => Process.Start(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DialIEHelper.exe")));
        }

        /// <summary>
        /// A part that cannot start (no device, no manager, no window) leaves the rest running.
        /// </summary>
        private void Start(string part, Action start)
        {
            try
            {
                start();
                this.logger.InfoFormat("Started the {0}.", part);
            }
            catch (Exception e)
            {
                this.logger.Error("Failed to start the " + part + ".", e);
            }
        }

        /// <summary>
        /// Carries a legacy settings store of this user into the current settings, once (the store
        /// and database are renamed afterwards). The log-in just made is kept.
        /// </summary>
        private void UpgradeLegacySettings()
        {
            var settings = ApplicationSettings.Default;
            string legacyStore = Path.Combine(settings.UserDataDirectory, LegacyStoreFileName);
            string userName = settings.UserName;
            string password = settings.Password;
            bool rememberUserName = settings.RememberUserName;
            bool rememberPassword = settings.RememberPassword;
            this.Start("settings upgrade", () =>
            {
                var upgrader = new Upgrader(settings, legacyStore);
                upgrader.MigrateConfigurationSettings();
                upgrader.MigrateConfigurationData(
                    ServiceLocator.Get<IAccountProvider>(),
                    ServiceLocator.Get<ILaunchPadProvider>(),
                    ServiceLocator.Get<IQuickTransferProvider>(),
                    ServiceLocator.Get<IJsonSerializationGateway>(),
                    ServiceLocator.Get<IWebServicesService>());
                upgrader.MigrateDatabaseData();
                HandOnLegacyData(upgrader);
            });

            settings.RememberUserName = rememberUserName;
            settings.RememberPassword = rememberPassword;
            settings.UserName = userName;
            settings.Password = password;
        }

        /// <summary>
        /// The legacy database's call history goes to the call history (saved with it), its contact
        /// groups to the contact tree and their contacts to the user's own contacts (saved in the
        /// contact store, or in the contact files by SaveContactsMessage).
        /// </summary>
        private static void HandOnLegacyData(Upgrader upgrader)
        {
            if (upgrader.LegacyCallHistory != null)
            {
                var callHistory = ServiceLocator.Get<ICallHistoryProvider>().CallHistory;
                callHistory.AddRange(upgrader.LegacyCallHistory.Where(e => !callHistory.Contains(e)).ToList());
            }

            if (upgrader.LegacyContacts == null)
            {
                return;
            }

            var contactsProvider = ServiceLocator.Get<IContactsProvider>();
            contactsProvider.ContactHierarchy.AddRange(upgrader.LegacyContacts.Where(m => contactsProvider.ContactHierarchy.FindFirst(known => known.ID == m.ID) == null).ToList());
            var contacts = ContactsOf(upgrader.LegacyContacts).Distinct().Where(c => contactsProvider.Contacts.GetByUUID(c.UUID) == null).ToList();
            contactsProvider.Contacts.AddRange(contacts);
            var settings = ApplicationSettings.Default;
            if (settings.SaveContactInDB)
            {
                using (var store = new SQLContactProvider(settings.ContactDBPath, settings.ContactDBName, settings.ContactTable))
                {
                    // The store's tables first, as the store creates them itself (GroupsListener).
                    store.IsDataPopulated(settings.ContactTable);
                    store.InsertContactsInformation(contacts);
                }
            }

            Messenger.Default.ThreadSafeSend(new SaveContactsMessage());
        }

        private static IEnumerable<IContact> ContactsOf(IEnumerable<IContactGroupMember> members)
        {
            return members.OfType<IContact>().Concat(members.OfType<IContactGroup>().SelectMany(g => ContactsOf(g.Members.ToList())));
        }

        private void HandleCredentialsValidated(CredentialsValidatedMessage message)
        {
            // A user who left in compact mode comes back to the compact window.
            if (ApplicationSettings.Default.UseCompactMode)
            {
                Messenger.Default.ThreadSafeSend(new CompactModeChangedMessage());
            }

            // The USB devices' button mappings (the server's and the user's) and the saved desk
            // phones, whose primary phone connects.
            Task.Factory.StartNew(() => this.Start("USB device configurations", () => ServiceLocator.Get<IHidActionService>().UpdateAdminConfiguration()));
            this.Start("desk phone connection", () =>
            {
                var phoneConnectionService = ServiceLocator.Get<IPhoneConnectionService>();
                phoneConnectionService.Initialize();
                phoneConnectionService.ConnectPrimaryPhoneIfAppropriate();
            });
        }

        /// <summary>
        /// The softphone's MAC address changed on the server: the softphone line registers its
        /// softphone again as it did at log-in, made anew with the new address.
        /// </summary>
        private void HandleSoftPhoneSettingsChanged(SoftPhoneSettingsChangedMessage message)
        {
            var line = ServiceLocator.Get<IAccountProvider>().DeviceLines.OfType<SoftPhoneDestinationLineBase>().FirstOrDefault(l => l.IsConnected);
            if (!message.IsMACChanged || line == null)
            {
                return;
            }

            Task.Factory.StartNew(() => this.Start("softphone", () =>
            {
                // The final stop also ends the sound device, which is configured again.
                SoftPhone.Instance.StopWithoutRestart();
                SoundFactory.Configure(typeof(Sound));
                line.Disconnect(false);
                line.Connect();
            }));
        }

        /// <summary>
        /// The tunnel's configuration is written from the settings when there is none; a
        /// certificate is asked of the gateway when none is ready.
        /// </summary>
        private static void StartTeleworkerTunnel()
        {
            var tunnelService = ServiceLocator.Get<ISslTunnelService>();
            if (!tunnelService.InitializeTunnel() && !(tunnelService.GenerateConfigurationFile() && tunnelService.InitializeTunnel()))
            {
                throw new InvalidOperationException(tunnelService.LastError);
            }

            if (!tunnelService.IsCertificateReady)
            {
                tunnelService.RetrieveCertificate();
                return;
            }

            StartTeleworkerTunnels();
        }

        private static void StartTeleworkerTunnels()
        {
            var tunnelService = ServiceLocator.Get<ISslTunnelService>();
            if (!tunnelService.StartTunnels())
            {
                throw new InvalidOperationException(tunnelService.LastError);
            }
        }
    }
}
