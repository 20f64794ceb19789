/*
 * Calls the private EnableLicensedFeatures method by reflection on a CredentialsService that holds
 * a fresh feature list, then checks that list. Names matching a feature exactly are enabled, and
 * an unknown name is ignored. Video becomes available without being enabled, and Client is forced
 * on.
 */
using System.Collections.Generic;
using System.Reflection;
using Elderix.Communicator.DataProviders;
using Elderix.Communicator.Licensing;
using Elderix.Communicator.Services;
using Xunit;

namespace ClientCore.Tests
{
    public class LicensedFeaturesTests
    {
        [Fact]
        public void LogInEnablesTheListedFeaturesByExactNameAndForcesTheClientOn()
        {
            // CredentialsService.Validate hands the server's list to EnableLicensedFeatures at log-in;
            // Validate itself reads ApplicationSettings, which does not load under Mono.
            var features = new FeatureListProvider();
            Assert.False(features.Features[ElderixFeature.Video].Available);
            // Only the feature list is supplied, and the other collaborators are null, so the test
            // relies on this method using the feature list alone.
            var credentials = new CredentialsService(null, null, null, features, null);
            typeof(CredentialsService).GetMethod("EnableLicensedFeatures", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(credentials, new object[] { new List<string> { "Softphone", "Chat", "NoSuchFeature" } });

            Assert.True(features.Features[ElderixFeature.Softphone].Enabled);
            Assert.True(features.Features[ElderixFeature.Chat].Enabled);
            // SoftPhone and CHAT differ from the listed names only in case, so these two checks
            // show that matching is case-sensitive.
            Assert.False(features.Features[ElderixFeature.SoftPhone].Enabled);
            Assert.False(features.Features[ElderixFeature.CHAT].Enabled);
            Assert.True(features.Features[ElderixFeature.Video].Available);
            Assert.False(features.Features[ElderixFeature.Video].Enabled);
            Assert.True(features.Features[ElderixFeature.Client].Enabled);
        }
    }
}
