namespace Elderix.Communicator.Views.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Windows;
    using System.Windows.Input;
    using Common.Logging;
    using Elderix.Communicator.Collections;
    using Elderix.Communicator.ExtensionMethods;
    using Elderix.Communicator.Messaging;
    using Elderix.Communicator.Models;
    using Elderix.Communicator.Services;
    using Elderix.Communicator.Settings;
    using Elderix.Communicator.Views.Messaging;
    using GalaSoft.MvvmLight.Command;
    using GalaSoft.MvvmLight.Messaging;
    using SyriFen.DesktopAssistant.PIM;
    using SyriFen.Library;
    using SyriFen.PIM;

    /// <summary>
    /// View model for contact folder tree used in window or control hosted in modal.
    /// </summary>
    public class ContactFolderTreeViewModel : WindowViewModel
    {
        /// <summary>
        /// Holds the logger object.
        /// </summary>
        private readonly ILog logger = LogManager.GetLogger<ContactFolderTreeViewModel>();

        /// <summary>
        /// The populate thread.
        /// </summary>
        private BackgroundWorker populateThread;

        /// <summary>
        /// cancel pressed command.
        /// </summary>
        private ICommand cancelCommand;

        /// <summary>
        /// The folder list.
        /// </summary>
        private readonly ThreadSafeObservableCollection<PIMTreeViewItemViewModel> rootList = new ThreadSafeObservableCollection<PIMTreeViewItemViewModel>();

        /// <summary>
        /// Alows selection of people.
        /// </summary>
        private readonly ICollection<IContactLocation> locations = new System.Collections.ObjectModel.Collection<IContactLocation>();

        /// <summary>
        /// Flag to control cancelbility from other factors
        /// </summary>
        private bool canCancel = true;

        /// <summary>
        /// Should we let them import? Not if we're populating
        /// </summary>
        private bool canImport = false;

        /// <summary>
        /// Handles the import command to give back the selected folder.
        /// </summary>
        private ICommand importCommand;

        /// <summary>
        /// Holds the title of the Picker.
        /// </summary>
        private string title;

        /// <summary>
        /// The populating text
        /// </summary>
        private string info = LocalizationHelper.FindString("Populating");

        /// <summary>
        /// Keep a quick reference to the nodes correspondent to the root source (ACT! or LotusNotes)
        /// </summary>
        private readonly Dictionary<PIMType, PIMTreeViewItemViewModel> rootTypeTable = new Dictionary<PIMType, PIMTreeViewItemViewModel>();

        /// <summary>
        /// Holds the help topic for the window.
        /// </summary>
        private string helpTopic;

        /// <summary>
        /// True if the window manages its own close otherwise the using editor manages it.
        /// </summary>
        private readonly bool windowManagedClose;

        /// <summary>
        /// Initializes static members of the <see cref="ContactFolderTreeViewModel"/> class.
        /// </summary>
        static ContactFolderTreeViewModel()
        {
            Sources = PIMViewSource.All;
            // By default a folder is valid if it holds contacts, or if its node has children. Both
            // this and Sources are static, so assigning either one changes every tree created
            // afterwards.
            IsValidFolder = (folder, node) => folder.FolderType == FolderType.Contacts || node.Children.Count > 0;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ContactFolderTreeViewModel"/> class.
        /// </summary>
        /// <param name="list">The list of contact locations.</param>
        /// <param name="title">The title of the control. Should be w window.</param>
        /// <param name="work">The action used to delete/update a batch of contacts.</param>
        /// <param name="windowManagedClose">True if the window manages its own close.</param>
        public ContactFolderTreeViewModel(IEnumerable<IContactLocation> list, string title, Action work, bool windowManagedClose = false)
        {
            this.windowManagedClose = windowManagedClose;
            this.Title = title;
            this.Work = work;

            // Copy into this view model's own collection. UpdateLocations then edits that copy,
            // not the caller's list.
            foreach (var loc in list)
            {
                this.locations.Add(loc);
            }

            Messenger.Default.ThreadSafeRegister<ContactTreePopulateMessage>(this, this.SetInfo);
            Messenger.Default.ThreadSafeRegister<PimReadyMessage>(this, this.HandlePimReadyMessage);

            this.Populate();
        }

        /// <summary>
        /// A source that was installed and configured but not open during population got a disabled
        /// root with no children. When its PimReadyMessage arrives, the root is enabled and given a
        /// dummy child so it shows an expander. Sources with no root in rootTypeTable are ignored.
        /// </summary>
        private void HandlePimReadyMessage(PimReadyMessage message)
        {
            // if it's a PIM we want
            if (this.rootTypeTable.ContainsKey(message.PIMType))
            {
                // then link it so it can expand
                var pimRoot = this.rootTypeTable[message.PIMType];
                pimRoot.Enabled = true;
                pimRoot.Children.Add(PIMTreeViewItemViewModel.GetDummy());
            }
        }

        /// <summary>
        /// Sets the info text according to the population state.
        /// </summary>
        /// <param name="message">The populate message.</param>
        private void SetInfo(ContactTreePopulateMessage message)
        {
            this.Info = LocalizationHelper.FindString(message.Populating ? "Populating" : "Ready");
        }

        /// <summary>
        /// Work delegate allows the Contact tree client to know what to do with the
        /// locations selected after the user hits OK.
        /// </summary>
        public System.Collections.Generic.IEnumerable<IContactLocation> ContactLocations
        {
            get
            {
                return this.locations;
            }
        }

        /// <summary>
        /// Gets the nodes by doing a simple depth-first tree walk to the nth depth.
        /// </summary>
        private IEnumerable<PIMTreeViewItemViewModel> Nodes
        {
            get
            {
                // This is rebuilt lazily every time it is enumerated, so it reflects the children
                // present at that moment.
                return this.Roots.SelectMany(this.PreOrderWalk);
            }
        }

        /// <summary>
        /// Tree walk that gets the node and all decendants of the node, children first.
        /// </summary>
        /// <param name="root">The node to start at.</param>
        /// <returns>An enumerable iterator for the PIMItemTreeViewModels of the tree.</returns>
        private IEnumerable<PIMTreeViewItemViewModel> PreOrderWalk(PIMTreeViewItemViewModel root)
        {
            if (root != null)
            {
                foreach (var node in root.Children)
                {
                    foreach (var child in this.PreOrderWalk(node))
                    {
                        yield return child;
                    }
                }

                yield return root;
            }

            yield break;
        }

        /// <summary>
        /// Gets or sets the Info to be displayed.
        /// </summary>
        public string Info
        {
            get
            {
                return this.info;
            }

            set
            {
                if (value != this.info)
                {
                    this.info = value;
                    this.RaisePropertyChanged("Info");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Title of the window.
        /// </summary>
        public string Title
        {
            get
            {
                return this.title;
            }

            set
            {
                if (this.title != value)
                {
                    this.title = value;
                    this.RaisePropertyChanged("Title");
                }
            }
        }

        /// <summary>
        /// Gets or sets the help topic.
        /// </summary>
        public string HelpTopic
        {
            get
            {
                return this.helpTopic;
            }

            set
            {
                if (this.helpTopic != value)
                {
                    this.helpTopic = value;
                    this.RaisePropertyChanged("HelpTopic");
                }
            }
        }

        /// <summary>
        /// Gets the root list.
        /// </summary>
        public ThreadSafeObservableCollection<PIMTreeViewItemViewModel> Roots
        {
            get
            {
                return this.rootList;
            }
        }

        /// <summary>
        /// Tell the Editors control that the picker has succeeded so it can grab us a list of
        /// Contacts.
        /// </summary>
        public void AcceptClose()
        {
            this.RaiseCloseRequest(true);
        }

        /// <summary>
        /// Gets or sets the import CancelCommand object.
        /// </summary>
        public ICommand ImportCommand
        {
            get
            {
                return this.importCommand
                    ?? (this.importCommand = new RelayCommand(this.UpdateLocationsAndDoWork, () => { return this.canImport; }));
            }

            set
            {
                this.importCommand = value;
            }
        }

        /// <summary>
        /// Gets the cancel CancelCommand object.
        /// </summary>
        public ICommand CancelCommand
        {
            get
            {
                return this.cancelCommand
                    ?? (this.cancelCommand = new RelayCommand(this.Cancel, () => { return this.canCancel; }));
            }
        }

        /// <summary>
        /// Cancels the Dialog without doing anything.
        /// </summary>
        private void Cancel()
        {
            this.RaiseCloseRequest(false);
        }

        /// <summary>
        /// Sets flag that let's us turn off the cancel command according to filtering
        /// by other business logic.
        /// </summary>
        /// <param name="state">True if the cancel command should be allowed.</param>
        public void SetCancel(bool state)
        {
            this.canCancel = state;
            CommandManager.InvalidateRequerySuggested();
        }

        /// <summary>
        /// Gets or sets the list of sources of PIMs from PIMHelper. Used to pick the sources
        /// of PIMs that can be chosen including ACT, Outlook and anything from COM or .NET.
        /// </summary>
        public static ICollection<PIMViewSource> Sources { get; set; }

        /// <summary>
        /// Gets or sets the cutoff for valid folders. Folders are either imbedded contacts or the root. Root nodes
        /// will have items even if we haven't numbered them.
        /// </summary>
        public static Func<IFolder, PIMTreeViewItemViewModel, bool> IsValidFolder { get; set; }

        /// <summary>
        /// Gets or sets the work action to perform when the import button is hit.
        /// </summary>
        public Action Work { get; set; }

        /// <summary>
        /// Populates the tree of contact locations.
        /// </summary>
        public void Populate()
        {
            this.populateThread = new BackgroundWorker { WorkerSupportsCancellation = true, WorkerReportsProgress = true };
            this.populateThread.WorkerSupportsCancellation = true;
            this.populateThread.ProgressChanged += OnPopulateThreadProgressChanged;
            this.populateThread.RunWorkerCompleted += this.OnPopulateThreadRunWorkerCompleted;
            this.populateThread.DoWork += this.DoPopulate;

            this.RaiseShowWaitCursorRequest();
            this.populateThread.RunWorkerAsync();
        }

        /// <summary>
        /// Called when populate thread progress changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event arguments.</param>
        private static void OnPopulateThreadProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        /// <summary>
        /// Called when populate thread run worker completed.
        /// </summary>
        /// <param name="sender">Event sender object.</param>
        /// <param name="e">The event arguments.</param>
        private void OnPopulateThreadRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.logger.Info("Tree population thread completed.");
            // Import stays disabled until population finishes. InvalidateRequerySuggested makes
            // WPF call CanExecute again so the button updates. DoWork clears the flag again, and
            // only this handler sets it back to true.
            this.canImport = true;

            // Update UI
            CommandManager.InvalidateRequerySuggested();
            this.RaiseHideWaitCursorRequest();
        }

        /// <summary>
        /// Does the work to delete or index the pim. Called by the DoWork member.
        /// </summary>
        private void DoWork()
        {
            this.RaiseShowWaitCursorRequest();
            this.canImport = false;
            CommandManager.InvalidateRequerySuggested();
            this.Work();
        }

        /// <summary>
        /// Updates the locations member with values in the tree before sending the work to be done.
        /// </summary>
        private void UpdateLocationsAndDoWork()
        {
            // Locations must be updated before Work runs, so that Work and the caller see the
            // ticked folders. The dialog closes itself only when windowManagedClose is set;
            // otherwise the host editor closes it.
            this.UpdateLocations();
            this.DoWork();
            if (this.windowManagedClose)
            {
                this.AcceptClose();
            }
        }

        /// <summary>
        /// Updates the locations member based on the ticked boxes in the tree. Adjusts for recursive
        /// items.
        /// </summary>
        private void UpdateLocations()
        {
            // Nodes lists every node after all its descendants. A ticked recursive or root parent
            // is therefore handled after its children, and RemoveAllRootedWith then drops the
            // child locations added earlier in this loop, so only the parent covers that path.
            foreach (var node in this.Nodes)
            {
                // Skip any node whose name equals the localized "Populating" text. Such a node has
                // no real contact location to add or remove.
                if (node.Name == LocalizationHelper.FindString("Populating")) continue;
                if (this.locations.Contains(node.ContactLocation))
                {
                    // IsChecked is a nullable bool. The indeterminate state (null) counts as
                    // unticked, so a partly ticked parent is dropped, and any ticked children keep
                    // their own entries.
                    if (node.IsChecked == null || node.IsChecked == false)
                    {
                        this.locations.Remove(node.ContactLocation);
                    }
                    else if (node.IsChecked == true)
                    {
                        // The node's own location also starts with its own FolderPath, so
                        // RemoveAllRootedWith removes it too. That is why it is added back on the
                        // next line.
                        if (node.IsRecursive || node.IsRoot)
                        {
                            // firstly, ensure all nodes that happen to be under the newly selected node are removed.
                            this.RemoveAllRootedWith(node.ContactLocation);
                            this.locations.Add(node.ContactLocation);
                        }

                        var loc = this.locations.First(loc1 => loc1.ID == node.ContactLocation.ID);

                        if (loc != null)
                        {
                            // A root is always stored as recursive, whatever its own flag says.
                            loc.IsRecursive = node.ContactLocation.IsRecursive || node.IsRoot;
                        }
                    }
                }
                else
                {
                    if (node.IsChecked == true)
                    {
                        if (node.IsRecursive || node.IsRoot)
                        {
                            // Again, make sure no nodes that are rooted with this.
                            this.RemoveAllRootedWith(node.ContactLocation);
                        }

                        // Set the flag before adding, so the stored location already says whether
                        // its subfolders are included.
                        node.ContactLocation.IsRecursive = node.IsRecursive || node.IsRoot;
                        this.locations.Add(node.ContactLocation);
                    }
                }
            }
        }

        /// <summary>
        /// Removes any folders in the list that happens to find itself rooted with the location.
        /// </summary>
        /// <param name="IContactLocation">The contact location being checked against.</param>
        private void RemoveAllRootedWith(IContactLocation IContactLocation)
        {
            // Loop over a copy, because removing from the collection while enumerating it would
            // throw InvalidOperationException.
            var listForRemove = new List<IContactLocation>(this.locations);
            foreach (var item in listForRemove)
            {
                if (IsRootedPath(item.FolderPath, IContactLocation.FolderPath) && item.SourceName == IContactLocation.SourceName)
                {
                    this.locations.Remove(item);
                }
            }
        }

        /// <summary>
        /// Returns true if the path equals the root or lies below it at a separator boundary.
        /// </summary>
        private static bool IsRootedPath(string path, string root)
        {
            if (!path.StartsWith(root)) return false;
            if (root.Length == 0 || path.Length == root.Length) return true;
            char last = root[root.Length - 1];
            char next = path[root.Length];
            return last == '\\' || next == '\\';
        }

        /// <summary>
        /// Does tree population. No need to cleanup exceptions. Uses Contact windows and leaves the connection to each open.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The event arguments.
        /// </param>
        private void DoPopulate(object sender, DoWorkEventArgs e)
        {
            // Cancellation is checked once, before any source is read.
            if (this.populateThread.CancellationPending)
            {
                e.Cancel = true;
                return;
            }

            foreach (var source in Sources)
            {
                if (e.Cancel) break;

                if (source.Application.IsInstalled && source.UnderlyingSource.IsConfigured)
                {
                    // we have to Invoke because COM objects must be invoked in order.
                    var item = System.Windows.Application.Current.Dispatcher.Invoke<PIMTreeViewItemViewModel>(() => new PIMTreeViewItemViewModel(
                        source.DisplayName, this.locations, new ContactLocation(source), null)
                    {
                        NotPopulated = !source.Application.HasFolders,
                        HasItems = false,
                        Enabled = source.UnderlyingSource.IsOpen
                    });

                    if (item != null)
                    {
                        // Only enabled roots get a dummy child, so an unopened source shows no
                        // expander until it becomes ready.
                        if (item.Enabled)
                        {
                            // dummy for expander.
                            item.Children.Add(PIMTreeViewItemViewModel.GetDummy());
                        }

                        this.rootList.Add(item);
                        this.rootTypeTable[source.UnderlyingSource.PIMType] = item;
                    }

                    // force refresh
                    this.RaisePropertyChanged("Roots");
                }
            }

            // we're ready to go
            this.Info = LocalizationHelper.FindString("Ready");
        }
    }
}
