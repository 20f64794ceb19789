using System;

namespace Elderix.Communicator.Settings
{
    /// <summary>
    /// What is needed to rebuild a PIM view source: the source's name, the factory that created it
    /// (null for a registered source) and its configuration.
    /// </summary>
    [Serializable]
    public class PIMViewSourceData
    {
        public PIMViewSourceData()
        {
        }

        public PIMViewSourceData(string sourceName, string factoryName, PIMConfig config)
        {
            this.SourceName = sourceName;
            this.FactoryName = factoryName;
            this.PIMConfig = config;
        }

        public string SourceName { get; set; }

        public string FactoryName { get; set; }

        public PIMConfig PIMConfig { get; set; }
    }
}
