using System;
using System.ComponentModel;

namespace Elderix.Communicator.Models
{
    /// <summary>
    /// Defines communicator presence contact.
    /// </summary>
    public interface IContactCommunicatorPresence : IContactPresence, IContactDestination, ICloneable, IComparable, INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets a flag indicating whether the contact is available for video calls.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is available for video call; otherwise, <c>false</c>.
        /// </value>
        bool AvailableForVideoCall { get; set; }

        /// <summary>
        /// Gets or sets a flag indicating whether the contact has chat enabled.
        /// </summary>
        /// <value>
        /// <c>true</c> if [chat enabled]; otherwise, <c>false</c>.
        /// </value>
        bool ChatEnabled { get; set; }

        /// <summary>
        /// Gets a value indicating whether this contact is online.
        /// </summary>
        /// <value>
        /// <c>true</c> if online; otherwise, <c>false</c>.
        /// </value>
        bool IsOnline { get; }

        /// <summary>
        /// Gets or sets the telephony status of the contact.
        /// </summary>
        /// <value>
        /// The telephony status.
        /// </value>
        TelephonyStatus TelephonyStatus { get; set; }

        /// <summary>
        /// Gets or sets a copy of the status setted by the user.
        /// </summary>
        /// <seealso cref="UserStatus"/>
        /// <value>
        /// The user status.
        /// </value>
        UserStatus UserStatus { get; set; }

        /// <summary>
        /// Gets or sets the video status of the contact.
        /// </summary>
        /// <value>
        /// The video status.
        /// </value>
        VideoStatuses VideoStatus { get; set; }

        /// <summary>
        /// Default user status values
        /// </summary>
        void DefaultUserStatusValues();
    }
}
