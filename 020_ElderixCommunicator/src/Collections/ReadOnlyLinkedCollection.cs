/*
 * Keeps a read-only mirror of an observable source collection, with one linked item per source
 * item made by the factory delegate. The constructor fills the mirror, then subscribes through the
 * weak collection-changed event manager so that ReceiveWeakEvent passes each change to
 * HandleCollectionChanged. Changes are applied on the UI dispatcher, and linked items are matched
 * to source items by their UnderlyingObject using Equals.
 */
namespace Elderix.Communicator.Collections
{
    using System;
    using System.Linq;
    using System.Windows;
    using Elderix.Communicator.ExtensionMethods;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using GalaSoft.MvvmLight.Threading;
    using Common.Logging;

    /// <summary>
    /// A read only collection of linked items that are created from, and kept in step with, a source collection
    /// </summary>
    /// <typeparam name="TypeSource">
    /// Object type that is the source of the collections.
    /// </typeparam>
    /// <typeparam name="TypeLinked">
    /// Object type of the linked items.
    /// </typeparam>
    public class ReadOnlyLinkedCollection<TypeSource, TypeLinked> : ThreadSafeObservableCollection<TypeLinked>, IWeakEventListener
        where TypeLinked : ILinkedItem
    {
        private readonly ILog logger = LogManager.GetLogger<ReadOnlyLinkedCollection<TypeSource, TypeLinked>>();

        private Func<TypeSource, TypeLinked> factory;
        private ObservableCollection<TypeSource> source;

        /// <summary>
        /// Source must not be null, and the first fill runs before the listener is attached.
        /// </summary>
        public ReadOnlyLinkedCollection(ThreadSafeObservableCollection<TypeSource> source, Func<TypeSource, TypeLinked> factory)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source", "source is null.");
            }

            this.factory = factory;
            this.source = source;

            // Populate this collection with the source
            source.ThreadSafeForEach(item =>
            {
                this.Add(this.factory(item));
            });

            CollectionChangedEventManager.AddListener(this.source, this);
        }

        /// <summary>
        /// Returns true only for a collection-changed event from the stored source; anything else
        /// is logged and reported as unhandled.
        /// </summary>
        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            if (managerType == typeof(CollectionChangedEventManager) && sender == source)
            {
                HandleCollectionChanged(sender, (NotifyCollectionChangedEventArgs)e);

                return true;
            }
            else
            {
                logger.ErrorFormat("Crashing in ReadOnlyLinkedCollection.ReceiveWeakEvent ({0},{1})", managerType.Name, sender.GetType().Name);
                return false;
            }
        }

        private void HandleCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Rebuild the collection from the source when a reset is requested
            if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                // A reset clears every linked item and calls the factory again for each source
                // item, so linked items are recreated, not reused.
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    this.Clear();
                    foreach (var item in source)
                    {
                        Add(factory(item));
                    }
                });
                return;
            }

            if (e.OldItems != null && e.OldItems.Count > 0)
            {
                foreach (var item in e.OldItems)
                {
                    // The lookup runs on the calling thread and only the removal is dispatched; a
                    // linked item whose UnderlyingObject is null never matches.
                    var viewModel = this.FirstOrDefault(vm => vm.UnderlyingObject != null && vm.UnderlyingObject.Equals(item));

                    if (viewModel != null)
                    {
                        DispatcherHelper.CheckBeginInvokeOnUI(() => this.Remove(viewModel));
                    }
                }
            }

            if (e.NewItems != null && e.NewItems.Count > 0)
            {
                foreach (var item in e.NewItems)
                {
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        // Checking inside the dispatched action means a source item that already
                        // has a linked item is not added twice.
                        var viewModel = this.FirstOrDefault(vm => vm.UnderlyingObject != null && vm.UnderlyingObject.Equals(item));
                        if (viewModel == null)
                        {
                            // New linked items go at the end, not at the source index; replacing b
                            // by c in [a,b] gives linked items for a then c.
                            this.Add(factory((TypeSource)item));
                        }
                    });
                }
            }
        }
    }
}
