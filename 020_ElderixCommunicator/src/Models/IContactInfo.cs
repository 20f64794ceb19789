using Elderix.Communicator.Collections;

namespace Elderix.Communicator.Models
{
    /// <summary>
    /// Represents contact info.
    /// </summary>
        public interface IContactInfo
        {
            /// <summary>
            /// Gets or sets the first name.
            /// </summary>
            /// <value>
            /// The first name.
            /// </value>
            string FirstName { get; set; }

            /// <summary>
            /// Gets or sets the last name.
            /// </summary>
            /// <value>
            /// The last name.
            /// </value>
            string LastName { get; set; }

            /// <summary>
            /// Gets or sets the middle name.
            /// </summary>
            /// <value>
            /// The middle name.
            /// </value>
            string MiddleName { get; set; }

            /// <summary>
            /// Gets the log name.
            /// </summary>
            /// <value>
            /// The log name.
            /// </value>
            string LogName { get; }

            /// <summary>
            /// Gets or sets the address.
            /// </summary>
            /// <value>
            /// The address.
            /// </value>
            string Address { get; set; }

            /// <summary>
            /// Gets or sets the foreign key.
            /// </summary>
            /// <value>
            /// The foreign key.
            /// </value>
            string ForeignKey { get; set; }

            /// <summary>
            /// Gets or sets the name of the company.
            /// </summary>
            /// <value>
            /// The name of the company.
            /// </value>
            string CompanyName { get; set; }

            /// <summary>
            /// Gets the searchable attributes.
            /// </summary>
            /// <value>
            /// The searchable attributes.
            /// </value>
            ThreadSafeObservableCollection<ISearchableAttributes> SearchableAttributes { get; }

            /// <summary>
            /// Gets the phones.
            /// </summary>
            /// <value>
            /// The phones.
            /// </value>
            ThreadSafeObservableCollection<IPhone> Phones { get; }

            /// <summary>
            /// Gets the emails.
            /// </summary>
            /// <value>
            /// The emails.
            /// </value>
            ThreadSafeObservableCollection<IEmail> Emails { get; }

            /// <summary>
            /// Gets or sets the messengers.
            /// </summary>
            /// <value>
            /// The messengers.
            /// </value>
            ThreadSafeObservableCollection<IContactPresence> Messengers { get; set; }

            /// <summary>
            /// Gets or sets the type of the PIM.
            /// </summary>
            /// <value>
            /// The type of the PIM.
            /// </value>
            PIMType PIMType { get; set; }

            /// <summary>
            /// Gets or sets the type of the contact.
            /// </summary>
            /// <value>
            /// The type of the contact.
            /// </value>
            ContactType ContactType { get; set; }

            /// <summary>
            /// Gets or sets the default phone.
            /// </summary>
            /// <value>
            /// The default phone.
            /// </value>
            IPhone DefaultPhone { get; set; }

            /// <summary>
            /// Gets or sets the default email.
            /// </summary>
            /// <value>
            /// The default email.
            /// </value>
            IEmail DefaultEmail { get; set; }

            /// <summary>
            /// Gets or sets the group id.
            /// </summary>
            /// <value>
            /// The group id.
            /// </value>
            string GroupId { get; set; }
        }
}
