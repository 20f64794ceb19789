/*
 * Finds contacts and groups in a sequence of contact-group members, always returning the first
 * match or null. A contact lookup by UUID can fall back to the SQL contact store when the
 * application settings enable it. GetAllGroups walks nested group membership and collects every
 * group it reaches into a list that the caller supplies.
 */
namespace Elderix.Communicator.ExtensionMethods
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Elderix.Communicator.Models;
    using Elderix.Communicator.Settings;
    using SyriFen.YA3.DataProviders;

    public static class ContactHierarchyExtensionMethods
    {
        public static IContact GetContactByUUID(this IEnumerable<IContactGroupMember> contactHierarchy, string uuid)
        {
            // The UUID comparison ignores case, and only the top level of the sequence is
            // searched, so contacts inside nested groups are not found here.
            IContact contact = contactHierarchy.FirstOrDefault(m => m is IContact && string.Equals(((IContact)m).UUID, uuid, StringComparison.InvariantCultureIgnoreCase)) as IContact;
            // The database is consulted only on a miss and only when SaveContactInDB is set; with
            // the setting off, a miss returns null.
            if (contact == null && ApplicationSettings.Default.SaveContactInDB)
            {
                using (var sqlProvider = new SQLContactProvider(ApplicationSettings.Default.ContactDBPath, ApplicationSettings.Default.ContactDBName, ApplicationSettings.Default.ContactTable))
                {
                    // The UUID is the only search value given; the first contact resolved is
                    // returned, and an empty or null result gives null.
                    var contacts = sqlProvider.ResolveContact(uuid, "", "", "", "", "");
                    if (contacts != null && contacts.Count > 0)
                    {
                        return contacts[0];
                    }
                    return null;
                }
            }

            return contact;
        }

        public static IContactGroup GetGroupByID(this IEnumerable<IContactGroupMember> contactHierarchy, string id)
        {
            IContactGroup group;


            // The ID must match exactly, including case.
            group = contactHierarchy.FirstOrDefault(m => m is IContactGroup && m.ID == id) as IContactGroup;

            return group;
        }

        public static IContactGroup GetGroupByName(this IEnumerable<IContactGroupMember> contactHierarchy, string name)
        {
            IContactGroup group;


            group = contactHierarchy.FirstOrDefault(m => m is IContactGroup && ((IContactGroup)m).Name == name) as IContactGroup;

            return group;
        }

        public static IContactGroup GetLoginNotifyGroup(this IEnumerable<IContactGroupMember> contactHierarchy)
        {
            IContactGroup group;


            group = contactHierarchy.FirstOrDefault(m => m is IContactGroup && ((IContactGroup)m).GroupType == GroupType.LoginNotifyGroup) as IContactGroup;

            return group;
        }

        public static IContactGroup GetRecyclingGroup(this IEnumerable<IContactGroupMember> contactHierarchy)
        {
            IContactGroup group;


            group = contactHierarchy.FirstOrDefault(m => m is IContactGroup && ((IContactGroup)m).IsRecyclingGroup) as IContactGroup;

            return group;
        }

        /// <summary>
        /// Depth-first; a group already in the list is skipped along with its members, so a group
        /// reached twice is added once and recursion through a cycle of groups stops.
        /// </summary>
        public static void GetAllGroups(this IEnumerable<IContactGroupMember> groupMembers, IList<IContactGroup> groups)
        {
            foreach (var member in groupMembers)
            {
                if (member is IContactGroup && !groups.Contains(member))
                {
                    IContactGroup group = member as IContactGroup;
                    groups.Add(group);
                    if (group.HasMembers)
                    {
                        GetAllGroups(group.Members, groups);
                    }
                }
            }
        }
    }
}
