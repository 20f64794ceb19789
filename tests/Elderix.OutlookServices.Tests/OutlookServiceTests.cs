/*
 * Drives OutlookService against an in-memory Redemption profile. Each test adds its own PST store
 * through AddStore, fills it with RDO items, and reads them back as the service's contract types.
 * Stores, folders and items are walked with First/Next pairs that keep their position inside the
 * service and return null at the end. The callback test hands the service a RealProxy posing as
 * the duplex client channel. Contact changes saved after SubscribeToEvents then arrive as
 * UpdateContact calls that the test can inspect.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.ServiceModel;
using Elderix.OutlookContracts;
using Elderix.OutlookServices;
using Redemption;
using Xunit;

namespace Elderix.OutlookServices.Tests
{
    /// <summary>OutlookService against the Redemption stand-in: each test adds its own store to the in-memory profile.</summary>
    public class OutlookServiceTests
    {
        private static RDOStore AddStore()
        {
            RDOSession session = RedemptionLoader.new_RDOSession();
            session.Logon(null, null, false, false, null, null);
            // A GUID in the display name keeps this store distinct from stores added by other
            // tests.
            return session.Stores.AddPSTStore("test.pst", null, "Test " + Guid.NewGuid());
        }

        private static RDOContactItem AddContact(RDOStore store, string first, string last)
        {
            // Two phone numbers and one email address are set, so the phone and email lists of the
            // converted item have known contents.
            var contact = (RDOContactItem)store.GetDefaultFolder(rdoDefaultFolders.olFolderContacts).Items.Add();
            contact.FirstName = first;
            contact.LastName = last;
            contact.BusinessTelephoneNumber = "+1 555 0100";
            contact.MobileTelephoneNumber = "+1 555 0199";
            contact.Email1Address = first.ToLower() + "@example.com";
            contact.Save();
            return contact;
        }

        [Fact]
        public void BrowsesStoresAndContactFoldersAndReadsContacts()
        {
            RDOStore rdoStore = AddStore();
            AddContact(rdoStore, "Ada", "Lovelace");
            var service = new OutlookService();

            var stores = new List<OutlookStore>();
            // GetNextStore continues from the last GetFirstStore, so the walk must begin with
            // GetFirstStore. A null result ends it.
            for (var s = service.GetFirstStore(); s != null; s = service.GetNextStore()) stores.Add(s);
            // The store is picked by EntryID because the walk can also return stores added by
            // other tests.
            OutlookStore store = stores.Single(s => s.Id == rdoStore.EntryID);
            Assert.True(store.HasAddressBooks);
            Assert.Equal(StoreKind.PstUnicode, store.StoreKind);

            // Suggested Contacts is a contact folder too, but it is skipped.
            OutlookFolder folder = service.GetFirstAddressFolder(store.Id);
            Assert.Equal("Contacts", folder.Name);
            Assert.Equal(OutlookFolderType.AddressBook, folder.FolderType);
            // Null here means the store has no further address folder after Contacts.
            Assert.Null(service.GetNextAddressFolder(store.Id));

            var contact = Assert.IsType<OutlookAddressBookItem>(service.GetFirstItem(folder.ID));
            Assert.Equal("Ada Lovelace", contact.DisplayName);
            Assert.Equal(folder.ID, contact.ParentId);
            // The fields travel by name: these are the contract's names.
            Assert.Equal("BusinessPhone MobilePhone", string.Join(" ", contact.Phones.Select(p => p.Field)));
            Assert.Equal(OutlookAddressbookField.Email1, contact.Emails.Single().Field);
            // Only one contact was added, so the item walk ends after the first item.
            Assert.Null(service.GetNextItem(folder.ID));
            Assert.Equal("Ada Lovelace", service.GetItemById(contact.ID).Name);
        }

        [Fact]
        public void ChangedContactReachesTheCallback()
        {
            RDOStore store = AddStore();
            RDOContactItem contact = AddContact(store, "Alan", "Turing");
            var service = new OutlookService();
            var client = new CallbackChannel();
            // SubscribeToEvents takes its callback channel from OperationContext.Current. A
            // context built on the proxy is therefore installed for just that call and removed in
            // finally, so no context is left on this thread.
            OperationContext.Current = new OperationContext((IContextChannel)client.GetTransparentProxy());
            try
            {
                service.SubscribeToEvents();
            }
            finally
            {
                OperationContext.Current = null;
            }

            contact.CompanyName = "Bletchley Park";
            contact.Save();

            // Single is checked right after Save with no wait, so the update must reach the
            // callback before Save returns.
            OutlookAddressBookItem updated = client.Updated.Single();
            Assert.Equal(contact.EntryID, updated.ID);
            Assert.Equal("Bletchley Park", updated.CompanyName);
        }

        [Fact]
        public void IdThatIsNotThereGivesNull()
        {
            RDOStore store = AddStore();
            RDOContactItem contact = AddContact(store, "Grace", "Hopper");
            string id = contact.EntryID;
            // The ID is read before Delete; afterwards the service returns null for it rather than
            // throwing.
            contact.Delete();

            Assert.Null(new OutlookService().GetItemById(id));
        }

        [Fact]
        public void TaskRecipientsAreReadFromTheFirst()
        {
            RDOStore store = AddStore();
            RDOFolder tasks = store.GetDefaultFolder(rdoDefaultFolders.olFolderTasks);
            var task = (RDOTaskItem)tasks.Items.Add();
            task.Recipients.Add("first@example.com");
            task.Recipients.Add("second@example.com");
            task.Save();

            var item = Assert.IsType<OutlookScheduleItem>(new OutlookService().GetFirstItem(tasks.EntryID));
            // Both recipients come back in the order they were added, each address held in Data.
            Assert.Equal(new[] { "first@example.com", "second@example.com" }, item.Recipients.Select(r => r.Data));
        }

        /// <summary>The client's end of the duplex channel, as OperationContext hands it to the service (under Mono the channel itself).</summary>
        private class CallbackChannel : RealProxy, IRemotingTypeInfo
        {
            /// <summary>
            /// Collects the items passed to UpdateContact, in call order.
            /// </summary>
            public readonly List<OutlookAddressBookItem> Updated = new List<OutlookAddressBookItem>();

            public CallbackChannel() : base(typeof(IContextChannel))
            {
            }

            /// <summary>
            /// Required by IRemotingTypeInfo; this code never reads it.
            /// </summary>
            public string TypeName { get; set; }

            public bool CanCastTo(Type fromType, object o)
            {
                // Allows casts to ICallbacks and to IContextChannel or any interface it derives
                // from. This lets the proxy pass as both the channel and the callback contract.
                return fromType == typeof(ICallbacks) || fromType.IsAssignableFrom(typeof(IContextChannel));
            }

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                object result = null;
                // State always reports Opened. Every other call, UpdateContact included, returns
                // null.
                if (call.MethodName == "get_State") result = CommunicationState.Opened;
                if (call.MethodName == "UpdateContact") Updated.Add((OutlookAddressBookItem)call.Args[0]);
                // No out arguments are returned. The call's logical context and the call message
                // are handed back as ReturnMessage requires.
                return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
            }
        }
    }
}
