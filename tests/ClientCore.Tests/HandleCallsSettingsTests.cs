/*
 * Calls the non-public OnDirtyChanged of the PropertyChangedSerialize base by reflection, with no
 * change handler attached, and expects Dirty to become true.
 */
using System.Reflection;
using Elderix.Communicator.Views;
using Elderix.Communicator.Views.HelperClasses;
using Xunit;

namespace ClientCore.Tests
{
    public class HandleCallsSettingsTests
    {
        [Fact]
        public void DirtyChangeIsKeptWithoutAHandler()
        {
            var settings = new HandleCallsSettings(1, false, true);

            typeof(PropertyChangedSerialize).GetMethod("OnDirtyChanged", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(settings, new object[] { true });

            Assert.True(settings.Dirty);
        }
    }
}
