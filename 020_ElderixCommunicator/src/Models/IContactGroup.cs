using System.ComponentModel;
using Elderix.Communicator.Collections;

namespace Elderix.Communicator.Models
{
    /// <summary>
    /// Represents a contact group.
    /// </summary>
    public interface IContactGroup : IContactGroupMember, System.ICloneable, INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets the type of the group.
        /// </summary>
        /// <value>
        /// The type of the group.
        /// </value>
        GroupType GroupType { get; set; }

        /// <summary>
        /// Gets a value indicating whether this group has members.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance has members; otherwise, <c>false</c>.
        /// </value>
        bool HasMembers { get; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is expanded.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is expanded; otherwise, <c>false</c>.
        /// </value>
        bool IsExpanded { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is expanded tear off window.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is expanded tear off window; otherwise, <c>false</c>.
        /// </value>
        bool IsExpandedTearOffWindow { get; set; }

        /// <summary>
        /// Gets a value indicating whether this instance is the recycling group.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is recycling group; otherwise, <c>false</c>.
        /// </value>
        bool IsRecyclingGroup { get; }

        /// <summary>
        /// Gets the members.
        /// </summary>
        /// <value>
        /// The members.
        /// </value>
        ThreadSafeObservableCollection<IContactGroupMember> Members { get; }

        /// <summary>
        /// Gets or sets the name of the group.
        /// </summary>
        /// <value>
        /// The group name.
        /// </value>
        string Name { get; set; }

        /// <summary>
        /// Gets or sets the order of the group.
        /// </summary>
        /// <value>
        /// The order.
        /// </value>
        int Order { get; set; }

        /// <summary>
        /// Gets or sets the parent group.
        /// </summary>
        /// <value>
        /// The parent group.
        /// </value>
        IContactGroup ParentGroup { get; set; }
    }
}
