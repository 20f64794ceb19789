/*
 * Checks the NativeMethods network lookups against /sys/class/net, where Linux lists each
 * interface's MAC as colon-separated hex. SysfsMacs normalizes these to upper-case hex without
 * colons so they compare directly.
 */
using System.IO;
using System.Linq;
using Elderix.NativeMethods;
using Xunit;

namespace Elderix.NativeMethods.Tests
{
    public class NetworkInteropTests
    {
        // The machine's own MAC addresses, read from Linux sysfs rather than through .NET.
        private static string[] SysfsMacs(bool upOnly)
        {
            return Directory.GetDirectories("/sys/class/net")
                .Where(d => Path.GetFileName(d) != "lo")
                .Where(d => !upOnly || File.ReadAllText(Path.Combine(d, "operstate")).Trim() == "up")
                .Select(d => File.ReadAllText(Path.Combine(d, "address")).Trim().Replace(":", string.Empty).ToUpperInvariant())
                .ToArray();
        }

        [Fact]
        public void LookupsReturnThisMachinesAddresses()
        {
            string mac = NetworkInterop.GetMacAddress();
            Assert.Contains(mac, SysfsMacs(true));
            // Keeps the first eight hex digits of the MAC and appends the number. For example,
            // 0800270A1B2C with "4001" gives 0800270A4001.
            Assert.Equal(mac.Substring(0, 8) + "4001", NetworkInterop.GetMacAddressEndWithDN("4001"));

            var adapters = NetworkInterop.GetAdapterProperties();
            // Both sides are sorted so the comparison ignores order. Interfaces that are down are
            // included here.
            Assert.Equal(SysfsMacs(false).OrderBy(m => m), adapters.Select(a => a.MAC).OrderBy(m => m));
            Assert.Contains(adapters, a => a.MAC == mac && a.IP.Length > 0);

            Assert.Equal("127.0.0.1", NetworkInterop.GetFqdnIP("localhost"));
            // A name that cannot be resolved gives an empty string rather than an exception.
            Assert.Equal(string.Empty, NetworkInterop.GetFqdnIP("no-such-host.invalid"));
        }
    }
}
