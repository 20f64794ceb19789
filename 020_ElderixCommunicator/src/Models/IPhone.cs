using System;

namespace Elderix.Communicator.Models
{
    public interface IPhone : IContactDestination, ICloneable
    {
        /// <summary>
        /// Gets or sets the label.
        /// This is assumed user-editable data.
        /// </summary>
        /// <value>The label / description.</value>
        string Label { get; set; }

        /// <summary>
        /// Gets or sets the number.
        /// This is the dialable number and is only used if the contact does not have a LaunchUri.
        /// </summary>
        /// <value>The number.</value>
        string Number { get; set; }

        /// <summary>
        /// Gets or sets the device types.
        /// </summary>
        /// <value>
        /// The device types.
        /// </value>
        Attributes DeviceTypes { get; set; }

        /// <summary>
        /// Gets or sets the telephone number for the Extended Hybrid Desktop Unit, if applicable.
        /// When read from the server, corresponds to the numbers with label "extRAS".
        /// </summary>
        /// <value>The EHDU number.</value>
        string EhduNumber { get; set; }

        /// <summary>
        /// Read-only; presumably it is derived from Number for display and is not meant to be
        /// dialed directly.
        /// </summary>
        string DisplayNumber { get; }

        IAccountCode AccountCode { get; set; }

        IPhoneDetail Detail { get; set; }

        DialType DialType { get; set; }

        /// <summary>
        /// Read-only, so the kind of phone is fixed by the implementation and cannot be reassigned
        /// through this interface.
        /// </summary>
        PhoneType Type { get; }

        /// <summary>
        /// Copies onto this instance so existing references and bindings keep seeing the updated
        /// values.
        /// </summary>
        void CopyPropertiesFrom(IPhone source);
    }
}
