namespace Elderix.Communicator.ExtensionMethods
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows.Threading;
    using Common.Logging;
    using Elderix.Communicator.Collections;

    /// <summary>
    /// This class contains a set of extension methods for 
    /// ThreadSafeObservableCollections
    /// </summary>
    public static class ThreadSafeObservableCollectionExtensionMethods
    {
        /// <summary>
        /// Commits the changes to the destination collection to the source collection
        /// </summary>
        /// <typeparam name="T">Type of collection item</typeparam>
        /// <param name="destination">This collection</param>
        /// <param name="source">The source collection</param>
        /// <param name="comparer">A custom comparer</param>
        /// <param name="addDelegate">Add delegate</param>
        /// <param name="editDelegate">Edit delegate</param>
        /// <param name="deleteDelegate">Deletet delegate</param>
        /// <returns>True if all source operations were sucessfull, False otherwise</returns>
        public static bool CommitChanges<T>(this ObservableCollection<T> destination, ObservableCollection<T> source, IEqualityComparer<T> comparer, Action<T> addDelegate, Action<T> editDelegate, Action<T> deleteDelegate)
        {
            // Copy the original collection so we can track the removed items
            var removedItems = new List<T>(destination);
            // The collections are not modified here; every change is reported through the
            // delegates. Source items are found in destination by their default equality, and the
            // comparer only decides whether a found item changed. Example: destination {A, B},
            // source {A', C}, where A' equals A but the comparer sees a difference: edit A', add
            // C, delete B.
            var success = true;
            foreach (var item in source)
            {
                try
                {
                    var index = destination.IndexOf(item);

                    // Check if the item exists in the collection already
                    if (index != -1)
                    {
                        // The item isn't new so remove it from our tracking list
                        removedItems.Remove(item);

                        // Check if the item in the current collection is
                        // different from the source item. If it's different,
                        // perform an edit to commit the changes
                        if (!comparer.Equals(item, destination[index]))
                        {
                            editDelegate(item);
                        }
                    }
                    else
                    {
                        // The item is new and needs to be added
                        addDelegate(item);
                    }
                }
                catch (Exception ex)
                {
                    // swallow the exception, hopefully the rest succeeded
                    LogManager.GetCurrentClassLogger().ErrorFormat("Commit operation failed for {0}: {1}.", item.GetType().ToString(), item.ToString(), ex);
                    // A failing item is logged and skipped, so the remaining items are still
                    // committed, and the method returns false.
                    success = false;
                }
            }

            // Deletes run only after every add and edit has been attempted.
            foreach (var item in removedItems)
            {
                try
                {
                    deleteDelegate(item);
                }
                catch (Exception ex)
                {
                    // swallow the exception, hopefully the rest succeeded
                    LogManager.GetCurrentClassLogger().ErrorFormat("Commit operation failed for {0}: {1}.", item.GetType().ToString(), item.ToString(), ex);
                    success = false;
                }
            }
            // True only if no delegate threw.
            return success;
        }

        /// <summary>
        /// Replaces the destination collection items with the source collection items
        /// </summary>
        /// <typeparam name="T">Type of collection item</typeparam>
        /// <param name="destination">The destination collection</param>
        /// <param name="source">The source collection</param>
        /// <param name="updateDelegate">The update delegate</param>
        public static bool Replace<T>(this ThreadSafeObservableCollection<T> destination, IEnumerable<T> source, Action<T, T> updateDelegate)
        {
            // Items are matched by their own Equals.
            return Replace(destination, source, updateDelegate, (a, b) => a.Equals(b));
        }

        /// <summary>
        /// Replaces the destination collection items with the source collection items
        /// </summary>
        /// <typeparam name="T">Type of collection item</typeparam>
        /// <param name="destination">The destination collection</param>
        /// <param name="source">The source collection</param>
        /// <param name="updateDelegate">The update delegate</param>
        public static bool Replace<T>(this ThreadSafeObservableCollection<T> destination, IEnumerable<T> source, Action<T, T> updateDelegate, IEqualityComparer<T> comparer)
        {
            return Replace(destination, source, updateDelegate, (a, b) => comparer.Equals(a, b));
        }

        /// <summary>
        /// Replaces the destination collection items with the source collection items
        /// </summary>
        /// <typeparam name="T">Type of collection item</typeparam>
        /// <param name="destination">The destination collection</param>
        /// <param name="source">The source collection</param>
        /// <param name="updateDelegate">The update delegate</param>
        public static bool Replace<T>(this ThreadSafeObservableCollection<T> destination, IEnumerable<T> source, Action<T, T> updateDelegate, Func<T, T, bool> comparer)
        {
            // Unlike CommitChanges, this overload changes destination itself. Existing items are
            // updated in place, so bound views keep their references. New items are appended and
            // missing ones removed. Example: destination {1, 2}, source {3, 2}: update 2, add 3,
            // remove 1, giving {2, 3}. The resulting order follows the destination, not the
            // source.
            var success = true;
            // The collection may only be changed on its dispatcher's thread.
            if (destination.Dispatcher.CheckAccess())
            {
                // Copy the original collection so we can track the removed items
                var removedItems = new List<T>(destination);

                // Create an updated/added list based on the source
                foreach (var item in source)
                {
                    try
                    {
                        // The first destination item that matches wins. A later duplicate in
                        // destination stays in removedItems and is removed.
                        var matches = destination.Where(t => comparer(t, item)).Take(1).ToList();
                        var removed = matches.FirstOrDefault();

                        if (matches.Count != 0)
                        {
                            // The item already exists, remove it from the tracking and update it
                            removedItems.Remove(removed);

                            // The existing instance comes first and the incoming one second; the
                            // delegate copies from the incoming item into the existing one.
                            updateDelegate(removed, item);                            
                        }
                        else
                        {
                            // The item has been added so add it
                            destination.Add(item);
                        }
                    }
                    catch (Exception ex)
                    {
                        // swallow the exception
                        LogManager.GetCurrentClassLogger().ErrorFormat("Commit operation failed for {0}: {1}.", item.GetType().ToString(), item.ToString(), ex);
                        // A failing item is logged and skipped; the rest of the source is still
                        // applied.
                        success = false;
                    }
                }

                // Remove the items that were tracked as missing
                foreach (var item in removedItems)
                {
                    try
                    {
                        destination.Remove(item);
                    }
                    catch (Exception ex)
                    {
                        // swallow the exception, hopefully the rest succeeded
                        LogManager.GetCurrentClassLogger().ErrorFormat("Commit operation failed for {0}: {1}.", item.GetType().ToString(), item.ToString(), item.ToString(), ex);
                        success = false;
                    }
                }
            }
            else
            {
                // Invoke is synchronous, so the caller waits and success holds the result of the
                // call made on the UI thread.
                destination.Dispatcher.Invoke(() =>  
                {
                    success = destination.Replace(source, updateDelegate, comparer);
                });
            }

            return success;
        }

        /// <summary>
        /// A Thread Safe implementation of the FirstOrDefault method
        /// </summary>
        /// <typeparam name="T">Type of collection item</typeparam>
        /// <param name="collection">The collection</param>
        /// <param name="predicate">Predicate that specifies the operation</param>
        /// <returns>FirstOrDefault result of collection</returns>
        public static T ThreadSafeFirstOrDefault<T>(this ThreadSafeObservableCollection<T> collection, Func<T, bool> predicate)
        {
            return collection.FindFirst(predicate);
        }

        /// <summary>
        /// A Thread Safe implementation of the foreach loop
        /// </summary>
        /// <typeparam name="T">Type of collection item</typeparam>
        /// <param name="collection">The collection</param>
        /// <param name="action">Action to take place on each collection item</param>
        public static void ThreadSafeForEach<T>(this ThreadSafeObservableCollection<T> collection, Action<T> action)
        {
            collection.ForEach(action);
        }

        /// <summary>
        /// A Thread Safe implementation of the Where method
        /// </summary>
        /// <typeparam name="T">Type of collection item</typeparam>
        /// <param name="collection">The collection</param>
        /// <param name="predicate">Predicate that specifies the filter</param>
        /// <returns>Collection results of the collection filtered by the predicate</returns>
        public static IEnumerable<T> ThreadSafeWhere<T>(this ThreadSafeObservableCollection<T> collection, Func<T, bool> predicate)
        {
            return collection.FindAll(predicate);
        }
    }
}
