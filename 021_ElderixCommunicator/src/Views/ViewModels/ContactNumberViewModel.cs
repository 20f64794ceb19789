using System.ComponentModel;
using System.Linq;
using GalaSoft.MvvmLight;
using Elderix.Communicator.Models;
using Elderix.Communicator.Collections;

namespace Elderix.Communicator.Views.ViewModels
{
    /// <summary>
    /// Tree item for one of a contact's phone numbers. It is always a leaf and keeps no parent
    /// link.
    /// </summary>
    public class ContactNumberViewModel : ViewModelBase, IContactGroupMemberViewModel
    {
        #region Data Members
        private IContact contact;
        private string displayName;
        private IPhone defaultPhone;
        private bool isExpanded = false;
        private bool isMultiSelected;
        private int level = 1;
        #endregion

        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="contact"></param>
        /// <param name="displayName"></param>
        /// <param name="phone"></param>
        public ContactNumberViewModel(IContact contact, string displayName, IPhone phone)
        {
            this.contact = contact;
            this.displayName = displayName;
            this.defaultPhone = phone;
        }

        /// <summary>
        /// Gets the display name for the actual phone number associated with this item.
        /// </summary>
        public string DisplayName
        {
            get { return this.displayName; }
        }

        /// <summary>
        /// The actual phone number that this instance represents.
        /// For example a DefaultPhone my display as 'Work ()' and then
        /// the IPhone instance that will be accessible from this object
        /// has a Number property that contains the phone number itself.
        /// </summary>
        public IPhone DefaultPhone
        {
            get { return defaultPhone; }
        }

        public int IndentAmount
        {
            // 16 per level: the default level 1 gives 16, level 2 gives 32.
            get { return level * 16; }
        }

        public IContactGroupMemberViewModel Parent
        {
            // Both this and the IExpandableVTreeViewItem Parent always return null.
            get { return null; }
        }

        IExpandableVTreeViewItem IExpandableVTreeViewItem.Parent
        {
            get { return null; }
        }

        public int Level
        {
            get { return level; }
            // No range check; IndentAmount scales with whatever value is set.
            set { level = value; }
        }

        public ICollectionView Children
        {
            // Leaf item: Children is always null and HasChildren always false.
            get { return null; }
        }

        public bool IsMultiSelected
        {
            get { return isMultiSelected; }
            set
            {
                if (isMultiSelected != value)
                {
                    isMultiSelected = value;
                }
            }
        }

        public bool IsExpanded
        {
            get { return isExpanded; }
            set
            {
                if (value != isExpanded)
                {
                    isExpanded = value;
                }
            }
        }

        public bool IsFilteringChildren
        {
            get { return false; }
        }

        public bool HasChildren
        {
            get { return false; }
        }

        public object UnderlyingObject
        {
            // Returns the owning contact, not the phone; the number itself is reached through
            // DefaultPhone.
            get { return contact; }
        }
    }
}
