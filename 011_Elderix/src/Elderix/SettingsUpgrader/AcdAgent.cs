using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Elderix.SettingsUpgrader
{
    /// <summary>
    /// A legacy ACD agent record. Every stored value is kept by its stored name, so the agents file
    /// carries whatever the legacy client held.
    /// </summary>
    [Serializable]
    public class AcdAgent : ISerializable
    {
        protected AcdAgent(SerializationInfo info, StreamingContext context)
        {
            foreach (SerializationEntry entry in info)
            {
                this.Values[entry.Name] = entry.Value;
            }
        }

        public Dictionary<string, object> Values { get; } = new Dictionary<string, object>();

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            foreach (KeyValuePair<string, object> value in this.Values)
            {
                info.AddValue(value.Key, value.Value);
            }
        }
    }
}
