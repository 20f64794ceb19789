/*
 * Wraps an Outlook item as a journal entry whose subject is the item's name and whose ID is built
 * from the item's ID under the outlook prefix. Attaching a handler to Changed registers the
 * instance in PIMSource's shared ItemPool. There PIMSource.UpdateItem finds it by ID, calls Update
 * with fresh data and then calls FireChanged.
 */
namespace SyriFen.PIM.OutlookEx
{
    using Elderix.Communicator.Models;
    using Elderix.OutlookContracts;
    using SyriFen.PIM.BaseClasses;

    internal class JournalItem : BaseJournalItem, IUpdatable
    {
        private readonly IFolder folder;

        public JournalItem(IFolder f, OutlookItem item)
        {
            this.folder = f;

            Subject = item.Name;
            // The ID must be set here, since the Changed accessors use it as the pool key.
            ID = PIMID.BuildID("outlook", item.ID);
        }

        public override event ItemChangedEventHandler Changed
        {
            add
            {
                this.ChangedEvent += value;

                // If another instance is already pooled under this ID it stays there, so updates
                // for that ID reach the earlier instance, not this one.
                if (!PIMSource.Instance.ItemPool.ContainsKey(ID))
                {
                    PIMSource.Instance.ItemPool[ID] = this;
                }
            }

            remove
            {
                // The ID leaves the pool only once this item's last handler is removed and this
                // item is the one pooled under that ID.
                this.ChangedEvent -= value;

                if (this.ChangedEvent == null && PIMSource.Instance.ItemPool.ContainsKey(ID) && ReferenceEquals(PIMSource.Instance.ItemPool[ID], this))
                {
                    PIMSource.Instance.ItemPool.Remove(ID);
                }
            }
        }

        private event ItemChangedEventHandler ChangedEvent;

        public override IFolder Folder
        {
            get { return this.folder; }
        }

        public override bool Exists
        {
            get { return true; }
        }

        public override bool Deleted
        {
            get { return false; }
        }

        public override bool Display()
        {
            return Tools.Display(this.ID);
        }

        public void FireChanged()
        {
            var args = new ItemChangedEventArgs(this);

            if (this.ChangedEvent != null)
            {
                this.ChangedEvent(this, args);
            }
        }

        /// <summary>
        /// Only the subject is refreshed; the ID built in the constructor is kept.
        /// </summary>
        public void Update(OutlookItem item)
        {
            base.Subject = item.Name;
        }
    }
}
