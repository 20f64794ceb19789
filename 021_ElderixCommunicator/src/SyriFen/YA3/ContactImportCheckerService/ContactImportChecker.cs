/*
 * Adds a list of imported contacts to the contacts provider and to a target group, either on the
 * calling thread or on a background thread. An imported contact whose non-empty ForeignKey matches
 * a known contact is merged with it and takes its place in the contact list and in every group.
 * Other contacts only get their field types set before they are added. After the loop a
 * SaveContactsMessage is sent. EndImportProcess is raised in every case, including failure, on
 * whichever thread ran the check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Common.Logging;
using GalaSoft.MvvmLight.Messaging;
using Elderix.Communicator.DataProviders;
using Elderix.Communicator.ExtensionMethods;
using Elderix.Communicator.Messaging;
using Elderix.Communicator.Models;
using SyriFen.DesktopAssistant.PIM;

namespace SyriFen.YA3.ContactImportCheckerService
{
    /// <summary>
    /// Checks imported contacts against the known ones: an imported contact with the foreign key
    /// of a known contact is merged into it (ContactMerger) and replaces it; the others are added.
    /// All of them go into the target group; then the contacts are saved and EndImportProcess is
    /// raised. IsAborted stops the check between contacts.
    /// </summary>
    public class ContactImportChecker
    {
        private readonly ILog logger = LogManager.GetLogger<ContactImportChecker>();
        private readonly IContactsProvider contactsProvider;
        private readonly IPIMService pimService;

        public ContactImportChecker(IContactsProvider contactsProvider, IPIMService pimService)
        {
            this.contactsProvider = contactsProvider;
            this.pimService = pimService;
        }

        public event EventHandler EndImportProcess;

        public bool IsAborted { get; set; }

        public void ProcessImports(IList<IContact> importedContacts, IContactGroup targetGroup, bool separateThreaded)
        {
            // Reset before each run, so an abort from an earlier import does not stop this one.
            this.IsAborted = false;
            if (separateThreaded)
            {
                // When threaded, the method returns at once and EndImportProcess is raised later
                // on this background thread.
                new Thread(() => this.Check(importedContacts, targetGroup)) { IsBackground = true, Name = "ContactImportChecker" }.Start();
            }
            else
            {
                this.Check(importedContacts, targetGroup);
            }
        }

        private void Check(IList<IContact> importedContacts, IContactGroup targetGroup)
        {
            try
            {
                // An abort only breaks this loop, so the contacts handled so far are still saved
                // below.
                foreach (IContact imported in importedContacts)
                {
                    if (this.IsAborted)
                    {
                        break;
                    }

                    // Contacts without a ForeignKey are never matched and are always added as new
                    // ones.
                    IContact existing = string.IsNullOrEmpty(imported.ForeignKey) ? null : this.contactsProvider.Contacts.FindFirst(c => imported.ForeignKey == c.ForeignKey);
                    IContact contact = imported;
                    if (existing != null)
                    {
                        contact = ContactMerger.MergeContacts(imported, existing);
                        this.contactsProvider.Contacts.Remove(existing);
                        foreach (IContactGroup group in this.contactsProvider.ContactHierarchy.OfType<IContactGroup>().ToList())
                        {
                            if (group.Members.Remove(existing) && group != targetGroup)
                            {
                                group.Members.Add(contact);
                            }
                        }
                    }
                    else
                    {
                        ContactMerger.SetContactFieldTypes(contact, false);
                    }

                    this.contactsProvider.Contacts.Add(contact);
                    targetGroup.Members.Add(contact);
                }

                // Skipped when an exception is thrown, so a failed import is not saved. The finish
                // event below still fires.
                Messenger.Default.ThreadSafeSend(new SaveContactsMessage());
            }
            catch (Exception ex)
            {
                this.logger.Error("Checking imported contacts failed", ex);
            }
            finally
            {
                EventHandler handler = this.EndImportProcess;
                if (handler != null)
                {
                    handler(this, EventArgs.Empty);
                }
            }
        }
    }
}
