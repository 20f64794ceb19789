using System.Configuration;
using Elderix.Communicator.Settings;
using Xunit;

namespace Elderix.Communicator.Settings.Tests
{
    public class PIMConfigTests
    {
        /// <summary>
        /// A PIM source password goes into the user settings (PIMSources, stored as XML) encrypted
        /// and comes back in plain text when the settings are read again.
        /// </summary>
        [Fact]
        public void EncryptedPasswordSurvivesTheSettingsStore()
        {
            var config = new PIMConfig();
            config["FileName"].Data = "sales.pad";
            config["Password"].Data = "s3cret-Pwd";
            config["Password"].Encrypt = true;
            var sources = new PIMSourceList { new PIMViewSourceData("act", null, config) };

            var property = new SettingsProperty("PIMSources") { PropertyType = typeof(PIMSourceList), SerializeAs = SettingsSerializeAs.Xml };
            var stored = (string)new SettingsPropertyValue(property) { PropertyValue = sources }.SerializedValue;
            Assert.DoesNotContain("s3cret-Pwd", stored);

            var loaded = (PIMSourceList)new SettingsPropertyValue(property) { SerializedValue = stored }.PropertyValue;
            PIMConfig loadedConfig = loaded[0].PIMConfig;
            Assert.Equal("act", loaded[0].SourceName);
            Assert.Equal("s3cret-Pwd", loadedConfig["Password"].Data);
            Assert.True(loadedConfig["Password"].Encrypt);
            Assert.Equal("sales.pad", loadedConfig["FileName"].Data);
        }
    }
}
