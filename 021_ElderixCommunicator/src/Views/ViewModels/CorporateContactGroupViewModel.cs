namespace Elderix.Communicator.Views.ViewModels
{
    #region using directives

    using System;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Data;
    using Common.Logging;
    using GalaSoft.MvvmLight.Threading;
    using Elderix.Communicator.Collections;
    using Elderix.Communicator.DataProviders;
    using Elderix.Communicator.Models;
    using Elderix.Communicator.Settings;
    using Elderix.Communicator.WebServices;
    using SyriFen.DesktopAssistant.PIM;

    #endregion

    /// <summary>
    /// Class for corporate type contact group view models
    /// </summary>
    public class CorporateContactGroupViewModel : ContactGroupViewModel
    {
        #region Fields

        /// <summary>
        /// Handles all logging messages from this class
        /// </summary>
        private readonly ILog logger = LogManager.GetLogger<CorporateContactGroupViewModel>();

        /// <summary>
        /// stores flattened members (sub-groups' members, etc.) of the view model
        /// </summary>
        private ReadOnlyLinkedCollection<IContact, IContactGroupMemberViewModel> flattenedMembersCollection;

        /// <summary>
        /// stores flattened members (sub-groups' members, etc.) view of the view model
        /// </summary>
        private ListCollectionView flattenedMembersView;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="CorporateContactGroupViewModel" /> class.
        /// </summary>
        /// <param name="applicationSettings">The application settings.</param>
        /// <param name="contactsProvider">The contacts provider.</param>
        /// <param name="pimService">The PIM service.</param>
        /// <param name="webServicesService">The web services service.</param>
        /// <param name="parent">The parent.</param>
        /// <param name="contactGroup">The contact group.</param>
        /// <param name="isTearOffWindow">if set to <c>true</c> [is tear off window].</param>
        /// <param name="includeMemberViewModels">if set to <c>true</c> [include member view models].</param>
        public CorporateContactGroupViewModel(
            IApplicationSettings applicationSettings,
            IContactsProvider contactsProvider,
            IPIMService pimService,
            IWebServicesService webServicesService,
            IContactGroupMemberViewModel parent,
            IContactGroup contactGroup,
            bool isTearOffWindow,
            bool includeMemberViewModels) :
                base(
                applicationSettings,
                contactsProvider,
                pimService,
                webServicesService,
                parent,
                contactGroup,
                isTearOffWindow,
                includeMemberViewModels)
        {
            // Only the setting for this window kind is watched. The main window and a tear-off
            // window therefore switch between folders and the flat list independently. Because the
            // listener is weak, the settings object does not keep this view model alive.
            PropertyChangedEventManager.AddListener(
                            this.ApplicationSettings,
                            this,
                            this.IsTearOffWindow ? "IsShowingCorporateFoldersTearOffWindow" : "IsShowingCorporateFolders");
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the .NET ListCollectionView object of the <see cref="MembersCollection"/> or the <see cref="flattenedMembersView"/>.
        /// if <see cref="IApplicationSettings.IsShowingCorporateFolders"/> is false, return the <see cref="flattenedMembersView"/>.
        /// </summary>
        /// <value>
        /// The <see cref="flattenedMembersView"/> property is only returned if IsShowingCorporateFolders is false.
        /// </value>
        protected override System.Windows.Data.ListCollectionView MembersView
        {
            get
            {
                var showFolder = this.IsTearOffWindow ? this.ApplicationSettings.IsShowingCorporateFoldersTearOffWindow : this.ApplicationSettings.IsShowingCorporateFolders;
                if (!showFolder)
                {
                    // This is null until a relink has run with folders off. It is reset to null
                    // when folders are turned back on.
                    return this.flattenedMembersView;
                }

                return base.MembersView;
            }
        }
        #endregion

        #region Methods

        #region Public
        /// <summary>
        /// handles the listening PropertyChangedEvent changed.
        /// </summary>
        /// <param name="managerType">The type of the manager that delivered the event.</param>
        /// <param name="sender">The object that originated the event.</param>
        /// <param name="e">The event data.</param>
        /// <returns>
        /// true if the listener handled the event; otherwise, false.
        /// </returns>
        public override bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            // From the settings object only the registered folder setting arrives here, so each
            // switch between folders and the flat list causes one rebuild.
            if (managerType == typeof(PropertyChangedEventManager) && sender == this.ApplicationSettings)
            {
                this.RelinkContactGroupsCollection();
                return true;
            }
            else
            {
                this.logger.DebugFormat("Leaving CorporateContactGroupViewModel.ReceiveWeakEvent ({0},{1})", managerType.Name, sender.GetType().Name);
                return base.ReceiveWeakEvent(managerType, sender, e);
            }
        }

        /// <summary>
        /// Relinks the contact groups collection.
        /// </summary>
        protected override void RelinkContactGroupsCollection()
        {
            // This must read the same setting as MembersView. If the two differed, MembersView
            // would return a view that this method never built.
            var showFolder = this.IsTearOffWindow ? this.ApplicationSettings.IsShowingCorporateFoldersTearOffWindow : this.ApplicationSettings.IsShowingCorporateFolders;
            if (showFolder)
            {
                // Invoke is synchronous, so the rebuild has finished on the UI thread before this
                // method returns.
                DispatcherHelper.UIDispatcher.Invoke(
                 () =>
                 {
                     // The flat list is dropped before the base rebuilds the folder tree, so the
                     // two sets of member view models are never held at once.
                     if (this.flattenedMembersCollection != null)
                     {
                         this.flattenedMembersCollection.Clear();
                         this.flattenedMembersView = null;
                     }

                     base.RelinkContactGroupsCollection();
                 });
            }
            else
            {
                DispatcherHelper.UIDispatcher.Invoke(
                    () =>
                    {
                        // This mirrors the branch above: the folder members are cleared before the
                        // flat list is built.
                        if (this.MembersCollection != null)
                        {
                            this.MembersCollection.Clear();
                            this.MembersView = null;
                        }

                        // Every contact from the provider is wrapped here, whatever its type. The
                        // filter set below narrows the list to corporate contacts.
                        this.flattenedMembersCollection = new ReadOnlyLinkedCollection<IContact, IContactGroupMemberViewModel>(
                            this.ContactsProvider.Contacts, member => this.CreateChildContactGroupMemberViewModel(member));
                        this.flattenedMembersView = CollectionViewSource.GetDefaultView(this.flattenedMembersCollection) as ListCollectionView;
                        // Sort and filter are set on the collection's default view. Any other
                        // binding to this collection sees the same order and filter.
                        this.flattenedMembersView.CustomSort = new ContactGroupMemberViewModelComparer();
                        this.flattenedMembersView.Filter = new Predicate<object>(this.AllCorporateContactsFilter);

                        // Raise PropertyChanged on the Children and HasChildren properties to signal that those
                        // property values have changed (even though the actual property objects may be the same).
                        this.RaisePropertyChanged("Children");
                        this.RaisePropertyChanged("HasChildren");
                    });
            }
        }
        #endregion

        #region Private

        /// <summary>
        /// Keeps only corporate contacts
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns>whether the contact should be displayed.</returns>
        private bool AllCorporateContactsFilter(object item)
        {
            if (item == null)
            {
                return false;
            }

            // Only contact view models that wrap a corporate IContact pass this check. Everything
            // else is hidden before the filter text is applied, including group items.
            if (item is ContactViewModel && ((ContactViewModel)item).UnderlyingObject is IContact
                && ((IContact)((ContactViewModel)item).UnderlyingObject).ContactType == ContactType.Corporate)
            {
                return this.ApplyFilterTextFilter(item);
            }

            return false;
        }
        #endregion

        #endregion
    }
}
