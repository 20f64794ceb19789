/*
 * Turns dial commands received on a per-user mailslot into calls. ProcessCommand reads the Command
 * and Token keys and passes a dial token to DialImp on the UI thread. A token shaped like two
 * capitalised names is looked up among the contacts, with chooser dialogs where needed, or offered
 * as a new contact when nothing matches. A phone-number or extension token goes to the dial
 * service. Anything else, an empty token or being offline shows an error box.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Security.Principal;
using System.Text.RegularExpressions;
using Common.Logging;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Threading;
using Elderix.Communicator.DataProviders;
using Elderix.Communicator.Models;
using Elderix.Communicator.Views;
using Elderix.Communicator.Views.Messaging;
using Elderix.Communicator.Views.ViewModels;

namespace Elderix.Communicator.Services.Mailslot
{
    public class ThirdPartyDialHandler : AbstractMailslotMessageHandler
    {
        /// <summary>
        /// Matches two words, each starting with a capital letter, separated by one whitespace
        /// character. DialImp relies on this to split a match into exactly two tokens.
        /// </summary>
        private const string nameRegExp = @"^[A-Z]+[a-zA-Z]*\s[A-Z]+([a-z]|\u2019|\u2019s|u2018|u2018)+[a-zA-Z]*$";
        private const string phoneRegExp = @"((\+|\+\s)?\d{1,4}[-.\s]?)?((\(?\d{2,4}\)?|\(\d{1}\)\s?\d{1,4})[-.\s]?)?(\d{2}[\s]?\d{1,4}[-.\s]?\d{1,4})";
        private const string inPhRegExp = @"^(?:(?:x|x.|ext|ext.|Ext|Ext.)\s*)?\d{3,5}$";
        private const string extPatten = @"(x|x.|ext|ext.|Ext|Ext.)\s+";

        private readonly IDialogFactory dialogFactory;
        private readonly IContactActions contactActions;
        private readonly IContactsProvider contactsProvider;
        private readonly IDialService dialService;
        private readonly ILog logger = LogManager.GetLogger<ThirdPartyDialHandler>();

        public ThirdPartyDialHandler(IDialogFactory dialogFactory, IContactActions contactActions, IContactsProvider contactsProvider, IDialService dialService)
        {
            this.dialogFactory = dialogFactory;
            this.contactActions = contactActions;
            this.contactsProvider = contactsProvider;
            this.dialService = dialService;
        }

        public override string MailslotName
        {
            get
            {
                WindowsIdentity current = WindowsIdentity.GetCurrent();
                if (current != null)
                {
                    string userId = current.Name;
                    userId = userId.Substring(userId.LastIndexOf("\\", StringComparison.Ordinal) + 1);//Remove the domain and just use the local username.
                    return @"SyriFen\\ThirdPartyDialHandler\\" + userId + @"\\Local";
                }
                return string.Empty;
            }
        }

        protected override void ProcessCommand(IDictionary cmd)
        {
            // Lookups ignore key case because the unpacked dictionary uses an ignore-case
            // comparer. A missing Command yields null and the message is dropped silently.
            // Commands other than "dial" are ignored.
            string cmdType = ToLower(cmd["Command"] as string);
            if (cmdType == null)
            {
                return;
            }

            if (cmdType.Equals("dial"))
            {
                string token = cmd["Token"] as string;

                if (String.IsNullOrEmpty(token))
                {
                    ServiceLocator.Get<IMessageBoxHelper>().ShowMessage("InvalidCommandCaption", "InvalidCommandError");
                    return;
                }

                // Invoke runs DialImp synchronously on the UI thread, where its dialogs and
                // message boxes appear. The mailslot callback waits until it finishes.
                DispatcherHelper.UIDispatcher.Invoke(() => DialImp(token));
            }
        }

        private void DialImp(string token)
        {
            bool isOnline = ServiceLocator.Get<IStateProvider>().IsOnline;
            if (!isOnline)
            {
                ServiceLocator.Get<IMessageBoxHelper>().ShowMessage("InvalidOfflineCommandErrorCaption", "InvalidOfflineCommandError");
                return;
            }
            
            //Checks for the first and last name
            if (Regex.IsMatch(token, nameRegExp))
            {
                // Splitting on whitespace yields the two names, e.g. "Ann Smith" becomes ["Ann",
                // "Smith"]. A failure while searching the contacts is logged and the command ends
                // without a message.
                var tokens = token.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                IContact[] contacts;
                try
                {
                    contacts = GetContactsByNameTokens(tokens);
                }
                catch (Exception ex)
                {
                    logger.Error(ex);
                    return;
                }

                // With no match, the name is offered as a new external contact instead of being
                // dialed.
                if (contacts == null || contacts.Length == 0)
                {
                    AddContact(tokens);
                    return;
                }

                string phone;
                // A single contact skips the chooser and only asks for a phone when it has
                // several. An empty result means there was no number or the user cancelled, so
                // nothing is dialed.
                if (contacts.Length == 1)
                {
                    var contact = contacts[0];
                    phone = GetNumberToDial(contact);
                }
                else
                {
                    phone = GetNumberToDial(contacts);
                }

                if (!string.IsNullOrEmpty(phone))
                {
                    contactActions.TranslateAndDialNumber(phone);
                }
                return;
            }
            //Checks for a phone number
            if (Regex.IsMatch(token, phoneRegExp) && token.Length >= 6 || Regex.IsMatch(token, inPhRegExp))
            {
                //Strip off the common URI elements tel: and callto: so the protocol cannot override the number
                if (token.ToLower().StartsWith("tel:"))
                {
                    // The test above reads as (phone pattern and length at least 6) or extension
                    // pattern, so "12345" passes despite being under six characters. Here
                    // "tel:+15551234" becomes "+15551234"; the callto: check runs independently
                    // afterwards.
                    token = token.Remove(0, 4);
                }
                if (token.ToLower().StartsWith("callto:"))
                {
                    token = token.Remove(0, 7);
                }

                IDialHandler dh;
                var phoneToValidate = token;

                // When PrepareToDial returns true, the number is first shown in the edit dialog.
                // Cancelling it ends the command without dialing; otherwise the edited text
                // replaces dh.EditedNumber. When it returns false, dh is dialed as prepared.
                if (dialService.PrepareToDial(phoneToValidate, out dh))
                {
                    string editedPhone;
                    if (!dialService.ShowEditPhoneDialog(phoneToValidate, dh.EditedNumber, out editedPhone))
                    {
                        return;
                    }

                    dh.EditedNumber = editedPhone;
                }

                dialService.Dial(dh, string.Empty, false);
                return;
            }
            // Reached only when the token matches neither the name shape nor a number shape.
            ServiceLocator.Get<IMessageBoxHelper>().ShowMessage("InvalidCommandCaption", "InvalidCommandError");
        }
        /// <summary>
        /// The first token selects every contact whose first, middle, last or company name equals
        /// it. Each later token keeps only the contacts that also match it. For "Ann Smith", a
        /// contact named Ann Smith survives both passes. Comparison is exact and case-sensitive.
        /// </summary>
        private IContact[] GetContactsByNameTokens(string[] nameTokens)
        {
            var res = new List<IContact>();
            if (nameTokens.Length > 0)
            {
                var token = nameTokens[0];
                res.AddRange(contactsProvider.Contacts.Where(contact => IsMatch(contact, token)));
            }
            if (nameTokens.Length > 1)
            {
                for (var i = 1; i < nameTokens.Length; i++)
                {
                    var nameToken = nameTokens[i];
                    var newList = res.Where(contact => IsMatch(contact, nameToken)).ToArray();
                    res.Clear();
                    res.AddRange(newList);
                }
            }
            return res.ToArray();
        }

        private bool IsMatch(IContact contact, string token)
        {
            return (contact.FirstName == token) || (contact.MiddleName == token) || (contact.LastName == token) || (contact.CompanyName == token);
        }

        private string GetNumberToDial(IEnumerable<IContact> contacts)
        {
            var contactChooser = new ContactChooserViewModel(contacts);
            var chosen = dialogFactory.ShowDialog("ContactChooserWindow", contactChooser);

            // Only an explicit true from the chooser counts. False or null means it was dismissed,
            // and an empty number is returned.
            if (chosen.GetValueOrDefault() && chosen.HasValue)
            {
                var contact = contactChooser.SelectedContact.Contact;
                if (contact.Phones == null || contact.Phones.Count == 0)//"This contact has no phone numbers associated with it."
                {
                    return string.Empty;
                }
                if (contact.Phones.Count == 1)
                {
                    return contact.Phones[0].Number;
                }

                var phoneSelector = new PhoneSelectionViewModel(contact.Phones, contact.DefaultPhone);
                var phoneChosen = dialogFactory.ShowDialog("PhoneSelectionWindow", phoneSelector);
                if (phoneChosen.GetValueOrDefault() && phoneChosen.HasValue)
                {
                    return phoneSelector.SelectedPhone.Number;
                }
            }

            return string.Empty;
        }

        private string GetNumberToDial(IContact contact)
        {
            // A null phone list gives the same empty result as an empty one.
            if (contact.Phones != null)
            {
                if (contact.Phones.Count == 0)//"This contact has no phone numbers associated with it."
                {
                    return string.Empty;
                }
                if (contact.Phones.Count == 1)
                {
                    return contact.Phones[0].Number;
                }

                var phoneSelector = new PhoneSelectionViewModel(contact.Phones, contact.DefaultPhone);
                var phoneChosen = dialogFactory.ShowDialog("PhoneSelectionWindow", phoneSelector);
                if (phoneChosen.GetValueOrDefault() && phoneChosen.HasValue)
                {
                    return phoneSelector.SelectedPhone.Number;
                }
            }

            return string.Empty;
        }

        private static void AddContact(string[] nameTokens)
        {
            // Uses exactly the two tokens the name pattern guarantees. The contact gets a fresh
            // GUID and is handed to whoever handles AddContactMessage; it is not stored here.
            var contact = new Contact(nameTokens[0], nameTokens[1])
                          {
                              ContactType = ContactType.External,
                              UUID = Guid.NewGuid().ToString()
                          };

            Messenger.Default.Send(new AddContactMessage(contact));
        }

        /// <summary>
        /// Deletes each extension prefix that is followed by whitespace, so "ext 123" becomes
        /// "123".
        /// </summary>
        private static string RemoveBlanksExt(string s)
        {
            return Regex.Replace(s, extPatten, string.Empty);
        }
    }
}
