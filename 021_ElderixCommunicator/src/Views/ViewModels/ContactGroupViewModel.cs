/*
 * A WPF view model for one contact group node in the contacts tree. It wraps an IContactGroup,
 * builds a filtered and sorted child view of member view models, and handles expansion, inline
 * renaming, validation and drag-and-drop. The constructor subscribes weakly to the group's
 * property changes, and RelinkContactGroupsCollection subscribes to its Members collection;
 * ReceiveWeakEvent routes those events to handlers that refresh or rebuild the child view.
 * Children come from the static factory, which recurses into this class for nested groups, and
 * FilterText flows down because the view's filter pushes it into each child group before testing
 * it. Renames commit when IsInEditMode is switched off, while drops either add or move contacts
 * between groups or renumber the Order of groups.
 */
using GalaSoft.MvvmLight;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Elderix.Communicator.Collections;
using Elderix.Communicator.DataProviders;
using Elderix.Communicator.Messaging;
using Elderix.Communicator.Models;
using Elderix.Communicator.Settings;
using Elderix.Communicator.Views.Messaging;
using Elderix.Communicator.WebServices;
using Elderix.Windows.Behaviors;
using System.Windows.Data;
using SyriFen.YA3.DataProviders;
using System.ComponentModel;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Threading;
using Common.Logging;
using System.Threading.Tasks;
using Elderix.Communicator.ExtensionMethods;
using SyriFen.DesktopAssistant.PIM;
using SyriFen.Library;

namespace Elderix.Communicator.Views.ViewModels
{
    [ExcludeFromCodeCoverage, CLSCompliant(true)]
    [Serializable]
    public class ContactGroupViewModel : ViewModelBase, IContactGroupMemberViewModel, ILinkedItem, IExpandableVTreeViewItem, IWeakEventListener, IDataErrorInfo
    {
        /// <summary>
        /// Convenience overload that passes level 0 to the full constructor.
        /// </summary>
        public ContactGroupViewModel(IApplicationSettings applicationSettings, IContactsProvider contactsProvider, IPIMService pimService, IWebServicesService webServicesService, IContactGroupMemberViewModel parent, IContactGroup contactGroup, bool isTearOffWindow, bool includeMemberViewModels)
            :
            this(applicationSettings, contactsProvider, pimService, webServicesService, parent, contactGroup, isTearOffWindow, includeMemberViewModels, 0)
        { }

        private readonly IApplicationSettings applicationSettings;
        private readonly IContactsProvider contactsProvider;
        private readonly IPIMService pimService;
        private readonly IWebServicesService webServicesService;


        /// <summary>
        /// Parent view model in the tree; GetContentProviderDropEffects only allows a dragged group
        /// to move when this is null.
        /// </summary>
        private readonly IContactGroupMemberViewModel parent;
        private IContactGroup contactGroup;
        /// <summary>
        /// Current search text; null or empty means no filtering. ApplyFilterTextFilter pushes it
        /// into child groups.
        /// </summary>
        private string filterText = null;
        /// <summary>
        /// Edit buffer for inline renaming. Name returns it only while IsInEditMode is true, and
        /// each relink resets it to the group's current name.
        /// </summary>
        private string name = null;

        /// <summary>
        /// When false, RelinkContactGroupsCollection returns early, so membersCollection and
        /// membersView stay null.
        /// </summary>
        private bool includeMemberViewModels;
        private bool isInEditMode;
        private bool isMultiSelected;
        /// <summary>
        /// Depth in the tree; IndentAmount derives the left indent from it.
        /// </summary>
        private int level;
        /// <summary>
        /// Member view models kept in step with contactGroup.Members; each member is mapped through
        /// CreateChildContactGroupMemberViewModel.
        /// </summary>
        private ReadOnlyLinkedCollection<IContactGroupMember, IContactGroupMemberViewModel> membersCollection;
        /// <summary>
        /// Default collection view over membersCollection, carrying the custom sort comparer and
        /// the filter text predicate.
        /// </summary>
        private ListCollectionView membersView;

        private readonly ILog logger = LogManager.GetLogger<ContactGroupViewModel>();

        public ContactGroupViewModel(IApplicationSettings applicationSettings, IContactsProvider contactsProvider, IPIMService pimService, IWebServicesService webServicesService, IContactGroupMemberViewModel parent, IContactGroup contactGroup, bool isTearOffWindow, bool includeMemberViewModels, int level)
        {
            Level = level;
            isMultiSelected = false;
            this.applicationSettings = applicationSettings;
            this.contactsProvider = contactsProvider;
            this.pimService = pimService;
            this.webServicesService = webServicesService;

            IsTearOffWindow = isTearOffWindow;
            this.includeMemberViewModels = includeMemberViewModels;


            this.parent = parent;
            this.contactGroup = contactGroup;
            // Passing string.Empty subscribes to every property change of the group. Because the
            // manager holds the listener weakly, the group does not keep this view model alive;
            // events arrive in ReceiveWeakEvent.
            System.ComponentModel.PropertyChangedEventManager.AddListener(this.contactGroup, this, string.Empty);

            // Callbacks for when this node is the one being dragged. Only
            // GetContentProviderSupportedDragEffects and GetContentProviderData do work; the other
            // callbacks are empty.
            ContentProviderDragSource = new DragSource<IContactGroupMemberViewModel>(GetContentProviderSupportedDragEffects,
                                                                    GetContentProviderData,
                                                                    GiveContentProviderFeedback,
                                                                    QueryContentProviderContinueDrag,
                                                                    ContentProviderDropCompleted);

            // Two drop targets share one MultiDropTarget. One accepts member view models dragged
            // within the tree, and the other accepts raw IDataObject drops that the PIM service
            // imports.
            MultiDropTarget contentProviderDropTarget = new MultiDropTarget();
            contentProviderDropTarget.AddDropTarget(new DropTarget<IContactGroupMemberViewModel>(GetContentProviderDropEffects,
                                                                                                DropContentProvider));

            contentProviderDropTarget.AddDropTarget(new DropTarget<IDataObject>(GetPimContentProviderDropEffects,
                                                                                                DropPimContentProvider));
            ContentProviderDropTarget = contentProviderDropTarget;

            // Builds membersCollection and membersView on the UI thread. It leaves them null when
            // includeMemberViewModels is false or the group has no Members collection.
            RelinkContactGroupsCollection();

            // The ternary binds after the ||, so a non-empty filter or a tear-off window selects
            // IsExpandedTearOffWindow and otherwise IsExpanded is used. FilterText is still null
            // here, so only IsTearOffWindow decides. With a null group the result is false, which
            // equals the field's default, so the setter does nothing and never dereferences
            // ContactGroup.
            IsExpanded = (this.ContactGroup != null && (!string.IsNullOrEmpty(FilterText) || IsTearOffWindow ?
                    this.ContactGroup.IsExpandedTearOffWindow : this.ContactGroup.IsExpanded));
            // Every instance listens for CollapseContactGroupMessage; HandleCollapseGroup
            // describes the effect on expansion.
            Messenger.Default.ThreadSafeRegister<CollapseContactGroupMessage>(this, HandleCollapseGroup);
        }

        public IDragSource ContentProviderDragSource { get; private set; }
        public IDropTarget ContentProviderDropTarget { get; private set; }

        #region IContactGroupMemberViewModel Members
        /// <summary>
        /// Exposes the filtered and sorted member view rather than the raw collection, so tree
        /// bindings see only items that pass ApplyFilterTextFilter.
        /// </summary>
        public ICollectionView Children
        {
            get
            {
                return MembersView;
            }
        }

        public IContactGroup ContactGroup
        {
            get
            {
                return contactGroup;
            }
        }

        /// <summary>
        /// There is no object-level error; validation is done per property through the string
        /// indexer.
        /// </summary>
        public string Error
        {
            get { return null; }
        }

        /// <summary>
        /// Reads the filtered view, so a group whose members are all hidden by the filter reports
        /// no children.
        /// </summary>
        public bool HasChildren
        {
            get
            {
                return !MembersView.IsEmpty;
            }
        }

        public string FilterText
        {
            get
            {
                return filterText;
            }
            set
            {
                // Setting the same text does nothing. Refresh re-runs the filter, which assigns
                // the text to every child group view model, so the change cascades down the tree.
                if (value != filterText)
                {
                    filterText = value;
                    this.RaisePropertyChanged("FilterText");
                    MembersView.Refresh();
                }
            }
        }

        public int IndentAmount
        {
            get
            {
                // Uses sixteen units per level; for example, level 2 gives an indent of 32.
                return level * 16;
            }
        }

        private bool isExpanded;
        public bool IsExpanded
        {
            get
            {
                // Any non-empty filter makes the getter return true, whatever the stored flag
                // holds.
                return ((!string.IsNullOrEmpty(FilterText)) || isExpanded);
            }
            set
            {
                // Compares against the stored field, not the getter, so a filter-forced true does
                // not block storing a new value.
                if (isExpanded != value)
                {
                    var setValue = value;
                    // Corporate groups are kept collapsed while full download is on. This reads
                    // the static ApplicationSettings.Default instance, not the injected
                    // applicationSettings.
                    if ((ContactGroup.GroupType == GroupType.Corporate) && Elderix.Communicator.Settings.ApplicationSettings.Default.IsFullDownload)
                    {
                        setValue = false;
                    }

                    isExpanded = setValue;
                    // Tear-off windows keep their own expansion flag on the model, so the main
                    // tree and a tear-off hold separate states.
                    if (IsTearOffWindow)
                    {
                        ContactGroup.IsExpandedTearOffWindow = isExpanded;
                    }
                    else
                    {
                        ContactGroup.IsExpanded = isExpanded;
                    }
                    this.RaisePropertyChanged("IsExpanded");
                }
            }
        }

        /// <summary>
        /// True whenever filter text is present, the same condition that makes IsExpanded report
        /// true.
        /// </summary>
        public bool IsFilteringChildren
        {
            get
            {
                return !string.IsNullOrEmpty(FilterText);
            }
        }

        public bool IsInEditMode
        {
            get
            {
                return isInEditMode;
            }

            set
            {
                if (isInEditMode != value)
                {
                    // Only leaving edit mode commits. The branch runs when the current state is
                    // editing, so value is false, and the indexer reports no error for Name. While
                    // still editing, that check validates the edit buffer.
                    if (isInEditMode && string.IsNullOrEmpty(this["Name"]))
                    {
                        // Keeps the model name for rollback in case the service refuses the edit
                        // or throws.
                        string nameCopy = this.ContactGroup.Name;

                        try
                        {
                            // The trimmed buffer is written to the model before the service call,
                            // since EditContactGroup is given the group itself.
                            this.ContactGroup.Name = name.Trim();
                            // On success a SaveContactsMessage is broadcast. When contacts are
                            // kept in the SQL store, the rename is also written there.
                            if (webServicesService.EditContactGroup(ContactGroup))
                            {
                                Messenger.Default.ThreadSafeSend(new SaveContactsMessage());

                                if (this.applicationSettings.SaveContactInDB)
                                {
                                    string DBContactDBPath = this.applicationSettings.ContactDBPath;
                                    string DBContactDBName = this.applicationSettings.ContactDBName;
                                    string DBContactTable = this.applicationSettings.ContactTable;

                                    // A short-lived store connection is built from the configured
                                    // path, database and table names, and disposed right after the
                                    // rename.
                                    SQLContactProvider contactDB = new SQLContactProvider(DBContactDBPath, DBContactDBName, DBContactTable);
                                    contactDB.RenameContactGroup(this.ContactGroup.ID, this.ContactGroup.Name);
                                    contactDB.Dispose();
                                }
                            }
                            else
                            {
                                // A false return restores the old name in both the model and the
                                // edit buffer, and leaves edit mode.
                                this.ContactGroup.Name = nameCopy;
                                this.Name = this.ContactGroup.Name;
                                isInEditMode = false;
                            }
                        }
                        catch (Exception ex)
                        {
                            // An exception gets the same rollback as a refused edit and is logged
                            // rather than rethrown.
                            this.ContactGroup.Name = nameCopy;
                            this.Name = this.ContactGroup.Name;
                            isInEditMode = false;

                            logger.ErrorFormat("Failed to update contact group name: {0}", ex, this.ContactGroup.Name);
                        }

                    }
                    // Runs whether or not a commit happened. Edit mode is therefore left even when
                    // validation fails, and Name then shows the model's unchanged name again.
                    isInEditMode = value;
                    this.RaisePropertyChanged("IsInEditMode");
                }
            }
        }

        public bool IsMultiSelected
        {
            get
            {
                return isMultiSelected;
            }

            set
            {
                if (isMultiSelected != value)
                {
                    isMultiSelected = value;
                    this.RaisePropertyChanged("IsMultiSelected");
                }
            }
        }

        public bool IsNameEditable
        {
            get
            {
                // Only personal groups can be renamed; corporate groups and a null group cannot.
                return this.ContactGroup != null && this.ContactGroup.GroupType == GroupType.Personal;
            }
        }

        public int Level
        {
            get
            {
                return level;
            }

            set
            {
                level = value;
                this.RaisePropertyChanged("Level");
            }
        }

        public string Name
        {
            get
            {
                // While editing, bindings read and write the buffer; the model stays untouched
                // until leaving edit mode commits it.
                if (IsInEditMode)
                {
                    return name;
                }
                else
                {
                    return ContactGroup.Name;
                }
            }

            set
            {
                // Nothing is stored without a group. With buffer 'Work' and incoming 'Work ', the
                // trimmed value equals the buffer, so the second branch stores 'Work ' and raises
                // Name. With buffer 'Work ' and incoming 'Work', the trimmed value differs, so
                // 'Work' is stored as given.
                if (this.ContactGroup != null && name != value.Trim())
                {
                    name = value;
                    this.RaisePropertyChanged("Name");
                }
                else if (this.ContactGroup != null && name == value.Trim())
                {
                    name = value.Trim() + " ";
                    this.RaisePropertyChanged("Name");
                }
            }
        }

        public IContactGroupMemberViewModel Parent
        {
            get
            {
                return parent;
            }
        }

        /// <summary>
        /// Explicit implementation for the tree interface, returning the same parent.
        /// </summary>
        IExpandableVTreeViewItem IExpandableVTreeViewItem.Parent
        {
            get { return parent; }
        }

        public object UnderlyingObject
        {
            get
            {
                return contactGroup;
            }
        }
        #endregion

        #region Protected Properties

        protected IApplicationSettings ApplicationSettings
        {
            get { return applicationSettings; }
        }

        protected IContactsProvider ContactsProvider
        {
            get { return contactsProvider; }
        }

        protected ReadOnlyLinkedCollection<IContactGroupMember, IContactGroupMemberViewModel> MembersCollection
        {
            get { return membersCollection; }
        }

        /// <summary>
        /// Virtual so subclasses can supply another view. Children, HasChildren and FilterText read
        /// through this property, whereas RelinkContactGroupsCollection,
        /// HandleContactGroupMembersChanged and GetContentProviderDropEffects use the backing
        /// fields.
        /// </summary>
        protected virtual ListCollectionView MembersView
        {
            get { return membersView; }
            set { membersView = value; }
        }

        protected IWebServicesService WebServicesService
        {
            get { return webServicesService; }
        }

        /// <summary>
        /// Set in the constructor. It selects which model expansion flag IsExpanded reads and
        /// writes, and it is passed on to child view models.
        /// </summary>
        protected bool IsTearOffWindow
        {
            get;
            set;
        }
        #endregion

        #region IDataErrorInfo Members

        public string this[string name]
        {
            get
            {
                string result = null;

                // Only the Name property is validated; any other property name yields null, which
                // means valid.
                if (name == "Name")
                {
                    // Reads Name through the getter, so while editing this checks the edit buffer.
                    // Whitespace-only text counts as empty.
                    if (string.IsNullOrWhiteSpace(Name))
                    {
                        result = LocalizationHelper.FindString("ContactGroupValidationEmptyName");
                    }
                    else
                    {
                        {
                            // Scans ContactHierarchy for another concrete ContactGroup, not this
                            // one, whose name equals the current Name with case-sensitive string
                            // equality. A buffer of 'Work ' therefore does not clash with an
                            // existing 'Work'.
                            ContactGroup dupelicateContactGroup = contactsProvider.ContactHierarchy.FirstOrDefault(member => member is ContactGroup && member != this.ContactGroup && ((ContactGroup)member).Name == Name) as ContactGroup;
                            if (dupelicateContactGroup != null)
                            {
                                result = LocalizationHelper.FindString("ContactGroupValidationDuplicateName");
                            }
                        }
                    }
                }

                return result;
            }
        }

        #endregion

        #region Public Static Methods

        /// <summary>
        /// Factory used for every child. A Corporate group with no ParentGroup gets
        /// CorporateContactGroupViewModel and any other group gets this class. A contact gets
        /// ContactViewModel, which receives neither the settings nor the tear-off and include
        /// flags. Any other member type yields null.
        /// </summary>
        public static IContactGroupMemberViewModel CreateContactGroupMemberViewModel(IApplicationSettings applicationSettings, IContactsProvider contactsProvider, IPIMService pimService, IWebServicesService webServicesService, IContactGroupMemberViewModel parent, IContactGroupMember groupMember, bool isTearOffWindow, bool includeMemberViewModels)
        {
            IContactGroupMemberViewModel memberViewModel = null;

            if (groupMember is IContactGroup)
            {
                IContactGroup group = groupMember as IContactGroup;
                if (group.GroupType == GroupType.Corporate && group.ParentGroup == null)
                {
                    memberViewModel = new CorporateContactGroupViewModel(applicationSettings, contactsProvider, pimService, webServicesService, parent, group, isTearOffWindow, includeMemberViewModels);
                }
                else
                {
                    memberViewModel = new ContactGroupViewModel(applicationSettings, contactsProvider, pimService, webServicesService, parent, group, isTearOffWindow, includeMemberViewModels);
                }
            }
            else if (groupMember is IContact)
            {
                memberViewModel = new ContactViewModel(contactsProvider, pimService, webServicesService, parent, groupMember as IContact);
            }

            return memberViewModel;
        }

        #endregion

        #region IWeakEventListener Members

        /// <summary>
        /// Handles the two weak subscriptions: property changes of the wrapped group and collection
        /// changes of its current Members. Any other sender or manager is logged and reported as
        /// unhandled by returning false.
        /// </summary>
        public virtual bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            if (managerType == typeof(System.ComponentModel.PropertyChangedEventManager))
            {
                if (sender == (object)contactGroup)
                {
                    HandleContactGroupPropertyChanged(sender, (PropertyChangedEventArgs)e);
                    return true;
                }
            }
            else if (managerType == typeof(CollectionChangedEventManager) && contactGroup != null && sender == (object)contactGroup.Members)
            {
                HandleContactGroupMembersChanged(sender, (NotifyCollectionChangedEventArgs)e);
                return true;
            }

            logger.ErrorFormat("Crashing in ContactGroupViewModel.ReceiveWeakEvent ({0},{1})", managerType.Name, sender.GetType().Name);
            return false;
        }

        #endregion

        #region Virtual Methods

        /// <summary>
        /// Drives the expansion state to false and then back to its prior getter value, so bound
        /// views see a collapse and, for groups that were open, a re-expand. If the prior true came
        /// only from an active filter, the stored flag ends up true afterwards.
        /// </summary>
        public void HandleCollapseGroup(CollapseContactGroupMessage message)
        {
            var oldIsExpanded = IsExpanded;
            IsExpanded = false;
            if (oldIsExpanded)
            {
                IsExpanded = oldIsExpanded;
            }
        }

        /// <summary>
        /// Detaches only the group property listener added in the constructor.
        /// </summary>
        public override void Cleanup()
        {
            System.ComponentModel.PropertyChangedEventManager.RemoveListener(contactGroup, this, string.Empty);
        }

        /// <summary>
        /// Filter predicate for membersView. Contacts pass when there is no filter or
        /// ContactViewModel.Matches accepts the text. Child groups first receive the text, which
        /// refreshes their own view, and pass when there is no filter or their filtered children
        /// are not empty, so a group with no matching descendant is hidden. Null and any other item
        /// are rejected.
        /// </summary>
        protected virtual bool ApplyFilterTextFilter(object item)
        {
            if (item == null)
            {
                return false;
            }

            if (item is ContactViewModel)
            {
                if (string.IsNullOrEmpty(filterText))
                {
                    return true;
                }

                ContactViewModel contactViewModel = item as ContactViewModel;
                if (contactViewModel != null && contactViewModel.Matches(filterText))
                {
                    return true;
                }
            }
            else if (item is ContactGroupViewModel)
            {
                ContactGroupViewModel groupViewModel = item as ContactGroupViewModel;
                if (groupViewModel != null)
                {
                    groupViewModel.FilterText = filterText;
                    return string.IsNullOrEmpty(filterText) || !groupViewModel.Children.IsEmpty;
                }
            }

            return false;
        }

        /// <summary>
        /// Passes this view model as the parent and carries the tear-off and include flags down.
        /// Level is not passed, so a child starts at 0 through the shorter constructor.
        /// </summary>
        protected virtual IContactGroupMemberViewModel CreateChildContactGroupMemberViewModel(IContactGroupMember member)
        {
            return CreateContactGroupMemberViewModel(applicationSettings, contactsProvider, pimService, webServicesService, this, member, IsTearOffWindow, includeMemberViewModels);
        }

        /// <summary>
        /// Rebuilds the child collection and view from the group's current Members. Invoke runs the
        /// body synchronously on the UI dispatcher, because WPF collection views belong to the
        /// thread that creates them. Each call makes a new membersCollection, so GetDefaultView
        /// returns a fresh view that needs its comparer and filter set again. Each call also adds a
        /// collection listener on the current Members list.
        /// </summary>
        protected virtual void RelinkContactGroupsCollection()
        {
            if (contactGroup == null || contactGroup.Members == null || !includeMemberViewModels)
            {
                return;
            }

            DispatcherHelper.UIDispatcher.Invoke(new Action(() =>
            {
                membersCollection = new ReadOnlyLinkedCollection<IContactGroupMember, IContactGroupMemberViewModel>(contactGroup.Members,
                                                                    member => CreateChildContactGroupMemberViewModel(member));
                membersView = CollectionViewSource.GetDefaultView(membersCollection) as ListCollectionView;
                membersView.CustomSort = new ContactGroupMemberViewModelComparer();
                membersView.Filter = ApplyFilterTextFilter;
                this.RaisePropertyChanged("Children");
                this.RaisePropertyChanged("HasChildren");
                // Resets the rename buffer to the model name whenever the collection is relinked.
                name = contactGroup != null ? contactGroup.Name : string.Empty;
                CollectionChangedEventManager.AddListener(contactGroup.Members, this);
            }));
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Nothing is done here; DropContentProvider already performs both the add and, for moves,
        /// the removal from the source group.
        /// </summary>
        private void ContentProviderDropCompleted(IContactGroupMemberViewModel contentProvider)
        {
        }

        /// <summary>
        /// Handles an in-tree drop onto this group: a contact is added and possibly moved, and a
        /// group is reordered. Any exception is logged and swallowed.
        /// </summary>
        private void DropContentProvider(IContactGroupMemberViewModel contentProvider, DragEventArgs e)
        {
            try
            {
                // Opened for every drop and disposed at the end of the try; only the contact
                // branch writes to it, and only with SaveContactInDB.
                SQLContactProvider contactDB = new SQLContactProvider(applicationSettings.ContactDBPath, applicationSettings.ContactDBName, applicationSettings.ContactTable);

                if (contentProvider is ContactViewModel)
                {
                    ContactViewModel contactViewModel = contentProvider as ContactViewModel;
                    // Dropping a contact that is already a member changes nothing and sends no
                    // messages.
                    if (!ContactGroup.Members.Contains(contactViewModel.Contact))
                    {
                        bool added = false;
                        if (applicationSettings.SaveContactInDB)
                        {
                            // Personal contacts must first be accepted by the web service; other
                            // contact types are linked locally without a service call. Both sides
                            // of the link are updated: the group's Members and the contact's
                            // Groups. With the SQL store enabled, the membership is saved there
                            // too.
                            if (contactViewModel.Contact.ContactType != ContactType.Personal || webServicesService.AddContactGroupMember(ContactGroup, contactViewModel.Contact))
                            {
                                ContactGroup.Members.Add(contactViewModel.Contact);
                                contactViewModel.Contact.Groups.Add(ContactGroup);
                                contactDB.SaveGroup(ContactGroup, contactViewModel.Contact.UUID, string.Empty);
                                logger.InfoFormat("DropContentProvider: Adding {0} to group {1}.", contactViewModel.Contact.UUID, ContactGroup.Name);
                                added = true;
                            }
                        }
                        else if (contactViewModel.Contact.ContactType != ContactType.Personal || webServicesService.AddContactGroupMember(ContactGroup, contactViewModel.Contact))
                        {
                            ContactGroup.Members.Add(contactViewModel.Contact);
                            contactViewModel.Contact.Groups.Add(ContactGroup);
                            logger.InfoFormat("DropContentProvider: Adding {0} to group {1}.", contactViewModel.Contact.UUID, ContactGroup.Name);
                            added = true;
                        }

                        // Without Ctrl the drop is a move, so the contact is taken out of its
                        // source group after being added here. With Ctrl it is a copy and the
                        // source group is left alone. This matches the Copy/Move effect chosen in
                        // GetContentProviderDropEffects.
                        if (added && (Keyboard.Modifiers & ModifierKeys.Control) != ModifierKeys.Control && contactViewModel.Parent is ContactGroupViewModel)
                        {
                            ContactGroupViewModel sourceGroupViewModel = contactViewModel.Parent as ContactGroupViewModel;
                            if (applicationSettings.SaveContactInDB)
                            {
                                if ((contactViewModel.Contact.ContactType != ContactType.Personal || webServicesService.RemoveContactGroupMember(sourceGroupViewModel.ContactGroup, contactViewModel.Contact)) && sourceGroupViewModel != null)
                                {
                                    contactViewModel.Contact.Groups.Remove(sourceGroupViewModel.ContactGroup);
                                    sourceGroupViewModel.ContactGroup.Members.Remove(contactViewModel.Contact);
                                    contactDB.DeleteContactGroup(contactViewModel.Contact.UUID, sourceGroupViewModel.ContactGroup.ID, string.Empty);
                                    logger.InfoFormat("DropContentProvider: Removing {0} from group {1}.", contactViewModel.Contact.UUID, sourceGroupViewModel.ContactGroup.Name);
                                }
                            }
                            else if (contactViewModel.Contact.ContactType != ContactType.Personal || webServicesService.RemoveContactGroupMember(sourceGroupViewModel.ContactGroup, contactViewModel.Contact))
                            {
                                if (sourceGroupViewModel != null)
                                {
                                    contactViewModel.Contact.Groups.Remove(sourceGroupViewModel.ContactGroup);
                                    sourceGroupViewModel.ContactGroup.Members.Remove(contactViewModel.Contact);
                                    logger.InfoFormat("DropContentProvider: Removing {0} from group {1}.", contactViewModel.Contact.UUID, sourceGroupViewModel.ContactGroup.Name);
                                }
                            }
                        }

                        // Raised after the add and the optional removal so this group's tree item
                        // reflects the new member.
                        this.RaisePropertyChanged("HasChildren");
                        this.RaisePropertyChanged("Children");

                        // In SQL mode the changes were already written above, so a save is
                        // requested only otherwise; a view refresh is always requested.
                        if (!applicationSettings.SaveContactInDB)
                        {
                            Messenger.Default.ThreadSafeSend(new SaveContactsMessage());
                        }
                        Messenger.Default.ThreadSafeSend(new RefreshContactsViewMessage());
                    }
                }
                else if (contentProvider is ContactGroupViewModel)
                {
                    ContactGroupViewModel droppedGroupViewModel = contentProvider as ContactGroupViewModel;
                    // Reorder case: startPosition is this group's Order and endPosition is the
                    // dropped group's. For target 5 and dropped 2, Orders 2 to 5 are decremented,
                    // so 3, 4 and 5 become 2, 3 and 4, and the dropped group takes 5. For target 2
                    // and dropped 5, Orders 2 to 5 become 3 to 6 and the dropped group takes 2.
                    // Equal Orders change nothing.
                    int startPosition = ContactGroup.Order;
                    int endPosition = droppedGroupViewModel.ContactGroup.Order;
                    IList<IContactGroupMember> affectedMembers = null;

                    if (startPosition > endPosition)
                    {
                        affectedMembers = contactsProvider.ContactHierarchy.Where(m => m is IContactGroup
                                                                                    && ((IContactGroup)m).Order <= startPosition
                                                                                    && ((IContactGroup)m).Order >= endPosition).ToList();
                        foreach (IContactGroupMember member in affectedMembers)
                        {
                            IContactGroup group = member as IContactGroup;
                            if (group != null)
                            {
                                group.Order -= 1;
                            }
                        }
                        // The dropped group was shifted along with the others in the loop; this
                        // overwrites that value with the target's old Order.
                        droppedGroupViewModel.ContactGroup.Order = startPosition;
                    }
                    else if (startPosition < endPosition)
                    {
                        affectedMembers = contactsProvider.ContactHierarchy.Where(m => m is IContactGroup
                                                                                    && ((IContactGroup)m).Order <= endPosition
                                                                                    && ((IContactGroup)m).Order >= startPosition).ToList();
                        foreach (IContactGroupMember member in affectedMembers)
                        {
                            IContactGroup group = member as IContactGroup;
                            if (group != null)
                            {
                                group.Order += 1;
                            }
                        }
                        droppedGroupViewModel.ContactGroup.Order = startPosition;
                    }

                    // As in the contact branch, a save is requested only outside SQL mode and a
                    // refresh is always requested.
                    if (!applicationSettings.SaveContactInDB)
                    {
                        Messenger.Default.ThreadSafeSend(new SaveContactsMessage());
                    }
                    Messenger.Default.ThreadSafeSend(new RefreshContactsViewMessage());
                }

                if (contactDB != null)
                {
                    contactDB.Dispose();
                    contactDB = null;
                }
            }
            catch (Exception ex)
            {
                logger.Error("An error occurred dropping a contact or contact group.", ex);
            }
        }

        /// <summary>
        /// Imports dragged external data into this group on a background task; corporate groups are
        /// ignored, matching the None effect from GetPimContentProviderDropEffects. The catch
        /// covers only starting the task; exceptions thrown by Import itself end up on the task.
        /// </summary>
        private void DropPimContentProvider(IDataObject contentProvider, DragEventArgs e)
        {
            if (contactGroup.GroupType == GroupType.Corporate)
            {
                return;
            }

            try
            {
                Task.Factory.StartNew(() => pimService.Import(contentProvider, contactGroup));
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }

        /// <summary>
        /// Decides whether this node may start a drag. Only a top-level group that is not the
        /// recycling group and is not being renamed offers all effects. Contacts and nested groups
        /// get None from this source.
        /// </summary>
        private DragDropEffects GetContentProviderSupportedDragEffects(IContactGroupMemberViewModel contentProvider)
        {
            ContactGroupViewModel groupViewModel = contentProvider as ContactGroupViewModel;
            if (groupViewModel != null && groupViewModel.ContactGroup.ParentGroup == null && !groupViewModel.ContactGroup.IsRecyclingGroup && !groupViewModel.IsInEditMode)
            {
                return DragDropEffects.All;
            }

            return DragDropEffects.None;
        }

        /// <summary>
        /// Decides the drop effect onto this group, and a node cannot be dropped on itself.
        /// Contacts are refused on corporate and recycling groups, and when their view model is
        /// already among this group's members. Otherwise Ctrl gives Copy and no Ctrl gives Move;
        /// DropContentProvider reads Ctrl again to decide on removal from the source. Groups may
        /// move only when they have no parent view model.
        /// </summary>
        private DragDropEffects GetContentProviderDropEffects(IContactGroupMemberViewModel contentProvider)
        {
            if (this == contentProvider)
            {
                return DragDropEffects.None;
            }

            if (contentProvider is ContactViewModel)
            {
                if (ContactGroup.GroupType == GroupType.Corporate || ContactGroup.IsRecyclingGroup)
                {
                    return DragDropEffects.None;
                }

                ContactViewModel contactViewModel = contentProvider as ContactViewModel;
                if (membersCollection.Contains(contactViewModel))
                {
                    return DragDropEffects.None;
                }

                if ((Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
                {
                    return DragDropEffects.Copy;
                }

                return DragDropEffects.Move;
            }

            if (contentProvider is ContactGroupViewModel)
            {
                ContactGroupViewModel groupViewModel = contentProvider as ContactGroupViewModel;
                if (groupViewModel.Parent == null)
                {
                    return DragDropEffects.Move;
                }

                return DragDropEffects.None;
            }

            return DragDropEffects.None;
        }

        /// <summary>
        /// The dragged view model itself is used as the drag data.
        /// </summary>
        private object GetContentProviderData(IContactGroupMemberViewModel contentProvider)
        {
            return contentProvider;
        }

        /// <summary>
        /// External data is accepted as a copy only for non-corporate groups, and only when the PIM
        /// service reports that it can import contacts from it.
        /// </summary>
        private DragDropEffects GetPimContentProviderDropEffects(IDataObject dataObject)
        {
            if (contactGroup.GroupType != GroupType.Corporate && pimService.CanImportContacts(dataObject))
            {
                return DragDropEffects.Copy;
            }

            return DragDropEffects.None;
        }

        private void GiveContentProviderFeedback(IContactGroupMemberViewModel contentProvider, GiveFeedbackEventArgs e)
        {
        }

        /// <summary>
        /// When the member list changes, Refresh re-runs the sort and filter over the linked
        /// collection, then HasChildren is re-announced because the filtered count may differ.
        /// </summary>
        private void HandleContactGroupMembersChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (membersView != null)
            {
                membersView.Refresh();
            }
            this.RaisePropertyChanged("HasChildren");
        }

        /// <summary>
        /// An empty property name means the whole group changed, so the child collection is rebuilt
        /// and the derived properties are re-announced. A changed Members list is relinked, and the
        /// other known names map onto the matching view model property. Unknown names are ignored.
        /// </summary>
        private void HandleContactGroupPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (string.IsNullOrEmpty(e.PropertyName))
            {
                RelinkContactGroupsCollection();
                this.RaisePropertyChanged("HasChildren");
                this.RaisePropertyChanged("IsExpanded");
                this.RaisePropertyChanged("Name");
            }
            else if (e.PropertyName == "HasMembers")
            {
                this.RaisePropertyChanged("HasChildren");
            }
            else if (e.PropertyName == "IsExpanded" || e.PropertyName == "IsExpandedTearOffWindow")
            {
                this.RaisePropertyChanged("IsExpanded");
            }
            else if (e.PropertyName == "Members")
            {
                RelinkContactGroupsCollection();
            }
            else if (e.PropertyName == "Name")
            {
                this.RaisePropertyChanged("Name");
            }
        }

        private void QueryContentProviderContinueDrag(IContactGroupMemberViewModel contentProvider, QueryContinueDragEventArgs e)
        {
        }

        #endregion
    }
}
