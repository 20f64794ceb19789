namespace Elderix.Communicator.Views.ViewModels
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Input;
    using Common.Logging;
    using GalaSoft.MvvmLight;
    using GalaSoft.MvvmLight.Command;
    using GalaSoft.MvvmLight.Messaging;
    using Elderix.Communicator.Collections;
    using Elderix.Communicator.DataProviders;
    using Elderix.Communicator.ExtensionMethods;
    using Elderix.Communicator.Helpers;
    using Elderix.Communicator.Licensing;
    using Elderix.Communicator.Messaging;
    using Elderix.Communicator.Models;
    using Elderix.Communicator.Settings;
    using Application = System.Windows.Application;

    /// <summary>
    /// Drives the tray icon, its tooltip and the tray menu commands. It reacts to changes in the
    /// call history and messages providers and to feature list changes.
    /// </summary>
    public class TrayIconViewModel : ViewModelBase, IWeakEventListener
    {
        /// <summary>
        /// Internal object for DI reference to IAccountProvider
        /// </summary>
        private readonly IAccountProvider accountProvider;

        /// <summary>
        /// Internal object for DI reference to IApplicationSettings
        /// </summary>
        private readonly IApplicationSettings applicationSettings;

        /// <summary>
        /// Internal object for DI reference to CallActions
        /// </summary>
        private readonly ICallActions callActions;

        /// <summary>
        /// Internal object for DI reference to CallHistoryProvider
        /// </summary>
        private readonly ICallHistoryProvider callHistoryProvider;

        /// <summary>
        /// Internal object for DI reference to FeatureListProvider
        /// </summary>
        private readonly IFeatureListProvider featureListProvider;

        /// <summary>
        /// Internal object for DI reference to IDialogFactory
        /// </summary>
        private readonly IDialogFactory dialogFactory;

        /// <summary>
        /// Internal object for DI reference to IContactActions
        /// </summary>
        private readonly IContactActions contactActions;

        /// <summary>
        /// Internal object for DI reference to IMainMenuActions
        /// </summary>
        private readonly IMainMenuActions mainMenuActions;

        /// <summary>
        /// Internal object for DI reference to IMessagesProvider
        /// </summary>
        private readonly IMessagesProvider messagesProvider;

        /// <summary>
        /// Internal object for DI reference to StateProvider
        /// </summary>
        private readonly IStateProvider stateProvider;

        /// <summary>
        /// Internal object for DI reference to IViewModelFactory
        /// </summary>
        private readonly IViewModelFactory viewModelFactory;

        /// <summary>
        /// Internal object for DI reference to localization helper
        /// </summary>
        private readonly ILocalizedStringHelper localizedStringHelper;

        /// <summary>
        /// Internal object for ActiveCalls property access
        /// </summary>
        private ListCollectionView activeCalls;

        /// <summary>
        /// Internal object for TrayIconSource property access
        /// </summary>
        private string trayIconSource;

        /// <summary>
        /// Internal object for TrayIconToolTipText property access
        /// </summary>
        private string trayIconToolTipText;

        /// <summary>
        /// Internal object for CallVoiceMailCommand property access
        /// </summary>
        private ICommand callVoiceMailCommand;

        /// <summary>
        /// Internal object for SetCurrentStatusCommand property access
        /// </summary>
        private ICommand setCurrentStatusCommand;

        /// <summary>
        /// Internal object for ShowAndClearMissedCallsCommand property access
        /// </summary>
        private ICommand showAndClearMissedCallsCommand;

        /// <summary>
        /// Internal object for ShowCallHistoryCommand property access
        /// </summary>
        private ICommand showCallHistoryCommand;

        /// <summary>
        /// Internal object for ShowCallWindowCommand property access
        /// </summary>
        private ICommand showCallWindowCommand;

        /// <summary>
        /// Internal object for ShowDynamicStatusWindowCommand property access
        /// </summary>
        private ICommand showDynamicStatusWindowCommand;

        /// <summary>
        /// Internal object for ShowMainWindowCommand property access
        /// </summary>
        private ICommand showMainWindowCommand;

        /// <summary>
        /// Internal object for ShowMessageCommand property access
        /// </summary>
        private ICommand showMessageCommand;

        /// <summary>
        /// Internal object for ShowMessagesCommand property access
        /// </summary>
        private ICommand showMessagesCommand;

        /// <summary>
        /// Internal object for ShowCompactWindowCommand property access
        /// </summary>
        private ICommand showCompactWindowCommand;

        /// <summary>
        /// Internal object for TrayIconMenuItem property access
        /// </summary>
        private Visibility trayIconMenuItem;

        /// <summary>
        /// Internal object for TrayIconMenuItemForLync property access
        /// </summary>
        private Visibility trayIconMenuItemForLync = Visibility.Collapsed;

        /// <summary>
        /// Internal object for ShowTraybarIcon property access
        /// </summary>
        private Visibility showTraybarIcon;

        /// <summary>
        /// The logger
        /// </summary>
        private readonly ILog logger = LogManager.GetLogger<TrayIconViewModel>();

        /// <summary>
        /// The call history
        /// </summary>
        private ThreadSafeObservableCollection<ICallLogEntryViewModel> callHistoryCollection = new ThreadSafeObservableCollection<ICallLogEntryViewModel>();
        /// <summary>
        /// CallHistory and Messages are cleared and refilled in place and never replaced, so
        /// bindings attached to them stay attached across every relink.
        /// </summary>
        private ThreadSafeObservableCollection<IMessageViewModel> messagesCollection = new ThreadSafeObservableCollection<IMessageViewModel> ();
     
        /// <summary>
        /// Initializes a new instance of the <see cref="TrayIconViewModel"/> class.
        /// </summary>
        /// <param name="accountProvider">The account provider.</param>
        /// <param name="applicationSettings">The application settings object.</param>
        /// <param name="callActions">The call actions.</param>
        /// <param name="callHistoryProvider">Call history provider</param>
        /// <param name="featureListProvider">The feature list provider.</param>
        /// <param name="dialogFactory">The dialog factory.</param>
        /// <param name="contactActions">The contact actions.</param>
        /// <param name="mainMenuActions">The main menu action provider.</param>
        /// <param name="messagesProvider">The messages provider.</param>
        /// <param name="stateProvider">The state provider.</param>
        /// <param name="viewModelFactory">The view model factory.</param>
        /// <param name="localizedStringHelper">string Helper</param>
        public TrayIconViewModel(IAccountProvider accountProvider, IApplicationSettings applicationSettings, ICallActions callActions, ICallHistoryProvider callHistoryProvider, IFeatureListProvider featureListProvider, IDialogFactory dialogFactory, IContactActions contactActions, IMainMenuActions mainMenuActions, IMessagesProvider messagesProvider, IStateProvider stateProvider, IViewModelFactory viewModelFactory, ILocalizedStringHelper localizedStringHelper)
        {
            this.accountProvider = accountProvider;
            this.applicationSettings = applicationSettings;
            this.callActions = callActions;
            this.callHistoryProvider = callHistoryProvider;
            this.featureListProvider = featureListProvider;
            this.dialogFactory = dialogFactory;
            this.contactActions = contactActions;
            this.mainMenuActions = mainMenuActions;
            this.messagesProvider = messagesProvider;
            this.stateProvider = stateProvider;
            this.viewModelFactory = viewModelFactory;
            this.localizedStringHelper = localizedStringHelper;

            // Register for messages
            Messenger.Default.ThreadSafeRegister<FeatureListChangedMessage>(this, this.HandleFeatureListChanged);

            // Register for weak events
            PropertyChangedEventManager.AddListener(this.callHistoryProvider, this, string.Empty);
            // Both listeners pass string.Empty, so every property change of either provider
            // reaches ReceiveWeakEvent. The weak manager does not keep this view model alive
            // through the providers.
            PropertyChangedEventManager.AddListener(this.messagesProvider, this, string.Empty);

            // Wire up active calls View
            this.activeCalls = new ListCollectionView(this.accountProvider.Calls);
            // Only connected or connecting calls on a real, non third party line are listed. Items
            // that are not an IDeviceCall, or that have no Line, are filtered out rather than
            // throwing.
            this.activeCalls.Filter = item =>
                {
                    var call = item as IDeviceCall;
                    return (call != null) && (call.Status != DeviceCallStatus.Disconnected) && (call.Line != null)
                        && !call.Line.IsThirdPartyLine;
                };

            // The collections are filled once here and are rebuilt afterwards only when a provider
            // raises PropertyChanged.
            this.RelinkCallHistoryCollection();
            this.RelinkMessagesCollection();

            // The icon and tooltip start at the default. UpdateTrayIcon does not run until a
            // provider raises a change, so existing unread messages or missed calls are not shown
            // before then.
            this.TrayIconSource = ResourceDictionaryManager.GetImagePath("uca_tray.ico");
            this.TrayIconToolTipText = SyriFen.Library.LocalizationHelper.FindString("Unified Communicator Advanced");

            // The Visibility fields default to Visible (the enum's zero value), so outside
            // IsLyncMode the standard menu item and tray icon show and the ForLync item stays
            // Collapsed. This branch swaps them.
            if (this.accountProvider.IsLyncMode)
            {
                this.TrayIconMenuItem = Visibility.Collapsed;
                this.TrayIconMenuItemForLync = Visibility.Visible;
                this.ShowTraybarIcon = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Gets the active call menu items.
        /// </summary>
        /// <value>The active call menu items.</value>
        public IEnumerable ActiveCallMenuItems
        {
            // Every read builds a new CompositeCollection with new MenuItem instances, so no menu
            // item is shared between two reads.
            get
            {
                // Generate menu items for showing the call window and hanging up
                var items = new CompositeCollection();
                var item = new MenuItem { Header = this.localizedStringHelper.Get("TrayIconMenuItemShowCommunicationWindow"), Command = this.ShowCallWindowCommand };

                // Binding "." makes the command parameter the menu item's own DataContext, so each
                // generated item acts on the entry it is shown for. The hang up item below is
                // bound the same way.
                item.SetBinding(MenuItem.CommandParameterProperty, new Binding("."));
                items.Add(item);

                item = new MenuItem { Header = this.localizedStringHelper.Get("TrayIconMenuItemHangUp"), Command = this.CallActions.HangUpCommand };
                item.SetBinding(MenuItem.CommandParameterProperty, new Binding("."));
                items.Add(item);

                return items;
            }
        }

        /// <summary>
        /// Gets the call voice mail command.
        /// </summary>
        /// <value>The call voice mail command.</value>
        public ICommand CallVoiceMailCommand
        {
            get
            {
                if (this.callVoiceMailCommand == null)
                {
                    // Each command is created on first access and then cached, so every binding
                    // receives the same instance. The other command getters follow this pattern.
                    this.callVoiceMailCommand = new RelayCommand(() => this.CallVoiceMail(), () => this.CanCallVoiceMail());
                }

                return this.callVoiceMailCommand;
            }
        }

        /// <summary>
        /// Gets the set current status command.
        /// </summary>
        /// <value>The set current status command.</value>
        public ICommand SetCurrentStatusCommand
        {
            get
            {
                if (this.setCurrentStatusCommand == null)
                {
                    // The status can only be changed while the state provider reports online. The
                    // status argument is not used by CanExecute.
                    this.setCurrentStatusCommand = new RelayCommand<Status>(this.SetCurrentStatus, (status) => this.stateProvider.IsOnline);
                }

                return this.setCurrentStatusCommand;
            }
        }

        /// <summary>
        /// Gets the show and clear missed calls command.
        /// </summary>
        /// <value>The show and clear missed calls command.</value>
        public ICommand ShowAndClearMissedCallsCommand
        {
            get
            {
                if (this.showAndClearMissedCallsCommand == null)
                {
                    // Enabled only while the missed call count is above zero, so with no missed
                    // calls the menu entry is disabled.
                    this.showAndClearMissedCallsCommand = new RelayCommand(
                        () => this.ShowAndClearMissedCalls(), () => this.CanShowAndClearMissedCalls());
                }

                return this.showAndClearMissedCallsCommand;
            }
        }

        /// <summary>
        /// Gets the show call history command.
        /// </summary>
        /// <value>The show call history command.</value>
        public ICommand ShowCallHistoryCommand
        {
            get
            {
                if (this.showCallHistoryCommand == null)
                {
                    this.showCallHistoryCommand = new RelayCommand(() => this.ShowCallHistory());
                }

                return this.showCallHistoryCommand;
            }
        }

        /// <summary>
        /// Gets the show call window command.
        /// </summary>
        /// <value>The show call window command.</value>
        public ICommand ShowCallWindowCommand
        {
            get
            {
                if (this.showCallWindowCommand == null)
                {
                    this.showCallWindowCommand = new RelayCommand<IDeviceCall>(this.ShowCallWindow);
                }

                return this.showCallWindowCommand;
            }
        }

        /// <summary>
        /// Gets the show dynamic status window command.
        /// </summary>
        /// <value>The show dynamic status window command.</value>
        public ICommand ShowDynamicStatusWindowCommand
        {
            get
            {
                if (this.showDynamicStatusWindowCommand == null)
                {
                    this.showDynamicStatusWindowCommand = new RelayCommand(
                        () => this.mainMenuActions.ShowDynamicStatus(), () => this.mainMenuActions.CanShowDynamicStatus);
                }

                return this.showDynamicStatusWindowCommand;
            }
        }

        /// <summary>
        /// Gets the show main window command.
        /// </summary>
        /// <value>The show main window command.</value>
        public ICommand ShowMainWindowCommand
        {
            get
            {
                if (this.showMainWindowCommand == null)
                {
                    this.showMainWindowCommand = new RelayCommand(() => this.mainMenuActions.ShowMainWindow(false));
                }

                return this.showMainWindowCommand;
            }
        }

        /// <summary>
        /// Gets the show message command.
        /// </summary>
        /// <value>The show message command.</value>
        public ICommand ShowMessageCommand
        {
            get
            {
                if (this.showMessageCommand == null)
                {
                    this.showMessageCommand = new RelayCommand<IMessageEntry>(this.ShowMessage);
                }

                return this.showMessageCommand;
            }
        }

        /// <summary>
        /// Gets the show messages command.
        /// </summary>
        /// <value>The show messages command.</value>
        public ICommand ShowMessagesCommand
        {
            get
            {
                if (this.showMessagesCommand == null)
                {
                    this.showMessagesCommand = new RelayCommand(() => this.ShowMessages());
                }

                return this.showMessagesCommand;
            }
        }

        public ICommand ShowCompactWindowCommand
        {
            get
            {
                if (this.showCompactWindowCommand == null)
                {
                    this.showCompactWindowCommand = new RelayCommand(() => this.ShowCompactWindow());
                }

                return this.showCompactWindowCommand;
            }
        }

        /// <summary>
        /// Gets account provider
        /// </summary>
        public IAccountProvider AccountProvider
        {
            get
            {
                return this.accountProvider;
            }
        }

        /// <summary>
        /// Gets active calls
        /// </summary>
        public ICollectionView ActiveCalls
        {
            get
            {
                return this.activeCalls;
            }
        }

        /// <summary>
        /// Gets call actions
        /// </summary>
        public ICallActions CallActions
        {
            get
            {
                return this.callActions;
            }
        }

        /// <summary>
        /// Gets call history enumerator to internal call aggregator
        /// </summary>
        public ThreadSafeObservableCollection<ICallLogEntryViewModel> CallHistory
        {
            get
            {
                return this.callHistoryCollection;
            }
        }

        /// <summary>
        /// Gets call history provider model
        /// </summary>
        public ICallHistoryProvider CallHistoryProvider
        {
            get
            {
                return this.callHistoryProvider;
            }
        }

        /// <summary>
        /// Gets contact actions
        /// </summary>
        public IContactActions ContactActions
        {
            get
            {
                return this.contactActions;
            }
        }

        /// <summary>
        /// Gets messages enumerator
        /// </summary>
        public ThreadSafeObservableCollection<IMessageViewModel> Messages
        {
            get
            {
                return this.messagesCollection;
            }
        }

        /// <summary>
        /// Gets messages provider
        /// </summary>
        public IMessagesProvider MessagesProvider
        {
            get
            {
                return this.messagesProvider;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the message menu item should be shown
        /// </summary>
        public bool CanShowMessageMenuItem
        {
            get
            {
                // Shown only when the ViewVoicemail feature is enabled and the account's
                // VoiceMailType is NuPoint (2). The feature is read before the null checks on
                // accountProvider.
                if (this.featureListProvider.Features[ElderixFeature.ViewVoicemail].Enabled && this.accountProvider != null && this.accountProvider.AccountInfo != null && this.accountProvider.AccountInfo.VoiceMailType == (int)WebServices.UCSWebService.VoiceMailType.NuPoint)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the 'Dynamic Status' command should be shown
        /// </summary>
        public bool CanShowDynamicStatus
        {
            get
            {
                // Both the DynamicStatus and the MyStatus features must be enabled. Either one
                // disabled hides the command.
                if (!this.featureListProvider.Features[ElderixFeature.DynamicStatus].Enabled)
                {
                    return false;
                }

                return this.featureListProvider.Features[ElderixFeature.MyStatus].Enabled;
            }
        }

        /// <summary>
        /// Gets or sets TrayIconToolTipText
        /// </summary>
        public string TrayIconToolTipText
        {
            get
            {
                return this.trayIconToolTipText;
            }

            set
            {
                if (this.trayIconToolTipText != value)
                {
                    this.trayIconToolTipText = value;
                    this.RaisePropertyChanged("TrayIconToolTipText");
                }
            }
        }

        /// <summary>
        /// Gets or sets the tray icon source.
        /// </summary>
        /// <value>The tray icon source.</value>
        public string TrayIconSource
        {
            get
            {
                return this.trayIconSource;
            }

            set
            {
                if (this.trayIconSource != value)
                {
                    this.trayIconSource = value;
                    this.RaisePropertyChanged("TrayIconSource");
                }
            }
        }

        /// <summary>
        /// Gets or sets TrayIconMenuItem
        /// </summary>
        public Visibility TrayIconMenuItem
        {
            get
            {
                return this.trayIconMenuItem;
            }

            set
            {
                if (this.trayIconMenuItem != value)
                {
                    this.trayIconMenuItem = value;
                    this.RaisePropertyChanged("TrayIconMenuItem");
                }
            }
        }

        /// <summary>
        /// Gets or sets TrayIconMenuItemForLync
        /// </summary>
        public Visibility TrayIconMenuItemForLync
        {
            get
            {
                return this.trayIconMenuItemForLync;
            }

            set
            {
                if (this.trayIconMenuItemForLync != value)
                {
                    this.trayIconMenuItemForLync = value;
                    this.RaisePropertyChanged("TrayIconMenuItemForLync");
                }
            }
        }

        public Visibility ShowTraybarIcon
        {
            get
            {
                return this.showTraybarIcon;
            }

            set
            {
                if (this.showTraybarIcon != value)
                {
                    this.showTraybarIcon = value;
                    this.RaisePropertyChanged("ShowTraybarIcon");
                }
            }
        }

        /// <summary>
        /// Processes weak events
        /// </summary>
        /// <param name="managerType">The type of the weak event manager which is delivering the event</param>
        /// <param name="sender">The object which is the source of the event</param>
        /// <param name="e">The event which has occurred</param>
        /// <returns>True if the event was handled, false if not</returns>
        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            // Check for a PropertyChangedWeakEvent firing
            if (managerType == typeof(PropertyChangedEventManager))
            {
                // Returning true tells the weak event manager the event was handled. Events from
                // any other source fall through, are logged and return false.
                if (sender == this.callHistoryProvider)
                {
                    this.HandleCallHistoryProviderPropertyChanged((PropertyChangedEventArgs)e);

                    return true;
                }
                else if (sender == this.messagesProvider)
                {
                    this.HandleMessagesProviderPropertyChanged((PropertyChangedEventArgs)e);

                    return true;
                }
            }

            // If we reach this point the event was not handled
            this.logger.ErrorFormat("Crashing in TrayIconViewModel.ReceiveWeakEvent ({0},{1})", managerType.Name, sender.GetType().Name);
            return false;
        }

        /// <summary>
        /// CallVoiceMail Method
        /// </summary>
        private void CallVoiceMail()
        {
            // Execute can be called without a prior CanExecute check, so the same guard is
            // repeated before dialing.
            if (!this.CanCallVoiceMail())
            {
                return;
            }

            this.contactActions.Call(this.accountProvider.AccountInfo.VoiceMailNumber);
        }

        /// <summary>
        /// CanCallVoiceMail Method
        /// </summary>
        /// <returns>boolean value indicating whether or not CallVoiceMail can be called</returns>
        private bool CanCallVoiceMail()
        {
            if (this.contactActions == null || this.accountProvider == null)
            {
                return false;
            }

            // A null AccountInfo or an empty voicemail number disables the command, so Call is
            // never given an empty number.
            if ((this.accountProvider.AccountInfo == null) || string.IsNullOrEmpty(this.accountProvider.AccountInfo.VoiceMailNumber))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// CanShowAndClearMissedCalls Method
        /// </summary>
        /// <returns>boolean value indicating whether or not ShowAndClearMissedCalls can be called</returns>
        private bool CanShowAndClearMissedCalls()
        {
            return this.callHistoryProvider.NumberOfMissedCalls > 0;
        }

        /// <summary>
        /// HandleCallHistoryProviderPropertyChanged Method
        /// </summary>
        /// <param name="e">event arguments</param>
        private void HandleCallHistoryProviderPropertyChanged(PropertyChangedEventArgs e)
        {
            // The missed call list is rebuilt on every property change of the provider, whatever
            // the property name.
            this.RelinkCallHistoryCollection();

            // The icon is recomputed only when the missed call count changes. Other history
            // changes leave the icon as it is.
            if (e.PropertyName.ToString().Equals("NumberOfMissedCalls"))
            {
                this.UpdateTrayIcon();
            }
        }

        /// <summary>
        /// HandleMessagesProviderPropertyChanged Method
        /// </summary>
        /// <param name="e">event arguments</param>
        private void HandleMessagesProviderPropertyChanged(PropertyChangedEventArgs e)
        {
            // Any messages provider change rebuilds the unread list and recomputes the icon,
            // because urgent and unread counts both affect it.
            this.RelinkMessagesCollection();
            this.UpdateTrayIcon();
        }

        /// <summary>
        /// Updates internal call history collection with calls from the call history provider which are after the
        /// last clear HandleMissedCalls Method
        /// </summary>
        private void RelinkCallHistoryCollection()
        {
            this.CallHistory.Clear();
            // Only missed calls dated strictly after the last clear are kept. For example, with a
            // clear at 10:00, a call at 10:00 or 09:59 is dropped and a call at 10:01 is kept.
            // ToList takes a snapshot before the collection is refilled.
            var callLogsList = this.callHistoryProvider.CallHistory
                .ThreadSafeWhere(e => e.Type == CallType.Missed && e.Date > this.applicationSettings.LastCallHistoryClearPerformed).ToList();
            foreach (var callLogEntry in callLogsList)
            {
                this.CallHistory.Add(new CallLogEntryViewModel(this.accountProvider, callLogEntry));
            }

            this.RaisePropertyChanged("CallHistory");
        }


        /// <summary>
        /// Updates internal call history collection with voicemail messages from the message provider which are unread
        /// </summary>
        private void RelinkMessagesCollection()
        {
            this.Messages.Clear();

            // Only unread voice messages are listed. Read messages and other message types are
            // never added.
            var messagesList = this.messagesProvider.Messages.Where(m => !m.Read && m.Type == MessageType.Voice).ToList();

            foreach (var message in messagesList)
            {
                this.Messages.Add(new MessageViewModel(message));
            }

            this.RaisePropertyChanged("Messages");
        }

        /// <summary>
        /// SetCurrentStatus Method
        /// </summary>
        /// <param name="parameter">command parameter</param>
        private void SetCurrentStatus(Status parameter)
        {
            // A null status, or the status already current, sends no request.
            if (parameter != null && this.accountProvider.CurrentStatus.Id != parameter.Id)
            {
                Messenger.Default.ThreadSafeSend(new RequestStatusChangeMessage(parameter, true));
            }
        }

        /// <summary>
        /// ShowAndClearMissedCalls Method
        /// </summary>
        private void ShowAndClearMissedCalls()
        {
            // In both modes the missed call count is cleared afterwards by
            // ClearMissedCallsCountMessage, which is sent after the view or event message.
            if (!this.accountProvider.IsLyncMode)
            {
                Messenger.Default.ThreadSafeSend(new ShowCallHistoryViewMessage(true));
            }
            else
            {
                Messenger.Default.ThreadSafeSend(new UCARegisteredEventMessage("ClearMissedCallEvent"));
            }

            // Clear call entries
            Messenger.Default.ThreadSafeSend(new ClearMissedCallsCountMessage());
        }

        /// <summary>
        /// ShowCallHistory Method.
        /// </summary>
        private void ShowCallHistory()
        {
            // In IsLyncMode only the registered event is sent. The early return skips opening the
            // main window and selecting the tab.
            if (!this.accountProvider.IsLyncMode)
            {
                // Show Main Window
                this.mainMenuActions.ShowMainWindow(true);
            }
            else
            {
                Messenger.Default.ThreadSafeSend(new UCARegisteredEventMessage("ShowHistoryCallEvent"));
                return;
            }

            // Show Tab
            if (this.accountProvider.AccountInfo.IsShowCompleteCallHistory)
            {
                // Accounts with IsShowCompleteCallHistory pass false. Others pass true, the same
                // argument ShowAndClearMissedCalls uses.
                Messenger.Default.ThreadSafeSend(new ShowCallHistoryViewMessage(false));
            }
            else
            {
                Messenger.Default.ThreadSafeSend(new ShowCallHistoryViewMessage(true));
            }
        }

        /// <summary>
        /// ShowCallWindow Method.
        /// </summary>
        /// <param name="call">the call parameter</param>
        private void ShowCallWindow(IDeviceCall call)
        {
            // Show window
            Messenger.Default.ThreadSafeSend(new ShowCallWindowMessage(call));
        }

        /// <summary>
        /// ShowDynamicStatusWindow Method.
        /// </summary>
        private void ShowDynamicStatusWindow()
        {
            if (!this.accountProvider.IsLyncMode)
            {
                var statModel = this.viewModelFactory.CreateDynamicStatusViewModel();
                this.dialogFactory.Show("DynamicStatusWindow", statModel, true);
            }
            else
            {
                Messenger.Default.ThreadSafeSend(new UCARegisteredEventMessage("ShowDynamicsStatusEvent"));
            }
        }

        /// <summary>
        /// ShowMessage Method.
        /// </summary>
        /// <param name="entry">message entry parameter</param>
        private void ShowMessage(IMessageEntry entry)
        {
            Messenger.Default.ThreadSafeSend(new ShowMessagesViewMessage(true, entry));
        }


        /// <summary>
        /// ShowMessages Method.
        /// </summary>
        private void ShowMessages()
        {
            // The main window is opened only outside IsLyncMode, but the messages view request is
            // sent in both modes.
            if (!this.accountProvider.IsLyncMode)
            {
                this.mainMenuActions.ShowMainWindow(true);
            }

            Messenger.Default.ThreadSafeSend(new ShowMessagesViewMessage(false));
        }

        /// <summary>
        /// HandleFeatureListChanged Method
        /// </summary>
        /// <param name="message">message parameter</param>
        private void HandleFeatureListChanged(FeatureListChangedMessage message)
        {
            // These two properties have no setters and are computed from the feature list, so
            // bindings learn of changes only through these notifications.
            this.RaisePropertyChanged("CanShowMessageMenuItem");
            this.RaisePropertyChanged("CanShowDynamicStatus");
        }

        /// <summary>
        /// Updates the tray icon.
        /// </summary>
        private void UpdateTrayIcon()
        {
            string icon = string.Empty;
            string tooltip = string.Empty;

            // The first matching case wins, in this order: urgent voice messages, unread voice
            // messages, a count of -1, missed calls, then the default. For example, 2 urgent
            // messages and 5 missed calls show the urgent icon with a count of 2.
            if (messagesProvider.NumberOfUrgentVoiceMessages > 0)
            {
                this.logger.Info("Update tray icon to Urgent Voice Message tray icon");

                icon = ResourceDictionaryManager.GetImagePath("icon_tray_urgentwaiting.ico");
                // A count of 1 uses a fixed string. Larger counts are formatted into the resource
                // text, for example 3 gives the TrayIconUrgentVoiceMessage text with 3 inserted.
                // The branches below follow the same rule.
                if (messagesProvider.NumberOfUrgentVoiceMessages == 1)
                {
                    tooltip = SyriFen.Library.LocalizationHelper.FindString("TrayIconOneUrgentVoiceMessage");
                }
                else
                {
                    tooltip = string.Format(SyriFen.Library.LocalizationHelper.FindString("TrayIconUrgentVoiceMessage"), messagesProvider.NumberOfUrgentVoiceMessages);
                }
            }
            else if (messagesProvider.NumberOfUnreadVoiceMessages > 0)
            {
                this.logger.Info("Update tray icon to Unread Voice messages tray icon");

                icon = ResourceDictionaryManager.GetImagePath("icon_tray_msgwaiting.ico");
                if (messagesProvider.NumberOfUnreadVoiceMessages == 1)
                {
                    tooltip = SyriFen.Library.LocalizationHelper.FindString("TrayIconOneMissedVoiceMessage");
                }
                else
                {
                    tooltip = string.Format(SyriFen.Library.LocalizationHelper.FindString("TrayIconMissedVoiceMessage"), messagesProvider.NumberOfUnreadVoiceMessages);
                }
            }
            else if (messagesProvider.NumberOfUnreadVoiceMessages == -1)
            {
                // A count of -1 is checked separately. It shows the message waiting icon with a
                // tooltip that carries no number.
                this.logger.Info("Update tray icon to Unread Voice messages tray icon");

                icon = ResourceDictionaryManager.GetImagePath("icon_tray_msgwaiting.ico");
                tooltip = SyriFen.Library.LocalizationHelper.FindString("TrayIconMissedEmbeddedVoiceMessage");
            }
            else if (this.CallHistoryProvider.NumberOfMissedCalls > 0)
            {
                // Missed calls change the icon only when there are no urgent or unread voice
                // messages.
                this.logger.Info("Update tray icon to Missed calls tray icon");

                icon = ResourceDictionaryManager.GetImagePath("icon_tray_idle_missed_call.ico");
                if (this.CallHistoryProvider.NumberOfMissedCalls == 1)
                {
                    tooltip = SyriFen.Library.LocalizationHelper.FindString("TrayIconOneMissedCallMessage");
                }
                else
                {
                    tooltip = string.Format(SyriFen.Library.LocalizationHelper.FindString("TrayIconMissedCallMessage"), this.CallHistoryProvider.NumberOfMissedCalls);
                }
            }
            else
            {
                this.logger.Info("Update tray icon to Default UCA tray icon");

                icon = ResourceDictionaryManager.GetImagePath("uca_tray.ico");
                tooltip = SyriFen.Library.LocalizationHelper.FindString("Unified Communicator Advanced");
            }

            // This event is sent whenever missed calls exist in IsLyncMode, whichever icon was
            // chosen above.
            if (this.CallHistoryProvider.NumberOfMissedCalls > 0 && this.AccountProvider.IsLyncMode)
            {
                Messenger.Default.ThreadSafeSend(new UCARegisteredEventMessage("MissedCallEvent"));
            }

            // Both setters raise PropertyChanged only when the value actually differs.
            this.TrayIconSource = icon;
            this.TrayIconToolTipText = tooltip;
        }

        private void ShowCompactWindow()
        {
            // Outside IsLyncMode this command does nothing.
            if (this.accountProvider.IsLyncMode)
                Messenger.Default.ThreadSafeSend(new UCARegisteredEventMessage("OpenCompactMainWindow"));
        }
    }
}
