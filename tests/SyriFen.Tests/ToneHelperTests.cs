using SyriFen.Framework;
using Xunit;

namespace SyriFen.Tests
{
    // GetTone/GetDefaultTone join the file name to ApplicationSettings.Default.TonesDirectory, which
    // throws TypeLoadException under Mono (WPF types in IApplicationSettings); the region choice
    // that selects the file set runs without it.
    public class ToneHelperTests
    {
        [Fact]
        public void SetCountry_SelectsRegion_UnknownFallsBackToNorthAmerica()
        {
            var tones = new ToneHelper();
            tones.SetCountry("australia");
            Assert.Equal(ToneRegion.Australia, tones.CurrentRegion);

            tones.SetCountry("Atlantis");
            Assert.Equal(ToneRegion.NorthAmerica, tones.CurrentRegion);
        }
    }
}
