namespace Elderix.Communicator.DataProviders
{
    using GalaSoft.MvvmLight.Messaging;
    using Elderix.Communicator.ExtensionMethods;
    using Elderix.Communicator.Licensing;
    using Elderix.Communicator.Messaging;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Implementation of the FeatureListProvider component
    /// </summary>
    public class FeatureListProvider : DataProviderBase, IFeatureListProvider
    {
        public FeatureListProvider()
        {
        }

        /// <summary>
        /// Gets the current feature table.
        /// </summary>
        public FeatureTable Features { get; } = new FeatureTable();

        /// <summary>
        /// Updates the Features table based on the mapping of the server features to the client ones.
        /// </summary>
        /// <param name="serverFeatures">The list of features to update.</param>
        public void UpdateFeatureList(IList<string> serverFeatures)
        {
            // Every ElderixFeature gets a fresh entry, so a feature the server stops listing turns
            // off. Matching is on the exact, case-sensitive enum name. Example:
            // ["VisualVoicemail"] enables VisualVoicemail and disables everything else apart from
            // InstantMessaging. serverFeatures must not be null.
            foreach (var value in Enum.GetValues(typeof(ElderixFeature)))
            {
                bool enabled = serverFeatures.Contains(value.ToString());
                this.Features[(ElderixFeature)value] = new FeatureEntry(true, enabled);
            }

            // InstantMessaging is forced on after the loop, whatever the server list says.
            this.Features[ElderixFeature.InstantMessaging] = new FeatureEntry(true, true);

            this.Features.Dump();
            // The message goes out only after the whole table has been rebuilt and dumped, so
            // listeners see its final state.
            Messenger.Default.ThreadSafeSend<FeatureListChangedMessage>(new FeatureListChangedMessage());
        }
    }
}
