/*
 * Base for launch pad entries: holds the identifier, display name, corporate flag, parent link and
 * the provider whose top-level list the entry may sit in. It raises PropertyChanged on each
 * change. Order is computed on every read from where the member sits now, either in its parent
 * group's Items or in the provider's LaunchPadItems. Groups override SetLaunchPadProvider to pass
 * a new provider on to their children.
 */
using System;
using System.ComponentModel;
using Elderix.Communicator.DataProviders;
using Newtonsoft.Json;

namespace Elderix.Communicator.Models
{
    public abstract class LaunchPadMember : ILaunchPadMember, INotifyPropertyChanged
    {
        #region Members
        private ILaunchPadProvider launchPadProvider;
        private string id;
        private bool isCorporateMember;
        private string name;
        private ILaunchPadMember parent;
        #endregion

        #region Constructors
        public LaunchPadMember()
            : this(null, Guid.NewGuid().ToString(), string.Empty)
        {
        }

        public LaunchPadMember(ILaunchPadProvider launchPadProvider)
            : this(launchPadProvider, Guid.NewGuid().ToString(), string.Empty)
        {
        }

        public LaunchPadMember(ILaunchPadProvider launchPadProvider, string id, string name)
        {
            // Assigned to the field rather than through the virtual SetLaunchPadProvider, so a
            // derived override does not run before the derived constructor has set up its own
            // state.
            this.launchPadProvider = launchPadProvider;
            this.ID = id;
            this.Name = name;
            // The field is already false, so no event is raised here.
            this.IsCorporateMember = false;
        }
        #endregion

        #region Events
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Properties

        public string ID
        {
            get
            {
                return this.id;
            }

            set
            {
                if (this.id != value)
                {
                    this.id = value;
                    this.RaisePropertyChanged("ID");
                }
            }
        }

        public bool IsCorporateMember
        {
            get
            {
                return this.isCorporateMember;
            }

            set
            {
                if (this.isCorporateMember != value)
                {
                    isCorporateMember = value;
                    this.RaisePropertyChanged("IsCorporateMember");
                }
            }
        }

        public string Name
        {
            get
            {
                return this.name;
            }

            set
            {
                // Every assignment raises Name. A value whose trimmed form differs from the
                // current name is stored as given, untrimmed; one equal to it is stored with a
                // trailing space. Example: with name "Sales", assigning "Sales" stores "Sales ";
                // assigning "Sales" again now differs and stores "Sales".
                if (this.name != value.Trim())
                {
                    this.name = value;
                    this.RaisePropertyChanged("Name");
                }
                else
                    if (this.name == value.Trim())
                    {
                        this.name = value.Trim() + " "; // This is a hack to make the view update its data bindings.
                        this.RaisePropertyChanged("Name");
                    }
            }
        }

        public int Order
        {
            get
            {
                // With a parent set, the index comes from the parent cast to LaunchPadGroup; with
                // no parent, from the provider's LaunchPadItems, or 0 when there is no provider.
                // IndexOf gives -1 if the member is not in that list.
                return ((this.parent != null) || (this.parent is LaunchPadGroup)) ?
                    ((LaunchPadGroup)this.parent).Items.IndexOf(this) :
                    (this.launchPadProvider == null) ? 0 : this.launchPadProvider.LaunchPadItems.IndexOf(this);
            }
        }

        public ILaunchPadMember Parent
        {
            get
            {
                return this.parent;
            }

            set
            {
                // Setting Parent does not add the member to the parent's Items; Order reads that
                // list, so the member should be placed there as well.
                if (this.parent != value)
                {
                    this.parent = value;
                    this.RaisePropertyChanged("Parent");
                }
            }
        }

        #endregion

        #region Methods
        public virtual void SetLaunchPadProvider(ILaunchPadProvider launchPadProvider)
        {
            // Only stores the reference and raises no event; Order uses the new provider on its
            // next read.
            this.launchPadProvider = launchPadProvider;
        }

        /// <summary>
        /// Raises a property changed event.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        protected void RaisePropertyChanged(string propertyName)
        {
            // Taking a local copy keeps a concurrent unsubscribe from leaving a null delegate
            // between the check and the call.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
