/*
 * Wraps an ArrayList of IDatabase entries and exposes them through the non-generic ICollection and
 * IEnumerable interfaces. Access is not synchronized, and a private lock object is offered through
 * SyncRoot. Enumeration returns the ArrayList enumerator, which throws if the list changes during
 * a foreach.
 */
using System;
using System.Collections;

namespace SyriFen.PIM.Act
{
    public class DatabaseCollection : ICollection
    {
        private readonly bool isSynchronized;
        private readonly Object syncRoot;
        private readonly ArrayList databases;

        public DatabaseCollection()
        {
            this.databases = new ArrayList();
            this.isSynchronized = false;
            this.syncRoot = new Object();
        }

        #region ICollection Members

        public void Add(IDatabase db)
        {
            this.databases.Add(db);
        }

        public void Remove(IDatabase db)
        {
            // ArrayList.Remove drops only the first matching entry and does nothing if the
            // database is absent.
            this.databases.Remove(db);
        }

        public void CopyTo(IDatabase[] array, int index)
        {
            // Forwards to the Array overload; the cast only widens the argument type.
            this.CopyTo((Array)array, index);
        }

        #endregion

        #region ICollection Members

        public void CopyTo(Array array, int index)
        {
            this.databases.CopyTo(array, index);
        }

        public int Count => this.databases.Count;

        public object SyncRoot => this.syncRoot;

        public bool IsSynchronized => this.isSynchronized;

        #endregion

        #region IEnumerable Members

        public IEnumerator GetEnumerator()
        {
            return this.databases.GetEnumerator();
        }

        #endregion
    }
}//namespace
