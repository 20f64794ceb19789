// Stands in for Redemption's RDOSession, RDOProfiles and RDOStores: a MAPI session on the default profile, whose message
// stores live in memory for the life of the process and are shared by every session, as a MAPI profile is.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace Redemption
{
    public class RDOSession
    {
        public bool LoggedOn { get; private set; }

        public object MAPIOBJECT { get; set; }

        public string OutlookVersion
        {
            get { return "16.0.0.0"; }
        }

        public rdoExchangeConnectionMode ExchangeConnectionMode
        {
            get { return rdoExchangeConnectionMode.olNoExchange; }
        }

        public RDOProfiles Profiles { get; } = new RDOProfiles();

        public RDOStores Stores
        {
            get { return new RDOStores(CheckLoggedOn()); }
        }

        public void Logon(object ProfileName, object Password, object ShowDialog, object NewSession, object ParentWindowHandle, object NoMailbox)
        {
            LoggedOn = true;
        }

        public RDOStore GetStoreFromID(string EntryID, object Flags = null)
        {
            return MapiProfile.FindStore(CheckLoggedOn(), EntryID, "IMAPISession::OpenMsgStore");
        }

        public RDOFolder GetFolderFromID(string EntryIDFolder, object EntryIDStore = null, object Flags = null)
        {
            return StoreOf(EntryIDFolder, EntryIDStore).GetFolderFromID(EntryIDFolder);
        }

        public RDOMail GetMessageFromID(string EntryIDMessage, object EntryIDStore = null, object Flags = null)
        {
            return StoreOf(EntryIDMessage, EntryIDStore).GetMessageFromID(EntryIDMessage);
        }

        private RDOStore StoreOf(string entryId, object storeId)
        {
            // With a store given, the entry is opened in that store; otherwise the provider in the entry ID picks the store.
            return storeId is string ? GetStoreFromID((string)storeId) : MapiProfile.FindStore(CheckLoggedOn(), entryId, "IMAPISession::OpenEntry");
        }

        private List<RDOStore> CheckLoggedOn()
        {
            if (!LoggedOn)
            {
                throw MapiProfile.Error("IMAPISession", "MAPI_E_NOT_INITIALIZED", 0x80040605);
            }

            return MapiProfile.Stores;
        }
    }

    public class RDOProfiles
    {
        public string DefaultProfileName
        {
            get { return MapiProfile.DefaultProfileName; }
        }
    }

    public class RDOStores
    {
        private readonly List<RDOStore> stores;

        internal RDOStores(List<RDOStore> stores)
        {
            this.stores = stores;
        }

        public int Count
        {
            get { return stores.Count; }
        }

        /// <summary>1-based, as every Redemption collection.</summary>
        public RDOStore this[int Index]
        {
            get { return stores[Index - 1]; }
        }

        public RDOStore DefaultStore
        {
            get { return stores.FirstOrDefault(s => s.Default); }
        }

        /// <summary>Adds a personal folders store to the profile; the profile's first store is its default store.</summary>
        public RDOStore AddPSTStore(string Path, object Format = null, object DisplayName = null)
        {
            var store = new RDOStore(DisplayName as string ?? System.IO.Path.GetFileNameWithoutExtension(Path), TxStoreKind.skPstUnicode, stores.Count == 0);
            stores.Add(store);
            return store;
        }
    }

    /// <summary>The profile's stores, and entry IDs: 4 flag bytes, the 16-byte provider UID of the store, 8 bytes of the entry.</summary>
    internal static class MapiProfile
    {
        internal const string DefaultProfileName = "Outlook";
        internal static readonly List<RDOStore> Stores = new List<RDOStore>();
        private static readonly Random Random = new Random();

        internal static byte[] NewUid()
        {
            var uid = new byte[16];
            lock (Random) Random.NextBytes(uid);
            return uid;
        }

        internal static string NewEntryId(byte[] providerUid)
        {
            var id = new byte[28];
            Buffer.BlockCopy(providerUid, 0, id, 4, 16);
            Buffer.BlockCopy(NewUid(), 0, id, 20, 8);
            return MAPIUtils.ToHex(id);
        }

        internal static byte[] ProviderOf(string entryId, string where)
        {
            byte[] id = MAPIUtils.FromHex(entryId);
            if (id == null || id.Length != 28)
            {
                throw Error(where, "MAPI_E_INVALID_ENTRYID", 0x80040107);
            }

            var uid = new byte[16];
            Buffer.BlockCopy(id, 4, uid, 0, 16);
            return uid;
        }

        internal static RDOStore FindStore(List<RDOStore> stores, string entryId, string where)
        {
            byte[] uid = ProviderOf(entryId, where);
            RDOStore store = stores.FirstOrDefault(s => s.ProviderUid.SequenceEqual(uid));
            if (store == null)
            {
                throw Error(where, "MAPI_E_UNKNOWN_ENTRYID", 0x80040201);
            }

            return store;
        }

        internal static COMException Error(string where, string code, uint hresult)
        {
            return new COMException("Error in " + where + ": " + code, unchecked((int)hresult));
        }
    }
}
