/*
 * Groups items by the first value PIMID.ParseID gives for their ids. Create sorts that value
 * together with the items, so equal values sit side by side, then cuts each run into one Partition
 * whose ID is built from the value and an empty string.
 */
using System;
using System.Collections;
using SyriFen.PIM.BaseClasses;



namespace SyriFen.PIM
{
    /// <summary>
    /// Represents an array of contacts with the same partition.
    /// </summary>
    public class Partition
    {
        public static Partition[] Create(String[] ids, Array items)
        {
            if (ids == null)
                throw new ArgumentNullException("ids");
            if (items == null)
                throw new ArgumentNullException("items");
            // A null id leaves its slot null, and that item is skipped later.
            string[] prefixes = new string[ids.Length];
            for (int index = 0; index < ids.Length; index++)
            {
                string id = ids[index];
                if (id != null)
                {
                    string part, prefix;
                    PIMID.ParseID(id, out prefix, out part);
                    prefixes[index] = prefix;
                }
            }
            // Sorts the caller's items array in place, keeping each item next to its key; items
            // must be at least as long as ids.
            Array.Sort(prefixes, items);

            ArrayList all_partitions = new ArrayList();
            Partition partition = null;
            for (int index = 0; index < prefixes.Length; index++)
            {
                string prefix = prefixes[index];
                object item = items.GetValue(index);
                if (prefix != null)
                {
                    // Starts a new partition at each change of prefix; for sorted prefixes a, b, b
                    // the runs give a with 1 item and b with 2.
                    if (partition == null || partition.name != prefix)
                    {
                        int j = index;
                        // Counts the run only to size the new partition's list.
                        while (j < prefixes.Length && prefixes[j] == prefix)
                            j++;
                        partition = new Partition(prefix, j - index);
                        all_partitions.Add(partition);
                    }
                    partition.items.Add(item);
                }
            }

            return (Partition[])all_partitions.ToArray(typeof(Partition));
        }

        private Partition(string name, int capacity)
        {
            this.name = name;
            this.id = PIMID.BuildID(name, String.Empty);
            this.items = new ArrayList(capacity);
        }

        public string Name
        {
            get
            {
                return name;
            }
        }

        public string ID
        {
            get
            {
                return id;
            }
        }

        public ICollection Items
        {
            get
            {
                return items;
            }
        }

        private readonly string name;
        private readonly string id;
        private readonly ArrayList items;
    }
}
