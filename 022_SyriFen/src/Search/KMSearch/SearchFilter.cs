/*
 * Builds the full-text query used to find documents that mention a contact. The caller supplies
 * the contact and a list of numeric field codes; SearchString walks the codes in order and appends
 * each selected value as a quoted term, separated by spaces. The remaining ISearchFilter members
 * return fixed settings and the contact itself. Unknown codes add nothing, and a repeated code
 * adds its terms again.
 */
using System;

using Elderix.Communicator.Models;

using SyriFen.Search.Engine;

namespace SyriFen.Search.KMSearch
{
    public class SearchFilter : ISearchFilter
    {
        /// <summary>
        /// Field codes 0 to 9 as handled in SearchString; the list must be non-null before
        /// SearchString is read.
        /// </summary>
        private readonly uint[] inclusionList;
        private readonly IContact contact;

        /// <summary>
        /// Adds one value as one or more quoted terms. Null and empty values are skipped, and a
        /// value starting with + or - gets a backslash in front before the hyphen handling.
        /// </summary>
        private static void AppendString(System.Text.StringBuilder searchStringBuilder, string s, HyphensOptions option)
        {
            if (s != null)
            {
                // The prefix is added before the length check, so a lone + becomes \+ and is still
                // added.
                if (s.StartsWith("+") || s.StartsWith("-"))
                {
                    s = "\\" + s;
                }
                // A space separates this value from anything already in the builder.
                if (s.Length > 0)
                {
                    if (searchStringBuilder.Length > 0)
                    {
                        searchStringBuilder.Append(" ");
                    }

                    switch (option)
                    {
                        // Quotes each hyphen-separated part as its own term and drops empty parts:
                        // A-B gives "A" "B".
                        case HyphensOptions.Split:
                            {
                                string[] items = s.Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
                                for (int i = 0; i < items.Length; i++)
                                {
                                    if (i > 0)
                                    {
                                        searchStringBuilder.Append(" ");
                                    }
                                    searchStringBuilder.Append("\"");
                                    searchStringBuilder.Append(items[i]);
                                    searchStringBuilder.Append("\"");
                                }
                                break;
                            }
                        // Quotes the value with every hyphen deleted, so 12-34 becomes "1234".
                        case HyphensOptions.Remove:
                            {
                                string item = s.Replace("-", string.Empty);
                                searchStringBuilder.Append("\"");
                                searchStringBuilder.Append(item);
                                searchStringBuilder.Append("\"");
                                break;
                            }
                        // Any other option quotes the value unchanged.
                        default:
                            {
                                searchStringBuilder.Append("\"");
                                searchStringBuilder.Append(s);
                                searchStringBuilder.Append("\"");
                                break;
                            }
                    }
                }
            }
        }

        /// <summary>
        /// Keeps both references as given; nothing is validated.
        /// </summary>
        public SearchFilter(IContact c, uint[] fields_to_include)
        {
            this.contact = c;
            this.inclusionList = fields_to_include;
        }

        #region Implementation of ISearchFilter

        public uint[] InclusionRules
        {
            get { return this.inclusionList; }
        }

        /// <summary>
        /// Recomputed on every read from the contact's current values. Example: codes {0, 2} with
        /// first name A-B and last name C give "A" "B" "A-B C": code 0 splits at the hyphen, while
        /// code 2 quotes the full name as one phrase.
        /// </summary>
        public string SearchString
        {
            get
            {
                System.Text.StringBuilder searchStringBuilder = new System.Text.StringBuilder();
                // Terms appear in the query in the order of the codes in the list.
                for (int i = 0; i < this.inclusionList.Length; i++)
                {
                    switch (inclusionList[i])
                    {
                        case 0: //FIRSTNAME
                            {
                                AppendString(searchStringBuilder, this.contact.FirstName, HyphensOptions.Split);
                                break;
                            }
                        case 1: //LASTNAME
                            {
                                AppendString(searchStringBuilder, this.contact.LastName, HyphensOptions.Split);
                                break;
                            }
                        case 2: //FULLNAME w/ first name first
                            {
                                // Both names must be non-empty; the phrase is written directly,
                                // without AppendString's escaping or hyphen handling.
                                if (this.contact.FirstName != null && this.contact.FirstName.Length > 0 &&
                                    this.contact.LastName != null && this.contact.LastName.Length > 0)
                                {
                                    if (searchStringBuilder.Length > 0)
                                    {
                                        searchStringBuilder.Append(" ");
                                    }
                                    searchStringBuilder.Append("\"");
                                    searchStringBuilder.Append(this.contact.FirstName);
                                    searchStringBuilder.Append(" ");
                                    searchStringBuilder.Append(this.contact.LastName);
                                    searchStringBuilder.Append("\"");
                                }
                                break;
                            }
                        case 3: //FULLNAME w/ last name first
                            {
                                // Same rule as code 2, written in Last, First order, such as "C,
                                // A-B".
                                if (this.contact.FirstName != null && this.contact.FirstName.Length > 0 &&
                                    this.contact.LastName != null && this.contact.LastName.Length > 0)
                                {
                                    if (searchStringBuilder.Length > 0)
                                    {
                                        searchStringBuilder.Append(" ");
                                    }
                                    searchStringBuilder.Append("\"");
                                    searchStringBuilder.Append(this.contact.LastName);
                                    searchStringBuilder.Append(", ");
                                    searchStringBuilder.Append(this.contact.FirstName);
                                    searchStringBuilder.Append("\"");
                                }
                                break;
                            }
                        case 4: //COMPANY
                            {
                                AppendString(searchStringBuilder, this.contact.CompanyName, HyphensOptions.Split);
                                break;
                            }
                        case 5: // INTERNAL PHONE
                            {
                                // Internal phones: a contact of type SystemDirectory adds nothing;
                                // for other contacts, each phone whose own type is Device or
                                // Unknown is added with hyphens removed.
                                if (this.contact.Phones != null && this.contact.Phones.Count > 0)
                                {
                                    foreach (IPhone i_phone in this.contact.Phones)
                                    {
                                        // The contact-level check is repeated per phone; when it
                                        // fails the loop adds nothing.
                                        if (this.contact.ContactType != ContactType.SystemDirectory)
                                        {
                                            if (i_phone.ContactType == ContactType.Device || i_phone.ContactType == ContactType.Unknown)
                                            {
                                                AppendString(searchStringBuilder, i_phone.Number, HyphensOptions.Remove);
                                            }
                                        }
                                    }
                                }
                                break;
                            }
                        case 6: //ALL INTERNAL E-MAIL OR IM ADDRESSES
                            {
                                // Internal addresses follow the same type rule as code 5, first
                                // for e-mails and then for messenger logins.
                                if (this.contact.Emails != null && this.contact.Emails.Count > 0)
                                {
                                    foreach (IEmail i_email in this.contact.Emails)
                                    {

                                        if (this.contact.ContactType != ContactType.SystemDirectory)
                                        {
                                            if (i_email.ContactType == ContactType.Device || i_email.ContactType == ContactType.Unknown)
                                            {
                                                AppendString(searchStringBuilder, i_email.EmailAddress, HyphensOptions.Remove);
                                            }
                                        }
                                    }                                    
                                }
                                // Messenger logins come after all e-mails, under the same contact
                                // and entry type rule, and only for the two providers tested
                                // below.
                                if (this.contact.Messengers != null && this.contact.Messengers.Count > 0)
                                {
                                    foreach (IContactPresence cp in this.contact.Messengers)
                                    {
                                        if (this.contact.ContactType != ContactType.SystemDirectory)
                                        {
                                            if (cp.ContactType == ContactType.Device || cp.ContactType == ContactType.Unknown)
                                            {
                                                //Note only search by UC4B or Lync SIP.
                                                if (cp.PresenceProvider == Elderix.Communicator.Models.PresenceProvider.Lync || cp.PresenceProvider == Elderix.Communicator.Models.PresenceProvider.ST4B)
                                                {
                                                    AppendString(searchStringBuilder, cp.LoginName, HyphensOptions.Remove);
                                                }
                                            }
                                        }
                                    }                                    
                                }
                                break;
                            }
                        case 7: // EXTERNAL E-MAIL ADDRESS
                            {
                                // External rule: every e-mail of a SystemDirectory contact is
                                // added, while other contacts add only e-mails typed External, so
                                // Device and Unknown entries fall to code 6 instead.
                                if (this.contact.Emails != null && this.contact.Emails.Count > 0)
                                {
                                    foreach (IEmail i_email in this.contact.Emails)
                                    {
                                        if (this.contact.ContactType == ContactType.SystemDirectory ||
                                            i_email.ContactType == ContactType.External)
                                        {
                                            AppendString(searchStringBuilder, i_email.EmailAddress, HyphensOptions.Remove);
                                        }
                                    }
                                }
                                break;
                            }
                        case 8: // EXTERNAL PHONE
                            {
                                // Phones use the same external rule as code 7.
                                if (this.contact.Phones != null && this.contact.Phones.Count > 0)
                                {
                                    foreach (IPhone i_phone in this.contact.Phones)
                                    {
                                        if (this.contact.ContactType == ContactType.SystemDirectory ||
                                            i_phone.ContactType == ContactType.External)
                                        {
                                            AppendString(searchStringBuilder, i_phone.Number, HyphensOptions.Remove);
                                        }
                                    }
                                }
                                break;
                            }
                        case 9: //ALL EXTERNAL UC4B OR LYNC ADDRESSES
                            {
                                // Messenger logins use the external rule of code 7 and are further
                                // limited to the two providers tested below, as in code 6.
                                if (this.contact.Messengers != null && this.contact.Messengers.Count > 0)
                                {
                                    foreach (IContactPresence cp in this.contact.Messengers)
                                    {
                                        if (this.contact.ContactType == ContactType.SystemDirectory ||
                                            cp.ContactType == ContactType.External)
                                        {
                                            if (cp.PresenceProvider == Elderix.Communicator.Models.PresenceProvider.Lync || cp.PresenceProvider == Elderix.Communicator.Models.PresenceProvider.ST4B)
                                            {
                                                AppendString(searchStringBuilder, cp.LoginName, HyphensOptions.Remove);
                                            }
                                        }
                                    }
                                }
                                break;
                            }
                        default:
                            { break; }
                    }
                }

                // An empty string results when no selected field had a usable value.
                return searchStringBuilder.ToString();
            }
        }

        /// <summary>
        /// Fixed setting: results are not in ascending order.
        /// </summary>
        public bool Ascending
        {
            get { return false; }
        }

        /// <summary>
        /// Fixed setting: this filter is never an internal-number search.
        /// </summary>
        public bool IsInternalNumber
        {
            get { return false; }
        }

        /// <summary>
        /// Fixed setting: results are associated with SearchItem.
        /// </summary>
        public bool AssociateResults
        {
            get { return true; }
        }

        /// <summary>
        /// Returns the contact the filter was built from.
        /// </summary>
        public object SearchItem
        {
            get { return this.contact; }
        }
        #endregion

        /// <summary>
        /// Always an indexed search; this member sits outside the ISearchFilter region.
        /// </summary>
        public SearchType SearchType
        {
            get
            {
                return SearchType.IndexedSearch;
            }
        }
    }
}
