/*
 * Represents the top of the Outlook folder tree as one shared folder whose children are the
 * message stores reported by the Outlook service. It holds no items itself. Its Folders collection
 * asks PIMSource.Proxy for stores one at a time, first with GetFirstStore and then with
 * GetNextStore until null, and wraps each store in a StoreFolder whose parent is this root. Every
 * walk starts over with GetFirstStore, so each pass builds fresh StoreFolder objects that match
 * the current set of stores.
 */
using System.ServiceModel;
using SyriFen.PIM.BaseClasses;
using Elderix.OutlookContracts;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SyriFen.PIM.OutlookEx {
    public class RootFolder : BaseFolder {
        private static RootFolder instance;
        private readonly StoreFolderCollection folderCollection; 
        public RootFolder(){
            folderCollection = new StoreFolderCollection(this);}
        public static RootFolder Instance{
            get{
                // Created on first access and reused afterwards, although the public constructor
                // still allows separate roots to be built.
                return instance??(instance=new RootFolder());}}
        public override bool Available{
            get{return true;}}
        public override IFolder Parent{
            get{return null;}}
        public override FolderType FolderType{
            get{
                return SyriFen.PIM.FolderType.General;
            }
        }

        public override IEnumerable<IFolder> Folders{
            get{
                return folderCollection;}}
        public override IEnumerable<IItem> Items{
            get{
                return Enumerable.Empty<IItem>();
            }
        }
        public override FolderScope FolderScope {
            get { return SyriFen.PIM.FolderScope.Personal; }
        }
        public override string Name{
            get{
                return "Microsoft Outlook";}}
        public override bool Exists{
            get{
                return true;
            }
        }
        public override bool HasItems{
            get{
                return false;
                
            }
        }
        /// <summary>
        /// Read-only view of the stores that keeps no list and fetches from the service each time
        /// it is enumerated.
        /// </summary>
        private class StoreFolderCollection : ICollection<IFolder> {
            private readonly IFolder parent;
            public StoreFolderCollection(IFolder parent){ this.parent = parent;}

            public int Count{
                get{
                    return 10;
                }
            }
            public bool IsReadOnly{
                get{ return true;}
            }
            public IEnumerator<IFolder> GetEnumerator(){
                OutlookStore result=null;
                try{
                    // With no proxy the first store is null, so the loop never runs and the
                    // collection appears empty instead of failing.
                    result = PIMSource.Proxy==null ? null : PIMSource.Proxy.GetFirstStore();}
                catch(FaultException fe){throw new SpecificFailureException(fe);}
                while(result!=null){
                    yield return new StoreFolder(result,this.parent);
                    try{result = PIMSource.Proxy.GetNextStore();}
                    catch(FaultException fe){throw new SpecificFailureException(fe);}}}
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator(){
                return GetEnumerator();}
            public void Add(IFolder item){}
            public void Clear(){}
            public bool Contains(IFolder item){
                // Matching is by ID, so this enumerates stores through the service until one
                // matches.
                return this.Any(folder => item.ID==folder.ID);}
            public void CopyTo(IFolder[] array,int arrayIndex){
                // Space is checked against Count, which is 10. With an array length of 12 and an
                // arrayIndex of 3, 10 > 9 and an ArgumentException is thrown.
                if(Count>(array.Length-arrayIndex))throw new ArgumentException("Not enough elements in array.");
                if(arrayIndex<0)throw new ArgumentOutOfRangeException("arrayIndex");
                var idx=arrayIndex;
                foreach(var folder in this)array[idx++]=folder;}
            public bool Remove(IFolder item){
                return false;}}}}
