using System;
using System.ComponentModel;

namespace Elderix.Communicator.Models
{
    /// <summary>
    /// Represents a contact psersence.
    /// </summary>
    public interface IContactPresence : IContactDestination, ICloneable, IComparable, INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets the login name.
        /// </summary>
        /// <value>
        /// Login name.
        /// </value>
        string LoginName { get; set; }

        /// <summary>
        /// Gets or sets the display name.
        /// </summary>
        /// <value>
        /// Display name.
        /// </value>
        string DisplayName { get; set; }

        /// <summary>
        /// Gets or sets the label.
        /// </summary>
        /// <value>
        /// Label.
        /// </value>
        string Label { get; set; }

        /// <summary>
        /// Gets or sets the presence provider.
        /// </summary>
        /// <value>
        /// Presence provider.
        /// </value>
        PresenceProvider PresenceProvider { get; set; }

        /// <summary>
        /// Gets or sets the presence state.
        /// </summary>
        /// <value>
        /// Presence state.
        /// </value>
        PresenceState PresenceStatus { get; set; }

        /// <summary>
        /// Copies the properties from the passed contact presence to the current one.
        /// </summary>
        /// <param name="source">The contact presence to copy properties from.</param>
        void CopyPropertiesFrom(IContactPresence source);
    }
}
