using System.ComponentModel;

namespace Elderix.Communicator.Models
{
    /// <summary>
    /// Defines the chat item contract.
    /// </summary>
    public interface IChatItem : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets the message.
        /// </summary>
        /// <value>
        /// Chat message.
        /// </value>
        string Message { get; }

        /// <summary>
        /// Gets the contact.
        /// </summary>
        /// <value>
        /// <see cref="IContact"/>
        /// </value>
        IContact Contact { get; }
    }
}
