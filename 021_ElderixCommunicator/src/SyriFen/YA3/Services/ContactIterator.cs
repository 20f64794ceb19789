using System.Collections.Generic;
using System.Linq;
using SyriFen.PIM;

namespace SyriFen.YA3.Services
{
    /// <summary>
    /// Walks the folders given to AddTask on a worker thread and hands out, in order, each folder
    /// as it is entered followed by its contacts (address book items); null at the end.
    /// </summary>
    public class ContactIterator : ItemIterator
    {
        public object Dequeue()
        {
            return this.GetNext();
        }

        protected override void ScanFolder(IFolder folder, bool recursive)
        {
            if (this.CanEnqueue)
            {
                this.Enqueue(folder);
            }

            base.ScanFolder(folder, recursive);
        }

        protected override void ScanItems(IEnumerable<IItem> items)
        {
            base.ScanItems(items.OfType<IAddressBookItem>());
        }
    }
}
