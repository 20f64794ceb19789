namespace Elderix.Communicator.Collections
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Threading;
    using System.Windows.Threading;
    using GalaSoft.MvvmLight.Threading;

    /// <summary>
    /// An observable collection that can be used from any thread: changes run (and raise their
    /// events) on the collection's dispatcher, reads take a snapshot under the collection's lock.
    /// With no dispatcher, or on the dispatcher's thread, changes run directly.
    /// </summary>
    /// <typeparam name="T">Type of collection item</typeparam>
    public class ThreadSafeObservableCollection<T> : ObservableCollection<T>
    {
        private readonly object syncRoot = new object();
        private readonly Dispatcher dispatcher;

        public ThreadSafeObservableCollection()
            : this(Enumerable.Empty<T>())
        {
        }

        public ThreadSafeObservableCollection(IEnumerable<T> collection)
            : base(collection ?? Enumerable.Empty<T>())
        {
            this.dispatcher = DispatcherHelper.UIDispatcher ?? Dispatcher.FromThread(Thread.CurrentThread);
        }

        /// <summary>
        /// The dispatcher the changes are raised on; the current thread's when the collection has none.
        /// </summary>
        public Dispatcher Dispatcher
        {
            get { return this.dispatcher ?? Dispatcher.CurrentDispatcher; }
        }

        /// <summary>
        /// The object the collection locks while it is read or changed.
        /// </summary>
        public object SyncRoot
        {
            get { return this.syncRoot; }
        }

        public T FindFirst(Func<T, bool> predicate)
        {
            lock (this.syncRoot)
            {
                return this.Items.FirstOrDefault(predicate);
            }
        }

        public List<T> FindAll(Func<T, bool> predicate)
        {
            lock (this.syncRoot)
            {
                return this.Items.Where(predicate).ToList();
            }
        }

        /// <summary>
        /// Runs the action on a snapshot of the items, so the action may change the collection.
        /// </summary>
        public void ForEach(Action<T> action)
        {
            foreach (var item in this.FindAll(i => true))
            {
                action(item);
            }
        }

        public void AddRange(IEnumerable<T> items)
        {
            if (items == null)
            {
                return;
            }

            var list = items.ToList();
            this.Run(() => list.ForEach(this.Add));
        }

        /// <summary>
        /// Removes every item that matches the predicate and returns how many were removed.
        /// </summary>
        public int RemoveAll(Func<T, bool> predicate)
        {
            var removed = 0;
            this.Run(() =>
            {
                foreach (var item in this.Items.Where(predicate).ToList())
                {
                    this.Remove(item);
                    removed++;
                }
            });
            return removed;
        }

        /// <summary>
        /// Tells the bound views to read the whole collection again.
        /// </summary>
        public void Refresh()
        {
            this.Run(() => this.OnCollectionChanged(new System.Collections.Specialized.NotifyCollectionChangedEventArgs(System.Collections.Specialized.NotifyCollectionChangedAction.Reset)));
        }

        protected override void InsertItem(int index, T item)
        {
            this.Run(() => base.InsertItem(index, item));
        }

        protected override void RemoveItem(int index)
        {
            this.Run(() => base.RemoveItem(index));
        }

        protected override void SetItem(int index, T item)
        {
            this.Run(() => base.SetItem(index, item));
        }

        protected override void MoveItem(int oldIndex, int newIndex)
        {
            this.Run(() => base.MoveItem(oldIndex, newIndex));
        }

        protected override void ClearItems()
        {
            this.Run(() => base.ClearItems());
        }

        private void Run(Action action)
        {
            if (this.dispatcher == null || this.dispatcher.CheckAccess())
            {
                lock (this.syncRoot)
                {
                    action();
                }
            }
            else
            {
                this.dispatcher.Invoke(DispatcherPriority.Normal, action);
            }
        }
    }
}
