/*
 * Quick transfer items live only in the provider and a local file. The synchronization thread
 * fills an empty list from the file, stops if termination was signalled, resolves every item's
 * contact through nested groups, and only then marks resolution complete on the provider. Saving
 * is a separate method that writes the current list.
 */
namespace Elderix.Communicator.Listeners
{
    using System;
    using System.Linq;
    using System.Threading;

    using Elderix.Communicator.Collections;
    using Elderix.Communicator.Models;
    using Elderix.Communicator.Settings;

    /// <summary>
    /// Loading, resolving and saving of the quick transfer items (they are kept locally only).
    /// </summary>
    public partial class QuickTransferListener
    {
        /// <summary>
        /// Runs on the synchronization thread: the saved items are loaded once, then their
        /// contacts are resolved.
        /// </summary>
        private void SynchronizeQuickTransferItems()
        {
            try
            {
                var items = this.quickTransferProvider.QuickTransferItems;
                // Only an empty list is filled from the file, so the saved items are never added
                // twice.
                if (items.Count == 0)
                {
                    var saved = this.jsonGateway.DeserializeObjectFromFile<ThreadSafeObservableCollection<IQuickTransferMember>>(ApplicationSettings.Default.QuickTransferItemsDataFilePath);
                    if (saved != null)
                    {
                        items.AddRange(saved);
                    }
                }

                // Polls the terminate event without waiting; a signalled event skips resolution.
                if (this.terminiateEvent.WaitOne(0))
                {
                    return;
                }

                this.ResolveContacts(items);
                // The flag is set only after every item was resolved, never on termination or
                // failure.
                this.quickTransferProvider.IsContactResolutionComplete = true;
            }
            catch (ThreadAbortException)
            {
            }
            catch (Exception e)
            {
                this.logger.Error("Failed to synchronize quick transfer items.", e);
            }
        }

        private void ResolveContacts(ThreadSafeObservableCollection<IQuickTransferMember> list)
        {
            // A copy is walked so the list may change meanwhile; groups recurse.
            foreach (IQuickTransferMember member in list.ToList())
            {
                var group = member as QuickTransferGroup;
                if (group != null)
                {
                    this.ResolveContacts(group.Items);
                }
                else
                {
                    this.ResolveContact(member as QuickTransferItem);
                }
            }
        }

        private void SerializeQuickTransferItems()
        {
            try
            {
                // Save errors are logged rather than thrown.
                this.jsonGateway.SerializeObjectToFile(ApplicationSettings.Default.QuickTransferItemsDataFilePath, this.quickTransferProvider.QuickTransferItems.ToList());
            }
            catch (Exception e)
            {
                this.logger.Error("Failed to save quick transfer items.", e);
            }
        }
    }
}
