/*
 * Wraps ThreadSafeObservableCollection so that an item leaving it by removal, replacement or
 * clearing is disposed if it implements IDisposable. Each override lets the base class change the
 * contents first and disposes afterwards, so the item is already out of the collection when it is
 * disposed.
 */
namespace Elderix.Communicator.Collections
{
    using System;

    /// <summary>
    /// A ThreadSafeObservableCollection that disposes the items removed from it (also when it is
    /// cleared or an item is replaced).
    /// </summary>
    public class DisposingThreadSafeObservableCollection<T> : ThreadSafeObservableCollection<T>
    {
        protected override void RemoveItem(int index)
        {
            T item = this[index];
            base.RemoveItem(index);
            Dispose(item);
        }

        protected override void SetItem(int index, T item)
        {
            T old = this[index];
            base.SetItem(index, item);
            // Putting the same instance back into its own slot must not dispose the item that is
            // still stored there.
            if (!ReferenceEquals(old, item))
            {
                Dispose(old);
            }
        }

        protected override void ClearItems()
        {
            T[] items = new T[this.Count];
            this.CopyTo(items, 0);
            base.ClearItems();
            foreach (T item in items)
            {
                Dispose(item);
            }
        }

        private static void Dispose(T item)
        {
            var disposable = item as IDisposable;
            if (disposable != null)
            {
                disposable.Dispose();
            }
        }
    }
}
