/*
 * Represents a launch pad folder that holds other launch pad members, items or further groups, in
 * an observable collection. It also tracks whether the folder is expanded in the main view and in
 * a tear-off window. Giving a group a provider passes that provider down through every member it
 * contains.
 */
using System;
using Elderix.Communicator.Collections;
using Elderix.Communicator.DataProviders;
using Newtonsoft.Json;

namespace Elderix.Communicator.Models
{
    /// <summary>
    /// Object container
    /// </summary>
    [JsonObject(IsReference = true)]
    public class LaunchPadGroup : LaunchPadMember
    {
        #region Members
        private ThreadSafeObservableCollection<ILaunchPadMember> items;
        private bool isExpanded;
        private bool isExpandedTearOffWindow;
        #endregion

        #region Constructors
        public LaunchPadGroup()
            : this(null, Guid.NewGuid().ToString(), string.Empty)
        {
        }

        public LaunchPadGroup(ILaunchPadProvider launchPadProvider)
            : this(launchPadProvider, Guid.NewGuid().ToString(), string.Empty)
        {
        }

        public LaunchPadGroup(ILaunchPadProvider launchPadProvider, string id, string name)
            : base(launchPadProvider, id, name)
        {
            // Each group gets its own empty collection here, and the setter is private, so no
            // outside code can replace the list.
            this.Items = new ThreadSafeObservableCollection<ILaunchPadMember>();
            // The field is already false, so this assignment raises no event.
            this.IsExpanded = false;
        }
        #endregion

        #region Properties
        public ThreadSafeObservableCollection<ILaunchPadMember> Items 
        {
            get
            {
                return this.items;
            }

            private set
            {
                if (this.items != value)
                {
                    this.items = value;
                    this.RaisePropertyChanged("Items");
                }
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
                }
            }
        }

        public bool IsExpandedTearOffWindow
        {
            get
            {
                return this.isExpandedTearOffWindow;
            }

            set
            {
                if (this.isExpandedTearOffWindow != value)
                {
                    this.isExpandedTearOffWindow = value;
                    this.RaisePropertyChanged("IsExpandedTearOffWindow");
                }
            }
        }

        #endregion

        #region Method
        public override void SetLaunchPadProvider(ILaunchPadProvider launchPadProvider)
        {
            // Stores the provider on this group first, so its own Order can look it up.
            base.SetLaunchPadProvider(launchPadProvider);

            foreach (ILaunchPadMember item in this.Items)
            {
                // Dispatches through ILaunchPadMember, so a nested LaunchPadGroup runs this same
                // override and carries the provider one level further down.
                item.SetLaunchPadProvider(launchPadProvider);
            }
        }

        #endregion
    }
}
