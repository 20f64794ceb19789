/*
 * Shows one contact as a leaf row of the contact tree. It keeps its parent group and its depth,
 * and it reports no children and no expansion. It exposes the contact's company, default number,
 * presence and online state for binding. The contact, display name and picture come from
 * ContactViewModelBase. When that base accepts a property-change event from the linked contact,
 * this class re-raises its own derived properties so the bound row refreshes. Replacing Contact
 * relinks the listener through the base and also announces UnderlyingObject, which the contacts
 * panel reads to find the selected contact.
 */
namespace Elderix.Communicator.Views.ViewModels
{
    using System;
    using System.ComponentModel;

    using Elderix.Communicator.Collections;
    using Elderix.Communicator.DataProviders;
    using Elderix.Communicator.Models;
    using Elderix.Communicator.WebServices;
    using Elderix.Windows.Behaviors;
    using SyriFen.DesktopAssistant.PIM;

    /// <summary>
    /// A contact row of the contact tree, the search results and the participant lists. It is a
    /// leaf of the tree; its parent is the group row it sits in, if any.
    /// </summary>
    public class ContactViewModel : ContactViewModelBase, IContactGroupMemberViewModel
    {
        private readonly IContactsProvider contactsProvider;
        private readonly IPIMService pimService;
        private readonly IWebServicesService webServicesService;
        /// <summary>
        /// Null for a row that has no group above it, such as a top-level or search-result row.
        /// </summary>
        private readonly IContactGroupMemberViewModel parent;
        private bool isMultiSelected;
        private int level;

        public ContactViewModel(IContactsProvider contactsProvider, IPIMService pimService, IWebServicesService webServicesService, IContactGroupMemberViewModel parent, IContact contact)
            : base(contact)
        {
            this.contactsProvider = contactsProvider;
            this.pimService = pimService;
            this.webServicesService = webServicesService;
            this.parent = parent;
            // Depth is one more than the parent's: a contact under a group at level 0 gets 1, and
            // a row with no parent starts at 0.
            this.level = parent != null ? parent.Level + 1 : 0;
            this.ContentProviderDragSource = new GenericDragSource<IContactGroupMemberViewModel>();
        }

        /// <summary>
        /// Gets or sets the contact shown; setting it moves the row to another contact.
        /// </summary>
        public new IContact Contact
        {
            get
            {
                return base.Contact;
            }

            set
            {
                // RelinkContact moves the weak listener, clears the cached picture and raises
                // Contact, DisplayName and ContactImage. UnderlyingObject mirrors Contact, so it
                // is raised here as well, since the base has no such property.
                this.RelinkContact(value);
                this.RaisePropertyChanged("UnderlyingObject");
            }
        }

        public IDragSource ContentProviderDragSource { get; private set; }

        public object UnderlyingObject
        {
            get { return this.Contact; }
        }

        public IContactGroupMemberViewModel Parent
        {
            get { return this.parent; }
        }

        /// <summary>
        /// Explicit implementation so that tree code holding the row as IExpandableVTreeViewItem
        /// sees the same parent.
        /// </summary>
        IExpandableVTreeViewItem IExpandableVTreeViewItem.Parent
        {
            get { return this.parent; }
        }

        public int IndentAmount
        {
            // 16 units per level: level 0 is flush and level 2 gives 32.
            get { return this.level * 16; }
        }

        public int Level
        {
            get
            {
                return this.level;
            }

            set
            {
                // Raised without a change check; IndentAmount is derived from level, so both
                // notifications go together.
                this.level = value;
                this.RaisePropertyChanged("Level");
                this.RaisePropertyChanged("IndentAmount");
            }
        }

        public bool HasChildren
        {
            get { return false; }
        }

        /// <summary>
        /// A leaf never expands: the getter stays false and the setter discards the value, so code
        /// that expands every row can include contact rows.
        /// </summary>
        public bool IsExpanded
        {
            get { return false; }
            set { }
        }

        public bool IsFilteringChildren
        {
            get { return false; }
        }

        public ICollectionView Children
        {
            // No child collection, in line with HasChildren being false.
            get { return null; }
        }

        public bool IsMultiSelected
        {
            get
            {
                return this.isMultiSelected;
            }

            set
            {
                // Notifies only on a real change, so setting the same selection again raises
                // nothing.
                if (this.isMultiSelected != value)
                {
                    this.isMultiSelected = value;
                    this.RaisePropertyChanged("IsMultiSelected");
                }
            }
        }

        /// <summary>
        /// Gets the contact's company, shown under the name.
        /// </summary>
        public string CompanyName
        {
            get { return this.Contact != null ? this.Contact.CompanyName : string.Empty; }
        }

        /// <summary>
        /// Gets the contact's default number.
        /// </summary>
        public string DefaultNumber
        {
            // Uses the formatted DisplayNumber, whereas the name fallback in GetDisplayName uses
            // the raw Number.
            get { return this.Contact != null && this.Contact.DefaultPhone != null ? this.Contact.DefaultPhone.DisplayNumber : string.Empty; }
        }

        /// <summary>
        /// Gets the contact's presence on the communications server, if it has one.
        /// </summary>
        public IContactCommunicatorPresence Presence
        {
            get { return this.Contact != null ? this.Contact.CommunicatorPresence : null; }
        }

        public bool IsOnline
        {
            get { return this.Contact != null && this.Contact.IsOnline; }
        }

        public override bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            // The base returns true only for a property-change event from the linked contact. The
            // listener covers all properties, so any contact change re-raises these four derived
            // values.
            if (base.ReceiveWeakEvent(managerType, sender, e))
            {
                this.RaisePropertyChanged("CompanyName");
                this.RaisePropertyChanged("DefaultNumber");
                this.RaisePropertyChanged("Presence");
                this.RaisePropertyChanged("IsOnline");
                return true;
            }

            return false;
        }

        public override string ToString()
        {
            // The row shows as the contact's formatted name wherever it is turned into text.
            return this.DisplayName;
        }
    }
}
