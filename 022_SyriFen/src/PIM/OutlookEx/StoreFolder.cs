/*
 * Represents one Outlook message store as a folder under the root, copying the store's name, id,
 * default flag, kind and address-book flag once at construction. Its subfolders come from a
 * FolderCollection bound to the store id. Its address books come from AddressFolderCollection,
 * which asks PIMSource.Proxy for them one at a time with GetFirstAddressFolder and
 * GetNextAddressFolder until null. The store itself holds no items.
 */
using System.Collections.Generic;
using System.Linq;
using System.Security.Permissions;
using System.ServiceModel;
using Elderix.OutlookContracts;
using SyriFen.PIM.BaseClasses;

namespace SyriFen.PIM.OutlookEx
{
    public class StoreFolder : BaseFolder, IStoreFolder
    {
        private readonly string name;
        private readonly IFolder folderParent;
        private readonly FolderCollection folderCollecion;
        private readonly ICollection<IFolder> addressFolders; 
        public StoreFolder(OutlookStore outlookStore, IFolder parent)
        {
            name = outlookStore.Name;
            Default = outlookStore.Default;
            folderParent = parent;
            // StoreId keeps the bare store id used in service calls, while the ID adds a "Folder/"
            // prefix before it.
            ID = PIMID.BuildID("outlook", "Folder/"+outlookStore.Id);
            StoreId = outlookStore.Id;
            folderCollecion=new FolderCollection(outlookStore.Id,1,this);
            HasAddressBook=outlookStore.HasAddressBooks;
            StoreKind=outlookStore.StoreKind;
            addressFolders=new AddressFolderCollection(this);}

        public StoreKind StoreKind { get; private set; }
        public string StoreId { get; private set; }
        public bool HasAddressBook { get; private set; }
        public bool Default { get; private set; }
        public override bool Available {
            get { return true; }
        }

        public override IFolder Parent {
            get { return folderParent; }
        }

        public override FolderType FolderType {
            get { return FolderType.General; }
        }

        public ICollection<IFolder> AddressFolders{
            get{return addressFolders;}}
        public override IEnumerable<IFolder> Folders {
            get { return folderCollecion; }
        }

        public override IEnumerable<IItem> Items {
            get{ return Enumerable.Empty<IItem>(); }
        }
        public override FolderScope FolderScope {
            // Reported as Global, while the root folder above it reports Personal.
            get { return FolderScope.Global; }
        }
        public override string Name {
            get { return name; }
        }

        public override bool Exists {
            get { return true; }
        }

        public override bool HasItems {
            get { return false; }
        }
        /// <summary>
        /// Keeps no list. Each enumeration starts over with GetFirstAddressFolder for the parent's
        /// StoreId, so results follow what the service currently returns.
        /// </summary>
        private class AddressFolderCollection : ICollection<IFolder> {
            private readonly IStoreFolder parent;
            public AddressFolderCollection(IStoreFolder p){parent = p;}
            public int Count{get{throw new System.NotImplementedException();}}
            public bool IsReadOnly{get{return true;}}
            public IEnumerator<IFolder> GetEnumerator(){
                OutlookFolder result=null;
                // A fault from either service call is rethrown as SpecificFailureException, which
                // ends the enumeration at that point.
                try{result = PIMSource.Proxy.GetFirstAddressFolder(parent.StoreId);}
                catch(FaultException fe)
                    {throw new SpecificFailureException(fe);}
                while(result!=null){
                    // Each address book is wrapped as a Folder of type AddressBook whose parent is
                    // this store.
                    yield return new Folder(result,parent,FolderType.AddressBook);
                    try{result = PIMSource.Proxy.GetNextAddressFolder(parent.StoreId);}
                    catch(FaultException fe){throw new SpecificFailureException(fe);}}}
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator(){
                return GetEnumerator();}
            public void Add(IFolder item){throw new System.NotImplementedException();}
            public void Clear(){throw new System.NotImplementedException();}
            public bool Contains(IFolder item){throw new System.NotImplementedException();}
            public void CopyTo(IFolder[] array,int arrayIndex){throw new System.NotImplementedException();}
            public bool Remove(IFolder item){throw new System.NotImplementedException();}}}}
