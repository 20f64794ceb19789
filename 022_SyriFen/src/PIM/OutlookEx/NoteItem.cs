/*
 * Wraps an Outlook notepad item. Its ID and display name come from any Outlook item, but its
 * content is taken only when the item is an OutlookNotepadItem. Update refreshes just the content,
 * and FireChanged then tells handlers. PIMSource.UpdateItem drives both once a Changed handler has
 * put the instance into the shared ItemPool.
 */
namespace SyriFen.PIM.OutlookEx
{
    using Elderix.OutlookContracts;
    using SyriFen.PIM.BaseClasses;

    internal class NoteItem : BaseNotepadItem, IUpdatable
    {
        private readonly IFolder folder;

        public NoteItem(IFolder folder, OutlookItem item)
        {
            this.folder = folder;
            this.ID = PIMID.BuildID("outlook", item.ID);
            // The display name is read only here; Update does not refresh it.
            this.DisplayName = item.Name;
            this.ExtractItemProperties(item);
        }

        public override event ItemChangedEventHandler Changed
        {
            add
            {
                this.ChangedEvent += value;

                if (!PIMSource.Instance.ItemPool.ContainsKey(ID))
                {
                    PIMSource.Instance.ItemPool[ID] = this;
                }
            }

            remove
            {
                this.ChangedEvent -= value;

                // Removal is by ID, so it waits until no handler remains.
                if (this.ChangedEvent == null && PIMSource.Instance.ItemPool.ContainsKey(ID))
                {
                    // No check is made that the pooled entry is this instance, so the last handler
                    // leaving removes whatever entry holds this ID.
                    PIMSource.Instance.ItemPool.Remove(ID);
                }
            }
        }

        private event ItemChangedEventHandler ChangedEvent;

        public override bool Deleted
        {
            get { return false; }
        }

        public override bool Exists
        {
            get { return true; }
        }

        public override IFolder Folder
        {
            get { return this.folder; }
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

        public void Update(OutlookItem item)
        {
            this.ExtractItemProperties(item);
        }

        private void ExtractItemProperties(OutlookItem item)
        {
            var notesItem = item as OutlookNotepadItem;
            // Other item types leave Content unchanged, both at construction and on Update.
            if (notesItem != null)
            {
                Content = notesItem.Content;
            }
        }
    }
}
