/*
 * Models one node of a folder tree that loads its child folders only when the node is first
 * expanded. A node built with lazyLoadFolders gets the shared placeholder as its only child so the
 * tree can show an expander. Expanding or collapsing the node while that placeholder is still
 * there queues LoadFolders on the application dispatcher. LoadFolders swaps the placeholder for
 * one node per subfolder, resolved through the node's ContactLocation, and raises the static Busy
 * and Ready events around that work. Enumerating a node yields the node itself and then all of its
 * descendants, depth-first.
 */
using GalaSoft.MvvmLight.Threading;
using Elderix.Communicator.Collections;
using SyriFen.DesktopAssistant.PIM;
using SyriFen.Library;
using SyriFen.PIM;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Elderix.Communicator.Views.ViewModels
{
    public class OutlookTreeViewItemViewModel : INotifyPropertyChanged, IEnumerable<OutlookTreeViewItemViewModel>
    {
        /// <summary>
        /// One placeholder instance is shared by every node, and HasDummyChild compares by
        /// reference, so only this exact object counts as "not loaded yet". It is built with
        /// lazyLoadFolders false, so it never holds a placeholder of its own.
        /// </summary>
        private static readonly OutlookTreeViewItemViewModel DummyChild =
            new OutlookTreeViewItemViewModel(LocalizationHelper.FindString("Populating"), false, string.Empty);

        /// <summary>
        /// A node gets a placeholder only when its folder has subfolders, so leaf folders show no
        /// expander. The factory also sets ContactLocation, which LoadFolders needs when the node
        /// is later expanded.
        /// </summary>
        public static readonly Func<IFolder, ContactLocation, string, OutlookTreeViewItemViewModel> ItemFactory =
            (folder, location, id) => new OutlookTreeViewItemViewModel(folder.Name, folder.Folders.Any(), id)
                {
                    ContactLocation = location,
                    FolderType = folder.FolderType
                };

        private bool isExpanded;

        public OutlookTreeViewItemViewModel(string name, bool lazyLoadFolders, string id)
        {
            this.Folders = new ThreadSafeObservableCollection<OutlookTreeViewItemViewModel>();

            this.Name = name;
            this.ID = id;
            if (lazyLoadFolders)
            {
                this.Folders.Add(DummyChild);
            }
        }

        public ThreadSafeObservableCollection<OutlookTreeViewItemViewModel> Folders { get; private set; }

        public string Name { get; set; }

        public string ImagePath { get; set; }

        public bool NotPopulated { get; set; }

        public ContactLocation ContactLocation { get; set; }

        public FolderType FolderType { get; set; }

        public bool IsExpanded
        {
            get
            {
                return this.isExpanded;
            }

            set
            {
                if (value == this.isExpanded)
                {
                    return;
                }

                this.isExpanded = value;
                this.OnPropertyChanged("IsExpanded");

                // Loading is queued with BeginInvoke so the setter returns at once. Once the
                // placeholder is removed, HasDummyChild is false and later expansions do not
                // reload.
                if (this.HasDummyChild)
                {
                    Action a = this.LoadFolders;
                    System.Windows.Application.Current.Dispatcher.BeginInvoke(a);
                }
            }
        }

        private void LoadFolders()
        {
            FireBusy();

            // The placeholder is removed before any real children are added, so the placeholder
            // and real folders never appear together.
            this.Folders.Remove(DummyChild);

            using (var writer = new SyriFen.PIM.PIMView())
            {
                // The resolved folder comes from the PIMView opened here and is only used inside
                // this using block.
                var folder = this.ContactLocation.Resolve(writer);
                foreach (var child in folder.Folders)
                {
                    // Each child's location is built from this node's location plus the child
                    // folder, so a deeper node can be resolved again when it is expanded.
                    var childLocation = new ContactLocation(this.ContactLocation, child);

                    var item = DispatcherHelper.UIDispatcher.Invoke(ItemFactory, child, childLocation, child.ID) as OutlookTreeViewItemViewModel;
                    this.Folders.Add(item);
                }
            }

            FireReady();
        }

        public static event EventHandler Busy;

        public static void FireBusy()
        {
            var busy = Busy;
            if (busy != null)
            {
                busy(null, EventArgs.Empty);
            }
        }

        public static event EventHandler Ready;

        public static void FireReady()
        {
            var ready = Ready;
            if (ready != null)
            {
                ready(null, EventArgs.Empty);
            }
        }

        public bool HasDummyChild
        {
            get
            {
                return this.Folders.Count == 1 && this.Folders[0] == DummyChild;
            }
        }

        public bool IsSelected { get; set; }

        public string ID { get; set; }

        public IEnumerator<OutlookTreeViewItemViewModel> GetEnumerator()
        {
            // Pre-order walk: a root A with children B (which holds C) and D yields A, B, C, D. A
            // node that has not been loaded also yields its placeholder.
            yield return this;

            if (this.Folders.Count > 0)
            {
                foreach (var folder in this.Folders)
                {
                    foreach (var child in folder)
                    {
                        yield return child;
                    }
                }
            }
        }

        [field: NonSerializedAttribute()]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }
}
