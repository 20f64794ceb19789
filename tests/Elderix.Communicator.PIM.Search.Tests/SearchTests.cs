/*
 * Runs the PIM search engine end to end on a temporary folder. One test indexes text files against
 * a contact and searches for the documents that mention that contact. The other indexes an
 * in-memory address book and finds a caller by the trailing digits of their number. Indexing and
 * searching both report back through events or callbacks, so each step sets a ManualResetEvent and
 * the test waits up to thirty seconds for it. The document index's settings are built through
 * their non-public serialization constructor, and two nested types supply contacts: a fixed
 * contacts provider, and an address book that hands out its contacts one at a time.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading;
using Elderix.Communicator.Collections;
using Elderix.Communicator.DataProviders;
using Elderix.Communicator.Models;
using Elderix.Communicator.Settings;
using SyriFen.Search.Engine;
using SyriFen.Search.KMSearch;
using SyriFen.Search.PIMSearch;
using Xunit;

namespace Elderix.Communicator.PIM.Search.Tests
{
    public class SearchTests
    {
        /// <summary>
        /// One folder per test instance holds both the indexes and the fixture documents.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "pimsearch-" + Guid.NewGuid().ToString("N"));

        [Fact]
        public void KMSearchFindsTheDocumentsThatMentionAContact()
        {
            string docs = Path.Combine(folder, "docs");
            Directory.CreateDirectory(Path.Combine(docs, "old"));
            // The name appears with a hyphenated surname, the number appears only in a file in a
            // subfolder, and the third file mentions no one, so the expected hits need name and
            // number matching plus a recursive walk.
            File.WriteAllText(Path.Combine(docs, "minutes.txt"), "Action: John Smith-Jones to send the draft.");
            File.WriteAllText(Path.Combine(docs, "old", "phone.txt"), "Call back on 555-0142 after lunch.");
            File.WriteAllText(Path.Combine(docs, "other.txt"), "Nothing about anybody here.");
            var john = new Contact("1", "John", "Smith", null, null, null);
            john.Phones.Add(new Phone { Number = "555-0142", ContactType = ContactType.Device });
            // Appending RecursiveDirective to the folder path is what lets the file index reach
            // phone.txt under old.
            var kmIndex = new KMIndex(LoadSettings(docs + KMIndex.RecursiveDirective), new PIMIndex(new PIMIndexSettings { IndexFolder = folder }), new ContactsProvider(john));

            var indexed = new ManualResetEvent(false);
            IndexingCompleteEventArgs completion = null;
            kmIndex.IndexingComplete += (sender, args) => { completion = args; indexed.Set(); };
            kmIndex.Index(new[] { FileSystemDataSource.DataSourceTypeID }, null);
            Assert.True(indexed.WaitOne(30000));
            Assert.Equal(IndexingCompletionCode.Success, completion.CompletionCode);

            var found = Search(kmIndex, john);
            Assert.Equal(SearchCompletionCode.Success, found.CompletionCode);
            var associations = found.Items.Cast<Association>().ToList();
            // Both documents match the one contact, minutes.txt by name and phone.txt by number,
            // while other.txt must not appear.
            Assert.Equal(new[] { "minutes.txt", "phone.txt" }, associations.Select(a => Path.GetFileName(a.Document.Path)).OrderBy(n => n));
            Assert.All(associations, a => Assert.Equal("1", a.ContactID));

            var nobody = new Contact("2", "Zebedee", "Quill", null, null, null);
            // A contact named nowhere in the documents gives an empty set of items.
            Assert.Empty(Search(kmIndex, nobody).Items);
        }

        [Fact]
        public void CallerIsFoundByTheEndOfTheirNumber()
        {
            var index = new PIMIndex(new PIMIndexSettings { IndexFolder = folder });
            var mary = new Contact("7", "Mary", "Jones", null, null, "Acme");
            mary.Phones.Add(new Phone("Mobile", "+1 (613) 555-0199"));
            var other = new Contact("8", "Paul", "Brown", null, null, null);
            other.Phones.Add(new Phone("Work", "613 555 0100"));
            // Registers the address book as the factory for type test, adds a data source of that
            // type with an empty name and null parameters, and makes it the active index before
            // indexing.
            index.RegisterDataSourceFactory("test", new AddressBook(mary, other));
            index.RegisterPIMDataSource("test", string.Empty, null);
            index.ActivePIMIndex = "test";
            var indexed = new ManualResetEvent(false);
            index.IndexingFinished += (sender, args) => indexed.Set();
            index.IndexActivePIM();
            Assert.True(indexed.WaitOne(30000));

            ISearchResults results = null;
            var done = new ManualResetEvent(false);
            // The leading asterisk makes the filter match the end of the number: 5550199 matches
            // the digits of +1 (613) 555-0199, while 613 555 0100 ends differently.
            index.Search(new[] { index.GetPIMIndex("test") }, new PIMFilter { PhoneNumber = "*5550199" }, r => { results = r; done.Set(); });
            Assert.True(done.WaitOne(30000));

            PIMContact found = Assert.IsType<PIMContact>(Assert.Single(results.Items));
            Assert.Equal("Mary", found.FirstName);
            // The PIM id comes from AddressBook.GetPimID, so book/7 shows that the hit is the
            // contact with id 7.
            Assert.Equal("book/7", found.PimID);
            Assert.Equal("+1 (613) 555-0199", found.Phones.Single().Number);
        }

        /// <summary>
        /// Blocks on the asynchronous contact search until its callback hands over the results,
        /// failing the test after thirty seconds.
        /// </summary>
        private static ISearchResults Search(KMIndex kmIndex, IContact contact)
        {
            ISearchResults results = null;
            var done = new ManualResetEvent(false);
            kmIndex.SearchContact(contact, r => { results = r; done.Set(); });
            Assert.True(done.WaitOne(30000));
            return results;
        }

        /// <summary>The KM settings as the settings store loads them.</summary>
        private KMIndexSettings LoadSettings(string path)
        {
            // Filled with the value names that the serialization constructor reads; every indexing
            // flag is on, and the file-system index lives inside the test folder.
            var info = new SerializationInfo(typeof(KMIndexSettings), new FormatterConverter());
            info.AddValue("KMFilePaths", new StringCollection { path });
            info.AddValue("KMOutlookFolders", new StringCollection());
            foreach (string flag in new[] { "IndexOnFirstName", "IndexOnLastName", "IndexOnFirstNameLastName", "IndexOnPhoneNumber", "IndexOnPersonalPhoneNumber" })
                info.AddValue(flag, true);
            info.AddValue("fileSystemIndexPath", Path.Combine(folder, "FileSystem"));
            // The constructor is non-public, so it is found by its SerializationInfo and
            // StreamingContext signature and invoked directly.
            return (KMIndexSettings)typeof(KMIndexSettings).GetConstructor(
                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null,
                new[] { typeof(SerializationInfo), typeof(StreamingContext) }, null).Invoke(new object[] { info, new StreamingContext() });
        }

        /// <summary>
        /// Only Contacts is filled; the other collections stay null and PropertyChanged is never
        /// raised.
        /// </summary>
        private class ContactsProvider : IContactsProvider
        {
            public ContactsProvider(params IContact[] contacts) { Contacts = new ThreadSafeObservableCollection<IContact>(contacts); }
            public ThreadSafeObservableCollection<IContact> Contacts { get; }
            public ThreadSafeObservableCollection<IContactGroupMember> ContactHierarchy { get; }
            public bool InitialCorporateContactsSyncComplete { get; set; }
            public ThreadSafeObservableCollection<IContact> UnknownChatContacts { get; }
            public List<IContact> LocalContacts { get; set; }
            public event PropertyChangedEventHandler PropertyChanged;
        }

        /// <summary>A PIM's address book as the index walks it.</summary>
        private class AddressBook : PIMDataSource, IDataSourceFactory
        {
            private readonly IContact[] contacts;
            /// <summary>
            /// Cursor into contacts; GetNextContact returns null once it is past the end, which
            /// ends the index's walk.
            /// </summary>
            private int next;
            public AddressBook(params IContact[] contacts) { this.contacts = contacts; }
            /// <summary>
            /// Each new data source is a fresh book over the same contacts with its cursor at zero,
            /// so indexing again starts from the first contact.
            /// </summary>
            public IDataSource CreateDataSource(object parameters) { return new AddressBook(contacts); }
            public override IContact GetNextContact() { return next < contacts.Length ? contacts[next++] : null; }
            protected override string GetPimID(IContact contact) { return "book/" + contact.ID; }
            public override void ShowContact(string pimID) { }
        }
    }
}
