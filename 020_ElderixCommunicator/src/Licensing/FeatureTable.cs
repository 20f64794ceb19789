/*
 * Keeps per-feature state in a concurrent dictionary keyed by ElderixFeature, where each
 * FeatureEntry pairs availability with enablement. Looking up an unknown feature returns a shared
 * entry that is neither available nor enabled, so callers need not check for presence first. Dump
 * writes the names of the available and enabled features to the log.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using System.Text;
using Common.Logging;

namespace Elderix.Communicator.Licensing
{
    public class FeatureEntry
    {
        public FeatureEntry(bool available, bool enabled)
        {
            // Rejects (false, true) with an ArgumentException, while (true, false) and (false,
            // false) are accepted.
            if (!available && enabled)
                throw new ArgumentException("An unavailable feature cannot be enabled", "enabled");

            this.available = available;
            this.enabled = enabled;
        }

        public bool Available { get { return available; } }

        /// <summary>
        /// Because enabling requires availability, a feature whose Enabled is true also reports
        /// Available as true.
        /// </summary>
        public bool Enabled { get { return available && enabled; } }


        private bool available;
        private bool enabled;
    }
    
    public class FeatureTable
    {
        public FeatureTable()
        {
            featureTable = new ConcurrentDictionary<ElderixFeature, FeatureEntry>();
        }

        public FeatureEntry this[ElderixFeature featureID]
        {
            get
            {
                // A missing key gets the shared fallback entry rather than null, and the lookup
                // does not add that entry to the table.
                if (featureTable.ContainsKey(featureID))
                    return featureTable[featureID];
                else
                    return nonAvailableFeature;
            }
            set
            {
                if (featureTable.ContainsKey(featureID))
                    featureTable[featureID] = value;
                else
                {
                    featureTable.TryAdd(featureID, value);
                }
            }
        
        }

        /// <summary>
        /// Output available and enable features to the log
        /// </summary>
        public void Dump()
        {
            var available = new StringBuilder();
            var enabled = new StringBuilder();

            var iter = featureTable.GetEnumerator();

            while (iter.MoveNext())
            {
                // An enabled feature also passes this check, so its name appears in both lists, in
                // the dictionary's enumeration order.
                if (iter.Current.Value.Available)
                    available.Append(" " + Enum.GetName(typeof(ElderixFeature), iter.Current.Key));


                if (iter.Current.Value.Enabled)
                    enabled.Append(" " + Enum.GetName(typeof(ElderixFeature), iter.Current.Key));
            }

            logger.InfoFormat("Available features: {0}", available.ToString());
            logger.InfoFormat("Enabled features: {0}", enabled.ToString());
        }

        private readonly ConcurrentDictionary<ElderixFeature, FeatureEntry> featureTable;

        private readonly ILog logger = LogManager.GetLogger<FeatureTable>();

        private static FeatureEntry nonAvailableFeature = new FeatureEntry(false, false);
    }
}
