/*
 * Backs a dialog for editing the account's dynamic statuses. For each status it edits the name,
 * the custom text, the call source, the send-to destination (which can be a set of PRG
 * destinations), forwarding, DND, auto answer, IM and video availability, and preferential routing
 * rules. It works on copies: statuses are cloned from accountProvider.Statuses when Statuses is
 * first read and rules are copied the same way, so nothing reaches the provider or the server
 * until SaveStatus. Setting SelectedStatus throws away every cached option list; the list getters
 * rebuild lazily, choose their selection from the status's fields, and the destination setters
 * write choices back into that status. SaveStatus diffs the local copies against the provider
 * collections, calls the web service to remove, edit and add, and then either closes or, after
 * failures and a No answer, reloads everything.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Windows.Input;
using System.ComponentModel;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using System.Collections;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using Common.Logging;
using Elderix.Communicator.Models;
using Elderix.Communicator.DataProviders;
using SyriFen.Library;
using Elderix.Communicator.ExtensionMethods;
using Elderix.Communicator.Licensing;
using Elderix.Communicator.Messaging;
using Elderix.Communicator.Collections;
using Elderix.Communicator.WebServices;

namespace Elderix.Communicator.Views.ViewModels
{
    /// <summary>
    /// Implements IDataErrorInfo so that WPF bindings with validation ask the indexer about
    /// StatusText and PrgDestinationOptions. The result feeds HasError, which gates
    /// AddStatusCommand and SaveCommand.
    /// </summary>
    public class DynamicStatusViewModel : WindowViewModel, IDataErrorInfo
    {
        #region Fields

        private readonly ILog logger = LogManager.GetLogger<DynamicStatusViewModel>();

        /// <summary>
        /// These two values serve as combo-box indexes for video and IM availability, and as the
        /// rule condition values offered by RuleConditionOptions.
        /// </summary>
        private const int Accept = 0;
        private const int AppearOffline = 1;
        /// <summary>
        /// Ids of the two synthetic destinations, pbxDefault (0) and ucaDefault (-1).
        /// GetDestinationById maps these ids back to those objects, and the forwarding code
        /// compares stored destination ids against UcaDefaultId.
        /// </summary>
        private const int PbxDefaultId = 0;
        private const int UcaDefaultId = -1;
        /// <summary>
        /// Positions of the synthetic entries at the head of both forwarding option lists:
        /// pbxDefault is always added first and ucaDefault second.
        /// </summary>
        private const int PbxDefaultIndex = 0;
        private const int UcaDefaultIndex = 1;

        private IAccountProvider accountProvider;
        private IStateProvider stateProvider;
        private IFeatureListProvider featureListProvider;
        private IContactsProvider contactsProvider;
        private IWebServicesService webServicesService;
        private IMessageBoxHelper messageBoxHelper;

        /// <summary>
        /// Local working copies of the statuses. The field stays null until Statuses is read, and
        /// RefreshSettings sets it back to null to force a reload from the provider.
        /// </summary>
        private ThreadSafeObservableCollection<Status> statuses;
        /// <summary>
        /// Default view over statuses. Its current item is what Statuses moves to the account's
        /// current status and what DeleteStatus repositions after a removal.
        /// </summary>
        private ListCollectionView statusesView;
        private Status selectedStatus;

        /// <summary>
        /// Option lists are built lazily by their getters; a null field means the next read
        /// rebuilds the list from the provider's destinations.
        /// </summary>
        private List<StatusDestinationViewModel> makeCallFromOptions;
        private StatusDestinationViewModel makeCallFromDestination;
        private List<StatusDestinationViewModel> sendCallToOptions;
        private StatusDestinationViewModel sendCallToDestination;

        /// <summary>
        /// PRG destinations shown as checkable entries. Every entry's PropertyChanged is wired to
        /// HandleDestinationIsSelectedPropertyChanged, which keeps DestinationIds in step with the
        /// checks.
        /// </summary>
        private List<StatusDestinationViewModel> prgDestinationOptions;

        private bool advOpVisible;
        private ICommand advanceOptionsCommand;

        private ICommand addRuleCommand;
        private ICommand editRuleCommand;
        private ICommand deleteRuleCommand;
        private bool inEditRuleMode;
        private ICommand ruleOKCommand;
        private ICommand ruleCancelCommand;

        private List<StatusDestinationViewModel> forwardDestinationOptions;
        private StatusDestinationViewModel forwardDestination;
        /// <summary>
        /// Holds a ForwardingConditions value as an int. -1 (Default) means no explicit condition,
        /// and IsForwardConditionEnabled turns false.
        /// </summary>
        private int forwardConditionIndex;
        /// <summary>
        /// Created once in the constructor and compared by reference in ForwardDestination and
        /// StoreForwardDestination. The same objects are reused for every status.
        /// </summary>
        private Destination pbxDefault;
        private Destination ucaDefault;
        private List<StatusDestinationViewModel> fwdNoAnsDestinationOptions;
        private StatusDestinationViewModel fwdNoAnsDestination;
        private ICommand dndFeatureCommand;

        private ICommand autoAnsFeatureCommand;

        private ICommand addStatusCommand;
        private ICommand deleteStatusCommand;
        /// <summary>
        /// Local copies of the rules for every status; the view returned by
        /// PreferentialRoutingRules filters them down to the selected status.
        /// </summary>
        private ThreadSafeObservableCollection<PreferentialRoutingRuleViewModel> preferentialRoutingRules;
        private ListCollectionView preferentialRoutingRulesView;

        /// <summary>
        /// The rule chosen by EditRule. RuleOK writes the editor fields into it when not adding a
        /// new rule.
        /// </summary>
        private PreferentialRoutingRuleViewModel selectedRule;

        /// <summary>
        /// Editor state for the rule being added or edited. None of these fields touches a rule
        /// until RuleOK copies them.
        /// </summary>
        private ICollectionView ruleSendToOptionsView;
        private Destination ruleSendToDestination;
        private int ruleCondition;
        private string ruleNumber;
        private bool ruleEnabled;

        private bool isAddNewRule;
        private bool isEveryoneRule;
        private bool isEveryoneRuleVisible;

        private ICommand saveCommand;
        private ICommand cancelCommand;
        private ContactSearchViewModel searchViewModel;

        /// <summary>
        /// Names of the properties currently failing validation. The indexer keeps at most one
        /// entry per name, so Count is the number of failing properties.
        /// </summary>
        private List<string> errors;

        /// <summary>
        /// The numeric values match ForwardConditionIndex and the condition combo box. Default (-1)
        /// stands for the combined default behaviour that StoreForwardDestination writes.
        /// </summary>
        private enum ForwardingConditions { Default = -1, Busy = 0, NoAnswer = 1, BusyNoAnswer = 2 };
        #endregion

        #region Construction

        /// <summary>
        /// Nothing is loaded here: statuses, rules and option lists are all produced lazily when
        /// the view first reads the corresponding properties.
        /// </summary>
        public DynamicStatusViewModel(IAccountProvider accountProvider, IStateProvider stateProvider, IFeatureListProvider featureListProvider, IContactsProvider contactsProvider, ContactSearchViewModel searchViewModel, IWebServicesService webServicesService, IMessageBoxHelper messageBoxHelper)
        {
            this.accountProvider = accountProvider;
            this.contactsProvider = contactsProvider;
            this.featureListProvider = featureListProvider;
            this.messageBoxHelper = messageBoxHelper;
            this.stateProvider = stateProvider;
            this.webServicesService = webServicesService;
            // Any change to the account's destinations clears every cached destination list, so
            // the next read rebuilds it against the current destinations.
            accountProvider.Destinations.CollectionChanged += DestinationCollectionChanged;

            errors = new List<string>();
            advOpVisible = false;
            inEditRuleMode = false;

            // The search view model is shared with the rule editor. Picking a contact fills in a
            // number instead of dialing, and empty text is rejected until IsEveryoneRule allows
            // it.
            SearchViewModel = searchViewModel;
            SearchViewModel.AllowEmptyText = false;
            SearchViewModel.DialOnSelection = false;
            SearchViewModel.SeparateResultsOnNumber = true;
            SearchViewModel.SubscribForPresence = false;
            SearchViewModel.FillNumberOnSelection = true;

            // Both synthetic entries have no number and type Any. Only their ids (0 and -1) and
            // labels set them apart.
            pbxDefault = new Destination() { Id = PbxDefaultId, DestType = DestinationType.Any, Number = string.Empty, Label = LocalizationHelper.FindString("DynamicStatusDestinationPBXDefault") };
            ucaDefault = new Destination() { Id = UcaDefaultId, DestType = DestinationType.Any, Number = string.Empty, Label = LocalizationHelper.FindString("DynamicStatusDestinationUCADefault") };
        }

        #endregion

        #region Commands

        /// <summary>
        /// Every command is created on first access and cached, so the view always binds to the
        /// same instance.
        /// </summary>
        public ICommand AdvanceOptionsCommand
        {
            get
            {
                if (advanceOptionsCommand == null)
                {
                    advanceOptionsCommand = new RelayCommand(AdvanceOptionVisibility);
                }
                return advanceOptionsCommand;
            }
        }

        public ICommand AddRuleCommand
        {
            get
            {
                if (addRuleCommand == null)
                {
                    addRuleCommand = new RelayCommand(() =>
                    {
                        AddRule();
                    });
                }
                return addRuleCommand;
            }
        }

        public ICommand EditRuleCommand
        {
            get
            {
                if (editRuleCommand == null)
                {
                    // The generic RelayCommand receives the rule from the binding's
                    // CommandParameter; it can execute only when that parameter is a non-null
                    // rule.
                    editRuleCommand = new RelayCommand<PreferentialRoutingRuleViewModel>(
                        (p) =>
                        {
                            EditRule(p);
                        },
                        (p) =>
                        {
                            return IsRuleSelected(p);
                        }
                    );
                }
                return editRuleCommand;
            }
        }

        public ICommand DeleteRuleCommand
        {
            get
            {
                if (deleteRuleCommand == null)
                {
                    deleteRuleCommand = new RelayCommand<PreferentialRoutingRuleViewModel>(
                        (p) =>
                        {
                            DeleteRule(p);
                        },
                        (p) =>
                        {
                            return IsRuleSelected(p);
                        }
                    );
                }
                return deleteRuleCommand;
            }
        }

        public ICommand RuleOKCommand
        {
            get
            {
                if (ruleOKCommand == null)
                {
                    // OK stays disabled while CanRuleOK reports a duplicate number, the account's
                    // own number, or a search error.
                    ruleOKCommand = new RelayCommand(
                        () =>
                        {
                            RuleOK();
                        },
                        () =>
                        {
                            return CanRuleOK();
                        }
                    );
                }
                return ruleOKCommand;
            }
        }

        public ICommand RuleCancelCommand
        {
            get
            {
                if (ruleCancelCommand == null)
                {
                    ruleCancelCommand = new RelayCommand(
                        () =>
                        {
                            RuleCancel();
                        }
                    );
                }
                return ruleCancelCommand;
            }
        }

        public ICommand DNDFeatureCommand
        {
            get
            {
                if (dndFeatureCommand == null)
                {
                    dndFeatureCommand = new RelayCommand(DNDFeatureToggle);
                }
                return dndFeatureCommand;
            }
        }

        public ICommand AutoAnsFeatureCommand
        {
            get
            {
                if (autoAnsFeatureCommand == null)
                {
                    autoAnsFeatureCommand = new RelayCommand(AutoAnsFeatureToggle);
                }
                return autoAnsFeatureCommand;
            }
        }

        public ICommand AddStatusCommand
        {
            get
            {
                if (addStatusCommand == null)
                {
                    // A new status cannot be added while any validated property is in error.
                    addStatusCommand = new RelayCommand(
                        () =>
                        {
                            AddStatus();
                        },
                        () =>
                        {
                            return !HasError;
                        }
                    );
                }
                return addStatusCommand;
            }
        }

        public ICommand DeleteStatusCommand
        {
            get
            {
                if (deleteStatusCommand == null)
                {
                    // Deletion is refused for the status the account is currently set to; see
                    // CanDeleteStatus.
                    deleteStatusCommand = new RelayCommand(DeleteStatus, CanDeleteStatus);
                }
                return deleteStatusCommand;
            }
        }

        public ICommand SaveCommand
        {
            get
            {
                if (saveCommand == null)
                {
                    // Saving requires being online, no rule editor open, and no validation error;
                    // see CanSave.
                    saveCommand = new RelayCommand(() =>
                    {
                        SaveStatus();
                    }, 
                    () =>
                    {
                        return CanSave();
                    });
                }
                return saveCommand;
            }
        }

        public ICommand CancelCommand
        {
            get
            {
                if (cancelCommand == null)
                {
                    // Cancel is disabled while a rule is being edited, so the rule editor has to
                    // be closed with OK or its own cancel first.
                    cancelCommand = new RelayCommand(() =>
                    {
                        CancelStatus();
                    }, 
                    () =>
                    {
                        return !InEditRuleMode;
                    });
                }
                return cancelCommand;
            }
        }

        #endregion

        #region Properties

        public IAccountProvider AccountProvider
        {
            get
            {
                return accountProvider;
            }
        }

        /// <summary>
        /// On first read, each provider status is cloned with the Status copy constructor, so edits
        /// in the dialog never touch the provider's objects until SaveStatus. Later reads return
        /// the same view.
        /// </summary>
        public ICollectionView Statuses
        {
            get
            {
                //Delegates to a ListCollectionView for UI aware operations such as SelectedItem, 
                if (statuses == null)
                {
                    statuses = new ThreadSafeObservableCollection<Status>();
                    foreach (Status innerStatus in accountProvider.Statuses)
                    {
                        Status status = new Status(innerStatus);
                        statuses.Add(status);
                    }
                    // The cast yields null if the default view is not a ListCollectionView. In
                    // that case no current item is moved and SelectedStatus is left unset.
                    statusesView = CollectionViewSource.GetDefaultView(statuses) as ListCollectionView;
                    if (statusesView != null && statusesView.CurrentItem != accountProvider.CurrentStatus)
                    {
                        statusesView.MoveCurrentTo(accountProvider.CurrentStatus);
                    }
                    // set this to refresh the data when we set the statuses
                    if (statusesView != null)
                    {
                        // CurrentItem is null if the move to the current status did not land on an
                        // item. The setter then clears the cached lists but raises no
                        // notifications, because it only raises them for a non-null value.
                        SelectedStatus = statusesView.CurrentItem as Status;
                    }
                }

                return statusesView;
            }
        }

        /// <summary>
        /// Every cached list and chosen destination is cleared before any notification is raised.
        /// The getters that the bindings re-read then rebuild against the new status rather than
        /// returning lists built for the previous one.
        /// </summary>
        public Status SelectedStatus
        {
            get
            {
                return selectedStatus;
            }
            set
            {
                selectedStatus = value;

                ClearMakeCallFromOptions();

                ClearSendCallToOptions();

                ClearPrgsOptions();

                makeCallFromDestination = null;
                sendCallToDestination = null;

                ClearForwardDestinationOptions();
                ClearForwardNoAnswerDestinationOptions();
                forwardDestination = null;
                fwdNoAnsDestination = null;
                // Reset to Default here; ForwardDestinationOptions works out the real condition
                // from the status's forward list when it is next read.
                forwardConditionIndex = (int)ForwardingConditions.Default;

                // With null nothing is raised, so bindings keep showing stale values until a
                // status is selected again.
                if (value != null)
                {
                    RaisePropertyChanged("StatusText");
                    RaisePropertyChanged("CustomText");
                    RaisePropertyChanged("MakeCallFromOptions");
                    RaisePropertyChanged("SendCallToOptions");
                    RaisePropertyChanged("PrgDestinationOptions");
                    RaisePropertyChanged("SelectedStatus");
                    RaisePropertyChanged("VideoCallSelectedIndex");
                    RaisePropertyChanged("IntMsgSelectedIndex");
                    RaisePropertyChanged("IntMsgText");
                    RaisePropertyChanged("ForwardDestinationOptions");
                    RaisePropertyChanged("ForwardNoAnswerDestinationOptions");
                    RaisePropertyChanged("IsForwardEnabled");
                    RaisePropertyChanged("IsForwardConditionEnabled");
                    RaisePropertyChanged("DNDImageSource");
                    RaisePropertyChanged("DNDText");
                    RaisePropertyChanged("AutoAnsImageSource");
                    RaisePropertyChanged("AutoAnsText");
                    RaisePropertyChanged("AllowPrefRule");
                    RaisePropertyChanged("PrefContactWarning");
                    RaisePropertyChanged("PreferentialRoutingRules");
                }
            }
        }

        /// <summary>
        /// Both accessors pass straight through to the selected status and dereference it without a
        /// check, so they require a status to be selected. The indexer validates this value.
        /// </summary>
        public string StatusText
        {
            get
            {
                return selectedStatus.Name;
            }
            set
            {
                selectedStatus.Name = value;
            }
        }

        public string CustomText
        {
            get
            {
                return selectedStatus.CustomText;
            }
            set
            {
                selectedStatus.CustomText = value;
            }
        }

        /// <summary>
        /// Index 0 is a localized "current" entry that carries only a label and means no fixed call
        /// source. It is followed by every destination marked DialableFrom. For example, with
        /// destination 5 dialable, destination 7 not dialable and CallSourceId 5, the list is
        /// [current, 5] and 5 is selected.
        /// </summary>
        public List<StatusDestinationViewModel> MakeCallFromOptions
        {
            get
            {
                if (makeCallFromOptions == null)
                {
                    makeCallFromOptions = new List<StatusDestinationViewModel>();

                    makeCallFromOptions.Add(new StatusDestinationViewModel(LocalizationHelper.FindString("DynamicStatusDestinationCurrent")));

                    bool first = true;
                    foreach (Destination destination in accountProvider.Destinations)
                    {
                        if (destination.DialableFrom)
                        {
                            StatusDestinationViewModel s = new StatusDestinationViewModel(destination);
                            makeCallFromOptions.Add(s);
                            if (selectedStatus.CallSourceId == destination.Id)
                            {
                                // Assigned through the property so that CallSourceId is written
                                // back and the change is raised. This works only because
                                // makeCallFromOptions was assigned above, since the setter calls
                                // IndexOf on it.
                                MakeCallFromDestination = s;
                                first = false;
                            }
                        }
                    }

                    if (first)
                    {
                        // No destination matched CallSourceId, so the "current" entry is chosen;
                        // through the setter this clears the status's call source.
                        MakeCallFromDestination = makeCallFromOptions[0];
                    }
                }
                return makeCallFromOptions;
            }
        }

        public StatusDestinationViewModel MakeCallFromDestination
        {
            get
            {
                return makeCallFromDestination;
            }
            set
            {
                // Null is ignored so that a binding pushing null while a list is being swapped
                // cannot wipe the status's call source.
                if (value != null)
                {
                    makeCallFromDestination = value;
                    // The position in the list decides the meaning: index 0 clears the source, and
                    // any other entry copies its destination's Id into CallSourceId.
                    if (makeCallFromOptions.IndexOf(makeCallFromDestination) == 0)
                    {
                        selectedStatus.ClearCallSourceId();
                    }
                    else
                    {
                        Destination destination = makeCallFromDestination.Destination as Destination;
                        if (destination != null)
                        {
                            selectedStatus.CallSourceId = destination.Id;
                        }
                    }
                    RaisePropertyChanged("MakeCallFromDestination");
                }
            }
        }

        /// <summary>
        /// When any PRG destination exists, a single localized PRG entry is placed first and stands
        /// for all of them. Individual PRG destinations are never listed here and are chosen
        /// through PrgDestinationOptions instead. The selection is taken from the first id in the
        /// status's DestinationIds.
        /// </summary>
        public List<StatusDestinationViewModel> SendCallToOptions
        {
            get
            {
                if (sendCallToOptions == null)
                {
                    sendCallToOptions = new List<StatusDestinationViewModel>();

                    //Add PRG at the top of the list instead of in between regular devices         
                    if (accountProvider.Destinations.HasPrgDestination())
                    {
                        sendCallToOptions.Add(new StatusDestinationViewModel(LocalizationHelper.FindString("DynamicStatusDestinationPrg")));
                    }

                    bool prgDestination = false;
                    bool pbxDestination = false;
                    foreach (Destination destination in accountProvider.Destinations)
                    {
                        if (!destination.IsPRG())
                        {
                            StatusDestinationViewModel s = new StatusDestinationViewModel(destination);
                            // Set when the pbxDefault entry has already been selected for this
                            // destination, so that the generic check below does not override it
                            // with the unlisted entry.
                            bool isPbxDefaultSelected = false;

                            // On IsWelralinPBX with the desk phone equal to the soft phone, the
                            // destination showing that number is listed once, as the pbxDefault
                            // entry, instead of as itself.
                            if (AccountProvider.AccountInfo.IsWelralinPBX &&
                                !string.IsNullOrWhiteSpace(accountProvider.AccountInfo.DeskPhone) && !string.IsNullOrWhiteSpace(accountProvider.AccountInfo.SoftPhone) &&
                                accountProvider.AccountInfo.DeskPhone == accountProvider.AccountInfo.SoftPhone && destination.DisplayNumber == accountProvider.AccountInfo.SoftPhone)
                            {
                                // Only the first destination whose DisplayNumber equals the soft
                                // phone produces the pbxDefault entry. Later destinations with
                                // that number add nothing to the list.
                                if (!pbxDestination)
                                {
                                    StatusDestinationViewModel pbx = new StatusDestinationViewModel(pbxDefault);
                                    sendCallToOptions.Add(pbx);
                                    pbxDestination = true;

                                    // The pbxDefault entry is selected when the status's first
                                    // destination id is the destination it replaces.
                                    if (selectedStatus.DestinationIds.Count > 0 && selectedStatus.DestinationIds[0] == destination.Id)
                                    {
                                        SendCallToDestination = pbx;
                                        isPbxDefaultSelected = true;
                                    }
                                }
                            }
                            else
                            {
                                sendCallToOptions.Add(s);
                            }

                            // The ordinary case: the first destination id matches this
                            // destination's Id, so its entry becomes the selection.
                            if (!isPbxDefaultSelected && selectedStatus.DestinationIds.Count > 0 && selectedStatus.DestinationIds[0] == destination.Id)
                            {
                                SendCallToDestination = s;
                            }
                        }
                        else
                        {
                            // PRG destinations are not listed here; the loop only records whether
                            // the status's first id points at one.
                            if (selectedStatus.DestinationIds.Count > 0)
                            {
                                if (selectedStatus.DestinationIds[0] == destination.Id)
                                {
                                    prgDestination = true;
                                }
                            }
                        }
                    }

                    if (prgDestination)
                    {
                        // The ids are copied first because assigning the PRG entry below clears
                        // selectedStatus.DestinationIds. Without the copy, the loop that re-checks
                        // the PRG options would find nothing to match.
                        DestinationIds destinations = new DestinationIds();
                        foreach (long destinationId in selectedStatus.DestinationIds)
                        {
                            destinations.Add(destinationId);
                        }
                        // Index 0 is the PRG entry added at the top of this getter. Selecting it
                        // through the setter clears the ids and unchecks every PRG option.
                        SendCallToDestination = sendCallToOptions[0];

                        // Reading PrgDestinationOptions builds that list if needed. Checking an
                        // option here can reach HandleDestinationIsSelectedPropertyChanged, which
                        // adds the id back to the status, because IsSendCallToPrgSelected now
                        // finds the PRG entry selected.
                        foreach (StatusDestinationViewModel pd in PrgDestinationOptions)
                        {
                            if (destinations.Contains((pd.Destination as Destination).Id))
                            {
                                pd.IsSelected = true;
                            }
                        }
                    }
                }
                return sendCallToOptions;
            }
        }

        public StatusDestinationViewModel SendCallToDestination
        {
            get
            {
                return sendCallToDestination;
            }
            set
            {
                // Null is ignored so that a binding clearing its selection while a list is being
                // swapped cannot wipe the status's destinations.
                if (value != null)
                {
                    sendCallToDestination = value;
                    // The PRG entry leaves the status with no destination ids and every PRG option
                    // unchecked. The user then checks PRGs one by one, and the indexer reports an
                    // error while none is checked.
                    if (accountProvider.Destinations.HasPrgDestination() && sendCallToOptions.IndexOf(sendCallToDestination) == 0)
                    {
                        selectedStatus.DestinationIds.Clear();

                        foreach (StatusDestinationViewModel s in PrgDestinationOptions)
                        {
                            if (s.IsSelected)
                            {
                                s.IsSelected = false;
                            }
                        }

                        RaisePropertyChanged("SelectedStatus");
                        RaisePropertyChanged("IsSendCallToPrgSelected");
                        RaisePropertyChanged("SendCallToDestination");
                        RaisePropertyChanged("IsForwardEnabled");
                        RaisePropertyChanged("IsDNDFeatureEnabled");
                        RaisePropertyChanged("IsForwardConditionEnabled");
                        RaisePropertyChanged("AllowPrefRule");
                        RaisePropertyChanged("PrefContactWarning");
                        RaisePropertyChanged("PrgDestinationOptions");
                        // Returns early so that the single-destination logic below does not put an
                        // id back.
                        return;
                    }
                    Destination destination = sendCallToDestination.Destination as Destination;
                    if (destination != null)
                    {
                        // On IsWelralinPBX the pbxDefault entry stands for the soft phone, so the
                        // destination whose DisplayNumber equals SoftPhone is stored instead of id
                        // 0. If no such destination exists, the status's ids are left as they
                        // were.
                        if (AccountProvider.AccountInfo.IsWelralinPBX && destination.Id == pbxDefault.Id)
                        {
                            Destination softPhone = accountProvider.Destinations.ThreadSafeFirstOrDefault(D => D.DisplayNumber == accountProvider.AccountInfo.SoftPhone);

                            if (softPhone != null)
                            {
                                selectedStatus.DestinationIds.Clear();
                                selectedStatus.DestinationIds.Add(softPhone.Id);
                            }
                        }
                        else
                        {
                            // Any other choice replaces all ids with this one destination's Id,
                            // which discards any earlier PRG selection.
                            selectedStatus.DestinationIds.Clear();
                            selectedStatus.DestinationIds.Add(destination.Id);
                        }
                    }
                    RaisePropertyChanged("SendCallToDestination");
                    RaisePropertyChanged("IsSendCallToPrgSelected");
                    RaisePropertyChanged("SelectedStatus");
                    RaisePropertyChanged("IsForwardEnabled");
                    RaisePropertyChanged("IsDNDFeatureEnabled");
                    RaisePropertyChanged("IsForwardConditionEnabled");
                    RaisePropertyChanged("AllowPrefRule");
                    RaisePropertyChanged("PrefContactWarning");
                    RaisePropertyChanged("PrgDestinationOptions");
                }
            }
        }

        /// <summary>
        /// Lists PRG destinations in provider order, except that a DestinationPrg entry is moved to
        /// the front and OfficeBoard entries go straight after it. For example, the order [A other,
        /// B OfficeBoard, C DestinationPrg] gives: A added, B inserted at 0 giving [B, A], then C
        /// inserted at 0 giving [C, B, A].
        /// </summary>
        public List<StatusDestinationViewModel> PrgDestinationOptions
        {
            get
            {
                if (prgDestinationOptions == null)
                {
                    prgDestinationOptions = new List<StatusDestinationViewModel>();

                    bool isPrimaryPRG = false;
                    foreach (Destination destination in accountProvider.Destinations)
                    {
                        if (destination.IsPRG())
                        {
                            StatusDestinationViewModel option = new StatusDestinationViewModel(destination);
                            // The handler reacts to any property change on the option, not only
                            // IsSelected.
                            option.PropertyChanged += HandleDestinationIsSelectedPropertyChanged;

                            int position = -1;
                            if (destination.DestType == DestinationType.DestinationPrg)
                            {
                                position = 0;
                                isPrimaryPRG = true;
                            }
                            else if (destination.DestType == DestinationType.OfficeBoard)
                            {
                                // Position 1 applies only if a DestinationPrg entry was seen
                                // earlier in the loop. An OfficeBoard that comes before it goes to
                                // 0 and is pushed down when the DestinationPrg is inserted at 0.
                                position = isPrimaryPRG ? 1 : 0;
                            }

                            if (position == -1)
                            {
                                prgDestinationOptions.Add(option);
                            }
                            else
                            {
                                prgDestinationOptions.Insert(position, option);
                            }
                        }                       
                    }
                }
                return prgDestinationOptions;
            }
        }

        public bool IsSendCallToPrgSelected
        {
            get
            {
                // False in TeamworkMode even when the PRG entry is chosen. Reading
                // SendCallToOptions here builds that list if it has not been built yet.
                return !accountProvider.AccountInfo.TeamworkMode && accountProvider.Destinations.HasPrgDestination() && SendCallToOptions.IndexOf(SendCallToDestination) == 0;
            }
        }

        public bool IsVideoCallEnabled
        {
            get
            {
                return featureListProvider.Features[ElderixFeature.PERSONALVIDEOCALL].Enabled;
            }
        }

        /// <summary>
        /// Maps the status's flag to a combo index: available gives Accept (0) and unavailable
        /// gives AppearOffline (1). The setter treats any value other than 0 as unavailable.
        /// </summary>
        public int VideoCallSelectedIndex
        {
            get
            {
                if (!selectedStatus.AvailableForVideo)
                {
                    return AppearOffline;
                }
                return Accept;
            }
            set
            {
                selectedStatus.AvailableForVideo = value == Accept ? true : false;
            }
        }

        /// <summary>
        /// Same mapping as VideoCallSelectedIndex, applied to the status's IM availability.
        /// </summary>
        public int IntMsgSelectedIndex
        {
            get
            {
                if (!selectedStatus.AvailableForIM)
                {
                    return AppearOffline;
                }
                return Accept;
            }
            set
            {
                selectedStatus.AvailableForIM = value == Accept ? true : false;
            }
        }

        public string IntMsgText
        {
            get
            {
                return selectedStatus.IMAutoReplyText;
            }
            set
            {
                selectedStatus.IMAutoReplyText = value;
            }
        }

        /// <summary>
        /// AdvOpButtonText is raised together with More because the button label is derived from
        /// it.
        /// </summary>
        public bool More
        {
            get { return advOpVisible; }
            set { advOpVisible = value; RaisePropertyChanged("More"); RaisePropertyChanged("AdvOpButtonText"); }
        }

        public string AdvOpButtonText
        {
            get
            {
                return More ? LocalizationHelper.FindString("DynamicStatusAdvancedOptionsHide") : LocalizationHelper.FindString("DynamicStatusAdvancedOptionsShow");
            }
        }

        public bool InEditRuleMode
        {
            get
            {
                return inEditRuleMode;
            }
            set
            {
                inEditRuleMode = value;
                RaisePropertyChanged("InEditRuleMode");
            }
        }

        /// <summary>
        /// The 3300 and 5K systems share one prompt; every other switch type gets the default
        /// prompt.
        /// </summary>
        public string ForwardText
        {
            get
            {
                if (!ConnectedTo3300 && !ConnectedTo5K)
                {
                    return LocalizationHelper.FindString("DynamicStatusForwardPromptDefault");
                }
                return LocalizationHelper.FindString("DynamicStatusForwardPrompt3300");
            }
        }

        /// <summary>
        /// Starts with pbxDefault (0) and ucaDefault (1), then adds each destination; IsMDUG
        /// destinations are included only when PrgIndex is 1. On 3300 only the Busy entry decides
        /// the selection. Elsewhere, a Busy entry alone, or Busy and NoAnswer pointing at different
        /// ids, gives Busy with the busy target; the same id for both gives BusyNoAnswer. For
        /// example, Busy 12 with NoAnswer 12 gives condition 2 and destination 12, while Busy 12
        /// with NoAnswer 15 gives Busy with 12.
        /// </summary>
        public List<StatusDestinationViewModel> ForwardDestinationOptions
        {
            get
            {
                if (forwardDestinationOptions == null)
                {
                    forwardDestinationOptions = new List<StatusDestinationViewModel>();
                    forwardDestinationOptions.Add(new StatusDestinationViewModel(pbxDefault));
                    forwardDestinationOptions.Add(new StatusDestinationViewModel(ucaDefault));

                    bool found = false;
                    ForwardInfo forwardInfoBusy = GetForwardInfo(ForwardType.Busy);
                    ForwardInfo forwardInfoAnsw = GetForwardInfo(ForwardType.NoAnswer);
                    ForwardingConditions forwardingCondition = ForwardingConditions.Default;
                    // -2 is used by neither synthetic id (-1, 0). It is only compared when found
                    // is true, and every path that sets found also assigns a real id here.
                    long forwardingDestId = -2;
                    if (ConnectedTo3300)
                    {
                        if (forwardInfoBusy != null)
                        {
                            found = true;
                            forwardingDestId = forwardInfoBusy.DestinationId;
                        }
                        else
                        {
                            forwardDestination = forwardDestinationOptions[0];
                        }
                    }
                    else
                    {
                        // Nothing forwarded means the PBX default with no explicit condition.
                        if (forwardInfoBusy == null && forwardInfoAnsw == null)
                        {
                            forwardDestination = forwardDestinationOptions[0];
                            forwardConditionIndex = -1;
                        }
                        else if (forwardInfoBusy != null && forwardInfoBusy.DestinationId == UcaDefaultId && forwardInfoAnsw != null && forwardInfoAnsw.DestinationId == UcaDefaultId)
                        {
                            forwardDestination = forwardDestinationOptions[1];
                            forwardConditionIndex = -1;
                        }
                        else
                        {
                            found = true;
                            if (forwardInfoBusy != null)
                            {
                                if (forwardInfoAnsw == null || forwardInfoBusy.DestinationId != forwardInfoAnsw.DestinationId)
                                {
                                    forwardingDestId = forwardInfoBusy.DestinationId;
                                    forwardingCondition = ForwardingConditions.Busy;
                                }
                                else
                                {
                                    forwardingDestId = forwardInfoBusy.DestinationId;
                                    forwardingCondition = ForwardingConditions.BusyNoAnswer;
                                }
                            }
                            // A NoAnswer entry with no Busy entry gives the NoAnswer condition.
                            // When a Busy entry exists, the branch above has already decided.
                            if (forwardInfoAnsw != null && forwardInfoBusy == null)
                            {
                                forwardingDestId = forwardInfoAnsw.DestinationId;
                                forwardingCondition = ForwardingConditions.NoAnswer;
                            }
                        }
                    }
                    bool destinationFound = false;
                    foreach (Destination currentDestination in accountProvider.Destinations)
                    {
                        StatusDestinationViewModel fd = new StatusDestinationViewModel(currentDestination);
                        if (currentDestination.IsMDUG)
                        {
                            if (currentDestination.PrgIndex == 1)
                            {
                                forwardDestinationOptions.Add(fd);
                            }
                        }
                        else
                        {
                            forwardDestinationOptions.Add(fd);
                        }
                        // Only real destinations are matched here. On 3300, forwardingCondition is
                        // still Default at this point, so a match leaves the condition index at
                        // -1.
                        if (found && forwardingDestId == currentDestination.Id)
                        {
                            forwardDestination = fd;
                            forwardConditionIndex = (int)forwardingCondition;
                            destinationFound = true;
                        }
                    }
                    if (!destinationFound)
                    {
                        if (found)
                        {
                            //This can happen when a device has an invalid option selected for forwarding, on config it will be empty.
                            //Default it to sane values, Default=Pbx default destination non 3300 switches
                            forwardConditionIndex = (int)ForwardingConditions.Default;
                            // When the stored target is in none of the listed destinations, -1
                            // selects ucaDefault and any other id, 0 included, selects pbxDefault.
                            // In both cases the condition falls back to Default.
                            if (forwardingDestId == (forwardDestinationOptions[UcaDefaultIndex].Destination as Destination).Id)
                            {
                                forwardDestination = forwardDestinationOptions[UcaDefaultIndex];
                            }
                            else
                            {
                                forwardDestination = forwardDestinationOptions[PbxDefaultIndex];
                            }
                        }
                    }

                    // The fields above were set directly, bypassing the setters, so nothing is
                    // written to the status. The bindings are told to re-read the selection
                    // instead.
                    RaisePropertyChanged("ForwardDestination");
                    RaisePropertyChanged("ForwardConditionIndex");
                }
                return forwardDestinationOptions;
            }
        }

        public StatusDestinationViewModel ForwardDestination
        {
            get
            {
                return forwardDestination;
            }
            set
            {
                // Null is ignored so that a binding resetting its selection cannot erase the
                // forward list.
                if (value != null)
                {
                    StatusDestinationViewModel oldDest = forwardDestination;
                    forwardDestination = value;
                    Destination destination = forwardDestination.Destination as Destination;
                    // On 3300 only the Busy and NonWorkingBusy entries are replaced, and the
                    // no-answer pair is left to ForwardNoAnswerDestination.
                    if (ConnectedTo3300)
                    {
                        StoreForwardDestination(ForwardType.Busy, destination);
                        StoreForwardDestination(ForwardType.NonWorkingBusy, destination);
                    }
                    else
                    {
                        // The condition overload clears the whole forward list before writing. If
                        // ForwardConditionIndex is reassigned just below, its setter stores again,
                        // so the list ends up matching the new condition. For example, moving from
                        // pbxDefault to destination 12 with condition -1 first writes the busy
                        // pair for 12, and then the switch to Busy clears the list and writes the
                        // busy pair for 12 again.
                        StoreForwardDestination((ForwardingConditions)ForwardConditionIndex, destination);
                        //If we were not forwarding, and we are forwarding default destinations
                        //then default to default condition (both busy and no answer)
                        if (destination == null || destination == pbxDefault || destination == ucaDefault)
                        {
                            ForwardConditionIndex = (int)ForwardingConditions.Default;
                        }
                        else if (oldDest != null)
                        {
                            //If we're changing from a default destination to a specified destination, start with the busy condition
                            Destination oldDestination = oldDest.Destination as Destination;
                            if (oldDestination == null || oldDestination == pbxDefault || oldDestination == ucaDefault)
                            {
                                ForwardConditionIndex = (int)ForwardingConditions.Busy;
                            }
                        }
                        
                    }
                    RaisePropertyChanged("ForwardDestination");
                    RaisePropertyChanged("IsForwardConditionEnabled");
                }
            }
        }

        public int ForwardConditionIndex
        {
            get
            {
                return forwardConditionIndex;
            }
            set
            {
                // The field is updated before storing, because StoreForwardDestination reads the
                // new condition from the argument built from it. On 3300 only the index is
                // recorded.
                forwardConditionIndex = value;
                if (!ConnectedTo3300 && ForwardDestination != null)
                {
                    StoreForwardDestination((ForwardingConditions)forwardConditionIndex, ForwardDestination.Destination as Destination);
                }
                RaisePropertyChanged("ForwardConditionIndex");
            }
        }

        /// <summary>
        /// Built only on 3300. On other systems the field stays null and the getter returns null on
        /// every read. The no-answer target comes from the status's NoAnswer entry and uses the
        /// same synthetic head entries as ForwardDestinationOptions.
        /// </summary>
        public List<StatusDestinationViewModel> ForwardNoAnswerDestinationOptions
        {
            get
            {
                if (fwdNoAnsDestinationOptions == null)
                {
                    if (ConnectedTo3300)
                    {
                        fwdNoAnsDestinationOptions = new List<StatusDestinationViewModel>();
                        fwdNoAnsDestinationOptions.Add(new StatusDestinationViewModel(pbxDefault));
                        fwdNoAnsDestinationOptions.Add(new StatusDestinationViewModel(ucaDefault));

                        ForwardInfo forwardInfoAnsw = GetForwardInfo(ForwardType.NoAnswer);
                        bool destinationFound = false;
                        foreach (Destination currentDestination in accountProvider.Destinations)
                        {
                            StatusDestinationViewModel fd = new StatusDestinationViewModel(currentDestination);
                            if (currentDestination.IsMDUG)
                            {
                                if (currentDestination.PrgIndex == 1)
                                {
                                    fwdNoAnsDestinationOptions.Add(fd);
                                }
                            }
                            else
                            {
                                fwdNoAnsDestinationOptions.Add(fd);
                            }
                            if (forwardInfoAnsw != null && forwardInfoAnsw.DestinationId == currentDestination.Id)
                            {
                                fwdNoAnsDestination = fd;
                                destinationFound = true;
                            }
                        }
                        if (!destinationFound)
                        {
                            // An unmatched NoAnswer target of -1 means ucaDefault. Anything else,
                            // including having no NoAnswer entry at all, falls back to pbxDefault.
                            if (forwardInfoAnsw != null && forwardInfoAnsw.DestinationId == (fwdNoAnsDestinationOptions[UcaDefaultIndex].Destination as Destination).Id)
                            {
                                fwdNoAnsDestination = fwdNoAnsDestinationOptions[UcaDefaultIndex];
                            }
                            else
                            {
                                //This can happen when a device has an invalid option selected for forwarding, on config it will be empty.
                                //Default it to sane values, Default=Pbx default destination
                                fwdNoAnsDestination = fwdNoAnsDestinationOptions[PbxDefaultIndex];
                            }
                        }
                        // The selection was assigned to the field directly, so nothing is written
                        // to the status; the binding is only told to re-read it.
                        RaisePropertyChanged("ForwardNoAnswerDestination");
                    }
                }
                return fwdNoAnsDestinationOptions;
            }
        }

        public StatusDestinationViewModel ForwardNoAnswerDestination
        {
            get
            {
                return fwdNoAnsDestination;
            }
            set
            {
                if (value != null)
                {
                    fwdNoAnsDestination = value;
                    Destination destination = fwdNoAnsDestination.Destination as Destination;
                    // Outside 3300 the choice is only remembered. The forward list there is
                    // governed by ForwardDestination together with ForwardConditionIndex.
                    if (ConnectedTo3300)
                    {
                        StoreForwardDestination(ForwardType.NoAnswer, destination);
                        StoreForwardDestination(ForwardType.NonWorkingNoAnswer, destination);
                    }
                    RaisePropertyChanged("ForwardNoAnswerDestination");
                }
            }
        }

        public bool IsForwardEnabled
        {
            get
            {
                // Forwarding is offered only when the status sends calls to a PRG-type
                // destination, the client is online, the FORWARDING feature is on, and the switch
                // is not MXONE.
                return IsSendToDestinationForwarding && stateProvider.IsOnline && featureListProvider.Features[ElderixFeature.FORWARDING].Enabled && !ConnectedToMXONE;
            }
        }

        public bool IsForwardConditionEnabled
        {
            get
            {
                // Adds one requirement to IsForwardEnabled: a condition must be chosen (index 0 or
                // above), so the Default condition (-1) disables the condition selector.
                return IsSendToDestinationForwarding && stateProvider.IsOnline && featureListProvider.Features[ElderixFeature.FORWARDING].Enabled && ForwardConditionIndex >= 0 && !ConnectedToMXONE;
            }
        }

        /// <summary>
        /// These three compare the account's SwitchType with Switchhook values cast to int, so they
        /// decide every switch-specific branch in this class.
        /// </summary>
        public bool ConnectedTo3300
        {
            get
            {
                return accountProvider.AccountInfo.SwitchType == (int)Switchhook.PBX3300;
            }
        }

        public bool ConnectedToMXONE
        {
            get
            {
                return accountProvider.AccountInfo.SwitchType == (int)Switchhook.MXONE;
            }
        }

        public bool ConnectedTo5K
        {
            get
            {
                return accountProvider.AccountInfo.SwitchType == (int)Switchhook.PBX5000;
            }
        }

        public bool IsDNDFeatureEnabled
        {
            get
            {
                // Each read of this property also raises DNDWarningVisible, so its binding
                // re-evaluates, and that getter may switch DND off on the selected status.
                RaisePropertyChanged("DNDWarningVisible");
                return featureListProvider.Features[ElderixFeature.PERSONALDONOTDISTURB].Enabled && stateProvider.IsOnline;
            }
        }

        /// <summary>
        /// On IsWelralinPBX, DND is offered only when calls go to a PRG-type destination, the
        /// client is online, and both the forwarding and DND features are enabled. Otherwise a
        /// status with DND on has it switched off by this getter. On other systems it is always
        /// true.
        /// </summary>
        public bool DNDWarningVisible
        {
            get
            {
                if (accountProvider.AccountInfo.IsWelralinPBX)
                {
                    bool systemVisible = IsSendToDestinationForwarding && stateProvider.IsOnline && featureListProvider.Features[ElderixFeature.FORWARDING].Enabled && featureListProvider.Features[ElderixFeature.PERSONALDONOTDISTURB].Enabled;
                    if (!systemVisible && SelectedStatus.DoNotDisturb)
                    {
                        // Toggling also raises the DND image and text, so the view shows DND
                        // switched off without any further notification.
                        DNDFeatureToggle();
                    }
                    return systemVisible;
                }
                else
                {
                    return true;
                }
            }
        }

        public ImageSource DNDImageSource
        {
            get
            {
                // The DND and auto-answer indicators use the same pair of ON/OFF images and the
                // same pair of localized texts.
                if (selectedStatus.DoNotDisturb)
                {
                    return ResourceDictionaryManager.GetImage("YA-Status-Phone-Setting-ON.png");
                }
                else
                {
                    return ResourceDictionaryManager.GetImage("YA-Status-Phone-Setting-OFF.png");
                }
            }
        }

        public string DNDText
        {
            get
            {
                if (selectedStatus.DoNotDisturb)
                {
                    return LocalizationHelper.FindString("DynamicStatusDeviceSettingOn");
                }
                else
                {
                    return LocalizationHelper.FindString("DynamicStatusDeviceSettingOff");
                }
            }
        }

        public bool IsAutoAnswerFeatureEnabled
        {
            get
            {
                return featureListProvider.Features[ElderixFeature.PERSONALAUTOANSWER].Enabled && stateProvider.IsOnline;
            }
        }

        public ImageSource AutoAnsImageSource
        {
            get
            {
                if (selectedStatus.AutoAnswer)
                {
                    return ResourceDictionaryManager.GetImage("YA-Status-Phone-Setting-ON.png");
                }
                else
                {
                    return ResourceDictionaryManager.GetImage("YA-Status-Phone-Setting-OFF.png");
                }
            }
        }

        public string AutoAnsText
        {
            get
            {
                if (selectedStatus.AutoAnswer)
                {
                    return LocalizationHelper.FindString("DynamicStatusDeviceSettingOn");
                }
                else
                {
                    return LocalizationHelper.FindString("DynamicStatusDeviceSettingOff");
                }
            }
        }

        public bool AutoAnsWarningVisible
        {
            get
            {
                //No auto answer on Astra
                if (accountProvider.AccountInfo.IsWelralinPBX)
                {
                    return false;
                }
                // Outside IsWelralinPBX, the warning appears only when auto answer is on and the
                // switch is 3300 or 5K.
                return selectedStatus.AutoAnswer && (ConnectedTo3300 || ConnectedTo5K);
            }
        }

        public bool InvalidRoutingDeviceWarningVisible
        {
            get
            {
                // Shown on 3300 or 5K when none of the status's destinations is a DestinationPrg
                // or OfficeBoard.
                return !IsSendToDestinationValidRoutingDevice && (ConnectedTo3300 || ConnectedTo5K);
            }
        }

        /// <summary>
        /// On first read, each provider rule is copied with CopyPropertiesFrom and wrapped together
        /// with its contact, looked up by UUID, and its destination, looked up by id. Each rule is
        /// then edited on the copy.
        /// </summary>
        public ICollectionView PreferentialRoutingRules
        {
            get
            {
                if (preferentialRoutingRules == null)
                {
                    preferentialRoutingRules = new ThreadSafeObservableCollection<PreferentialRoutingRuleViewModel>();
                    foreach (PreferentialRoutingRule rule in accountProvider.PreferentialRoutingRules)
                    {
                        IContact contact = null;
                        contact = contactsProvider.Contacts.GetByUUID(rule.ContactUUID);
                        Destination destination = null;
                        destination = accountProvider.Destinations.GetByID(rule.DestinationID);
                        PreferentialRoutingRule prefRoutingRule = new PreferentialRoutingRule();
                        prefRoutingRule.CopyPropertiesFrom(rule);
                        preferentialRoutingRules.Add(new PreferentialRoutingRuleViewModel(prefRoutingRule, contact, destination));
                    }
                }
                // Every read reapplies Filter and CustomSort to the same default view. Assigning
                // Filter refreshes the view, which is how the rules follow a new selection:
                // SelectedStatus raises PreferentialRoutingRules, the binding re-reads it, and the
                // filter runs again against the new status id.
                preferentialRoutingRulesView = CollectionViewSource.GetDefaultView(preferentialRoutingRules) as ListCollectionView;
                preferentialRoutingRulesView.Filter = PreferentialRoutingRuleFilter;
                preferentialRoutingRulesView.CustomSort = new PreferentialRoutingRuleViewModelComparer();

                return preferentialRoutingRulesView;
            }
        }

        public bool AllowPrefRule
        {
            get
            {
                // && binds tighter than ||, so this is (not 3300 and not 5K) or (valid routing
                // device and no auto answer). On 3300 with a DestinationPrg target and auto answer
                // off it is true; with auto answer on it is false; on other switches it is always
                // true.
                return !ConnectedTo3300 && !ConnectedTo5K || IsSendToDestinationValidRoutingDevice && !selectedStatus.AutoAnswer;
            }
        }

        public string DisplayText
        {
            get
            {
                if (accountProvider.AccountInfo.IsWelralinPBX)
                {
                    return LocalizationHelper.FindString("DynamicDisplayTextForAstra");
                }
                else
                {
                    return LocalizationHelper.FindString("DynamicDisplayTextForDefault");
                }
            }
        }

        public bool IsAstraAllow
        {
            get
            {
                // IsAstraAllow, SelectedOption and DisplayText all depend only on the account's
                // IsWelralinPBX flag.
                if (accountProvider.AccountInfo.IsWelralinPBX)
                {
                    return false;
                }
                return true;
            }
        }

        public int SelectedOption
        {
            get
            {
                if (accountProvider.AccountInfo.IsWelralinPBX)
                {
                    return 1;
                }
                return 0;
            }
        }

        public string PrefContactWarning
        {
            get
            {
                // The invalid-destination text takes precedence. Otherwise the auto-answer text is
                // returned whether or not auto answer is on.
                if (InvalidRoutingDeviceWarningVisible)
                {
                    return LocalizationHelper.FindString("DynamicStatusPrefRoutingWarningInvalidDestination");
                }

                return LocalizationHelper.FindString("DynamicStatusPrefRoutingWarningAutoAnswer");
            }
        }

        public bool IsAddNewRule
        {
            get
            {
                return isAddNewRule;
            }
            set
            {
                isAddNewRule = value;
                RaisePropertyChanged("IsAddNewRule");
            }
        }

        /// <summary>
        /// The destination list for rules follows the same MDUG rule as the forwarding lists. It is
        /// built once and cached, so later reads return the first list.
        /// </summary>
        public ICollectionView RuleSendToOptions
        {
            get
            {
                if (ruleSendToOptionsView == null)
                {
                    DestinationList = new ThreadSafeObservableCollection<Destination>();
                    foreach (Destination destination in accountProvider.Destinations)
                    {
                        if (destination.IsMDUG)
                        {
                            if (destination.PrgIndex == 1)
                            {
                                DestinationList.Add(destination);
                            }
                        }
                        else
                        {
                            DestinationList.Add(destination);
                        }
                    }
                    // A separate ListCollectionView rather than the default view, so its current
                    // item belongs to this list alone. AddRule moves that item and RuleOK reads
                    // it.
                    ruleSendToOptionsView = new ListCollectionView(DestinationList);
                }
                return ruleSendToOptionsView;
            }
        }

        public Destination RuleSendToDestination
        {
            get
            {
                return ruleSendToDestination;
            }
            set
            {
                ruleSendToDestination = value;
                RaisePropertyChanged("RuleSendToDestination");
            }
        }

        public int[] RuleConditionOptions
        {
            get
            {
                // A new array is built on each read, always {Accept, AppearOffline}, that is {0,
                // 1}.
                int[] options = { Accept, AppearOffline };
                return options;
            }
        }

        public string RuleFilterText
        {
            get
            {
                // The rule's number is the search view model's filter text. RuleOK and CanRuleOK
                // read that text directly.
                return SearchViewModel.FilterText;
            }
            set
            {
                SearchViewModel.FilterText = value;
                RaisePropertyChanged("RuleFilterText");
            }
        }

        public int RuleCondition
        {
            get
            {
                return ruleCondition;
            }
            set
            {
                ruleCondition = value;
                RaisePropertyChanged("RuleCondition");
            }
        }

        public string RuleNumber
        {
            get
            {
                return ruleNumber;
            }
            set
            {
                ruleNumber = value;
                RaisePropertyChanged("RuleNumber");
            }
        }

        public bool RuleEnabled
        {
            get
            {
                return ruleEnabled;
            }
            set
            {
                ruleEnabled = value;
                RaisePropertyChanged("RuleEnabled");
            }
        }

        public bool IsEveryoneRule
        {
            get
            {
                return isEveryoneRule;
            }
            set
            {
                // The everyone rule has no number, so the search must accept empty text.
                // IsNumberSelectionAllowed is raised because it is the inverse of this flag.
                isEveryoneRule = value;
                if (isEveryoneRule)
                {
                    SearchViewModel.AllowEmptyText = true;
                }
                else
                {
                    SearchViewModel.AllowEmptyText = false;
                }
                RaisePropertyChanged("IsEveryoneRule");
                RaisePropertyChanged("IsNumberSelectionAllowed");
            }
        }

        public bool IsEveryoneRuleVisible
        {
            get
            {
                return isEveryoneRuleVisible;
            }
            set
            {
                isEveryoneRuleVisible = value;
                RaisePropertyChanged("IsEveryoneRuleVisible");
            }
        }

        public bool IsNumberSelectionAllowed
        {
            get
            {
                return !IsEveryoneRule;
            }
        }

        public ContactSearchViewModel SearchViewModel
        {
            get
            {
                return searchViewModel;
            }
            set
            {
                // Raises only on an actual change of instance.
                if (searchViewModel != value)
                {
                    searchViewModel = value;
                    RaisePropertyChanged("SearchViewModel");
                }
            }
        }

        public bool CanShowChatPresence
        {
            get
            {
                // Chat presence is shown only when the CHAT feature is on and the provider is not
                // in Lync mode.
                return featureListProvider.Features[ElderixFeature.CHAT].Enabled && !accountProvider.IsLyncMode;
            }
        }

        #endregion

        #region IDataErrorInfo

        public string Error
        {
            get
            {
                // No object-level error is reported; all validation is per property through the
                // indexer.
                return null;
            }
        }

        /// <summary>
        /// The name is removed first and added back only when a message is produced, so errors
        /// holds each failing name at most once and always reflects the latest check. Names other
        /// than the two handled below just clear their entry and return null.
        /// </summary>
        public string this[string name]
        {
            get
            {
                string result = null;

                errors.Remove(name);

                if (name == "StatusText")
                {
                    if (string.IsNullOrEmpty(StatusText))
                    {
                        result = LocalizationHelper.FindString("DynamicStatusNameValdiationEmpty");
                    }
                    else
                    {
                        // Duplicates are checked with == against the other local statuses, so the
                        // comparison is exact and case-sensitive. For example, renaming "Busy" to
                        // "Away" while "Away" exists gives the duplicate message, but "away"
                        // passes.
                        foreach (Status status in statuses)
                        {
                            if (StatusText == status.Name && status != selectedStatus)
                            {
                                result = LocalizationHelper.FindString("DynamicStatusNameValdiationDuplicate");
                                break;
                            }
                        }
                    }
                }
                else if (name == "PrgDestinationOptions")
                {
                    // The PRG entry is selected and no PRG destination is checked, so the status
                    // would send calls nowhere.
                    if (accountProvider.Destinations.HasPrgDestination() && sendCallToOptions.IndexOf(sendCallToDestination) == 0 && selectedStatus.DestinationIds.Count == 0)
                    {
                        result = LocalizationHelper.FindString("DynamicStatusPrgValdiationNone");
                    }
                }

                if (!string.IsNullOrEmpty(result))
                {
                    errors.Add(name);
                }

                // Raised on every validation pass so that HasError, NoError and the commands gated
                // on them update.
                this.RaisePropertyChanged("HasError");
                this.RaisePropertyChanged("NoError");
                return result;
            }
        }

        public bool HasError
        {
            get
            {
                return errors.Count > 0;
            }
        }

        public bool NoError
        {
            get { return errors.Count <= 0; }
        }

        #endregion

        #region Misc Settings

        /// <summary>
        /// True when any of the status's destination ids resolves, through GetDestinationById, to
        /// an IsPRG, DestinationPrg or OfficeBoard destination. Ids that match nothing are skipped.
        /// </summary>
        private bool IsSendToDestinationForwarding
        {
            get
            {
                bool result = false;
                foreach (long destinationId in selectedStatus.DestinationIds)
                {
                    Destination destination = GetDestinationById(destinationId);
                    if (destination != null)
                    {
                        if (destination.IsPRG() || destination.DestType == DestinationType.DestinationPrg || 
                            destination.DestType == DestinationType.OfficeBoard)
                        {
                            result = true;
                            break;
                        }
                    }
                }
                return result;
            }
        }

        private ThreadSafeObservableCollection<Destination> DestinationList { get; set; }

        /// <summary>
        /// Narrower than IsSendToDestinationForwarding: only DestinationPrg and OfficeBoard count,
        /// and plain IsPRG destinations do not.
        /// </summary>
        private bool IsSendToDestinationValidRoutingDevice
        {
            get
            {
                bool result = false;
                foreach (long destinationId in selectedStatus.DestinationIds)
                {
                    Destination destination = GetDestinationById(destinationId);
                    if (destination != null)
                    {
                        if (destination.DestType == DestinationType.DestinationPrg || 
                            destination.DestType == DestinationType.OfficeBoard)
                        {
                            result = true;
                            break;
                        }
                    }
                }
                return result;
            }
        }

        private bool EveryoneRuleExist
        {
            get
            {
                bool result = false;
                // Enumerating the filtered view visits only the selected status's rules, so
                // another status's everyone rule does not count.
                foreach (PreferentialRoutingRuleViewModel rule in PreferentialRoutingRules)
                {
                    // if the contact is null and the callerID is * then this is the everyone rule
                    // if the contact is not null then this is a predefined rule, must not be the
                    // everyone rule
                    if (rule.Contact == null && rule.Rule.CallerID == "*")
                    {
                        result = true;
                        break;
                    }
                }
                return result;
            }
        }

        #endregion

        #region Private

        /// <summary>
        /// The chosen destinations are not reset here. Each getter assigns a fresh selection when
        /// the bindings re-read it after these notifications, and RuleSendToOptions stays cached.
        /// </summary>
        private void DestinationCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            ClearMakeCallFromOptions();
            ClearSendCallToOptions();
            ClearPrgsOptions();
            ClearForwardDestinationOptions();
            ClearForwardNoAnswerDestinationOptions();
            RaisePropertyChanged("MakeCallFromOptions");
            RaisePropertyChanged("SendCallToOptions");
            RaisePropertyChanged("PrgDestinationOptions");
            RaisePropertyChanged("ForwardDestinationOptions");
            RaisePropertyChanged("ForwardNoAnswerDestinationOptions");
            RaisePropertyChanged("RuleSendToOptions");
        }

        private void HandleDestinationIsSelectedPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Checks are mirrored into the status only while the PRG entry is the send-to choice.
            // At other times, checking or unchecking has no effect on the status.
            if (IsSendCallToPrgSelected)
            {
                StatusDestinationViewModel viewModel = sender as StatusDestinationViewModel;
                Destination prgDestination = null;
                if (viewModel != null)
                {
                    prgDestination = viewModel.Destination as Destination;
                }
                if (prgDestination != null)
                {
                    // A check adds the destination's Id and an uncheck removes it.
                    // PrgDestinationOptions is raised so that the indexer re-checks the "no PRG
                    // selected" rule.
                    if (viewModel.IsSelected)
                    {
                        selectedStatus.DestinationIds.Add(prgDestination.Id);
                    }
                    else
                    {
                        selectedStatus.DestinationIds.Remove(prgDestination.Id);
                    }
                    RaisePropertyChanged("SelectedStatus");
                    RaisePropertyChanged("IsForwardEnabled");
                    RaisePropertyChanged("IsDNDFeatureEnabled");
                    RaisePropertyChanged("IsForwardConditionEnabled");
                    RaisePropertyChanged("AllowPrefRule");
                    RaisePropertyChanged("PrefContactWarning");
                    RaisePropertyChanged("PrgDestinationOptions");
                }
            }
        }

        /// <summary>
        /// Clearing before dropping the reference empties the old list for any binding that still
        /// holds it. The null then makes the getter rebuild on the next read.
        /// </summary>
        private void ClearMakeCallFromOptions()
        {
            if (makeCallFromOptions != null)
            {
                makeCallFromOptions.Clear();
                makeCallFromOptions = null;
            }
        }

        private void ClearSendCallToOptions()
        {
            if (sendCallToOptions != null)
            {
                sendCallToOptions.Clear();
                sendCallToOptions = null;
            }
        }

        private void ClearPrgsOptions()
        {
            if (prgDestinationOptions != null)
            {
                prgDestinationOptions.Clear();
                prgDestinationOptions = null;
            }
        }

        private void ClearForwardDestinationOptions()
        {
            if (forwardDestinationOptions != null)
            {
                forwardDestinationOptions.Clear();
                forwardDestinationOptions = null;
            }
        }

        private void ClearForwardNoAnswerDestinationOptions()
        {
            if (fwdNoAnsDestinationOptions != null)
            {
                fwdNoAnsDestinationOptions.Clear();
                fwdNoAnsDestinationOptions = null;
            }
        }

        private void ClearPreferentialRoutingRules()
        {
            // clear preferential rules 
            if (preferentialRoutingRules != null)
            {
                preferentialRoutingRules.Clear();
                preferentialRoutingRules = null;
            }
        }

        /// <summary>
        /// Resets all local state, statuses and rules included, so the next reads reload from the
        /// provider. Raising Statuses makes the view re-read it, which rebuilds the copies and
        /// reassigns SelectedStatus.
        /// </summary>
        private void RefreshSettings()
        {
            // clear make call form 
            ClearMakeCallFromOptions();

            // clear send call to 
            ClearSendCallToOptions();

            // clear prgs 
            ClearPrgsOptions();

            makeCallFromDestination = null;
            sendCallToDestination = null;

            // clear forwarding 
            ClearForwardDestinationOptions();
            ClearForwardNoAnswerDestinationOptions();
            forwardDestination = null;
            fwdNoAnsDestination = null;
            forwardConditionIndex = -1;

            ClearPreferentialRoutingRules();

            // clear statuses 
            statuses = null;

            RaisePropertyChanged("Statuses");
            RaisePropertyChanged("StatusText");
            RaisePropertyChanged("CustomText");
            RaisePropertyChanged("MakeCallFromOptions");
            RaisePropertyChanged("SendCallToOptions");
            RaisePropertyChanged("PrgDestinationOptions");
            RaisePropertyChanged("SelectedStatus");
            RaisePropertyChanged("VideoCallSelectedIndex");
            RaisePropertyChanged("IntMsgSelectedIndex");
            RaisePropertyChanged("IntMsgText");
            RaisePropertyChanged("ForwardDestinationOptions");
            RaisePropertyChanged("ForwardNoAnswerDestinationOptions");
            RaisePropertyChanged("IsForwardEnabled");
            RaisePropertyChanged("IsDNDFeatureEnabled");
            RaisePropertyChanged("IsForwardConditionEnabled");
            RaisePropertyChanged("DNDImageSource");
            RaisePropertyChanged("DNDText");
            RaisePropertyChanged("AutoAnsImageSource");
            RaisePropertyChanged("AutoAnsText");
            RaisePropertyChanged("AllowPrefRule");
            RaisePropertyChanged("PrefContactWarning");
            RaisePropertyChanged("PreferentialRoutingRules");
        }

        #endregion

        #region Advanced Options

        private void AdvanceOptionVisibility()
        {
            More = !More;
        }

        #endregion

        #region Preferential Routing Rules

        /// <summary>
        /// Prepares the editor for a new rule. The everyone option is offered only if the selected
        /// status has no everyone rule yet, and the destination defaults to the first entry of
        /// RuleSendToOptions.
        /// </summary>
        private void AddRule()
        {
            IsAddNewRule = true;
            IsEveryoneRule = false;

            IsEveryoneRuleVisible = !EveryoneRuleExist;

            RuleSendToOptions.MoveCurrentToFirst();
            RuleSendToDestination = RuleSendToOptions.CurrentItem as Destination;

            // Index 1 of {Accept, AppearOffline}, so new rules start with condition value 1.
            RuleCondition = RuleConditionOptions[1];
            RuleNumber = string.Empty;
            RuleEnabled = true;

            // clear the previous filter
            SearchViewModel.SelectedContact = null;
            IList<IContact> filterList = new List<IContact>();
            IContact accountContact = accountProvider.AccountContact;
            filterList.Add(accountContact);
            SearchViewModel.FilterText = string.Empty;

            // Entering edit mode disables Save and Cancel until RuleOK or RuleCancel leaves it.
            InEditRuleMode = true;
        }

        /// <summary>
        /// Loads the rule's destination, condition and enabled flag into the editor; these are the
        /// only fields RuleOK writes back for an existing rule. The number is shown for display
        /// only.
        /// </summary>
        private void EditRule(PreferentialRoutingRuleViewModel selectedRule)
        {
            IsAddNewRule = false;
            IsEveryoneRuleVisible = false;
            this.selectedRule = selectedRule;

            SearchViewModel.HasError = false;
            // If no destination in the list has the rule's DestinationID, RuleSendToDestination
            // keeps its previous value.
            foreach (Destination destination in RuleSendToOptions)
            {
                if (destination.Id == selectedRule.Rule.DestinationID)
                {
                    RuleSendToDestination = destination;
                    break;
                }
            }
            RuleCondition = selectedRule.Rule.EffectiveImmediately;
            RuleEnabled = selectedRule.Rule.IsEnabled;

            // A rule with no contact and CallerID "*" is the everyone rule. It shows a localized
            // label instead of the asterisk.
            if (selectedRule.Contact == null && selectedRule.Rule.CallerID == "*")
            {
                RuleNumber = LocalizationHelper.FindString("DynamicStatusPrefRuleEveryone");
            }
            else
            {
                RuleNumber = selectedRule.Rule.CallerID;
            }

            InEditRuleMode = true;
        }

        /// <summary>
        /// Removal is local only. SaveStatus deletes the rule on the server once it finds no local
        /// rule with the provider rule's ID.
        /// </summary>
        private void DeleteRule(PreferentialRoutingRuleViewModel selectedRule)
        {
            if (selectedRule != null)
            {
                preferentialRoutingRules.Remove(selectedRule);
            }
        }

        private bool IsRuleSelected(PreferentialRoutingRuleViewModel selectedRule)
        {
            return selectedRule != null;
        }

        private bool CanRuleOK()
        {
            bool exists = false;

            // With empty filter text the duplicate checks are skipped, and only the search view
            // model's error decides.
            if (SearchViewModel.FilterText != null && SearchViewModel.FilterText != string.Empty)
            {
                IList<IContact> contacts = contactsProvider.Contacts.GetByNumber(SearchViewModel.FilterText, null, "", false);

                if (contacts != null)
                {
                    // check if this contact(the selected user) is the showing user.
                    // this shows when add new, for edit contact there will not a problem.
                    if (contacts.Contains(accountProvider.AccountContact))
                    {
                        exists = true;
                    }
                    else if (preferentialRoutingRules != null)
                    {
                        for (int i = 0; i < preferentialRoutingRules.Count; i++)
                        {
                            // Compared as exact strings against every rule of the selected status.
                            // The loop does not stop at the first match, but one match is enough
                            // to refuse.
                            if (selectedStatus.Id == preferentialRoutingRules[i].Rule.StatusID &&
                                SearchViewModel.FilterText == preferentialRoutingRules[i].Rule.CallerID)
                            {
                                exists = true;
                            }
                        }
                    }
                }
            }
            return (!exists && !SearchViewModel.HasError);
        }

        private void RuleOK()
        {
            if (isAddNewRule)
            {
                PreferentialRoutingRule newRule = new PreferentialRoutingRule();
                // -1 matches no provider rule in SaveStatus, so the new rule stays among the
                // leftovers and is sent with AddPrefRoutingRule.
                newRule.ID = -1;
                newRule.Name = string.Empty;
                // For a status added in this dialog, this is its local id; SaveStatus re-points
                // the rule to the server-assigned id after AddStatus succeeds.
                newRule.StatusID = selectedStatus.Id;

                Destination destination = RuleSendToOptions.CurrentItem as Destination;
                if (destination != null)
                {
                    newRule.DestinationID = destination.Id;
                }
                newRule.EffectiveImmediately = ruleCondition;
                newRule.ContactUUID = string.Empty;
                newRule.IsEnabled = ruleEnabled;
                // the maximum value of Order is int.MaxValue, use 1 for we can have rule in front of it
                newRule.Order = 1;

                if (isEveryoneRule)
                {
                    // "*" with no contact UUID is the marker that EveryoneRuleExist and EditRule
                    // recognize.
                    newRule.CallerID = "*";
                    // make this as the last one
                    newRule.Order = int.MaxValue;
                }
                else
                {
                    newRule.CallerID = SearchViewModel.FilterText;
                    // The rule is linked to the contact only when the typed number equals the
                    // selected contact's default phone number. A number typed by hand keeps an
                    // empty UUID.
                    if (SearchViewModel.SelectedContact != null && newRule.CallerID == SearchViewModel.SelectedContact.DefaultPhone.Number)
                    {
                        newRule.ContactUUID = SearchViewModel.SelectedContact.UUID;
                    }
                }

                IContact contact = null;
                if (newRule.ContactUUID != string.Empty)
                {
                    contact = contactsProvider.Contacts.GetByUUID(newRule.ContactUUID);
                }

                Destination newDestination = RuleSendToOptions.CurrentItem as Destination;
                PreferentialRoutingRuleViewModel newPrefRoutingRule = new PreferentialRoutingRuleViewModel(newRule, contact, newDestination);
                preferentialRoutingRules.Add(newPrefRoutingRule);
            }
            else
            {
                // An existing rule gets only the destination, condition and enabled flag; its
                // caller id and contact are not changed here.
                selectedRule.Destination = ruleSendToDestination;
                selectedRule.Rule.EffectiveImmediately = ruleCondition;
                selectedRule.Rule.IsEnabled = ruleEnabled;
            }
            InEditRuleMode = false;
            // Clearing the search leaves it empty for the next rule edit.
            searchViewModel.Clear();
        }

        private void RuleCancel()
        {
            InEditRuleMode = false;
            searchViewModel.Clear();
        }

        #endregion

        #region Forwarding

        private ForwardInfo GetForwardInfo(ForwardType type)
        {
            ForwardInfo forwardInfo = null;
            // Returns the first entry of the given type, or null when no status is selected, the
            // status has no forward list, or no entry has that type.
            if (selectedStatus != null && selectedStatus.ForwardList != null)
            {
                foreach (ForwardInfo fi in selectedStatus.ForwardList)
                {
                    if (fi.Type == type)
                    {
                        forwardInfo = fi;
                        break;
                    }
                }
            }
            return forwardInfo;
        }

        private Destination GetDestinationById(long destinationId)
        {
            Destination destination = null;
            // Ids -1 and 0 resolve to the synthetic destinations. Any other id is a linear search
            // of the provider's destinations, with null when nothing matches.
            switch (destinationId)
            {
                case UcaDefaultId:
                    destination = ucaDefault;
                    break;
                case PbxDefaultId:
                    destination = pbxDefault;
                    break;
                default:
                    foreach (Destination currentDestination in accountProvider.Destinations)
                    {
                        if (currentDestination.Id == destinationId)
                        {
                            destination = currentDestination;
                            break;
                        }
                    }
                    break;
            }
            return destination;
        }

        private void StoreForwardDestination(ForwardType type, Destination destination)
        {
            // A null destination removes the first entry of this type and creates no list.
            if (destination == null)
            {
                if (selectedStatus.ForwardList != null)
                {
                    for (int i = 0; i < selectedStatus.ForwardList.Count; i++)
                    {
                        if (selectedStatus.ForwardList[i].Type == type)
                        {
                            selectedStatus.ForwardList.RemoveAt(i);
                            break;
                        }
                    }
                }
            }
            else
            {
                // The list is created on demand, so a status without forwarding gains one only
                // when something is stored.
                if (selectedStatus.ForwardList == null)
                {
                    selectedStatus.ForwardList = new ForwardList();
                }

                ForwardInfo forwardInfo = null;
                foreach (ForwardInfo fi in selectedStatus.ForwardList)
                {
                    if (fi.Type == type)
                    {
                        forwardInfo = fi;
                        break;
                    }
                }
                if (forwardInfo == null)
                {
                    forwardInfo = new ForwardInfo();
                    forwardInfo.Type = type;
                    selectedStatus.ForwardList.Add(forwardInfo);
                }
                // Synthetic destinations store their id (0 or -1) with an empty number.
                forwardInfo.DestinationId = destination.Id;
                forwardInfo.Number = destination.Number;
            }
        }

        private void StoreForwardDestination(ForwardingConditions condition, Destination destination)
        {
            // A missing ForwardList has nothing to clear; the type overload creates it on demand.
            if (selectedStatus.ForwardList != null)
            {
                selectedStatus.ForwardList.Clear();
            }
            if (destination != null)
            {
                // Default writes the busy pair, plus the no-answer pair when the target is
                // ucaDefault on a non-3300 switch; ForwardDestinationOptions reads that "both to
                // -1" shape back as ucaDefault. BusyNoAnswer writes all four entries, so with
                // destination 12 it produces four entries each pointing at 12. A condition value
                // outside these four leaves the list empty.
                switch (condition)
                {
                    case ForwardingConditions.Default:
                        StoreForwardDestination(ForwardType.NonWorkingBusy, destination);
                        StoreForwardDestination(ForwardType.Busy, destination);
                        if (!ConnectedTo3300 && destination == ucaDefault)
                        {
                            StoreForwardDestination(ForwardType.NonWorkingNoAnswer, destination);
                            StoreForwardDestination(ForwardType.NoAnswer, destination);
                        }
                        break;
                    case ForwardingConditions.Busy:
                        StoreForwardDestination(ForwardType.NonWorkingBusy, destination);
                        StoreForwardDestination(ForwardType.Busy, destination);
                        break;
                    case ForwardingConditions.NoAnswer:
                        StoreForwardDestination(ForwardType.NonWorkingNoAnswer, destination);
                        StoreForwardDestination(ForwardType.NoAnswer, destination);
                        break;
                    case ForwardingConditions.BusyNoAnswer:
                        StoreForwardDestination(ForwardType.NonWorkingBusy, destination);
                        StoreForwardDestination(ForwardType.Busy, destination);
                        StoreForwardDestination(ForwardType.NonWorkingNoAnswer, destination);
                        StoreForwardDestination(ForwardType.NoAnswer, destination);
                        break;
                }
            }
        }
        #endregion

        #region DND

        private void DNDFeatureToggle()
        {
            // The auto-answer indicators are raised as well, because AutoAnsWarningVisible and
            // AllowPrefRule are recomputed with every toggle.
            selectedStatus.DoNotDisturb = !selectedStatus.DoNotDisturb;
            RaisePropertyChanged("DNDImageSource");
            RaisePropertyChanged("DNDText");
            RaisePropertyChanged("AutoAnsImageSource");
            RaisePropertyChanged("AutoAnsText");
            RaisePropertyChanged("AutoAnsWarningVisible");
            RaisePropertyChanged("AllowPrefRule");
            RaisePropertyChanged("PrefContactWarning");
        }

        #endregion

        #region AutoAns

        private void AutoAnsFeatureToggle()
        {
            selectedStatus.AutoAnswer = !selectedStatus.AutoAnswer;
            RaisePropertyChanged("AutoAnsImageSource");
            RaisePropertyChanged("AutoAnsText");
            RaisePropertyChanged("DNDImageSource");
            RaisePropertyChanged("DNDText");
            RaisePropertyChanged("AutoAnsWarningVisible");
            RaisePropertyChanged("AllowPrefRule");
            RaisePropertyChanged("PrefContactWarning");
        }

        #endregion

        #region Status

        private void AddStatus()
        {
            // The limit is checked against the local list, the one the dialog edits, at exactly 50
            // entries.
            if (statuses.Count == 50)
            {
                messageBoxHelper.ShowMessage("DynamicStatusMaxNumberErrorCaption", "DynamicStatusMaxNumberError");
                return;
            }

            string name = string.Empty;
            bool hasDuplicateName = true;
            // Tries the localized base name, then "name(2)", "name(3)" and so on, stopping at the
            // first name no status uses. For example, with "name" and "name(2)" taken, the result
            // is "name(3)". If every candidate up to 999 is taken, the loop ends with the 999
            // candidate.
            for (int i = 1; i < 1000 && hasDuplicateName != false; i++)
            {
                if (i == 1)
                {
                    name = LocalizationHelper.FindString("DynamicStatusNewStatusName");
                }
                else
                {
                    name = string.Format("{0}({1})", LocalizationHelper.FindString("DynamicStatusNewStatusName"), i);
                }
                hasDuplicateName = false;
                foreach (Status status in statuses)
                {
                    if (status.Name == name)
                    {
                        hasDuplicateName = true;
                        break;
                    }
                }
            }

            long defDestId = accountProvider.Destinations.GetDefaultDestID();
            // -1 from GetDefaultDestID becomes 0, which GetDestinationById resolves to pbxDefault.
            if (defDestId == -1)
            {
                defDestId = 0;
            }
            // New statuses are created with this flag passed as the Status constructor's third
            // argument.
            bool dnd = true;

            Status s = new Status(name, defDestId, dnd);
            statuses.Add(s);
            // The new status appears in the local list only. SaveStatus sends it with AddStatus
            // because no provider status has its id.
            SelectedStatus = s;
        }

        private void DeleteStatus()
        {
            if (selectedStatus != null)
            {
                // The status's local rules are removed first; i-- re-checks the index that the
                // following item shifts into.
                for (int i = 0; i < preferentialRoutingRules.Count; i++)
                {
                    if (preferentialRoutingRules[i].Rule.StatusID == selectedStatus.Id)
                    {
                        preferentialRoutingRules.RemoveAt(i--);
                    }
                }

                // Selection moves to the previous item, or stays at position 0. For example,
                // deleting index 3 selects index 2, while deleting index 0 selects the item that
                // shifted into index 0.
                int index = statusesView.IndexOf(selectedStatus);
                statusesView.Remove(selectedStatus);
                if (index > 0)
                {
                    index--;
                }
                statusesView.MoveCurrentToPosition(index); 
                SelectedStatus = statusesView.CurrentItem as Status;
            }
        }

        private bool CanDeleteStatus()
        {
            // Compared by Id because the local list holds copies, not the provider's status
            // objects.
            return accountProvider.CurrentStatus != null && SelectedStatus != null && accountProvider.CurrentStatus.Id != SelectedStatus.Id;
        }

        private bool PreferentialRoutingRuleFilter(object item)
        {
            PreferentialRoutingRuleViewModel prefRuleViewModel = item as PreferentialRoutingRuleViewModel;
            bool result = false;

            if (prefRuleViewModel != null)
            {
                // Keeps only the rules whose StatusID equals the selected status's Id.
                result = prefRuleViewModel.Rule.StatusID == selectedStatus.Id;
            }

            return result;
        }

        #endregion

        #region Save and Cancel

        private bool CanSave()
        {
            // Every change is applied through the web service, so nothing can be saved offline.
            if (!stateProvider.IsOnline)
            {
                return false;
            }
            // in_edit_mode is for Rule, shouldn't save rule
            if (InEditRuleMode || HasError)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Statuses are synchronized in three passes (delete, edit, add), then rules the same way.
        /// A failing call is logged and flags hasError, but the remaining calls still run.
        /// </summary>
        private void SaveStatus()
        {
            bool hasError = false;
            ThreadSafeObservableCollection<Status> editedStatuses = new ThreadSafeObservableCollection<Status>();
            List<PreferentialRoutingRule> editedRules = new List<PreferentialRoutingRule>();
            // A copy of the local list. Each status found on the provider is removed from it, so
            // only statuses new to the server remain afterwards.
            ThreadSafeObservableCollection<Status> newStatuses = new ThreadSafeObservableCollection<Status>(statuses);

            // get deleted and edited status
            for (int i = 0; i < accountProvider.Statuses.Count; i++)
            {
                bool find = false;
                for (int j = 0; j < newStatuses.Count; j++)
                {
                    if (accountProvider.Statuses[i].Id == newStatuses[j].Id)
                    {
                        find = true;
                        // CopyIsEqual decides whether the copy differs from the provider's status;
                        // only changed statuses are queued for EditStatus.
                        if (accountProvider.Statuses[i].CopyIsEqual(newStatuses[j]) == false)
                        {
                            Status statusToBeEdited = new Status(newStatuses[j]);
                            editedStatuses.Add(statusToBeEdited);
                        }
                        // remove the found one, only new statuses are left in newStatuses in the end of this iterate
                        newStatuses.RemoveAt(j);
                        break;
                    }
                }
                if (find == false)
                {
                    try
                    {
                        // After the server removal, the status's rules and the status itself are
                        // dropped from the provider lists. Each k-- and i-- re-checks the index
                        // the next item shifts into.
                        webServicesService.RemoveStatus(accountProvider.Statuses[i]);
                        for (int k = 0; k < accountProvider.PreferentialRoutingRules.Count; k++)
                        {
                            if (accountProvider.PreferentialRoutingRules[k].StatusID == accountProvider.Statuses[i].Id)
                            {
                                accountProvider.PreferentialRoutingRules.RemoveAt(k--);
                            }
                        }
                        accountProvider.Statuses.RemoveAt(i--);
                    }
                    catch 
                    {
                        hasError = true;
                        logger.ErrorFormat("Could not delete status {0}", accountProvider.Statuses[i].Name);
                    }
                }
            }
            for (int i = 0; i < editedStatuses.Count; i++)
            {
                for (int j = 0; j < accountProvider.Statuses.Count; j++)
                {
                    if (editedStatuses[i].Id == accountProvider.Statuses[j].Id)
                    {
                        Status statusParameter = new Status(editedStatuses[i]);
                        try
                        {
                            // The copy is passed by ref, and whatever the service leaves in it
                            // replaces the provider's entry at the same index.
                            webServicesService.EditStatus(ref statusParameter);
                            accountProvider.Statuses.RemoveAt(j);
                            accountProvider.Statuses.Insert(j, statusParameter);

                            //If we edited the current status, meaning the status that the user is currently set to and 
                            //that status edit came from this dialog, we must update the active device 
                            //to the status' default destination and update accountProvider.CurrentStatus so that the UI updates
                            if (accountProvider.CurrentStatus.Id == statusParameter.Id)
                            {
                                // A changed call source resets the active device. The current
                                // status object is updated in place, so anything holding that
                                // object sees the new values, and the change is announced.
                                if (accountProvider.CurrentStatus.CallSourceId != statusParameter.CallSourceId)
                                {
                                    accountProvider.ActiveDevice = null;
                                }
                                accountProvider.CurrentStatus.CopyPropertiesFrom(statusParameter);
                                Messenger.Default.ThreadSafeSend(new CurrentStatusChangedMessage(statusParameter, false));
                            }
                        }
                        catch
                        {
                            hasError = true;
                            logger.ErrorFormat("Could not save status {0}", statusParameter.Name);

                        }
                        break;
                    }
                }
            }

            // add the rest to new status
            for (int i = 0; i < newStatuses.Count; i++)
            {
                // make a copy
                Status newStatus = new Status(newStatuses[i]);
                try
                {
                    // The ref parameter carries back the status as the service returns it. Rules
                    // that pointed at the local id are re-pointed to the returned Id so that the
                    // rule pass saves them against the right status.
                    webServicesService.AddStatus(ref newStatus);
                    accountProvider.Statuses.Add(newStatus);

                    // pass the new id to the corresponding preferential routing rules
                    foreach (PreferentialRoutingRuleViewModel rule in preferentialRoutingRules)
                    {
                        if (rule.Rule.StatusID == newStatuses[i].Id)
                        {
                            rule.Rule.StatusID = newStatus.Id;
                        }
                    }
                }
                catch
                {
                    hasError = true;
                    logger.ErrorFormat("Could not add status {0}", newStatus.Name);
                }
            }
            #region Preferential Routing Rules

            if (AccountProvider.AccountInfo.EnablePreferentialRoutingRules == false)
            {
                // With rules disabled the dialog closes here, before the rule sync and before the
                // hasError prompt at the end.
                RaiseCloseRequest(true);
                return;
            }
            // get deleted rules and edited rules
            for (int i = 0; i < accountProvider.PreferentialRoutingRules.Count; i++)
            {
                bool find = false;

                // Matched local rules are removed from preferentialRoutingRules. After this loop
                // the collection holds only rules absent from the provider's list, which the last
                // pass adds.
                for (int j = 0; j < preferentialRoutingRules.Count; j++)
                {
                    if (accountProvider.PreferentialRoutingRules[i].ID == preferentialRoutingRules[j].Rule.ID)
                    {
                        find = true;
                        if (accountProvider.PreferentialRoutingRules[i].IsCopyEqual(preferentialRoutingRules[j].Rule) == false)
                        {
                            PreferentialRoutingRule ruleToBeEdited = new PreferentialRoutingRule();
                            ruleToBeEdited.CopyPropertiesFrom(preferentialRoutingRules[j].Rule);
                            editedRules.Add(ruleToBeEdited);
                        }
                        // remove the found one, only new rules are left in newRoutingRules in the end of this iterate
                        preferentialRoutingRules.RemoveAt(j);
                        break;
                    }
                }

                if (find == false)
                {
                    try
                    {
                        webServicesService.RemovePrefRoutingRule(accountProvider.PreferentialRoutingRules[i]);
                        // A retrieve message is sent after each successful removal.
                        Messenger.Default.ThreadSafeSend(new RetrievePreferentialRoutingRulesMessage());
                    }
                    catch
                    {
                        hasError = true;
                        logger.ErrorFormat("Could not delete preferential routing rule {0}", accountProvider.PreferentialRoutingRules[i].ID);
                    }
                }
            }

            // saving edited rules
            for (int i = 0; i < editedRules.Count; i++)
            {
                for (int j = 0; j < accountProvider.PreferentialRoutingRules.Count; j++)
                {
                    if (editedRules[i].ID == accountProvider.PreferentialRoutingRules[j].ID)
                    {
                        try
                        {
                            // make a copy
                            PreferentialRoutingRule prefRoutingRuleParameter = editedRules[i];
                            // The provider's rule list is not updated here; a
                            // RetrievePreferentialRoutingRulesMessage is sent at the end of the
                            // save.
                            webServicesService.EditPrefRoutingRule(ref prefRoutingRuleParameter);
                        }
                        catch
                        {
                            hasError = true;
                            logger.ErrorFormat("Could not save preferential routing rule {0}", editedRules[i].ID);
                        }

                        break;
                    }
                }
            }

            // add the rest, which are new rules
            for (int i = 0; i < preferentialRoutingRules.Count; i++)
            {
                try
                {
                    PreferentialRoutingRule prefRoutingRuleParameter = new PreferentialRoutingRule();
                    prefRoutingRuleParameter.CopyPropertiesFrom(preferentialRoutingRules[i].Rule);
                    // Each leftover rule, including every rule created by RuleOK with ID -1, is
                    // copied and sent to AddPrefRoutingRule.
                    webServicesService.AddPrefRoutingRule(ref prefRoutingRuleParameter);
                }
                catch
                {
                    hasError = true;
                    logger.ErrorFormat("Could not add preferential routing rule {0}", preferentialRoutingRules[i].Rule.ID);
                }
            }


            #endregion

            if (hasError)
            {
                // After any failure the user chooses. Yes closes as if the save had succeeded; No
                // keeps the dialog open, requests fresh statuses and rules, and rebuilds the local
                // state with RefreshSettings.
                ElderixMessageBoxResult response = messageBoxHelper.ShowYesNoMessage("DynamicStatusCaption", "DynamicStatusSaveHasError");
                if (response == ElderixMessageBoxResult.No)
                {
                    // Some statuses may not be as the server has them: all are read again.
                    Messenger.Default.ThreadSafeSend(new StatusesChangedMessage());
                    Messenger.Default.ThreadSafeSend(new RetrievePreferentialRoutingRulesMessage());
                    RefreshSettings();
                    return;
                }
            }
            Messenger.Default.ThreadSafeSend(new RetrievePreferentialRoutingRulesMessage());
            RaiseCloseRequest(true);
        }

        private void CancelStatus()
        {
            // Closing with false discards the local copies. Nothing is sent to the server or
            // written to the provider.
            RaiseCloseRequest(false);
        }

        #endregion
    }
}
