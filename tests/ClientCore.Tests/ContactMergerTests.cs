/*
 * Checks that ContactMerger.MergeContacts takes the imported contact's last name, company and
 * foreign key, keeps the saved contact's favorite flag and default phone, and joins both phone
 * lists.
 */
using System;
using System.Linq;
using Elderix.Communicator.Models;
using SyriFen.YA3.ContactImportCheckerService;
using Xunit;

namespace ClientCore.Tests
{
    public class ContactMergerTests
    {
        [Fact]
        public void ImportedContactIsMergedIntoTheSavedOne()
        {
            var existing = new Contact(Guid.NewGuid().ToString(), "Ann", "Lee", string.Empty, string.Empty, "Old Co") { ContactType = ContactType.Personal, IsFavorite = true };
            var kept = new Phone("Work", "5551234");
            existing.Phones.Add(kept);
            existing.Phones.Add(new Phone("Home", "5550000"));
            existing.DefaultPhone = kept;

            var imported = new Contact(Guid.NewGuid().ToString(), "Ann", "Lee-Ray", string.Empty, string.Empty, "New Co") { ContactType = ContactType.PIM, ForeignKey = "outlook/1" };
            // This is the saved Work number under a label that differs in case and has a trailing
            // space, and the merge must still list it only once.
            imported.Phones.Add(new Phone("work ", "5551234"));
            imported.Phones.Add(new Phone("Mobile", "5559999"));

            IContact merged = ContactMerger.MergeContacts(imported, existing);

            Assert.Equal("Lee-Ray", merged.LastName);
            Assert.Equal("New Co", merged.CompanyName);
            Assert.Equal("outlook/1", merged.ForeignKey);
            Assert.True(merged.IsFavorite);
            // The saved phones come first in their own order, then the imported phone that was not
            // already there.
            Assert.Equal(new[] { "5551234", "5550000", "5559999" }, merged.Phones.Select(p => p.Number));
            // The number found in both contacts takes the imported contact's PIM type, while the
            // phone only the saved contact had is marked Existing.
            Assert.Equal(ContactType.PIM, merged.Phones.Single(p => p.Number == "5551234").ContactType);
            Assert.Equal(ContactType.Existing, merged.Phones.Single(p => p.Number == "5550000").ContactType);
            Assert.Equal("5551234", merged.DefaultPhone.Number);
        }
    }
}
