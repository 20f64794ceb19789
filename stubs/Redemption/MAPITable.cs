// Stands in for Redemption's MAPITable, TableFilter, RestrictionProperty and MAPIUtils: a MAPI table over a folder
// hierarchy, with column selection, a property restriction and a row cursor.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Redemption
{
    public class MAPITable
    {
        private RDOFolders source;
        private int position;

        public MAPITable()
        {
            Filter = new TableFilter();
        }

        /// <summary>The object whose table this is: a folders collection gives its hierarchy table.</summary>
        public object Item
        {
            get { return source; }
            set
            {
                source = (RDOFolders)value;
                position = 0;
            }
        }

        public TableFilter Filter { get; }

        /// <summary>The property tags of each row (int[]); entry ID and display name if not set.</summary>
        public object Columns { get; set; }

        public int RowCount
        {
            get { return Rows().Count; }
        }

        public void GoToFirst()
        {
            position = 0;
        }

        /// <summary>The row at the cursor, which then moves on; null past the last row.</summary>
        public object[] GetRow()
        {
            List<RDOFolder> rows = Rows();
            if (position >= rows.Count)
            {
                return null;
            }

            RDOFolder folder = rows[position++];
            var columns = Columns as int[] ?? new[] { RDOFolder.PR_ENTRYID, RDOFolder.PR_DISPLAY_NAME };
            return columns.Select(tag => (object)folder[tag]).ToArray();
        }

        /// <summary>How many rows, at most Count, are left from the cursor.</summary>
        public object GetRows(int Count)
        {
            return Math.Min(Count, Rows().Count - position);
        }

        private List<RDOFolder> Rows()
        {
            return source.List.Where(Filter.Matches).ToList();
        }
    }

    public class TableFilter
    {
        private RestrictionProperty pending;
        private RestrictionProperty applied;

        public void Clear()
        {
            pending = null;
            applied = null;
        }

        public object SetKind(RestrictionKind Kind)
        {
            pending = new RestrictionProperty();
            return pending;
        }

        public void Restrict()
        {
            applied = pending;
        }

        internal bool Matches(RDOFolder folder)
        {
            return applied == null || Equals((object)folder[applied.ulPropTag], applied.lpProp);
        }
    }

    public class RestrictionProperty
    {
        public PropsRelop relop { get; set; }

        public int ulPropTag { get; set; }

        public object lpProp { get; set; }
    }

    public class MAPIUtils
    {
        /// <summary>A binary property value (byte[]) as the hex string that the GetXxxFromID calls take.</summary>
        public string HrArrayToString(object Value)
        {
            return ToHex((byte[])Value);
        }

        internal static string ToHex(byte[] bytes)
        {
            return BitConverter.ToString(bytes).Replace("-", string.Empty);
        }

        internal static byte[] FromHex(string hex)
        {
            if (hex == null || hex.Length % 2 != 0)
            {
                return null;
            }

            try
            {
                return Enumerable.Range(0, hex.Length / 2).Select(i => Convert.ToByte(hex.Substring(i * 2, 2), 16)).ToArray();
            }
            catch (FormatException)
            {
                return null;
            }
        }
    }
}
