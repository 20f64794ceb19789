namespace Elderix.Communicator.Models
{
    using System;
    using System.ComponentModel;
    using Elderix.Communicator.DataProviders;
    using Elderix.Collaboration.Models;

    /// <summary>
    /// Base class for a quick transfer member
    /// </summary>
    public abstract class QuickTransferMember : IQuickTransferMember, INotifyPropertyChanged
    {
        #region Fields
        /// <summary>
        /// Base for transfer entries and groups. Every setter raises PropertyChanged only when the
        /// value changes, except where noted.
        /// </summary>
        private string id;
        private string name;
        private IQuickTransferMember parent;
        private IQuickTransferProvider quickTransferProvider;
        #endregion Fields

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="QuickTransferMember"/> class.
        /// </summary>
        public QuickTransferMember()
            : this(null, Guid.NewGuid().ToString(), string.Empty)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="QuickTransferMember"/> class.
        /// </summary>
        /// <param name="quickTransferProvider">The quick transfer provider.</param>
        public QuickTransferMember(IQuickTransferProvider quickTransferProvider)
            : this(quickTransferProvider, Guid.NewGuid().ToString(), string.Empty)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="QuickTransferMember"/> class.
        /// </summary>
        /// <param name="quickTransferProvider">The quick transfer provider.</param>
        /// <param name="id">The id.</param>
        /// <param name="name">The name.</param>
        public QuickTransferMember(IQuickTransferProvider quickTransferProvider, string id, string name)
        {
            // No handler can be attached yet, so these assignments raise no visible notifications.
            // The parameterless constructors pass a new GUID string as id, an empty name and no
            // provider.
            this.ID = id;
            this.Name = name;
            this.quickTransferProvider = quickTransferProvider;
        }
        #endregion Constructors

        #region Events
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion Events

        #region Properties
        /// <summary>
        /// Gets or sets the ID.
        /// </summary>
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
                    // Note: these are property change notifications for the (UX) viewmodel which wraps the model
                    RaisePropertyChanged("ID");
                }
            }
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                // The value must not be null, because Trim is called on it. Setting the current
                // name again still raises a change: a trailing space is appended so the stored
                // value differs. Example: with the name "Sales", setting "Sales" stores "Sales "
                // and notifies. Setting "Sales" once more stores "Sales" again.
                if (this.name != value.Trim())
                {
                    this.name = value;
                    // Note: these are property change notifications for the (UX) viewmodel which wraps the model
                    RaisePropertyChanged("Name");
                }
                else if (this.name == value.Trim())
                {
                    this.name = value.Trim() + ' ';
                    // Note: these are property change notifications for the (UX) viewmodel which wraps the model
                    RaisePropertyChanged("Name");
                }
            }
        }

        /// <summary>
        /// Computed on each read and never announced through PropertyChanged. It is the position in
        /// the parent group's Items when the parent is a group, otherwise the position in the
        /// provider's top level list, otherwise 0. IndexOf gives -1 when the member is not in that
        /// list.
        /// </summary>
        public int Order { get
        {
            if (Parent != null && Parent is QuickTransferGroup)
            {
                return ((QuickTransferGroup)this.Parent).Items.IndexOf(this);
            }
            else if (this.quickTransferProvider != null && this.quickTransferProvider.QuickTransferItems != null)
            {
                return this.quickTransferProvider.QuickTransferItems.IndexOf(this);
            }
            else
            {
                return 0;
            }
        }
        }

        /// <summary>
        /// Gets or sets the parent.
        /// </summary>
        public IQuickTransferMember Parent
        {
            get
            {
                return this.parent;
            }
            set
            {
                if (this.parent != value)
                {
                    this.parent = value;
                    // Note: these are property change notifications for the (UX) viewmodel which wraps the model
                    RaisePropertyChanged("Parent");
                }
            }
        }

        #endregion Properties

        #region Methods
        /// <summary>
        /// Virtual so that a group can pass the provider on to its children.
        /// </summary>
        public virtual void SetQuickTransferProvider(IQuickTransferProvider quickTransferProvider)
        {
            this.quickTransferProvider = quickTransferProvider;
        }

        protected void RaisePropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion Methods
    }
}
