namespace Elderix.Communicator.Models
{
    using System;
    using System.ComponentModel;
    using Elderix.Communicator.DataProviders;
    using Elderix.Collaboration.Models;
    using Newtonsoft.Json;

    /// <summary>
    /// A quick transfer item.
    /// </summary>
    public class QuickTransferItem : QuickTransferMember
    {
        #region Fields

        /// <summary>
        /// Contact and ContactNumberIsNotUnique carry [JsonIgnore] and are not persisted, while
        /// ContactUUID is serialized.
        /// </summary>
        private IContact contact = null;
        private bool contactNumberIsNotUnique;
        private string details;
        private QuickTransferItemType type;
        private ButtonItems transferType;
        private string uuid;
        #endregion Fields

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="QuickTransferItem"/> class.
        /// </summary>
        public QuickTransferItem()
            : this(null, Guid.NewGuid().ToString(), string.Empty, QuickTransferItemType.Unknown, string.Empty)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="QuickTransferItem"/> class.
        /// </summary>
        /// <param name="quickTransferProvider">The quick transfer provider.</param>
        public QuickTransferItem(IQuickTransferProvider quickTransferProvider)
            : this(quickTransferProvider, Guid.NewGuid().ToString(), string.Empty, QuickTransferItemType.Unknown, string.Empty)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="QuickTransferItem"/> class.
        /// </summary>
        /// <param name="quickTransferProvider">The quick transfer provider.</param>
        /// <param name="id">The id.</param>
        /// <param name="name">The name.</param>
        /// <param name="type">The type.</param>
        /// <param name="details">The details.</param>
        public QuickTransferItem(IQuickTransferProvider quickTransferProvider, string id, string name, QuickTransferItemType type, string details)
            : base(quickTransferProvider, id, name)
        {
            // The DefaultValue attributes on Type and TransferType set nothing themselves. These
            // assignments give the same values, and the two must be kept in step.
            this.Type = type;
            this.Details = details;
            this.TransferType = ButtonItems.xfr_blind;
        }
        #endregion Constructors

        #region Properties

        [JsonIgnore]
        public IContact Contact 
        {
            get
            {
                return contact; 
            }
            set 
            { 
                // Reference comparison, because IContact is an interface.
                if (contact != value)
                {
                    contact = value;
                    RaisePropertyChanged("Contact");
                }
            }
        }

        /// <summary>
        /// Indicates the Contact is ambigious and the number dialed should be preserved.
        /// </summary>
        [JsonIgnore]
        public bool ContactNumberIsNotUnique
        {
            get
            {
                return contactNumberIsNotUnique;
            }
            set
            {
                if (contactNumberIsNotUnique != value)
                {
                    contactNumberIsNotUnique = value;
                    RaisePropertyChanged("ContactNumberIsNotUnique");
                }
            }
        }

        /// <summary>
        /// Gets or sets the details.
        /// </summary>
        public string Details
        {
            get
            {
                return this.details;
            }

            set
            {
                if (this.details != value)
                {
                    this.details = value;
                    // Note: these are property change notifications for the (UX) viewmodel which wraps the model
                    RaisePropertyChanged("Details");
                }
            }
        }

        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        [DefaultValue( QuickTransferItemType.Unknown )]
        public QuickTransferItemType Type
        {
            get
            {
                return this.type;
            }

            set
            {
                if (this.type != value)
                {
                    this.type = value;
                    // Note: these are property change notifications for the (UX) viewmodel which wraps the model
                    RaisePropertyChanged("Type");
                }
            }
        }

        /// <summary>
        /// Gets or sets the transfer type.
        /// </summary>
        [DefaultValue( ButtonItems.xfr_blind)]
        public ButtonItems TransferType
        {
            get
            {
                return this.transferType;
            }

            // Unlike the other properties, TransferType raises PropertyChanged on every set, even
            // when the value is unchanged, so bindings always re-read it.
            set
            {
                if( this.transferType != value)
                {
                    this.transferType = value;
                }

                // Note: these are property change notifications for the (UX) viewmodel which wraps the model
                RaisePropertyChanged("TransferType");
            }
        }

        public string ContactUUID
        {
            get
            {
                return this.uuid;
            }
            set
            {
                // Strings compare by value, so assigning an equal UUID raises nothing.
                if (this.uuid != value)
                {
                    this.uuid = value;
                    RaisePropertyChanged("ContactUUID");
                }
            }
        }

        #endregion Properties

    }
}
