/*
 * Stores associations between documents and contacts in a single JSON file and serves them from an
 * in-memory list. Add and delete each run Change on a pool thread. Under the sync lock, Change
 * loads the list, removes any matching entry, appends with a fresh Id when adding, and rewrites
 * the whole file, then raises AssociationAdded or AssociationDeleted. Reads filter the same cached
 * list by contact ID under the same lock. Every public call returns at once, so callers learn
 * outcomes only through the events or the handler.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Common.Logging;
using Elderix.Communicator.Models;
using Newtonsoft.Json;
using SyriFen.Search.KMSearch;

namespace SyriFen.KMCore
{
    /// <summary>
    /// The links between knowledge-management documents and contacts, kept in a JSON file. Changes
    /// and look-ups run on the thread pool; the events report each change (with its error, if
    /// any).
    /// </summary>
    public class KMAssociationManager
    {
        /// <summary>
        /// TypeNameHandling.Auto writes a type name where the runtime type differs from the
        /// declared one and honours it on reading. The same settings serve both writing and
        /// reading.
        /// </summary>
        private static readonly JsonSerializerSettings Settings = new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Auto };
        private readonly ILog logger = LogManager.GetLogger<KMAssociationManager>();
        private readonly object sync = new object();
        private readonly string filePath;
        private List<Association> associations;

        public KMAssociationManager(string filePath)
        {
            this.filePath = filePath;
        }

        public event AssociationEventHandler AssociationAdded;

        public event AssociationEventHandler AssociationDeleted;

        public void AsyncAddAssociation(Association association)
        {
            Task.Factory.StartNew(() => this.Change(association, true));
        }

        public void AsyncDeleteAssociation(Association association)
        {
            Task.Factory.StartNew(() => this.Change(association, false));
        }

        /// <summary>
        /// Calls handler with the associations of the contact (by its ID), or with null when they
        /// cannot be read.
        /// </summary>
        public void AsyncGetAssociationsForContact(IContact contact, GetAssociationsHandler handler)
        {
            Task.Factory.StartNew(() =>
            {
                IAssociation[] results = null;
                try
                {
                    lock (this.sync)
                    {
                        results = this.Load().Where(a => a.ContactID == contact.ID).ToArray();
                    }
                }
                catch (Exception ex)
                {
                    this.logger.Error("Reading associations failed", ex);
                }

                // The handler runs on the pool thread, outside the lock. It receives null when
                // reading failed and an empty array when the contact has no associations.
                handler(results);
            });
        }

        private void Change(Association association, bool add)
        {
            Exception error = null;
            try
            {
                lock (this.sync)
                {
                    List<Association> list = this.Load();
                    // Removing matches first makes an add replace an equal entry, and makes a
                    // delete match by content rather than by Id.
                    list.RemoveAll(a => Same(a, association));
                    if (add)
                    {
                        // The new Id is one above the highest remaining Id; for example, Ids 1, 2
                        // and 5 give 6, and an empty list gives 1. The passed object itself is
                        // stored and receives the Id.
                        association.Id = list.Count == 0 ? 1 : list.Max(a => a.Id) + 1;
                        list.Add(association);
                    }

                    File.WriteAllText(this.filePath, JsonConvert.SerializeObject(list, Formatting.Indented, Settings));
                }
            }
            catch (Exception ex)
            {
                this.logger.Error("Changing associations failed", ex);
                error = ex;
            }

            // The event is raised on the pool thread after the lock is released, whether or not
            // the change succeeded. The error is null on success.
            AssociationEventHandler handler = add ? this.AssociationAdded : this.AssociationDeleted;
            if (handler != null)
            {
                handler(this, new AssociationEventArgs(association, error));
            }
        }

        private static bool Same(Association a, Association b)
        {
            // A document is identified by DocumentId when set, otherwise by DocumentPath. For
            // example, two entries with no DocumentId, the same path, contact and type count as
            // the same.
            return a.ContactID == b.ContactID && a.AssociationType == b.AssociationType && (a.DocumentId ?? a.DocumentPath) == (b.DocumentId ?? b.DocumentPath);
        }

        private List<Association> Load()
        {
            // The file is read only on the first call, and later calls return the cached list. A
            // missing file, or JSON that deserializes to null, gives an empty list.
            if (this.associations == null)
            {
                this.associations = File.Exists(this.filePath)
                    ? JsonConvert.DeserializeObject<List<Association>>(File.ReadAllText(this.filePath), Settings) ?? new List<Association>()
                    : new List<Association>();
            }

            return this.associations;
        }
    }
}
