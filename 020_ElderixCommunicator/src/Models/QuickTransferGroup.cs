namespace Elderix.Communicator.Models
{
    using System;
    using Elderix.Communicator.Collections;
    using Elderix.Communicator.DataProviders;
    using Newtonsoft.Json;

    /// <summary>
    /// A Quick Transfer Group with a list of sub-items
    /// </summary>
    [JsonObject(IsReference = true)]
    public class QuickTransferGroup : QuickTransferMember
    {
        #region Fields
        /// <summary>
        /// Serialized with Json.NET references, so a group instance that is reached again is
        /// written as a reference rather than serialized a second time.
        /// </summary>
        private ThreadSafeObservableCollection<IQuickTransferMember> items;
        private bool isExpanded;
        private bool isExpandedTearOffWindow;
        #endregion Fields

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="QuickTransferGroup"/> class.
        /// </summary>
        public QuickTransferGroup()
            : this(null, Guid.NewGuid().ToString(), string.Empty)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="QuickTransferGroup"/> class.
        /// </summary>
        /// <param name="quickTransferProvider">The quick transfer provider.</param>
        public QuickTransferGroup(IQuickTransferProvider quickTransferProvider)
            : this(quickTransferProvider, Guid.NewGuid().ToString(), string.Empty)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="QuickTransferGroup"/> class.
        /// </summary>
        /// <param name="quickTransferProvider">The quick transfer provider.</param>
        /// <param name="id">The id.</param>
        /// <param name="name">The name.</param>
        public QuickTransferGroup(IQuickTransferProvider quickTransferProvider, string id, string name)
            : base(quickTransferProvider, id, name)
        {
            // Items is never null after construction. The private setter means this is the only
            // place the collection is replaced; its contents change in place.
            this.Items = new ThreadSafeObservableCollection<IQuickTransferMember>();
            // IsExpandedTearOffWindow is tracked separately from IsExpanded and starts false.
            this.IsExpanded = false;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets or sets the items.
        /// </summary>
        public ThreadSafeObservableCollection<IQuickTransferMember> Items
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
                    // Note: these are property change notifications for the (UX) viewmodel which wraps the model
                    RaisePropertyChanged("Items");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="QuickTransferGroup"/> is expanded.
        /// </summary>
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
                    // Note: these are property change notifications for the (UX) viewmodel which wraps the model
                    RaisePropertyChanged("IsExpanded");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this tear off window is expanded.
        /// </summary>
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
                    // Note: these are property change notifications for the (UX) viewmodel which wraps the model
                    RaisePropertyChanged("IsExpandedTearOffWindow");
                }
            }
        }
        #endregion Properties

        #region Methods
        /// <summary>
        /// Recurses through nested groups by the virtual call, so the whole subtree ends up sharing
        /// one provider.
        /// </summary>
        public override void SetQuickTransferProvider(IQuickTransferProvider quickTransferProvider)
        {
            base.SetQuickTransferProvider(quickTransferProvider);

            foreach (IQuickTransferMember item in Items)
            {
                item.SetQuickTransferProvider(quickTransferProvider);
            }
        }
        #endregion Methods
    }
}
