using System;
using System.IO;
using System.Threading;
using System.Collections;
using System.Collections.Generic;
using SyriFen.Utilities;

namespace SyriFen.PIM
{
    /// <summary>
    /// This class allows you to enumerate over a contact source's items.
    /// </summary>
    /// <exception cref="PIMException"></exception>
    /// <exception cref="IOException"></exception>
    public class ItemIterator : IDisposable
    {
        /// <summary>
        /// Create an iterator.
        /// </summary>
        /// <param name="view">The view with which to work.</param>
        /// <param name="viewOwner">True if the iterator should dispose of the view when finished.</param>
        public ItemIterator(PIMView view, bool viewOwner)
        {
            // Rejecting null here means Dispose and the lookups in Resolve never meet a null view.
            if (view == null)
                throw new ArgumentNullException("view");
            this.view = view;
            // Decides whether Dispose and the finalizer dispose the view. Pass false when the view
            // must outlive the iterator.
            this.viewOwner = viewOwner;
        }

        /// <summary>
        /// Create an iterator.
        /// </summary>
        /// <param name="view">The view with which to work.</param>
        public ItemIterator(PIMView view) : this(view,false) {}

        /// <summary>
        /// Create an iterator - the iterator creates and disposes its own view.
        /// </summary>
        public ItemIterator() : this(new PIMView(), true) {}

        public PIMView View
        {
            get
            {
                return view;
            }
        }

        /// <summary>
        /// The flag is set under the lock first, so a racing GetNext cannot start a new worker.
        /// </summary>
        public void Dispose()
        {
            using (TimedLock.Lock(sync, "Dispose"))
            {
                disposing = true;
            }

            // Closing the queue releases a worker blocked in a full Enqueue. Join then waits for
            // the worker to exit before the view is disposed under it. With no worker, items was
            // never created.
            if (thread != null)
            {
                items.Close();
                thread.Join();
            }

            if (viewOwner)
                view.Dispose();
        }

        /// <summary>
        /// The finalizer only marks disposing and disposes an owned view; it leaves the thread and
        /// queue alone.
        /// </summary>
        ~ItemIterator()
        {
            using (TimedLock.Lock(sync, "~ItemIterator"))
            {
                disposing = true;
            }

            if (viewOwner)
                view.Dispose();
        }

        /// <summary>
        /// Get the next item - forces the iteration to begin.
        /// </summary>
        /// <returns>The next item in this set.</returns>
        public object GetNext()
        {
            using (TimedLock sync = TimedLock.Lock(this.sync, "GetNext"))
            {
                // Only the first call creates the queue and starts the worker. No worker starts
                // once Dispose has run.
                if (disposing == false && thread == null)
                {
                    items = new ItemRichQueue();
                    thread = new Thread(Main);
                    thread.Name = "ItemIterator";
                    thread.Start();
                }
            }

            // Blocks until the worker queues an item or closes the queue. Null means the scan
            // finished, was stopped, or failed.
            return items.Dequeue();
        }

        /// <summary>
        /// This method allows you specify to which folders the <see cref="ItemIterator" />
        /// will navigate.
        /// </summary>
        /// <param name="folder">A container you want this iterator to investigate.</param>
        /// <param name="recursive">True to search recursively, false to look at the immediate children.</param>
        public void AddTask(IFolder folder, bool recursive)
        {
            // Add tasks before the first GetNext. The worker enumerates this List, and adding
            // during that makes the worker throw InvalidOperationException, which is logged and
            // ends the scan.
            if (folder == null)
                throw new ArgumentNullException("folder");
            Task task = new Task();
            // The folder is kept so Resolve skips the lookup.
            task.FolderID = folder.ID;
            task.Folder = folder;
            task.Recursive = recursive;
            tasks.Add(task);
        }

        /// <summary>
        /// This method allows you specify to which containers the <see cref="ItemIterator" />
        /// will navigate.
        /// </summary>
        /// <param name="folder_id">The ID of a container you want this iterator to investigate.</param>
        /// <param name="recursive">True to search recursively, false to look at the immediate children.</param>
        public void AddTask(string folder_id, bool recursive)
        {
            if (folder_id == null)
                throw new ArgumentNullException("folder_id");
            Task task = new Task();
            // Only the ID is kept. It is resolved on the worker, and the task is skipped if
            // nothing is found.
            task.FolderID = folder_id;
            task.Recursive = recursive;
            tasks.Add(task);
        }

        protected void Enqueue(object item)
        {
            // Null is dropped because Dequeue uses null to mean the end of iteration.
            if (item != null)
                items.Enqueue(item);
        }

        protected bool CanEnqueue
        {
            get
            {
                // Becomes false once Dispose or the end of Main closes the queue, which lets the
                // scans stop early.
                return items.CanEnqueue;
            }
        }

        protected virtual void ScanItems(IEnumerable<IItem> items)
        {
            foreach (IItem item in items)
            {
                // An item enqueued after Close is refused; nothing reads past that point.
                if (CanEnqueue == false)
                    break;
                Enqueue(item);
            }
        }

        protected virtual void ScanFolder(IFolder folder, bool recursive)
        {
            ScanItems(folder.Items);
            // Only the top folder of a task honours recursive=false. ScanFolders always passes
            // true, so a recursive task walks the full depth.
            if (recursive)
                ScanFolders(folder.Folders);
        }

        protected virtual void ScanFolders(IEnumerable<IFolder> folders)
        {
            foreach (IFolder folder in folders)
            {
                if (CanEnqueue == false)
                    break;
                ScanFolder(folder, true);
            }
        }

        /// <summary>
        /// PIMExceptions from the lookup are logged and the task is skipped. Other exceptions reach
        /// Main and end the whole scan.
        /// </summary>
        private bool Resolve(Task task)
        {
            try
            {
                if (task.Folder == null)
                    task.Folder = view.GetObject(task.FolderID) as IFolder;
            }
            catch (PIMException ex)
            {
                logger.Error(ex);
            }
            // An object that is not an IFolder also ends up null here and is skipped.
            return task.Folder != null;
        }

        private void ScanTasks()
        {
            foreach (Task task in tasks)
            {
                if (CanEnqueue == false)
                    break;
                if (Resolve(task))
                    ScanFolder(task.Folder, task.Recursive);
            }
        }

        /// <summary>
        /// Runs on the worker thread. Any exception is logged and ends the scan. The finally closes
        /// the queue so a reader blocked in GetNext wakes and gets null.
        /// </summary>
        private void Main()
        {
            try
            {
                ScanTasks();
            }
            catch (System.Exception ex)
            {
                logger.Error(ex);
            }
            finally
            {
                items.Close();
            }
        }

        private class Task
        {
            public string FolderID;
            public IFolder Folder;
            public bool Recursive;
        }

        private readonly Common.Logging.ILog logger = Common.Logging.LogManager.GetLogger<ItemIterator>();
        /// <summary>
        /// Guards disposing and the creation of the thread and queue across GetNext, Dispose and
        /// the finalizer.
        /// </summary>
        private readonly LockHelper sync = new LockHelper(LockHelper.ID.ItemIterator_sync);

        private readonly List<Task> tasks = new List<Task>();
        private readonly PIMView view;
        private readonly bool viewOwner;

        /// <summary>
        /// Created by the first GetNext; null until then.
        /// </summary>
        private ItemRichQueue items;
        private Thread thread;
        private bool disposing;
    }
}
