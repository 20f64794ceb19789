// Stands in for Redemption's RDOItems: the items of a folder, with the ItemAdd, ItemChange and ItemRemove events that
// the folder raises as items are saved and deleted.
using System.Collections.Generic;

namespace Redemption
{
    public delegate void IRDOItemsEvents_ItemAddEventHandler(RDOMail Item);

    public delegate void IRDOItemsEvents_ItemChangeEventHandler(RDOMail Item);

    public delegate void IRDOItemsEvents_ItemRemoveEventHandler(string InstanceKey);

    public class RDOItems
    {
        private readonly RDOFolder folder;
        internal readonly List<RDOMail> List;
        private int position;

        internal RDOItems(RDOFolder folder, List<RDOMail> list)
        {
            this.folder = folder;
            List = list;
        }

        public event IRDOItemsEvents_ItemAddEventHandler ItemAdd;

        public event IRDOItemsEvents_ItemChangeEventHandler ItemChange;

        public event IRDOItemsEvents_ItemRemoveEventHandler ItemRemove;

        public int Count
        {
            get { return List.Count; }
        }

        /// <summary>1-based.</summary>
        public RDOMail this[int Index]
        {
            get { return List[Index - 1]; }
        }

        public RDOMail GetFirst()
        {
            position = 0;
            return GetNext();
        }

        public RDOMail GetNext()
        {
            return position < List.Count ? List[position++] : null;
        }

        /// <summary>A new unsaved item of the given rdoItemType (the folder's kind if not given); Save puts it in the folder.</summary>
        public RDOMail Add(object Type = null)
        {
            var type = Type is rdoItemType ? (rdoItemType)Type : (rdoItemType)folder.DefaultItemType;
            RDOMail item;
            switch (type)
            {
                case rdoItemType.olContactItem: item = new RDOContactItem(); break;
                case rdoItemType.olAppointmentItem: item = new RDOAppointmentItem(); break;
                case rdoItemType.olTaskItem: item = new RDOTaskItem(); break;
                case rdoItemType.olJournalItem: item = new RDOJournalItem(); break;
                case rdoItemType.olNoteItem: item = new RDONoteItem(); break;
                default: item = new RDOMail(); break;
            }

            item.Folder = folder;
            return item;
        }

        /// <summary>
        /// ItemChange and ItemAdd are raised at once, on the thread that saves. In Redemption these
        /// events arrive later, as MAPI notifications.
        /// </summary>
        internal void Saved(RDOMail item)
        {
            if (List.Contains(item))
            {
                ItemChange?.Invoke(item);
                return;
            }

            List.Add(item);
            ItemAdd?.Invoke(item);
        }

        internal void Removed(RDOMail item)
        {
            if (List.Remove(item))
            {
                ItemRemove?.Invoke(item.InstanceKey);
            }
        }
    }
}
