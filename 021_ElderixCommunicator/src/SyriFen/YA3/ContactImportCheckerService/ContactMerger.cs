using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;

using Elderix.Communicator.Models;

namespace SyriFen.YA3.ContactImportCheckerService
{
    public class ContactMerger
    {
        /// <summary>
        /// Merges contacts and sets all non-null values to imported values
        /// except default destinations which are prefered from existing
        /// </summary>
        public static IContact MergeContacts(IContact imported, IContact existing)
        {
            // It has to create a new contact because they are many fields which can't be overrided (read-only fields)
            IContact mergedContact = new Contact(
                Guid.NewGuid().ToString(),
                MergeFirstName(imported, existing),
                MergeLastName(imported, existing),
                MergeMiddleName(imported, existing),
                MergeAddress(imported, existing),
                MergeCompany(imported, existing));

            BindContact(mergedContact, imported, existing);

            // BindContact copied imported.ContactType onto the merged contact, so this writes back
            // the type the merged contact ended up with before it is stamped on the imported
            // items.
            imported.ContactType = mergedContact.ContactType;
            // This must run before the Merge calls below. They copy each imported item's
            // ContactType onto the saved item it matches, so the imported items have to carry the
            // import's type first.
            SetContactFieldTypes(imported, false);

            mergedContact.Phones.AddRange(MergePhones(imported, existing));
            // The saved default wins. The imported default is used only when no default is saved.
            mergedContact.DefaultPhone = DefaultPhone(imported, existing);
            
            mergedContact.Emails.AddRange(MergeEmails(imported, existing));
            mergedContact.DefaultEmail = DefaultEmail(imported, existing);
            
            mergedContact.Messengers.AddRange(MergeMessengers(imported, existing));
            SetDefaultMessengers(ref mergedContact, imported, existing);

            // Friend, picture and favourite always come from the saved contact.
            mergedContact.Friend = existing.Friend;
            mergedContact.PictureURL = existing.PictureURL;
            mergedContact.IsFavorite = existing.IsFavorite;

            return mergedContact;
        }

        /// <summary>
        /// Stamps every phone, e-mail and messenger with the contact's own type, in place. Entries
        /// must be non-null here, unlike in the merge loops, which skip nulls.
        /// </summary>
        public static void SetContactFieldTypes(IContact contact, bool setSipPhone)
        {
            //Don't write SIP Phone type... just keep SIP DialType and set the ContactType to the imported type
            SetEmailType(contact.Emails, contact.ContactType);
            SetPhoneType(contact.Phones, contact.ContactType);
            SetMessengerType(contact.Messengers, contact.ContactType);
        }

        /// <summary>
        /// Protected so the class is used through its static methods or a subclass.
        /// </summary>
        protected ContactMerger() { }

        protected static string MergeFirstName(IContact imported, IContact existing)
        {
            // Name, address and company are taken from the import as they are, even when null.
            return imported.FirstName;
        }

        protected static string MergeMiddleName(IContact imported, IContact existing)
        {
            return imported.MiddleName;
        }

        protected static string MergeLastName(IContact imported, IContact existing)
        {
            return imported.LastName;
        }

        protected static string MergeAddress(IContact imported, IContact existing)
        {
            return imported.Address;
        }

        protected static string MergeCompany(IContact imported, IContact existing)
        {
            return imported.CompanyName;
        }

        protected static void BindContact(IContact mergedContact, IContact imported, IContact existing)
        {
            mergedContact.ForeignKey = imported.ForeignKey;
            mergedContact.ContactType = imported.ContactType;
            mergedContact.PIMType = imported.PIMType;
            mergedContact.AccountId = existing.AccountId;
        }

        // Method for Merging Phones
        // to modify Phone Dialtype and phone labels
        // any customization required should come here (only one should be enough)
        protected static IPhone[] MergePhones(IContact import, IContact exist)
        {
            ArrayList merged = new ArrayList();

            // NOTE: The order of added items in this list is important, since it is possible to have 2 phone numbers with
            // the exact same information, but with 2 different 'ContactType's.
            // First, add items from existing, and then, keep track of changes to contact types when changes occur in imported
            foreach (IPhone phone in exist.Phones)
            {
                if (phone != null)
                {
                    // Every saved item starts as Existing. Only the ones an imported item matches
                    // take the import's type, so items still marked Existing are the ones the
                    // import no longer has.
                    phone.ContactType = ContactType.Existing;
                    merged.Add(phone);
                }
            }
                                               
            foreach (IPhone phone in import.Phones)
            {
                if (phone != null)
                {
                    bool foundPhone = false;
                    // This scans everything merged so far, including imported phones added
                    // earlier, so repeats inside the import collapse too. It does not stop at the
                    // first match: every matching entry takes the imported type.
                    foreach (IPhone existingPhone in merged)
                    {
                        // Label, Number and DialType must be non-null. Labels match after
                        // trimming, ignoring case.
                        if ((string.Compare(existingPhone.Label.ToLower().Trim(), phone.Label.ToLower().Trim(), true,
                                           System.Globalization.CultureInfo.InvariantCulture) == 0)
                            && (existingPhone.DialType == phone.DialType))
                        {
                            // Check that we have the same phone numbers.  If this is a SIP destination, they will have
                            // a 'sip:' appended to the number - so we need to account for that first
                            if ( phone.DialType == DialType.SIP )
                            {
                                // Only the lowercase "sip:" prefix is removed. The change is
                                // written back to both phone objects, so matched SIP numbers stay
                                // without the prefix in the merged contact.
                                if ( existingPhone.Number.StartsWith("sip:") )
                                {
                                    existingPhone.Number = existingPhone.Number.Substring(4).Trim();
                                }
                                if ( phone.Number.StartsWith("sip:"))
                                {
                                    phone.Number = phone.Number.Substring(4).Trim();
                                }
                            }
                            
                            if (StripPhoneNumber(existingPhone.Number) == StripPhoneNumber(phone.Number))
                            {
                                existingPhone.ContactType = phone.ContactType;
                                foundPhone = true;
                            }
                        }
                    }
                    // Adding happens after the inner loop ends, because adding to an ArrayList
                    // while enumerating it throws.
                    if (!foundPhone)
                        merged.Add(phone);
                }
            }
            // The typed ToArray builds a real IPhone[], so the as-cast does not yield null.
            return merged.ToArray(typeof(IPhone)) as IPhone[];
        }

        protected static string StripPhoneNumber(string number)
        {
            // This keeps letters, digits and underscores. For example, "(613) 555-0100" becomes
            // "6135550100", so differently formatted copies of one number match.
            return Regex.Replace(number.ToLower(), @"[^\w]", String.Empty);
        }

        // Method for merging Messangers
        protected static IContactPresence[] MergeMessengers(IContact import, IContact exist)
        {
            ArrayList merged = new ArrayList();

            // NOTE: The order of added items in this list is important, since it is possible to have 2 messengers with
            // the exact same information, but with 2 different 'ContactType's.
            // First, add items from existing, and then, keep track of changes to contact types when changes occur in imported
            foreach (IContactPresence messenger in exist.Messengers)
            {
                if (messenger != null)
                {
                    messenger.ContactType = ContactType.Existing;
                    merged.Add(messenger);
                }
            }

            foreach (IContactPresence messenger in import.Messengers)
            {
                if (messenger != null)
                {
                    bool foundMessenger = false;

                    foreach (IContactPresence existingMessenger in merged)
                    {
                        // Messengers match on label and login name (trimmed, ignoring case) and
                        // the same provider.
                        if (string.Compare(existingMessenger.Label.Trim(), messenger.Label.Trim(), true,
                                       System.Globalization.CultureInfo.InvariantCulture) == 0
                            && string.Compare(existingMessenger.LoginName.Trim(), messenger.LoginName.Trim(), true,
                                              System.Globalization.CultureInfo.InvariantCulture) == 0
                            && existingMessenger.PresenceProvider == messenger.PresenceProvider)
                        {
                            existingMessenger.ContactType = messenger.ContactType;
                            foundMessenger = true;
                        }
                    }
                    if (!foundMessenger)
                        merged.Add(messenger);
                }
            }
            return merged.ToArray(typeof(IContactPresence)) as IContactPresence[];
        }

        // Method for Merging Emails
        protected static IEmail[] MergeEmails(IContact import, IContact exist)
        {
            ArrayList merged = new ArrayList();

            // NOTE: The order of added items in this list is important, since it is possible to have 2 emails with
            // the exact same information, but with 2 different 'ContactType's.
            // First, add items from existing, and then, keep track of changes to contact types when changes occur in imported
            foreach (IEmail email in exist.Emails)
            {
                if (email != null)
                {
                    email.ContactType = ContactType.Existing;
                    merged.Add(email);
                }
            }

            foreach (IEmail email in import.Emails)
            {
                if (email != null)
                {
                    bool foundEmail = false;

                    foreach (IEmail existingEmail in merged)
                    {
                        // E-mails match on label and address, trimmed, ignoring case.
                        if (string.Compare(existingEmail.Label.Trim(), email.Label.Trim(), true,
                                       System.Globalization.CultureInfo.InvariantCulture) == 0
                            && string.Compare(existingEmail.EmailAddress.Trim(), email.EmailAddress.Trim(), true,
                                              System.Globalization.CultureInfo.InvariantCulture) == 0)
                        {
                            existingEmail.ContactType = email.ContactType;
                            foundEmail = true;
                        }
                    }
                    if (!foundEmail)
                        merged.Add(email);
                }
            }
            return merged.ToArray(typeof(IEmail)) as IEmail[];
        }

        protected static IEmail DefaultEmail(IContact import, IContact exist)
        {
            return exist.DefaultEmail ?? import.DefaultEmail;
        }

        protected static IPhone DefaultPhone(IContact import, IContact exist)
        {
            return exist.DefaultPhone ?? import.DefaultPhone;
        }

        protected static void SetDefaultMessengers(ref IContact merged, IContact import, IContact exist)
        {
            // Each provider's default is chosen on its own, with the saved default first and the
            // imported one as fallback.
            merged.SetDefaultMessenger(GetRightDefaultMessenger(import, exist, PresenceProvider.GTalk));
            merged.SetDefaultMessenger(GetRightDefaultMessenger(import, exist, PresenceProvider.MSN));
            merged.SetDefaultMessenger(GetRightDefaultMessenger(import, exist, PresenceProvider.Other));
            merged.SetDefaultMessenger(GetRightDefaultMessenger(import, exist, PresenceProvider.Skype));
            merged.SetDefaultMessenger(GetRightDefaultMessenger(import, exist, PresenceProvider.VOXOX));
        }
        protected static IContactPresence GetRightDefaultMessenger(IContact import, IContact exist, PresenceProvider provider)
        {
            IContactPresence result = exist.GetDefaultMessenger(provider);

            return result ?? import.GetDefaultMessenger(provider);
        }

        protected static void SetPhoneType(IEnumerable<IPhone> phones, ContactType type)
        {
            foreach (IPhone phone in phones)
            {
                phone.ContactType = type;
            }
        }

        protected static void SetEmailType(IEnumerable<IEmail> emails, ContactType type)
        {
            foreach (IEmail email in emails)
            {
                email.ContactType = type;
            }
        }

        protected static void SetMessengerType(IEnumerable<IContactPresence> messengers, ContactType type)
        {
            foreach (IContactPresence messenger in messengers)
            {
                messenger.ContactType = type;
            }
        }

    }
}
