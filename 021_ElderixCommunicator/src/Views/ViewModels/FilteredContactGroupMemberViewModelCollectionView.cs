namespace Elderix.Communicator.Views.ViewModels
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Windows.Data;

    using Elderix.Communicator.Models;

    /// <summary>
    /// A view over contact rows that shows the rows matching FilterText, leaving out the contacts
    /// of ExclusionList. An empty filter shows nothing.
    /// </summary>
    public class FilteredContactGroupMemberViewModelCollectionView : ListCollectionView
    {
        private string filterText;
        private IList<IContact> exclusionList;

        public FilteredContactGroupMemberViewModelCollectionView(IList list)
            : base(list)
        {
            this.Filter = this.ApplyFilter;
        }

        /// <summary>
        /// Gets or sets the search text; call Refresh to apply it.
        /// </summary>
        public string FilterText
        {
            get { return this.filterText; }
            set { this.filterText = value; }
        }

        public IList<IContact> ExclusionList
        {
            get
            {
                return this.exclusionList;
            }

            set
            {
                this.exclusionList = value;
                this.Refresh();
            }
        }

        private bool ApplyFilter(object item)
        {
            var contactViewModel = item as IContactViewModelBase;
            if (contactViewModel == null || string.IsNullOrEmpty(this.filterText))
            {
                return false;
            }

            if (this.exclusionList != null && this.exclusionList.Contains(contactViewModel.Contact))
            {
                return false;
            }

            return contactViewModel.Matches(this.filterText);
        }
    }
}
