/*
 * Exercises the contact database layer against a real SQLite file. Each test builds the tables
 * with CreateDBAndTable, writes rows through the access class or as raw SQL, and reads them back
 * through its search, group and delete methods. All tests share one temporary database path per
 * test-class instance, and Dispose removes that file afterwards. The nested Group type supplies
 * just enough of the group interface for the group methods. One test watches SQLite's process-wide
 * connection events to check that group methods close every connection they open.
 */
using System;
using System.IO;
using System.Linq;
using System.ComponentModel;
using System.Data.SQLite;
using Elderix.Communicator.Collections;
using Elderix.Communicator.Models;
using Elderix.DataAccessLayer;
using Xunit;

namespace ClientCore.Tests
{
    public class ContactStoreTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so every test gets its own fresh database
        /// file under the temp directory.
        /// </summary>
        private readonly string file = Path.Combine(Path.GetTempPath(), "contacts-" + Guid.NewGuid().ToString("N") + ".db");

        [Fact]
        public void ContactIsSavedFoundByNameAndNumberGroupedAndDeleted()
        {
            string connection = "Data Source=" + this.file;
            var db = new DBAccess();
            // The table must exist before any save or search. The call is expected to report
            // success by returning true.
            Assert.True(db.CreateDBAndTable(connection, "Contacts"));

            // As the client creates local contacts: ID and UUID are the same new GUID.
            string annId = Guid.NewGuid().ToString(), bobId = Guid.NewGuid().ToString();
            // ID and UUID share one GUID. All later lookups, the group link and the delete use the
            // UUID.
            var ann = new Contact("Ann", "Lee") { ID = annId, UUID = annId, CompanyName = "Acme", ContactType = ContactType.Personal };
            ann.Phones.Add(new Phone("Work", "5551234"));
            db.SaveContact(ann, connection, "Contacts");
            db.SaveContact(new Contact("Bob", "Ray") { ID = bobId, UUID = bobId, ContactType = ContactType.Personal }, connection, "Contacts");
            // Links the group to the contact's UUID. The group-lookup assertion further down
            // depends on this row.
            db.InsertConatctGroup(new Group { ID = "friends", Name = "Friends" }, ann.UUID, connection);

            double time;
            // The second contact shares no text with the search term, so only the first contact's
            // UUID is expected. The limit of 10 caps the rows returned.
            Assert.Equal(new[] { ann.UUID }, db.GetTableData("Contacts", "Ann", out time, 10, connection).Select(c => c.UUID));
            // The same search method is expected to match on a stored phone number as well as on
            // names. The contact comes back with its phone rows loaded.
            var byNumber = db.GetTableData("Contacts", "5551234", out time, 10, connection).Single();
            Assert.Equal("Lee", byNumber.LastName);
            Assert.Equal("5551234", byNumber.Phones.Single().Number);
            Assert.Equal(new[] { ann.UUID }, db.GetContactsByGroupID("friends", "Contacts", connection).Select(c => c.UUID));

            // Deleting by UUID must remove the contact and also its group membership, because the
            // last assertion expects the group to be empty.
            Assert.True(db.DeleteContact(ann.UUID, connection, "Contacts"));
            Assert.Empty(db.GetTableData("Contacts", "Ann", out time, 10, connection));
            Assert.Empty(db.GetContactsByGroupID("friends", "Contacts", connection));
        }

        [Fact]
        public void SearchOfOnlySpacesFindsNothing()
        {
            // The contact search passes any non-empty text, so "  " reaches the store.
            string connection = "Data Source=" + this.file;
            var db = new DBAccess();
            Assert.True(db.CreateDBAndTable(connection, "Contacts"));

            // A whitespace-only term must match no rows rather than every row.
            Assert.Empty(db.SearchContactByPhone("  ", "Contacts", connection));
        }

        [Fact]
        public void ContactsDeletedOnSyncLeaveNoPhones()
        {
            // As the sync deletes a contact the server dropped: ids quoted and comma-joined.
            string connection = "Data Source=" + this.file;
            var db = new DBAccess();
            Assert.True(db.CreateDBAndTable(connection, "Contacts"));
            string annId = Guid.NewGuid().ToString();
            var ann = new Contact("Ann", "Lee") { ID = annId, UUID = annId, ContactType = ContactType.Personal };
            ann.Phones.Add(new Phone("Work", "5551234"));
            db.SaveContact(ann, connection, "Contacts");

            // The argument is a ready-made SQL list of quoted ids: one id gives 'x', and two would
            // give 'x','y'. The phone rows kept in their own table must go with the contact.
            Assert.True(db.DeleteContacts("'" + annId + "'", connection, "Contacts"));
            Assert.Empty(db.GetPhoneDetailsByUUID(annId, connection));
        }

        [Fact]
        public void PreparedCommandRunsOnItsOwnConnection()
        {
            string connection = "Data Source=" + this.file;
            var db = new DBAccess();
            Assert.True(db.CreateDBAndTable(connection, "Contacts"));
            using (var open = new SQLiteConnection(connection))
            {
                open.Open();
                // The command is already bound to an open connection. ExecuteCommand is expected
                // to run it on that connection instead of opening one from a connection string.
                var insert = new SQLiteCommand("insert into [Contacts] (UUID, FirstName) values ('a1', 'Ann')", open);
                db.ExecuteCommand(insert);
            }

            // The check opens a new connection after the first one is disposed, so the insert must
            // have been committed.
            Assert.True(db.IsRecordExist("Contacts", "FirstName='Ann'", connection));
        }

        [Fact]
        public void StoreOpenedOnAFileCountsAndFindsItsRows()
        {
            string connection = "Data Source=" + this.file;
            Assert.True(new DBAccess().CreateDBAndTable(connection, "Contacts"));
            this.Execute(connection, "insert into [Contacts] (UUID, FirstName) values ('a1', 'Ann')");
            // This constructor stores the connection string, so the calls below that take no
            // connection argument use this file.
            var db = new DBAccess(connection);

            // SQLite returns count(*) as a 64-bit integer, so the expected value is the long 1L.
            Assert.Equal(1L, db.ExecuteScalar("select count(*) from [Contacts]"));
            Assert.True(db.IsRecordExist("Contacts", "FirstName='Ann'"));
        }

        [Fact]
        public void DirectorySearchReadsTheGroupEmailAndMessengerLoginOfAContact()
        {
            // The contact's own Address column must not stand in for its group or e-mail.
            var dee = this.SearchDirectoryContact(true);
            // The contact's Address column holds a street. The group must come from the group
            // table's row.
            Assert.Equal("Corporate Directory", dee.group);
            Assert.Equal("dee@example.com", dee.emails.Single().Address);
            Assert.Contains("dee.day", dee.presences.Select(p => p.Login));
        }

        [Fact]
        public void ContactsThatCannotBeStoredAreNotReportedAsStored()
        {
            // The database path lies inside a directory that doesn't exist, so the store can't
            // open it. Both writes must then return false instead of reporting success.
            var store = new SyriFen.YA3.DataProviders.SQLContactProvider("Contacts", "Data Source=" + Path.Combine(this.file + ".missing", "contacts.db"));
            var dee = new Elderix.Communicator.WebServices.UCSWebService.Contact { id = "d1", firstName = "Dee" };

            Assert.False(store.InsertServerContactsInformation(new[] { dee }));
            Assert.False(store.SaveContact(new Contact("Ann", "Lee") { ID = "a1", UUID = "a1" }));
        }

        [Fact]
        public void GroupAddAndRenameCloseTheirConnections()
        {
            string connection = "Data Source=" + this.file;
            var db = new DBAccess();
            Assert.True(db.CreateDBAndTable(connection, "Contacts"));
            // Holds every connection that has opened with this test's connection string and has
            // not closed yet. A set left empty at the end means each one was closed.
            var open = new System.Collections.Generic.HashSet<object>();
            SQLiteConnectionEventHandler count = (sender, e) =>
            {
                // SQLiteConnection.Changed is a static event that can fire from any thread, so
                // access to the set is serialized.
                lock (open)
                {
                    // Only this test's connection string is tracked, so connections opened by
                    // tests in other classes don't affect the count. A Closed event for an
                    // untracked connection removes nothing.
                    if (e.EventType == SQLiteConnectionEventType.Opened && ((SQLiteConnection)sender).ConnectionString == connection)
                    {
                        open.Add(sender);
                    }
                    else if (e.EventType == SQLiteConnectionEventType.Closed)
                    {
                        open.Remove(sender);
                    }
                }
            };
            // The handler is attached only around the two group calls, so only connections opened
            // by those calls are counted.
            SQLiteConnection.Changed += count;
            try
            {
                Assert.True(db.AddContactinNewGroup(new Group { ID = "g1", Name = "Team" }, "a1", connection));
                db.RenameContactGroup("g1", "Crew", connection);
            }
            finally
            {
                // The event is process-wide, so the handler is removed even when a call throws.
                SQLiteConnection.Changed -= count;
            }

            Assert.Empty(open);
            // The rename must update the Name on the row that adding the member created.
            Assert.True(db.IsRecordExist("MicollabUCAContactGroup", "UUID='a1' and Name='Crew'", connection));
        }

        [Fact]
        public void DirectorySearchReadsTheEmailOfAContactWithoutPhone()
        {
            var dee = this.SearchDirectoryContact(false);
            Assert.Equal("dee@example.com", dee.emails.Single().Address);
        }

        // A directory contact's rows as the corporate directory sync writes them.
        private Elderix.Communicator.WebServices.UCSWebService.Contact SearchDirectoryContact(bool withPhone)
        {
            string connection = "Data Source=" + this.file;
            var db = new DBAccess();
            Assert.True(db.CreateDBAndTable(connection, "Contacts"));
            // The Address and GroupId columns are filled with values that differ from the e-mail
            // and group rows, so the assertions can tell which source was read.
            this.Execute(connection, "insert into [Contacts] (UUID, Address, ContactType, FirstName, LastName, AddressDestination, AddressDestinationLogin, PresenceType, GroupId)"
                + " values ('d1', '1 Main Street', 0, 'Dee', 'Day', '', '', 0, 'Corporate Directory')");
            // Without the phone row the contact has no phones. The second directory test checks
            // that its e-mail is still read in that case.
            if (withPhone)
            {
                this.Execute(connection, "insert into [MicollabUCAPhone] (UUID, PhoneName, PhoneNo, DialType, IsDefault, ContactType) values ('d1', 'Work', '2000', 0, 1, 0)");
            }

            this.Execute(connection, "insert into [MicollabUCAContactGroup] (GroupID, UUID, GroupType, Name, ParentGroup) values ('Corporate Directory', 'd1', 0, 'Corporate Directory', 'Corporate Directory')");
            this.Execute(connection, "insert into [MicollabUCAEmail] (UUID, Address, Label) values ('d1', 'dee@example.com', 'Work')");
            this.Execute(connection, "insert into [MicollabUCAMessenger] (UUID, LoginName, DisplayName, PresenceProvider) values ('d1', 'dee.day', 'Dee Day', 0)");
            double time;
            // The name search must return exactly one contact, with its group, e-mails and
            // messenger logins filled in from the separate tables.
            return db.GetServerContactsData("Contacts", "Dee", out time, 10, connection).Single();
        }

        private void Execute(string connection, string sql)
        {
            using (var open = new SQLiteConnection(connection))
            {
                open.Open();
                new SQLiteCommand(sql, open).ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Implements the contact-group interface with settable ID and name, no members and
        /// constant flags. Only ID and Name are read by the group methods under test.
        /// </summary>
        internal class Group : IContactGroup
        {
            public event PropertyChangedEventHandler PropertyChanged;

            public string ID { get; set; }

            public string Name { get; set; }

            public GroupType GroupType { get; set; }

            public bool HasMembers => false;

            public bool IsExpanded { get; set; }

            public bool IsExpandedTearOffWindow { get; set; }

            public bool IsRecyclingGroup => false;

            public ThreadSafeObservableCollection<IContactGroupMember> Members => null;

            public int Order { get; set; }

            public IContactGroup ParentGroup { get; set; }

            /// <summary>
            /// Returns the same instance rather than a copy.
            /// </summary>
            public object Clone() => this;
        }

        public void Dispose()
        {
            // Forcing a collection and waiting for finalizers releases the file handles of
            // connections and commands that were never disposed. An IOException from a file that
            // is still locked is ignored, which leaves the temp file in place.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            try
            {
                File.Delete(this.file);
            }
            catch (IOException)
            {
            }
        }
    }
}
