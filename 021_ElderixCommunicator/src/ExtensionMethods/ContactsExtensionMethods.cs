/*
 * Extension methods that find contacts in a thread-safe observable contact collection by UUID,
 * phone number, PIM foreign key or presence login name, plus one that removes a contact from its
 * groups and the collection. Most lookups search the in-memory collection first. When nothing is
 * found and the SaveContactInDB setting is on, they open a SQLContactProvider built from the
 * contact database settings and call ResolveContact with a single argument filled in. They then
 * append each result whose UUID is not yet in the collection and dispose the provider. A lookup
 * can therefore grow the collection it searches, so later calls find those contacts in memory.
 * GetByNumber layers saved selections, PIM search results and suffix matching on top of this to
 * decide which contacts a number belongs to.
 */
using Elderix.Communicator.Collections;
using System;
using Elderix.Communicator.Models;
using System.Linq;
using Elderix.Communicator.Messaging;
using GalaSoft.MvvmLight.Messaging;
using System.Text.RegularExpressions;
using Elderix.Communicator.Services;
using SyriFen.DesktopAssistant.PIM;
using Elderix.Communicator.DataProviders;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using SyriFen.Library;

namespace Elderix.Communicator.ExtensionMethods
{
    public static class ContactsExtensionMethods
    {
        private static IDictionary<string, string> peerIdToDialPrefix;

        /// <summary>
        /// Finds a contact by exact, case-sensitive UUID. On a miss with database storage enabled,
        /// it resolves the UUID against the contact database, adds each result whose UUID is absent
        /// from the collection, and returns a result. It returns null when neither source has the
        /// contact.
        /// </summary>
        public static IContact GetBySelectedMatch(this ThreadSafeObservableCollection<IContact> contacts, string uuid)
        {
            IContact tempContact = contacts.Where(c => c.UUID == uuid).FirstOrDefault();
            if (tempContact == null)
            {
                if (Elderix.Communicator.Settings.ApplicationSettings.Default.SaveContactInDB == true)
                {
                    var tempDBContactProvider = new SyriFen.YA3.DataProviders.SQLContactProvider(Settings.ApplicationSettings.Default.ContactDBPath, Settings.ApplicationSettings.Default.ContactDBName, Settings.ApplicationSettings.Default.ContactTable);
                    if (tempDBContactProvider != null)
                    {
                        // Only the first ResolveContact argument is filled, so the database is
                        // queried by UUID alone.
                        IList<IContact> resultList = tempDBContactProvider.ResolveContact(uuid, "", "", "", "", "");
                        if (resultList != null && resultList.Count() > 0)
                        {
                            foreach (IContact item in resultList)
                            {
                                IContact temp = contacts.Where(x => x.UUID.Equals(item.UUID)).FirstOrDefault();
                                if (temp == null)
                                {
                                    contacts.Add(item);
                                }
                                // This is assigned for every result, so when several rows come
                                // back the last one is returned, whether or not it was already in
                                // the collection.
                                tempContact = item;
                            }
                        }
                        // The provider is created per call and disposed here once the results have
                        // been merged.
                        tempDBContactProvider.Dispose();
                    }
                }
            }
            return tempContact;
        }
        
        /// <summary>
        /// Resolves a phone number to candidate contacts. It returns null for blank input and an
        /// empty list when the cleaned number holds anything but digits, '*' or '#'. Otherwise the
        /// result comes from the first stage that succeeds: exact or PIM matches, a unique saved
        /// selection, suffix matches, and finally every contact sharing the trailing comparison
        /// digits. The null cases below also apply. selectedContactMatches maps numbers to chosen
        /// contact UUIDs. checkPeerExactMatch together with callPartyName adds a name check for a
        /// single PIM result.
        /// </summary>
        public static IList<IContact> GetByNumber(this ThreadSafeObservableCollection<IContact> contacts, string number, Dictionary<string, string> selectedContactMatches = null, string callPartyName ="", bool checkPeerExactMatch = false)
        {
            // The three flags record which stage produced retVal. If none is set, the final
            // fallback returns the raw candidate set.
            bool isSelectionMatch = false;
            bool isPIMMatch = false;
            bool isFuzzyMatch = false;
            IList<IContact> retVal = null;

            if (string.IsNullOrWhiteSpace(number))
            {
                return null;
            }
            // A leading '+' is dropped, so '+441234' becomes '441234'. A lone '+' is left as it
            // is.
            if (!string.IsNullOrEmpty(number) && number.Length > 1 && number.StartsWith("+"))
            {
                number = number.Substring(1);
            }

            var accountProvider = ServiceLocator.Get<IAccountProvider>();
            // Remove everything except digits. This modified number should be used throughout.
            if (accountProvider.AccountInfo.SwitchType == (short)Elderix.Communicator.Models.SwitchType.MiVB)
            {
                // For MiVB switches the extraction runs before the pattern check, so a formatted
                // number can pass it. For other switch types the check sees the number with only
                // the '+' removed.
                number = SyriFen.Library.StringTools.ExtractDigitEx(number);
            }

            // Rejected input yields an empty list, unlike the null returned for blank input.
            var regex = new Regex(@"^[\d\*#]+$");
            if (!regex.Match(number).Success)
            {
                retVal = new List<IContact>();
                return retVal;
            }

            if (accountProvider.AccountInfo.SwitchType != (short)Elderix.Communicator.Models.SwitchType.MiVB)
            {
                // Non-MiVB numbers get the same extraction only after passing the check.
                number = SyriFen.Library.StringTools.ExtractDigitEx(number);
            }

            // origNumber keeps the full cleaned number for exact and suffix comparisons, while
            // number is cut down to its trailing digits.
            string origNumber = number;

            // The comparison length is the larger of the NumberComparisonLength setting and the
            // account extension length. For example, values 9 and 4 applied to '00441234567890'
            // leave number as '234567890'. Numbers shorter than the comparison length are kept
            // whole.
            int numbersToCompare = Settings.ApplicationSettings.Default.NumberComparisonLength > accountProvider.AccountInfo.ExtensionLength ? Settings.ApplicationSettings.Default.NumberComparisonLength : accountProvider.AccountInfo.ExtensionLength;
            if (number.Length >= numbersToCompare)
            {
                number = number.Substring(number.Length - numbersToCompare);
            }

            // The broad candidate set is every contact with a phone whose extracted digits end
            // with the trailing digits. The 'as' cast gives null if ThreadSafeWhere returns
            // something that is not an IList, and that null is treated like an empty result.
            var barelyMatchingContacts = contacts.ThreadSafeWhere(c => c.Phones.ThreadSafeFirstOrDefault(p => SyriFen.Library.StringTools.ExtractDigitEx(p.Number).EndsWith(number)) != null) as IList<IContact>;
            if (barelyMatchingContacts == null || (barelyMatchingContacts != null && barelyMatchingContacts.Count() == 0))
            {
                if (Elderix.Communicator.Settings.ApplicationSettings.Default.SaveContactInDB == true)
                {
                    var tempDBContactProvider = new SyriFen.YA3.DataProviders.SQLContactProvider(Settings.ApplicationSettings.Default.ContactDBPath, Settings.ApplicationSettings.Default.ContactDBName, Settings.ApplicationSettings.Default.ContactTable);

                    // The database is queried by the trailing digits in the second argument. Its
                    // result replaces the candidate set even when that result is null.
                    barelyMatchingContacts = tempDBContactProvider.ResolveContact("", number, "", "", "", "");//Detect partial number dailing from computer
                    if ((barelyMatchingContacts != null && barelyMatchingContacts.Count() > 0))
                    {
                        foreach (IContact item in barelyMatchingContacts)
                        {
                            IContact temp = contacts.Where(x => x.UUID.Equals(item.UUID)).FirstOrDefault();
                            if (temp == null)
                            {
                                contacts.Add(item);
                            }
                        }
                    }
                    tempDBContactProvider.Dispose();
                }
            }
            // All later stages need a candidate set. When it is null, retVal stays null and null
            // is returned.
            if (barelyMatchingContacts != null)
            {
                if (origNumber.Length >= numbersToCompare)
                {
                    // The account dialling prefix is stripped only from numbers at least as long
                    // as the comparison length. For example, prefix '9' turns '9012345678' into
                    // '012345678'. An empty prefix leaves the number unchanged.
                    if (origNumber.StartsWith(accountProvider.AccountInfo.DiallingPrefix))
                    {
                        origNumber = origNumber.Substring(accountProvider.AccountInfo.DiallingPrefix.Length);
                    }
                }
                // The saved selection is looked up under the trailing digits first. If its UUID is
                // among the candidates, the set narrows to it, and only a single surviving contact
                // counts as a selection match.
                if (selectedContactMatches != null && selectedContactMatches.ContainsKey(number))
                {
                    var tempUUID = selectedContactMatches[number];
                    if (!string.IsNullOrWhiteSpace(tempUUID))
                    {

                        var tempFilteredList = barelyMatchingContacts.Where(c => c.UUID == tempUUID).ToList();
                        if (tempFilteredList != null && tempFilteredList.Count > 0)
                        {
                            barelyMatchingContacts = tempFilteredList;
                            isSelectionMatch = tempFilteredList.Count == 1;
                        }                       
                    }
                }
                // The same lookup is repeated under the full, prefix-stripped number. When it
                // succeeds it overrides the narrowing above.
                if (selectedContactMatches != null && selectedContactMatches.ContainsKey(origNumber))
                {
                    var tempUUID = selectedContactMatches[origNumber];
                    if (!string.IsNullOrWhiteSpace(tempUUID))
                    {

                        var tempFilteredList = barelyMatchingContacts.Where(c => c.UUID == tempUUID).ToList();
                        if (tempFilteredList != null && tempFilteredList.Count > 0)
                        {
                            barelyMatchingContacts = tempFilteredList;
                            isSelectionMatch = tempFilteredList.Count == 1;
                        }
                    }
                }
                // Exact matches are candidates with a phone whose extracted digits equal
                // origNumber in full, not just its trailing part.
                var directMatches = barelyMatchingContacts.Where(c => c.Phones.ThreadSafeFirstOrDefault(p => SyriFen.Library.StringTools.ExtractDigitEx(p.Number).Equals(origNumber)) != null).ToList();
                if (!isSelectionMatch)
                {
                    // Without a unique selection, PIM search results for the full number are
                    // merged into the exact matches.
                    var pimService = ServiceLocator.Get<IPIMService>();
                    var pimdirectMatches = pimService.Search(origNumber);
                    if (pimdirectMatches != null)
                    {
                        IContact oldMatch = null;
                        if (selectedContactMatches != null)
                        {
                            oldMatch = pimdirectMatches.FirstOrDefault(c => selectedContactMatches.Values.Contains(c.UUID));
                        }
                        // If any PIM result's UUID appears among the saved selection values, that
                        // contact alone replaces the exact matches. Otherwise the PIM results are
                        // appended.
                        if (oldMatch == null)
                        {
                            foreach (var pimcontact in pimdirectMatches)
                            {
                                if (!directMatches.Any(x => x.ID == pimcontact.UUID))
                                {
                                    directMatches.Add(pimcontact);
                                }
                            }
                        }
                        else
                        {
                            directMatches.Clear();
                            directMatches.Add(oldMatch);
                        }
                    }
                }
                else
                {
                    // With a unique selection the narrowed set becomes the answer, though
                    // non-empty exact matches still replace it below.
                    retVal = barelyMatchingContacts;
                }
                // Any non-empty exact match list wins and sets isPIMMatch, even when every entry
                // came from the collection rather than the PIM search.
                if (directMatches.Count > 0)
                {
                    retVal = directMatches;
                    isPIMMatch = true;
                }
                if (!isPIMMatch)
                {
                    // Suffix matching is skipped for numbers no longer than an extension, and null
                    // is returned instead of the candidate set. This also applies after a unique
                    // selection. For example, a 4-digit number with extension length 4 and no
                    // exact match returns null.
                    if (origNumber.Length <= accountProvider.AccountInfo.ExtensionLength)
                    {
                        return null;
                    }
                    var fuzzyMatches = new List<IContact>();
                    // In the fuzzy pass a contact qualifies when, for some phone, the shorter of
                    // its digits and origNumber is a suffix of the longer one. For example,
                    // '5551234' against '15551234' matches. A phone whose extracted digits are
                    // empty also qualifies, because every string ends with the empty string.
                    foreach (var item in barelyMatchingContacts)
                    {
                        foreach (var phone in item.Phones)
                        {
                            var normalizeNumber = StringTools.ExtractDigitEx(phone.Number);
                            string shortNumber = null, longNumber = null;
                            if (origNumber.Length < normalizeNumber.Length)
                            {
                                shortNumber = origNumber;
                                longNumber = normalizeNumber;
                            }
                            else
                            {
                                shortNumber = normalizeNumber;
                                longNumber = origNumber;
                            }
                            // Shorter number can be a suffix of the longer number
                            if (longNumber.EndsWith(shortNumber))
                            {
                                fuzzyMatches.Add(item);
                                // Stops at the first qualifying phone so each contact is added at
                                // most once.
                                break;
                            }
                        }
                    }
                    if (fuzzyMatches.Count > 0)
                    {
                        isFuzzyMatch = true;
                        retVal = fuzzyMatches;
                    }
                }
            }

            // When no stage matched, the broad candidate set (or null) is returned.
            if (!isFuzzyMatch && !isPIMMatch && !isSelectionMatch)
            {
                retVal = barelyMatchingContacts;
            }
            //fixing the incomproble match made on a PIM contact for the same extension but different name (select peer dialog).
            if (checkPeerExactMatch && retVal != null && retVal.Count == 1 && !isSelectionMatch)
            {
                //if there is a single match and it is a PIM contact
                IContact tempContact = retVal[0];
                if(tempContact != null && tempContact.ContactType == ContactType.Pim)
                {
                    // The ID is split on 'P' and '#' with empty parts dropped, and the name check
                    // applies only when more than one part remains. For example, 'P#12#34' gives
                    // the two parts '12' and '34'.
                    string[] PIMId = tempContact.ID.Split(new char[] { 'P', '#' }, StringSplitOptions.RemoveEmptyEntries);
                    if(PIMId.Count() > 1)
                    {
                        // The stored phone text is compared as it is, not as extracted digits, and
                        // against the trailing-digit form of the number.
                        if (tempContact.Phones.Any(c => c.Number == number) == true)
                        {
                            bool NameMatch = false;
                            if (!string.IsNullOrEmpty(callPartyName))
                            {
                                // Names are trimmed and compared by upper-cased containment, so a
                                // first name 'Ann' matches a caller shown as 'Joanna Smith'.
                                // First, middle and last names are tried in that order, and an
                                // empty callPartyName passes the check.
                                if (!string.IsNullOrEmpty(tempContact.FirstName.Trim()) && callPartyName.ToUpper().Contains(tempContact.FirstName.Trim().ToUpper()))
                                {
                                    NameMatch = true;
                                }
                                else if (!string.IsNullOrEmpty(tempContact.MiddleName.Trim()) && callPartyName.ToUpper().Contains(tempContact.MiddleName.Trim().ToUpper()))
                                {
                                    NameMatch = true;
                                }
                                else if (!string.IsNullOrEmpty(tempContact.LastName.Trim()) && callPartyName.ToUpper().Contains(tempContact.LastName.Trim().ToUpper()))
                                {
                                    NameMatch = true;
                                }
                            }
                            else
                                NameMatch = true;
                            //Assuming also the user's name is correctly matched so the contact is returned otherwise will return null and a new contact will be created in the Peers
                            if (NameMatch == false)
                            {
                                retVal = null;
                            }
                        }
                    }

                }
            }
            return retVal;
        }
        
        /// <summary>
        /// Matches the PIM key against ForeignKey, ignoring case under the current culture. It
        /// searches memory only, with no database fallback, and returns null on a miss.
        /// </summary>
        public static IContact GetByPIMID(this ThreadSafeObservableCollection<IContact> contacts, string pimId)
        {
            return contacts.ThreadSafeFirstOrDefault(c => String.Equals(c.ForeignKey, pimId, StringComparison.CurrentCultureIgnoreCase));
        }

        public static IContact GetByCommunicatorPresenceLoginName(this ThreadSafeObservableCollection<IContact> contacts, string loginName)
        {
            // Passing no alternative collection means a miss returns null instead of a newly
            // created contact.
            return GetByCommunicatorPresenceLoginName(contacts, loginName, null);
        }

        /// <summary>
        /// This will get all the contact in particular group(Ex: All contacts) whose login name is same.
        /// This method will will returns a <c>IEnumerable<IContact></c> type object.
        /// </summary>
        public static IEnumerable<IContact> GetContactListByCommunicatorPresenceLoginName(this ThreadSafeObservableCollection<IContact> contacts, string loginName)
        {
            // Only contacts with presence data are considered, and login names are compared
            // ignoring case under the current culture.
            IEnumerable<IContact> matched = contacts.ThreadSafeWhere(c => c.CommunicatorPresence != null && String.Equals(c.CommunicatorPresence.LoginName, loginName, StringComparison.CurrentCultureIgnoreCase));

            if (Elderix.Communicator.Settings.ApplicationSettings.Default.SaveContactInDB == true)
            {
                // The database is consulted only when memory has no match. Its list then replaces
                // the result, so the returned value can be null.
                if (matched == null || (matched != null && matched.Count() < 1))
                {
                    // Lookup to private database for contact name resultion using user entered data.
                    var tempDBContactProvider = new SyriFen.YA3.DataProviders.SQLContactProvider(Settings.ApplicationSettings.Default.ContactDBPath, Settings.ApplicationSettings.Default.ContactDBName, Settings.ApplicationSettings.Default.ContactTable);
                    if (tempDBContactProvider != null)
                    {
                        // The login name goes in the sixth ResolveContact argument.
                        matched = tempDBContactProvider.ResolveContact("", "", "", "", "", loginName);

                        if ((matched != null && matched.Count() > 0))
                        {
                            foreach (var tempContact in matched)
                            {
                                var temp = contacts.Where(x => x.UUID.Equals(tempContact.UUID)).FirstOrDefault();
                                if (temp == null)
                                {
                                    contacts.Add(tempContact);
                                }
                            }
                        }
                        tempDBContactProvider.Dispose();
                    }
                }
            }
            return matched;
        }
        
        /// <summary>
        /// Searches memory, then the database, then alternativeContacts. If all three miss and
        /// alternativeContacts is given, it creates a contact from the login name and an empty
        /// string, gives it a presence entry for that name, and adds it to alternativeContacts so
        /// repeated calls find the same contact. Without alternativeContacts, a miss returns null.
        /// </summary>
        public static IContact GetByCommunicatorPresenceLoginName(this ThreadSafeObservableCollection<IContact> contacts, string loginName, ThreadSafeObservableCollection<IContact> alternativeContacts)
        {
                       IContact matched = contacts.ThreadSafeFirstOrDefault(c => c.CommunicatorPresence != null && String.Equals(c.CommunicatorPresence.LoginName, loginName, StringComparison.CurrentCultureIgnoreCase));

                          if (matched == null && Elderix.Communicator.Settings.ApplicationSettings.Default.SaveContactInDB == true)
                          {
                              // Lookup to private database for contact name resultion using user entered data.
                              var tempDBContactProvider = new SyriFen.YA3.DataProviders.SQLContactProvider(Settings.ApplicationSettings.Default.ContactDBPath, Settings.ApplicationSettings.Default.ContactDBName, Settings.ApplicationSettings.Default.ContactTable);
                              if (tempDBContactProvider != null)
                              {
                                  IList<IContact> lobjResult = tempDBContactProvider.ResolveContact("", "", "", "", "", loginName);
                                  if (lobjResult != null && lobjResult.Count > 0)
                                  {
                                      // Only the first database result is used. It is added to the
                                      // collection only if its UUID is new.
                                      matched = lobjResult[0];
                                  var temp = contacts.Where(x => x.UUID.Equals(lobjResult[0].UUID)).FirstOrDefault();
                                  if (temp == null)
                                  {
                                      if (lobjResult.Count > 0)
                                          contacts.Add(lobjResult[0]);
                                  }
                              }
                                  tempDBContactProvider.Dispose();
                              }
                          }
                
                if (matched == null && alternativeContacts != null)
            {
                matched = alternativeContacts.ThreadSafeFirstOrDefault(c => c.CommunicatorPresence != null && String.Equals(c.CommunicatorPresence.LoginName, loginName, StringComparison.CurrentCultureIgnoreCase));
                if (matched == null)
                {
                    // The created contact goes into alternativeContacts, not into the searched
                    // collection.
                    matched = new Contact(loginName, string.Empty);
                    matched.Messengers.Add(new ContactCommunicatorPresence(loginName));
                    alternativeContacts.Add(matched);
                }
            }

            return matched;
        }

        /// <summary>
        /// Works like GetBySelectedMatch, except that the memory search ignores case and only the
        /// first database result is returned.
        /// </summary>
        public static IContact GetByUUID(this ThreadSafeObservableCollection<IContact> contacts, string uuid)
        {
            IContact tempContact = contacts.ThreadSafeFirstOrDefault(c => string.Equals(c.UUID, uuid, StringComparison.CurrentCultureIgnoreCase));
            if (tempContact == null)
            {
                if (Elderix.Communicator.Settings.ApplicationSettings.Default.SaveContactInDB == true)
                {
                    // Lookup to private database for contact name resultion using user entered data.
                    var tempDBContactProvider = new SyriFen.YA3.DataProviders.SQLContactProvider(Settings.ApplicationSettings.Default.ContactDBPath, Settings.ApplicationSettings.Default.ContactDBName, Settings.ApplicationSettings.Default.ContactTable);
                    if (tempDBContactProvider != null)
                    {
                        IList<IContact> lobjResult = tempDBContactProvider.ResolveContact(uuid, "", "", "", "", "");
                        if (lobjResult != null && lobjResult.Count > 0)
                        {
                            var temp = contacts.Where(x => x.UUID.Equals(lobjResult[0])).FirstOrDefault();
                            if (temp == null)
                            {
                                if (lobjResult.Count > 0)
                                {
                                    contacts.Add(lobjResult[0]);
                                    tempContact = lobjResult[0];
                                }
                            }
                            // The first database result is returned whether or not it was added to
                            // the collection.
                            tempContact = lobjResult[0];
                        }
                        tempDBContactProvider.Dispose();
                    }
                }
            }

            return tempContact;
        }

        /// <summary>
        /// Removes the contact from each of its groups and from the collection. It then sends a
        /// ContactMatchSelectionChangedMessage carrying the number key of every saved selection
        /// that points at the contact's UUID. The saved selection entries themselves are not
        /// altered here.
        /// </summary>
        public static void RemoveAllReferenceTo(this ObservableCollection<IContact> contacts, IContact contact)
        {
            foreach (var group in contact.Groups)
            {
                group.Members.Remove(contact);
            }

            contacts.Remove(contact);

            foreach (var pair in Elderix.Communicator.Settings.ApplicationSettings.Default.SelectedContactMatches)
            {
                if (pair.Value == contact.UUID)
                {
                    GalaSoft.MvvmLight.Messaging.Messenger.Default.ThreadSafeSend(new ContactMatchSelectionChangedMessage(pair.Key));
                }
            }
        }
    }
}
