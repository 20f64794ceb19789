/*
 * Presents an Outlook schedule item as a BaseScheduleItem, taking its subject and recipients from
 * an OutlookItem at construction and again on each Update. Subscribing to Changed also puts the
 * item into PIMSource.Instance.ItemPool under its ID, and removing the last handler takes it out,
 * so the pool holds the items that have listeners. FireChanged raises the event to those
 * listeners.
 */
using System;
using Elderix.Communicator.Models;
using SyriFen.PIM.BaseClasses;
using Elderix.OutlookContracts;

namespace SyriFen.PIM.OutlookEx
{
    class ScheduleItem : BaseScheduleItem, IUpdatable {
        private readonly IFolder folder;
        private ItemChangedEventHandler handler;

        public ScheduleItem(IFolder folder, OutlookItem item) {
            this.folder = folder;
            ID = PIMID.BuildID("outlook", item.ID);
            ExtractItemProperties(item);}

        public override IFolder Folder { get { return folder; } }

        /// <summary>
        /// Adding a handler registers the item in ItemPool under its ID. Removing the last handler
        /// drops it from the pool.
        /// </summary>
        public override event ItemChangedEventHandler Changed {
            add {
                ChangedEvent += value;
                // If another object is already in the pool under this ID, that object stays and
                // this one is not stored.
                if(!PIMSource.Instance.ItemPool.ContainsKey(ID)) PIMSource.Instance.ItemPool[ID]=this;}
            remove {
                ChangedEvent -= value;
                // handler is read after the removal, so the pool entry is dropped only when no
                // handlers are left.
                if(handler==null && PIMSource.Instance.ItemPool.ContainsKey(ID)) PIMSource.Instance.ItemPool.Remove(ID);}}
        /// <summary>
        /// Lock-free add and remove. Each pass combines or removes against a snapshot of handler
        /// and stores the result only if handler still equals that snapshot, retrying otherwise, so
        /// concurrent subscribers do not lose each other's delegates.
        /// </summary>
        private event ItemChangedEventHandler ChangedEvent {
            add{
                ItemChangedEventHandler oldHandler;
                ItemChangedEventHandler updatedHandler;
                do{
                    oldHandler=handler;
                    updatedHandler=(ItemChangedEventHandler)Delegate.Combine(oldHandler,value);}
                while(oldHandler!=System.Threading.Interlocked.CompareExchange(ref handler,updatedHandler,oldHandler));}
            remove{
                ItemChangedEventHandler oldHandler;
                ItemChangedEventHandler updatedHandler;
                do{
                    oldHandler = handler;
                    updatedHandler = (ItemChangedEventHandler)Delegate.Remove(oldHandler, value);}
                while (oldHandler != System.Threading.Interlocked.CompareExchange(ref handler, updatedHandler, oldHandler));}}
        public override bool Exists{
            get{return true;}}
        public override bool Deleted {
            get { return false; } }
        public override bool Display(){
            return Tools.Display(ID);}
        public void FireChanged(){
            var args = new ItemChangedEventArgs(this);
            if(handler!=null) handler(this,args);}
        public void Update(OutlookItem item){
            ExtractItemProperties(item);}
        private void ExtractItemProperties(OutlookItem item){
            // Items that are not an OutlookScheduleItem leave Subject and Recipients as they were.
            var scheduleItem = item as OutlookScheduleItem;
            if(scheduleItem != null){
                Subject = scheduleItem.Subject;
                Recipients = new IEmail[scheduleItem.Recipients.Length];
                for (var i = 0; i < scheduleItem.Recipients.Length; i++) {
                    var email = scheduleItem.Recipients[i];
                    Recipients[i] = new Email(email.Label, email.Data);}}}}}
