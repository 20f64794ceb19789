using System;

namespace Elderix.Communicator.Models
{
    /// <summary>
    /// Both an e-mail address and a phone number act as contact destinations and can each be copied
    /// on their own.
    /// </summary>
    public interface IEmail : IContactDestination, ICloneable
    {
        /// <summary>
        /// Gets or sets the email address.
        /// </summary>
        /// <value>The email address.</value>
        string EmailAddress { get; set; }

        /// <summary>
        /// Gets or sets the label.
        /// This is assumed user-editable data.
        /// </summary>
        /// <value>The label / description.</value>
        string Label { get; set; }

        /// <summary>
        /// copies the properties from source.
        /// </summary>
        /// <param name="source">The IEmail whose properties will be copied.</param>
        void CopyPropertiesFrom(IEmail source);
    }
}
