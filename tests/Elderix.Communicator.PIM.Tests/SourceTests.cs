/*
 * Exercises the folder and item classes that the PIM sources build, against the Act, Notes and
 * Google Contacts APIs. Each test fills its back end through that back end's own API, then builds
 * a root folder, folder or item the way a source would. It then checks what FindItems, Folders,
 * Items or the item's properties return. The shared ItemFilter searches recursively, so items in
 * nested folders count. Notes fixtures are written through Save, which turns alternating names and
 * values into one saved document.
 */
using System;
using System.Collections;
using System.Linq;
using Act.Framework;
using Domino;
using Google.Contacts;
using Google.GData.Client;
using Google.GData.Contacts;
using Google.GData.Extensions;
using SyriFen.PIM;
using SyriFen.PIM.Act;
using Xunit;
using GoogleRoot = Elderix.Communicator.PIM.Sources.Google.AddressBookRootFolder;
using NotesRoot = SyriFen.PIM.LotusNotes.AddressBookRootFolder;

namespace Elderix.Communicator.PIM.Tests
{
    // The sources (Open, GetObject, the password check) implement IPIMSource, whose
    // HasObject(System.Windows.IDataObject) needs WPF, so Mono cannot load them; these tests run
    // the folders that the sources build, as the sources build them.
    public class SourceTests
    {
        private static readonly ItemFilter All = new ItemFilter { Recursive = true };

        [Fact]
        public void ActDatabaseOnHostListsContactsCompaniesAndToDos()
        {
            // A unique database file per run keeps records from earlier runs out of the counts
            // below.
            string file = "Sales" + Guid.NewGuid().ToString("N") + ".pad";
            var act = new ActFramework();
            // Logging on also yields a contact carrying the logged-on user's name, which the
            // second Contains check below expects.
            act.LogOn("Chris Huffman", "secret", file, "ACTSRV");
            var ann = act.Contacts.CreateContact();
            ann.Fields["TBL_CONTACT.FIRSTNAME"] = "Ann";
            ann.Fields["TBL_CONTACT.MIDDLENAME"] = "B";
            ann.Fields["TBL_CONTACT.LASTNAME"] = "Lee";
            ann.Fields["TBL_CONTACT.COMPANYNAME"] = "Acme";
            ann.Update();
            foreach (string name in new[] { "Acme", "Globex" })
            {
                var company = act.Companies.CreateCompany();
                company.Fields["TBL_COMPANY.NAME"] = name;
                company.Update();
            }
            // The type decides the activity's name: type 2 gets the name that the schedule is
            // expected to return, and type 0 gets the other.
            foreach (int type in new[] { 0, 2 })
            {
                var activity = act.Activities.CreateActivity();
                activity.TypeId = type;
                activity.EventName = type == 2 ? "Send offer" : "Budget call";
                activity.StartTime = DateTime.Today.AddHours(9);
                activity.EndTime = DateTime.Today.AddHours(10);
                activity.Update();
            }

            var service = new ActServiceProvider();
            var databases = new DatabaseCollection();
            databases.Add(new SyriFen.PIM.Act.Database(service, "Sales", file, "Chris Huffman", "secret", "ACTSRV"));
            var root = new SimpleFolder();
            // Both roots share the database collection, parent folder and service provider, so
            // they read the same database.
            var books = new SyriFen.PIM.Act.AddressBookRootFolder(databases, root, service);
            var schedules = new ScheduleRootFolder(databases, root, service);

            var items = books.FindItems(All).Cast<IAddressBookItem>().ToList();
            Assert.Contains(items, i => i.FirstName == "Ann" && i.MiddleName == "B" && i.LastName == "Lee" && i.CompanyName == "Acme");
            Assert.Contains(items, i => i.FirstName == "Chris" && i.LastName == "Huffman");
            // Acme has a contact, so only Globex is listed as a company of its own.
            Assert.Single(items, i => i.FirstName == string.Empty && i.CompanyName == "Globex");
            Assert.DoesNotContain(items, i => i.FirstName == string.Empty && i.CompanyName == "Acme");
            // The call belongs to the calendar; the schedule lists the to-do only.
            var todo = (IScheduleItem)Assert.Single(schedules.FindItems(All).Cast<object>());
            Assert.Equal("Send offer", todo.Subject);
        }

        [Fact]
        public void NotesAddressBookContactsAndTodaysCalendarEntries()
        {
            var session = new NotesSession();
            session.Initialize("secret");
            // The true argument has the database created when it does not exist; the view's
            // formula selects Person documents only.
            var names = session.GetDatabase(string.Empty, "names.nsf", true);
            names.CreateView("My Contacts", "SELECT Form = \"Person\"");
            Save(names, "Form", "Person", "FirstName", "Ann", "LastName", "Lee", "CompanyName", "Acme", "OfficePhoneNumber", "555 0100");
            // A Group document in the same database, which the contact listing must not return.
            Save(names, "Form", "Group", "ListName", "Team");
            var mail = session.GetDatabase(string.Empty, "mail/chuffman.nsf", true);
            DateTime today = DateTime.Today;
            Save(mail, "Form", "Appointment", "AppointmentType", "0", "Subject", "Budget", "STARTDATETIME", today.AddHours(10), "EndDateTime", today.AddHours(11));
            // Same form and type as the first appointment but with notice type C; only the first
            // entry is expected back, so this one has to be left out.
            Save(mail, "Form", "Appointment", "AppointmentType", "0", "NoticeType", "C", "Subject", "Cancelled", "STARTDATETIME", today.AddHours(12), "EndDateTime", today.AddHours(13));
            // A memo in the mail database that the calendar folder must skip.
            Save(mail, "Form", "Memo", "Subject", "Hello");
            // Sets the Notes version on the constants before any folder is built from this
            // session.
            SyriFen.PIM.LotusNotes.Constants.SetVersion(session);

            var root = new SimpleFolder();
            var books = new NotesRoot(root, session, new ArrayList());
            var contact = (IAddressBookItem)Assert.Single(books.FindItems(All).Cast<object>());
            // The single folder is shown as Personal Directory, not under the view's name.
            Assert.Equal("Personal Directory", Assert.Single(books.Folders).Name);
            Assert.Equal(new[] { "Ann", "Lee", "Acme" }, new[] { contact.FirstName, contact.LastName, contact.CompanyName });
            Assert.Equal("555 0100", Assert.Single(contact.Phones).Number);

            var calendar = new SyriFen.PIM.LotusNotes.CalendarItemFolder(mail, root);
            var entry = (ICalendarItem)Assert.Single(calendar.Items);
            Assert.Equal("Budget", entry.Subject);
            Assert.Equal(today.AddHours(10), entry.Start);
            // IsRecurringOnDate holds for the day the entry falls on.
            Assert.True(entry.IsRecurringOnDate(today));
        }

        [Fact]
        public void Notes8ContactWithPrimaryPickWithoutBracketsLoads()
        {
            var session = new NotesSession();
            session.Initialize("secret");
            SyriFen.PIM.LotusNotes.Constants.SetVersion(session);
            var names = session.GetDatabase(string.Empty, "names" + Guid.NewGuid().ToString("N") + ".nsf", true);
            // PrimaryPick holds a bare value rather than one in brackets; the test passes as long
            // as the item loads and reads its first name.
            Save(names, "Form", "Person", "FirstName", "Ann", "LastName", "Lee", "PrimaryPick", "Office");

            var contact = new SyriFen.PIM.LotusNotes.AddressBookItem(names.Search("Form = \"Person\"", null, 0).GetFirstDocument(), null, false);
            Assert.Equal("Ann", contact.FirstName);
        }

        [Fact]
        public void NotesAllDayEventOnAnotherDayRunsTheWholeDay()
        {
            var session = new NotesSession();
            session.Initialize("secret");
            var mail = session.GetDatabase(string.Empty, "mail/" + Guid.NewGuid().ToString("N") + ".nsf", true);
            DateTime tomorrow = DateTime.Today.AddDays(1);
            // An all-day entry stored from 04:00 to 20:00 tomorrow; reading it back widens it to
            // run from tomorrow's midnight to the following midnight.
            Save(mail, "Form", "Appointment", "AppointmentType", "2", "Subject", "Offsite", "STARTDATETIME", tomorrow.AddHours(4), "EndDateTime", tomorrow.AddHours(20));

            var entry = new SyriFen.PIM.LotusNotes.CalendarItem(mail.Search("Form = \"Appointment\"", null, 0).GetFirstDocument(), null, false);
            Assert.Equal(tomorrow, entry.Start);
            Assert.Equal(tomorrow.AddDays(1), entry.End);
        }

        [Fact]
        public void GoogleGroupFoldersListTheirContacts()
        {
            var parameters = new OAuth2Parameters { ClientId = "client", ClientSecret = "secret", AccessCode = Guid.NewGuid().ToString(), RedirectUri = "urn:ietf:wg:oauth:2.0:oob" };
            // Exchanges the access code for a token, which is stored in the parameters object that
            // the request settings use below.
            OAuthUtil.GetAccessToken(parameters);
            // AutoPaging makes the request follow every page of a feed, so the root sees all
            // contacts.
            var request = new ContactsRequest(new RequestSettings("UCA", parameters) { AutoPaging = true });
            var team = request.Insert(new Uri(GroupsQuery.CreateGroupsUri("default")), new Group { Title = "Team" });
            var ann = new Contact { Name = new Name { FullName = "Ann Lee", GivenName = "Ann", FamilyName = "Lee" } };
            ann.Phonenumbers.Add(new PhoneNumber { Rel = "http://schemas.google.com/g/2005#work", Value = "555 0100", Primary = true });
            // Membership links to the inserted group by its id, which exists only once the group
            // insert has returned.
            ann.GroupMembership.Add(new GroupMembership { HRef = team.Id });
            request.Insert(new Uri(ContactsQuery.CreateContactsUri("default")), ann);
            // A second contact in no group, so it appears among the root's items but in no folder.
            request.Insert(new Uri(ContactsQuery.CreateContactsUri("default")), new Contact { Name = new Name { FullName = "Bob Roe" } });

            var root = new GoogleRoot(request, new SimpleFolder());

            // The empty system groups are left out, and so is My Contacts.
            var folder = Assert.Single(root.Folders);
            Assert.Equal("Team", folder.Name);
            var item = (IAddressBookItem)Assert.Single(folder.Items);
            Assert.Equal("Lee", item.LastName);
            // The label is taken from the fragment of the phone's rel, giving work.
            Assert.Equal("work", item.DefaultPhone.Label);
            Assert.Equal(new[] { "Ann Lee", "Bob Roe" }, root.Items.Select(i => i.Name).OrderBy(n => n));
        }

        /// <summary>
        /// Items alternate name, then value, so the list needs an even count; each pair is written
        /// onto one new document, which is saved once at the end.
        /// </summary>
        private static void Save(NotesDatabase db, params object[] items)
        {
            var doc = db.CreateDocument();
            for (int i = 0; i < items.Length; i += 2)
                doc.ReplaceItemValue((string)items[i], items[i + 1]);
            doc.Save(true, false);
        }
    }
}
