/*
 * Exposes the entries of a Domino view as a read-only collection of items. Each enumeration
 * creates a fresh ItemEnumerator, which turns every view entry into an instance of the configured
 * item type and passes along the owning folder and the deleted flag. Only counting, enumeration
 * and copying to an untyped array work; every mutating or lookup member of ICollection<IItem>
 * throws NotImplementedException. Count asks the view for its entries on every read rather than
 * caching, and any error while doing so is logged and reported as zero.
 */
using Common.Logging;
using Domino;
using SyriFen.PIM;
using SyriFen.PIM.BaseClasses;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace SyriFen.PIM.LotusNotes
{
    internal class ItemCollection : ICollection<IItem>
    {
        private readonly NotesView view;
        private readonly object syncRoot;
        private readonly IFolder parent;
        /// <summary>
        /// Concrete item class built for each entry; ItemEnumerator needs it to have a public
        /// constructor taking (NotesDocument, IFolder, bool).
        /// </summary>
        private readonly Type type;
        /// <summary>
        /// Passed to every item built, so all items of one collection share the same deleted state.
        /// </summary>
        private readonly bool deleted;
        private readonly ILog logger = LogManager.GetLogger<ItemCollection>();

        public ItemCollection(NotesView view, IFolder parent, Type type)
        {
            this.deleted = false;
            this.type = type;
            this.parent = parent;
            this.view = view;
            this.syncRoot = new object();
        }

        /// <summary>
        /// Runs the three-argument constructor first, which sets deleted to false, and then
        /// overrides it.
        /// </summary>
        public ItemCollection(NotesView view, IFolder parent, Type type, bool deleted) : this(view, parent, type)
        {
            this.deleted = deleted;
        }

        #region ICollection Members

        public bool IsSynchronized
        {
            get { return false; }
        }

        #endregion

        #region ICollection<object> Members

        public void Add(IItem item)
        {
            throw new NotImplementedException();
        }

        public void Clear()
        {
            throw new NotImplementedException();
        }

        public bool Contains(IItem item)
        {
            throw new NotImplementedException();
        }

        public void CopyTo(IItem[] array, int arrayIndex)
        {
            throw new NotImplementedException();
        }

        public bool Remove(IItem item)
        {
            throw new NotImplementedException();
        }

        public int Count
        {
            get
            {
                int count = 0;

                try
                {
                    // A null view or null AllEntries counts as zero; AllEntries is read twice
                    // here, once for the test and once for Count.
                    if (this.view != null && ((IView)this.view).AllEntries != null)
                        count = ((IView)this.view).AllEntries.Count;
                    else
                        count = 0;
                }
                catch (System.Runtime.InteropServices.COMException cE)
                {
                    this.logger.ErrorFormat("There was a COM error getting the count for the items in the {0} folder named {1}.",
                                            cE, this.parent.FolderType.ToString(), this.parent.Name);
                }
                catch (Exception e)
                {
                    this.logger.ErrorFormat("There was an error getting the count for the items in the {0} folder named {1}.",
                                            e, this.parent.FolderType.ToString(), this.parent.Name);
                }

                return count;
            }
        }

        public bool IsReadOnly
        {
            get { return true; }
        }

        #endregion

        #region ICollection Members

        /// <summary>
        /// Copies by enumerating, so each element is a newly built item. A negative index copies
        /// nothing, and an array too short for the entries throws from SetValue.
        /// </summary>
        public void CopyTo(Array array, int index)
        {
            if (index >= 0)
            {
                int i = index;
                foreach (Object item in this)
                {
                    array.SetValue(item, i++);
                }
            }
        }

        public object SyncRoot
        {
            get { return this.syncRoot; }
        }

        #endregion

        #region IEnumerable<IItem> Members

        /// <summary>
        /// Each call opens its own pass over the view; callers should dispose the enumerator
        /// (foreach does) so its COM references are released.
        /// </summary>
        public IEnumerator<IItem> GetEnumerator()
        {
            return new ItemEnumerator(this.view, this.parent, this.type, this.deleted);
        }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        #endregion
    }
}
