/*
 * Walks a Domino view's entries one at a time and builds an item for each by reflection, calling
 * the target type's (NotesDocument, IFolder, bool) constructor with the entry's document, the
 * parent folder and the deleted flag. Progress is tracked through the current entry and the
 * current item: a null current item means the next step starts at the first entry, otherwise it
 * moves past the current entry. Any failure while stepping is logged and ends the enumeration
 * instead of propagating. A failure reading the view's entries in the constructor is logged and
 * rethrown. Dispose releases the COM objects still held.
 */
using Common.Logging;
using Domino;
using SyriFen.PIM;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;

namespace SyriFen.PIM.LotusNotes
{
    internal class ItemEnumerator : IEnumerator<IItem>
    {
        private NotesViewEntry currentEntry;
        private IItem currentItem;
        private readonly NotesViewEntryCollection viewCollection;
        private readonly IFolder parent;
        private readonly Type type;
        private readonly bool deleted;
        private readonly ILog logger = LogManager.GetLogger<ItemCollection>();

        public ItemEnumerator(IView view, IFolder parent, Type type, bool deleted)
        {
            this.deleted = deleted;
            this.type = type;
            this.parent = parent;

            try
            {
                if (view != null)
                    this.viewCollection = view.AllEntries;
            }
            catch (System.Runtime.InteropServices.COMException cOMEx)
            {
                this.logger.Error(s => s("COM error occurred while enumerating items."), cOMEx);

                throw;
            }
            catch (Exception ex)
            {
                this.logger.Error(s => s("Unexpected error occurred while enumerating items."), ex);

                throw;
            }
        }

        #region IEnumerator Members

        /// <summary>
        /// Clearing currentItem is what makes the next MoveNext begin at the first entry again.
        /// </summary>
        public void Reset()
        {
            this.currentItem = null;
            this.currentEntry = null;
        }

        object System.Collections.IEnumerator.Current
        {
            get { return this.Current; }
        }

        #endregion

        #region IEnumerator<object> Members

        public IItem Current
        {
            get
            {
                // Throws before the first MoveNext and after MoveNext has returned false, since
                // currentItem is null in both cases.
                if (this.currentItem != null)
                    return this.currentItem;
                else
                    throw new InvalidOperationException();
            }
        }

        public bool MoveNext()
        {
            // A null result ends the enumeration, whether it comes from the end of the view, a
            // missing constructor or an error.
            this.currentItem = GetNextItem();

            return this.currentItem != null;
        }

        private IItem GetNextItem()
        {
            try
            {
                if (this.viewCollection == null)
                    this.currentEntry = null;
                else if (this.currentItem == null)
                    this.currentEntry = this.viewCollection.GetFirstEntry();
                else
                    this.currentEntry = this.viewCollection.GetNextEntry(this.currentEntry);

                if (this.currentEntry != null)
                {
                    try
                    {
                        // If this fails, throws ArgumentNullException
                        Type[] ctroptypes = new Type[] { typeof(NotesDocument), typeof(IFolder), typeof(bool) };
                        // Returns null when the type has no public constructor with exactly these
                        // parameter types; item then stays null and the enumeration stops.
                        ConstructorInfo ctrs = this.type.GetConstructor(ctroptypes);
                        object[] ctrParams = new object[] { this.currentEntry.Document, parent, deleted };
                        IItem item = null;

                        if (ctrs != null)
                            item = ctrs.Invoke(ctrParams) as IItem;

                        return item;
                    }
                    catch (ArgumentNullException)
                    {
                        return null;
                    }
                }
            }
            catch (COMException cOMEx)
            {
                this.logger.Error(s => s("COM error occurred while getting next item."), cOMEx);

                return null;
            }
            catch (Exception ex)
            {
                this.logger.Error(s => s("Unexpected occurred error while getting next item."), ex);

                return null;
            }

            return null;
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Releases the COM references held for the last entry visited and for the entry
        /// collection.
        /// </summary>
        public void Dispose()
        {
            if (this.currentEntry != null)
                Marshal.ReleaseComObject(this.currentEntry);

            if (this.viewCollection != null)
                Marshal.ReleaseComObject(this.viewCollection);
        }

        #endregion
    }
}
