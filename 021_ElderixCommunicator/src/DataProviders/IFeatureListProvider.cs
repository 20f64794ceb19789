namespace Elderix.Communicator.DataProviders
{
    using Elderix.Communicator.Licensing;
    using System.Collections.Generic;

    /// <summary>
    /// Interface to use the FeatureListProvider component
    /// </summary>
    public interface IFeatureListProvider
    {
        /// <summary>
        /// Gets the current FeatureTable
        /// </summary>
        FeatureTable Features { get; }

        /// <summary>
        /// Updates the FeatureTable with a list of features the we are entitled to from the server.
        /// </summary>
        /// <param name="serverFeatures">A list of the features.</param>
        void UpdateFeatureList(IList<string> serverFeatures);
    }
}
