/*
 * Describes a kind of HID device by vendor, product and version ids, plus optional names, a
 * server-side id and a configurable flag. Equality and hashing use only the three ids, and
 * ToString gives the names for display.
 */
using System;

namespace SyriFen.HidService
{
    /// <summary>
    /// Identifies a kind of HID device. It keys the device tables, so two instances are equal when
    /// vendor, product and version match; the server id, the names and the configurable flag are
    /// not compared (a configuration from the server matches the connected device).
    /// </summary>
    [Serializable]
    public class HidDeviceInformation : IHidDeviceInformation
    {
        private long deviceId;
        private ushort vendorId;
        private string vendorName;
        private ushort productId;
        private string productName;
        private ushort versionNumber;
        private bool configurable;

        /// <summary>
        /// Server id 0 and no names; this is enough for a lookup key because equality ignores those
        /// fields.
        /// </summary>
        public HidDeviceInformation(ushort vendorId, ushort productId, ushort versionNumber, bool configurable)
            : this(0, vendorId, null, productId, null, versionNumber, configurable)
        {
        }

        public HidDeviceInformation(ushort vendorId, string vendorName, ushort productId, string productName, ushort versionNumber, bool configurable)
            : this(0, vendorId, vendorName, productId, productName, versionNumber, configurable)
        {
        }

        /// <summary>
        /// Full form; the two shorter constructors chain here.
        /// </summary>
        public HidDeviceInformation(long deviceId, ushort vendorId, string vendorName, ushort productId, string productName, ushort versionNumber, bool configurable)
        {
            this.deviceId = deviceId;
            this.vendorId = vendorId;
            this.vendorName = vendorName;
            this.productId = productId;
            this.productName = productName;
            this.versionNumber = versionNumber;
            this.configurable = configurable;
        }

        public long DeviceId { get { return deviceId; } }
        public ushort VendorId { get { return vendorId; } }
        public string VendorName { get { return vendorName; } }
        public ushort ProductId { get { return productId; } }
        public string ProductName { get { return productName; } }
        public ushort VersionNumber { get { return versionNumber; } }
        public bool Configurable { get { return configurable; } }

        public override bool Equals(object obj)
        {
            IHidDeviceInformation other = obj as IHidDeviceInformation;
            // Accepts any IHidDeviceInformation, so another implementation of the interface can
            // match this class.
            return other != null && other.VendorId == vendorId && other.ProductId == productId
                && other.VersionNumber == versionNumber;
        }

        public override int GetHashCode()
        {
            // Vendor and product pack into one int, and the version is xored into the low bits:
            // vendor 0x1234, product 0x5678 and version 0x0100 give 0x12345778. Equal ids always
            // give equal hashes.
            return (vendorId << 16 | productId) ^ versionNumber;
        }

        public override string ToString()
        {
            // Null names format as empty text and Trim drops the spare space. A device with no
            // names shows an empty string; one with only a product name shows just that name.
            return string.Format("{0} {1}", vendorName, productName).Trim();
        }
    }
}
