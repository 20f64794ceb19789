/*
 * Models one folder node of the address book tree with a tri-state tick box and lazy loading of
 * subfolders. Ticking a node pushes a definite state down to all its descendants and then asks
 * each ancestor in turn to recompute its state from its own children. Expanding a node whose sole
 * child is the placeholder reads the real subfolders through a PIMView, wraps each one in a new
 * node sharing the same stored-location list, and announces the start and end of loading through
 * the messenger.
 */
namespace Elderix.Communicator.Views.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Common.Logging;
    using GalaSoft.MvvmLight;
    using GalaSoft.MvvmLight.Messaging;

    using Elderix.Communicator.Collections;
    using Elderix.Communicator.ExtensionMethods;
    using Elderix.Communicator.Views.Messaging;
    using SyriFen.DesktopAssistant.PIM;
    using SyriFen.Library;
    using SyriFen.PIM;

    /// <summary>
    /// A folder of an address book in the contact folder tree. Its subfolders are read from the
    /// address book the first time it is expanded; until then a dummy child gives it an expander.
    /// Ticking a folder ticks its subfolders; a folder whose subfolders are ticked differently is
    /// indeterminate (null).
    /// </summary>
    public class PIMTreeViewItemViewModel : ViewModelBase
    {
        private readonly ILog logger = LogManager.GetLogger<PIMTreeViewItemViewModel>();
        /// <summary>
        /// The stored import locations, shared by every node of one tree and used only to decide a
        /// new node's first state.
        /// </summary>
        private readonly ICollection<IContactLocation> locations;
        private readonly ThreadSafeObservableCollection<PIMTreeViewItemViewModel> children = new ThreadSafeObservableCollection<PIMTreeViewItemViewModel>();
        private bool? isChecked;
        private bool isExpanded;
        private bool isRecursive;
        private bool enabled = true;

        public PIMTreeViewItemViewModel(string name, ICollection<IContactLocation> locations, IContactLocation contactLocation, PIMTreeViewItemViewModel parent)
        {
            this.Name = name;
            this.locations = locations;
            this.ContactLocation = contactLocation;
            this.Parent = parent;

            // A node counts as stored when some location has both the same ID and the same source
            // name.
            var stored = locations != null && contactLocation != null ? locations.FirstOrDefault(l => l.ID == contactLocation.ID && l.SourceName == contactLocation.SourceName) : null;
            if (stored != null)
            {
                this.isChecked = true;
                this.isRecursive = stored.IsRecursive;
            }
            else
            {
                // An unstored folder starts ticked only under a ticked parent that imports its
                // subfolders; otherwise, and for the placeholder, it starts unticked.
                this.isChecked = parent != null && parent.IsChecked == true && parent.IsRecursive ? true : (bool?)false;
            }
        }

        public string Name { get; private set; }

        public IContactLocation ContactLocation { get; private set; }

        public PIMTreeViewItemViewModel Parent { get; private set; }

        public ThreadSafeObservableCollection<PIMTreeViewItemViewModel> Children
        {
            get { return this.children; }
        }

        public bool IsRoot
        {
            get { return this.Parent == null; }
        }

        /// <summary>
        /// Gets or sets whether the folder's subfolders have not been read yet.
        /// </summary>
        public bool NotPopulated { get; set; }

        /// <summary>
        /// Gets or sets whether the folder holds contacts itself.
        /// </summary>
        public bool HasItems { get; set; }

        public bool Enabled
        {
            get
            {
                return this.enabled;
            }

            set
            {
                if (this.enabled != value)
                {
                    this.enabled = value;
                    this.RaisePropertyChanged("Enabled");
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the folder's subfolders are imported along with it.
        /// </summary>
        public bool IsRecursive
        {
            get
            {
                return this.isRecursive;
            }

            set
            {
                if (this.isRecursive != value)
                {
                    this.isRecursive = value;
                    this.RaisePropertyChanged("IsRecursive");
                }
            }
        }

        public bool? IsChecked
        {
            get
            {
                return this.isChecked;
            }

            set
            {
                this.SetIsChecked(value, true, true);
            }
        }

        public bool IsExpanded
        {
            get
            {
                return this.isExpanded;
            }

            set
            {
                if (this.isExpanded != value)
                {
                    this.isExpanded = value;
                    this.RaisePropertyChanged("IsExpanded");
                    // Subfolders are read only when the sole child is the placeholder, so later
                    // expansions do not read them again.
                    if (value && this.children.Count == 1 && this.children[0].IsDummy)
                    {
                        this.Populate();
                    }
                }
            }
        }

        private bool IsDummy
        {
            // Only the placeholder is built without a location.
            get { return this.ContactLocation == null; }
        }

        /// <summary>
        /// Gets a placeholder child that shows an expander before the subfolders are read.
        /// </summary>
        public static PIMTreeViewItemViewModel GetDummy()
        {
            // Disabled so the placeholder itself cannot be ticked.
            return new PIMTreeViewItemViewModel(LocalizationHelper.FindString("Populating"), null, null, null) { Enabled = false };
        }

        private void SetIsChecked(bool? value, bool updateChildren, bool updateParent)
        {
            // Stopping on an unchanged value ends the walk up the tree once an ancestor's state is
            // already right.
            if (this.isChecked == value)
            {
                return;
            }

            this.isChecked = value;
            // A null state is never pushed down; children are told not to update the parent, so
            // the parent is recomputed once after all of them instead of once per child.
            if (updateChildren && value.HasValue)
            {
                this.children.ForEach(c => c.SetIsChecked(value, true, false));
            }

            if (updateParent && this.Parent != null)
            {
                this.Parent.VerifyCheckState();
            }

            // Raised after children and ancestors have been updated.
            this.RaisePropertyChanged("IsChecked");
        }

        private void VerifyCheckState()
        {
            // The placeholder is left out, so a node that has not been read counts as having no
            // children.
            var real = this.children.Where(c => !c.IsDummy).ToList();
            bool? state = null;
            // All real children ticked gives true, all unticked gives false and a mix gives null;
            // with no real children the first test fails and All on an empty list gives false.
            if (real.Count > 0 && real.All(c => c.IsChecked == true))
            {
                state = true;
            }
            else if (real.All(c => c.IsChecked == false))
            {
                state = false;
            }

            // Goes on upward through the parents but does not push the computed state back down.
            this.SetIsChecked(state, false, true);
        }

        /// <summary>
        /// Reads the subfolders of the folder from its address book.
        /// </summary>
        private void Populate()
        {
            // Announces the start of loading; the finally block always announces its end, even
            // when reading fails.
            Messenger.Default.Send(new ContactTreePopulateMessage(true));
            try
            {
                // Clearing removes the placeholder before the real subfolders are added.
                this.children.Clear();
                using (var view = new PIMView())
                {
                    var folder = this.ContactLocation.Resolve(view);
                    if (folder != null && folder.Folders != null)
                    {
                        foreach (var subFolder in folder.Folders)
                        {
                            // The new location is built from this node's location and the
                            // subfolder, which requires this node's location to be a
                            // ContactLocation.
                            var location = new ContactLocation((ContactLocation)this.ContactLocation, subFolder);
                            var node = new PIMTreeViewItemViewModel(subFolder.Name, this.locations, location, this) { HasItems = subFolder.HasItems };
                            if (!subFolder.Leaf)
                            {
                                // Subfolders that may have their own subfolders get a placeholder
                                // so they show an expander.
                                node.Children.Add(GetDummy());
                            }

                            // The static check, when set, can leave a subfolder out of the tree.
                            if (ContactFolderTreeViewModel.IsValidFolder == null || ContactFolderTreeViewModel.IsValidFolder(subFolder, node))
                            {
                                this.children.Add(node);
                            }
                        }
                    }
                }

                // Set only after every subfolder has been read; a failure is logged and leaves it
                // unchanged.
                this.NotPopulated = false;
            }
            catch (Exception ex)
            {
                this.logger.Error("Reading the subfolders of " + this.Name + " failed.", ex);
            }
            finally
            {
                Messenger.Default.Send(new ContactTreePopulateMessage(false));
            }
        }
    }
}
