// Stand-in for the Google GData .NET client (Google.Contacts, Google.GData.Contacts,
// Google.GData.Extensions): the contacts request, contacts query, contact and group entries and
// their extension elements, over the in-memory accounts of Service.cs.
using System;
using System.Collections.Generic;
using System.Linq;
using Google.GData.Client;
using Google.GData.Contacts;
using Google.GData.Extensions;

namespace Google.GData.Extensions
{
    public class Name
    {
        public string FullName { get; set; }

        public string GivenName { get; set; }

        public string AdditionalName { get; set; }

        public string FamilyName { get; set; }
    }

    /// <summary>Label is the user's own label; Rel names a standard kind, e.g. "http://schemas.google.com/g/2005#work".</summary>
    public abstract class CommonAttributes
    {
        public string Label { get; set; }

        public string Rel { get; set; }

        public bool Primary { get; set; }
    }

    public class PhoneNumber : CommonAttributes
    {
        public string Value { get; set; }

        /// <summary>The number as a tel: URI, e.g. "tel:+1-206-555-1212".</summary>
        public string Uri { get; set; }
    }

    public class EMail : CommonAttributes
    {
        public string Address { get; set; }
    }

    public class IMAddress : CommonAttributes
    {
        public string Value { get; set; }
    }

    public class Organization : CommonAttributes
    {
        public string Name { get; set; }
    }

    public class StructuredPostalAddress : CommonAttributes
    {
        public string FormattedAddress { get; set; }
    }
}

namespace Google.GData.Contacts
{
    /// <summary>Membership of a contact in a group; HRef is the group's Id.</summary>
    public class GroupMembership
    {
        public string HRef { get; set; }
    }

    public class ContactEntry
    {
        public ExtensionCollection<GroupMembership> GroupMembership { get; } = new ExtensionCollection<GroupMembership>();
    }

    public class ContactsQuery : FeedQuery
    {
        public ContactsQuery(string queryUri) : base(queryUri)
        {
        }

        /// <summary>Limits the feed to the members of the group with this Id.</summary>
        public string Group { get; set; }

        public static string CreateContactsUri(string userEmail)
        {
            return "https://www.google.com/m8/feeds/contacts/" + Uri.EscapeDataString(userEmail) + "/full";
        }
    }

    public class GroupsQuery : FeedQuery
    {
        public GroupsQuery(string queryUri) : base(queryUri)
        {
        }

        public static string CreateGroupsUri(string userEmail)
        {
            return "https://www.google.com/m8/feeds/groups/" + Uri.EscapeDataString(userEmail) + "/full";
        }
    }
}

namespace Google.Contacts
{
    public class Contact : Entry
    {
        public Name Name { get; set; }

        public ExtensionCollection<PhoneNumber> Phonenumbers { get; } = new ExtensionCollection<PhoneNumber>();

        public ExtensionCollection<EMail> Emails { get; } = new ExtensionCollection<EMail>();

        public ExtensionCollection<IMAddress> IMs { get; } = new ExtensionCollection<IMAddress>();

        public ExtensionCollection<Organization> Organizations { get; } = new ExtensionCollection<Organization>();

        public ExtensionCollection<StructuredPostalAddress> PostalAddresses { get; } = new ExtensionCollection<StructuredPostalAddress>();

        /// <summary>The postal address marked primary, or null.</summary>
        public StructuredPostalAddress PrimaryPostalAddress => PostalAddresses.FirstOrDefault(a => a.Primary);

        public ContactEntry ContactEntry { get; } = new ContactEntry();

        public ExtensionCollection<GroupMembership> GroupMembership => ContactEntry.GroupMembership;
    }

    /// <summary>A contact group. SystemGroup names the built-in groups ("Contacts", "Friends", …) and is null for the user's own.</summary>
    public class Group : Entry
    {
        public string SystemGroup { get; internal set; }
    }

    public class ContactsRequest
    {
        private readonly RequestSettings settings;

        public ContactsRequest(RequestSettings settings)
        {
            this.settings = settings;
        }

        public Feed<Contact> GetContacts()
        {
            return new Feed<Contact>(Account().Contacts(), settings);
        }

        public Feed<Group> GetGroups()
        {
            return new Feed<Group>(Account().Groups(), settings);
        }

        /// <summary>The contacts of the query's feed, only the group's members when it names a group.</summary>
        public Feed<T> Get<T>(FeedQuery query) where T : Entry
        {
            var contactsQuery = (ContactsQuery)query;
            IEnumerable<Contact> contacts = Account().Contacts();
            if (contactsQuery.Group != null)
                contacts = contacts.Where(c => c.GroupMembership.Any(m => m.HRef == contactsQuery.Group));
            return new Feed<T>(contacts.Cast<T>(), settings);
        }

        /// <summary>The entry at the address ".../full/{id}"; an unknown id fails with 404 Not Found.</summary>
        public T Retrieve<T>(Uri address) where T : Entry
        {
            string id = address.AbsolutePath.Substring(address.AbsolutePath.LastIndexOf('/') + 1);
            T entry = Account().Find<T>(id);
            if (entry == null)
                throw GDataRequestException.Create(System.Net.HttpStatusCode.NotFound, "Not Found");
            return entry;
        }

        /// <summary>Adds a contact or a group to the account; the service gives it its Id and update time.</summary>
        public T Insert<T>(Uri address, T entry) where T : Entry
        {
            Account().Insert(entry);
            return entry;
        }

        private ContactsService.Account Account()
        {
            return ContactsService.Authorize(settings.OAuth2Parameters);
        }
    }
}
