/*
 * Exposes a FeatureTable plus UpdateFeatureList, which takes feature names as strings.
 */
using Elderix.Communicator.Licensing;
using System.Collections.Generic;

namespace Elderix.Communicator.DataProviders
{
    public interface IFeatureListProvider
    {
        FeatureTable Features { get; }

        void UpdateFeatureList( IList<string> serverFeatures );
    }
}
