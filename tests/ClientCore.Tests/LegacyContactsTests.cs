/*
 * Checks that a contact carried over from legacy data keeps its phone number and e-mail along both
 * routes it can take. One route inserts it into the SQL contact store and reads it back by number.
 * The other writes it to a JSON file and reads it back. xUnit builds a new instance for each test,
 * so each test gets its own database path and temporary file, and Dispose removes both afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Elderix.Communicator.Gateways;
using Elderix.Communicator.Models;
using SyriFen.YA3.DataProviders;
using Xunit;

namespace ClientCore.Tests
{
    public class LegacyContactsTests : IDisposable
    {
        /// <summary>
        /// A fresh GUID in the name keeps each test instance on a database file of its own.
        /// </summary>
        private readonly string database = Path.Combine(Path.GetTempPath(), "legacy-" + Guid.NewGuid().ToString("N") + ".db");
        /// <summary>
        /// GetTempFileName creates an empty file, so Dispose has a real file to delete even when
        /// serialization never ran.
        /// </summary>
        private readonly string file = Path.GetTempFileName();

        [Fact]
        public void LegacyContactKeepsItsNumbersInTheStoreAndInTheContactFile()
        {
            // As the upgrader reads a legacy contact: a member of its group, with phones and e-mails.
            var group = new ContactStoreTests.Group { ID = "7", Name = "Friends" };
            var ann = new Contact("12") { UUID = Guid.NewGuid().ToString(), FirstName = "Ann", LastName = "Lee", ContactType = ContactType.Personal };
            ann.Phones.Add(new Phone("Work", "5551234"));
            ann.Emails.Add(new Email("Work", "ann@example.com"));
            ann.Groups.Add(group);

            // Bootstrapper.HandOnLegacyData: the store's tables first (as GroupsListener does), then the insert.
            using (var store = new SQLContactProvider("Contacts", "Data Source=" + this.database))
            {
                // The boolean result is discarded; the call is made only for the table set-up it
                // does before the insert.
                store.IsDataPopulated("Contacts");
                store.InsertContactsInformation(new List<IContact> { ann });
                // Looks the contact up by its phone number with a limit of 10 rows; Single fails
                // the test if the insert left no row or more than one.
                var stored = store.GetTableData("5551234", 10).Single();
                Assert.Equal("5551234", stored.Phones.Single().Number);
                Assert.Equal("ann@example.com", stored.Emails.Single().EmailAddress);
            }

            // Without the store: GroupsListener.SaveLocalContacts and LoadLocalContacts.
            var gateway = new JsonSerializationGateway();
            gateway.SerializeObjectToFile(this.file, new List<IContact> { ann });
            var saved = gateway.DeserializeObjectFromFile<List<IContact>>(this.file).Single();
            Assert.Equal("5551234", saved.Phones.Single().Number);
            Assert.Equal("ann@example.com", saved.Emails.Single().EmailAddress);
        }

        public void Dispose()
        {
            // Collecting and running finalizers first lets objects still holding the database file
            // release it before the delete.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            foreach (var path in new[] { this.database, this.file })
            {
                try
                {
                    // An IOException from a file still in use is swallowed, so cleanup never fails
                    // a test that passed.
                    File.Delete(path);
                }
                catch (IOException)
                {
                }
            }
        }
    }
}
