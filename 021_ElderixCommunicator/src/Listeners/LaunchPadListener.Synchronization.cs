/*
 * Keeps the launch pad list in the provider in step with its saved file and the server. The
 * synchronization thread loads the file into an empty list, merges the server's corporate items by
 * an ID built from tenant and item ID, resolves every item's contact and saves, checking the
 * terminate event between steps so it can stop early. At exit the thread is ended first and the
 * list saved.
 */
namespace Elderix.Communicator.Listeners
{
    using System;
    using System.Linq;
    using System.Threading;

    using GalaSoft.MvvmLight.Messaging;

    using Elderix.Communicator.Collections;
    using Elderix.Communicator.ExtensionMethods;
    using Elderix.Communicator.Messaging;
    using Elderix.Communicator.Models;
    using Elderix.Communicator.Settings;
    using Elderix.Communicator.WebServices.UCSWebService;

    /// <summary>
    /// Loading, synchronizing with the server, resolving and saving of the launch pad items.
    /// </summary>
    public partial class LaunchPadListener
    {
        private void HandleApplicationTerminating(ApplicationTerminatingMessage message)
        {
            // The synchronization thread is stopped before saving, so the file gets the list as it
            // stands at exit.
            this.TerminateSynchronizationThread();
            this.SerializeLaunchPadItems();
        }

        /// <summary>
        /// Runs on the synchronization thread: the saved items are loaded once, the corporate
        /// items are brought in line with the server's (new ones added, renamed ones renamed,
        /// deleted ones removed), then contacts are resolved and the items saved.
        /// </summary>
        private void SynchronizeLaunchPadItems()
        {
            try
            {
                var items = this.launchPadProvider.LaunchPadItems;
                // The file is read only into an empty list, so a later run does not add the saved
                // items a second time.
                if (items.Count == 0)
                {
                    var saved = this.jsonGateway.DeserializeObjectFromFile<ThreadSafeObservableCollection<ILaunchPadMember>>(ApplicationSettings.Default.LaunchPadItemsDataFilePath);
                    if (saved != null)
                    {
                        items.AddRange(saved);
                    }
                }

                // WaitOne(0) only polls: it returns at once, true if termination was signalled, so
                // the thread stops between steps without blocking.
                if (this.terminiateEvent.WaitOne(0))
                {
                    return;
                }

                LaunchPads serverItems = this.webServicesService.GetLaunchpadInfo();
                if (serverItems != null)
                {
                    // Items the server no longer has are removed before its items are merged.
                    this.RemoveDeletedServerItems(items, serverItems);
                    foreach (LaunchPad serverItem in serverItems)
                    {
                        // The key joins tenant and item ID, so tenant "t1" with item 42 gives
                        // "t1:42", the ID that matches an item added by an earlier run.
                        string id = serverItem.tenantUuid + ":" + serverItem.id.ToString();
                        var existing = this.FindLaunchPadItem(items, id) as LaunchPadItem;
                        if (existing == null)
                        {
                            // A new corporate item starts with an unknown type and empty value; a
                            // null server name becomes empty.
                            items.Add(new LaunchPadItem(this.launchPadProvider, id, serverItem.name ?? string.Empty, LaunchPadItemType.Unknown, string.Empty) { IsCorporateMember = true });
                        }
                        else if (existing.Name != serverItem.name)
                        {
                            existing.Name = serverItem.name ?? string.Empty;
                        }
                    }
                }

                if (this.terminiateEvent.WaitOne(0))
                {
                    return;
                }

                // Contacts are resolved, the list saved and the finish announced only when every
                // earlier step succeeded; any exception skips all three.
                this.ResolveContacts(items);
                this.SerializeLaunchPadItems();
                Messenger.Default.ThreadSafeSend(new LaunchPadItemsSyncFinishedMessage());
            }
            catch (ThreadAbortException)
            {
            }
            catch (Exception e)
            {
                // Failures are logged, not rethrown, so the thread ends quietly; an aborted thread
                // is not logged.
                this.logger.Error("Failed to synchronize launch pad items.", e);
            }
        }

        /// <summary>
        /// Resolves the contact of every item, in nested groups too.
        /// </summary>
        private void ResolveContacts(ThreadSafeObservableCollection<ILaunchPadMember> list)
        {
            // Iterates over a copy, so changes to the list during resolution do not break the
            // loop; groups are walked recursively.
            foreach (ILaunchPadMember member in list.ToList())
            {
                var group = member as LaunchPadGroup;
                if (group != null)
                {
                    this.ResolveContacts(group.Items);
                }
                else
                {
                    this.ResolveContact(member as LaunchPadItem);
                }
            }
        }

        private void SerializeLaunchPadItems()
        {
            try
            {
                // A copy of the list is written; save errors are logged so termination goes on.
                this.jsonGateway.SerializeObjectToFile(ApplicationSettings.Default.LaunchPadItemsDataFilePath, this.launchPadProvider.LaunchPadItems.ToList());
            }
            catch (Exception e)
            {
                this.logger.Error("Failed to save launch pad items.", e);
            }
        }
    }
}
