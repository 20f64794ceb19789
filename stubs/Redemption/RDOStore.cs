// Stands in for Redemption's RDOStore: a message store with its IPM root and its default folders, held in memory.
using System.Collections.Generic;
using System.Linq;

namespace Redemption
{
    public class RDOStore
    {
        internal readonly byte[] ProviderUid = MapiProfile.NewUid();
        private readonly Dictionary<rdoDefaultFolders, RDOFolder> defaultFolders = new Dictionary<rdoDefaultFolders, RDOFolder>();

        internal RDOStore(string name, TxStoreKind kind, bool isDefault)
        {
            Name = name;
            StoreKind = kind;
            Default = isDefault;
            EntryID = MapiProfile.NewEntryId(ProviderUid);
            IPMRootFolder = new RDOFolder2(this, null, "Top of Information Store", rdoItemType.olMailItem);

            foreach (var folder in new[]
            {
                new { Type = rdoDefaultFolders.olFolderInbox, Name = "Inbox" },
                new { Type = rdoDefaultFolders.olFolderDeletedItems, Name = "Deleted Items" },
                new { Type = rdoDefaultFolders.olFolderCalendar, Name = "Calendar" },
                new { Type = rdoDefaultFolders.olFolderContacts, Name = "Contacts" },
                new { Type = rdoDefaultFolders.olFolderTasks, Name = "Tasks" },
                new { Type = rdoDefaultFolders.olFolderSuggestedContacts, Name = "Suggested Contacts" }
            })
            {
                defaultFolders[folder.Type] = IPMRootFolder.Folders.Add(folder.Name, folder.Type);
            }
        }

        public string EntryID { get; }

        public string Name { get; set; }

        public bool Default { get; }

        public TxStoreKind StoreKind { get; }

        public RDOFolder IPMRootFolder { get; }

        public RDOFolder GetDefaultFolder(rdoDefaultFolders FolderType)
        {
            RDOFolder folder;
            // Only the six default folders listed above are made, so GetDefaultFolder throws
            // MAPI_E_NOT_FOUND for any other kind, such as Sent Items, Outbox, Drafts, Journal or
            // Notes, which a real Outlook store does have.
            if (!defaultFolders.TryGetValue(FolderType, out folder))
            {
                throw MapiProfile.Error("IMsgStore::OpenEntry", "MAPI_E_NOT_FOUND", 0x8004010F);
            }

            return folder;
        }

        public RDOFolder GetFolderFromID(string EntryIDFolder, object Flags = null)
        {
            CheckProvider(EntryIDFolder);
            RDOFolder folder = AllFolders(IPMRootFolder).FirstOrDefault(f => f.EntryID == EntryIDFolder);
            if (folder == null)
            {
                throw MapiProfile.Error("IMsgStore::OpenEntry", "MAPI_E_NOT_FOUND", 0x8004010F);
            }

            return folder;
        }

        internal RDOMail GetMessageFromID(string entryId)
        {
            CheckProvider(entryId);
            RDOMail item = AllFolders(IPMRootFolder).SelectMany(f => f.Items.List).FirstOrDefault(m => m.EntryID == entryId);
            if (item == null)
            {
                throw MapiProfile.Error("IMsgStore::OpenEntry", "MAPI_E_NOT_FOUND", 0x8004010F);
            }

            return item;
        }

        private void CheckProvider(string entryId)
        {
            if (!MapiProfile.ProviderOf(entryId, "IMsgStore::OpenEntry").SequenceEqual(ProviderUid))
            {
                throw MapiProfile.Error("IMsgStore::OpenEntry", "MAPI_E_INVALID_ENTRYID", 0x80040107);
            }
        }

        private static IEnumerable<RDOFolder> AllFolders(RDOFolder folder)
        {
            return new[] { folder }.Concat(folder.Folders.List.SelectMany(AllFolders));
        }
    }
}
