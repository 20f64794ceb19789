/*
 * Walks the subfolders of a Redemption store's root folder as a MAPI table and turns each row into
 * an OutlookFolder. For contact items the constructor first restricts the table to contact folders
 * and narrows its columns. Callers start with GetFirst and then call GetNext, which pulls rows in
 * batches when the cursor runs dry. Both methods resolve the folder from the store by entry ID,
 * log the row and wrap any failure in a FaultException.
 */
namespace Elderix.OutlookServices
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.ServiceModel;
    using System.Text;

    using Common.Logging;

    using Elderix.OutlookContracts;

    using Redemption;

    public class FolderTable
    {
        /// <summary>
        /// Number of rows requested from the table per batch when GetNext finds no current row.
        /// </summary>
        private const int RetrievalSize = 50;
        /// <summary>
        /// Property tags whose low word gives the value type, a string for the container class and
        /// binary for the entry ID.
        /// </summary>
        private const int PropTagContainerClass = 0x3613001F;
        private const int PropTagEntryId = 0x0FFF0102;
        private readonly MAPIUtils mapiUtils = RedemptionLoader.new_MAPIUtils();
        private readonly MAPITable mapiTable;
        private readonly RDOStore store;
        private readonly ILog logger = LogManager.GetLogger<FolderTable>();
        private readonly BooleanSwitch dumpItemsBooleanSwitch = new BooleanSwitch("DumpItems", "This switch enables log dumping of items.");
        /// <summary>
        /// Row count reported by the most recent batch fetch in GetNext.
        /// </summary>
        private int lastRetrievalCount;

        public FolderTable(RDOStore store, rdoItemType type)
        {
            this.mapiTable = store.IPMRootFolder.Folders.MAPITable;
            this.store = store;

            // Only contact lookups get a filter and column set, so the entry ID sits at index 1 of
            // each row.
            if (type == rdoItemType.olContactItem)
            {
                var columns = new[] { PropTagContainerClass, PropTagEntryId };
                var filter = this.mapiTable.Filter;
                filter.Clear();
                var property = (RestrictionProperty)filter.SetKind(RestrictionKind.RES_PROPERTY);
                property.relop = PropsRelop.RELOP_EQ;
                property.ulPropTag = PropTagContainerClass;
                property.lpProp = "IPF.Contact";
                // The restriction keeps rows whose container class equals "IPF.Contact" and must
                // be applied before rows are read.
                filter.Restrict();

                this.mapiTable.Columns = columns;
            }
        }

        public OutlookFolder GetFirst()
        {
            try
            {
                // An empty table returns null without moving the cursor, so GetNext is not set up.
                if (this.mapiTable.RowCount == 0)
                {
                    return null;
                }

                this.mapiTable.GoToFirst();

                var contactRow = this.mapiTable.GetRow();
                // Column 1 holds the binary entry ID, which is converted to the string form
                // GetFolderFromID takes.
                string entryId = this.mapiUtils.HrArrayToString(contactRow[1]);
                var folder = this.store.GetFolderFromID(entryId);

                if (folder != null)
                {
                    OutlookFolder outlookFolder = folder.CreateFolder(true);
                    this.LogRow(contactRow, outlookFolder);
                    return outlookFolder;
                }

                return null;
            }
            catch (Exception e)
            {
                this.logger.Error(e);
                throw new FaultException(new FaultReason(e.Message));
            }
        }

        public OutlookFolder GetNext()
        {
            try
            {
                var contactRow = this.mapiTable.GetRow();

                // A null row means the current batch is used up, so up to RetrievalSize more rows
                // are requested.
                if (contactRow == null)
                {
                    object oRet = this.mapiTable.GetRows(RetrievalSize);
                    if (oRet != null)
                    {
                        this.lastRetrievalCount = (int)oRet;
                        if (this.lastRetrievalCount > 0)
                        {
                            this.logger.InfoFormat("Retrieved {0} rows", this.lastRetrievalCount);
                            // Recursion reads the first row of the new batch. A count of zero or a
                            // null result ends the walk with null.
                            return this.GetNext();
                        }
                    }

                    return null;
                }

                string entryId = this.mapiUtils.HrArrayToString(contactRow[1]);
                var folder = this.store.GetFolderFromID(entryId);

                if (folder != null)
                {
                    OutlookFolder outlookFolder = folder.CreateFolder(true);
                    this.LogRow(contactRow, outlookFolder);
                    return outlookFolder;
                }

                // A row whose folder cannot be opened also returns null, the same result as the
                // end of the table.
                return null;
            }
            catch (Exception e)
            {
                this.logger.Error(e);
                throw new FaultException(new FaultReason(e.Message));
            }
        }

        private void LogRow(IEnumerable<object> row, OutlookItem item)
        {
            // With the DumpItems switch on, every column of the row is logged instead of the
            // folder name.
            if (this.dumpItemsBooleanSwitch.Enabled)
            {
                this.DumpRow(row);
                return;
            }

            this.logger.InfoFormat("Retrieving {0}", item.Name);
        }

        private void DumpRow(IEnumerable<object> row)
        {
            var stringBuilder = new StringBuilder();

            foreach (var column in row)
            {
                string columnString = String.Format("'{0}' ", column);
                stringBuilder.Append(columnString);
            }

            this.logger.Info(stringBuilder.ToString());
        }
    }
}
