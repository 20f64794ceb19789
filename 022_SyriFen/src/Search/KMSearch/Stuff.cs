/*
 * Presents a set of included collections as one flat ICollection: Count sums their counts, CopyTo
 * writes them back to back, and FlatEnumerator walks each collection's items in turn. Collections
 * are held as Hashtable keys, so traversal follows the table's order, not the order of Include
 * calls.
 */
using System.Collections;

namespace SyriFen.Search.KMSearch
{
    internal class FlatCollection : ICollection
    {
        /// <summary>
        /// Keys are the included collections and values are unused nulls; including the same
        /// collection twice keeps a single entry.
        /// </summary>
        public Hashtable Pool = new Hashtable();

        public FlatCollection()
        {
        }

        public void Clear()
        {
            Pool.Clear();
        }

        public void Include(ICollection c)
        {
            Pool[c] = null;
        }

        public void Exclude(ICollection c)
        {
            Pool.Remove(c);
        }

        #region ICollection Members

        public bool IsSynchronized
        {
            get
            {
                return false;
            }
        }

        public int Count
        {
            get
            {
                int sum = 0;   
                foreach (ICollection c in Pool.Keys)
                {
                    sum += c.Count;
                }
                return sum;
            }
        }

        public void CopyTo(System.Array array, int index)
        {
            // Each collection is copied under a lock on its own SyncRoot, then the offset advances
            // by its count. With counts 2 and 3 starting at index 0, the second collection starts
            // at 2.
            int ndx = index;
            foreach (ICollection c in Pool.Keys)
            {
                using (SyriFen.Utilities.TimedLock.Lock(c.SyncRoot))
                {
                    c.CopyTo(array, ndx);
                    ndx += c.Count;
                }
            }
        }

        public object SyncRoot
        {
            get
            {
                return null;
            }
        }

        public IEnumerator GetEnumerator()
        {
            return new FlatEnumerator(Pool.Keys.GetEnumerator());
        }

        #endregion
    }

    internal class FlatEnumerator : IEnumerator
    {
        private readonly IEnumerator Collections;
        private IEnumerator Items;

        private static IEnumerator GetEmptyEnumerator()
        {
            IEnumerable empty = new object[0];
            return empty.GetEnumerator();
        }

        public FlatEnumerator(IEnumerator colls)
        {
            Collections = colls;
            // Starting with an empty enumerator makes the first MoveNext fall through to the first
            // collection.
            Items = GetEmptyEnumerator();
        }

        #region IEnumerator Members

        public void Reset()
        {
            Collections.Reset();
            Items = GetEmptyEnumerator();
        }

        public object Current
        {
            get
            {
                return Items.Current;
            }
        }

        private bool MoveNextCollection()
        {
            if (Collections.MoveNext())
            {
                IEnumerable items = (IEnumerable)Collections.Current;
                Items = items.GetEnumerator();
                return true;
            }
            Items = GetEmptyEnumerator();
            return false;
        }

        /// <summary>
        /// Loops until an item is found or the collections run out, skipping empty collections. If
        /// an inner enumerator throws, Items is reset to empty before rethrowing, so a later
        /// MoveNext continues with the next collection.
        /// </summary>
        public bool MoveNext()
        {
            do
            {
                try
                {
                    if (Items.MoveNext())
                    {
                        return true;
                    }
                }
                catch
                {
                    Items = GetEmptyEnumerator();
                    throw;
                }
            } while (MoveNextCollection());
            return false;
        }

        #endregion
    }
}
