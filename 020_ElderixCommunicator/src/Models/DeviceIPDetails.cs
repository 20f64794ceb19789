/*
 * Holds one device's network settings as plain, unchecked strings, and ClientAccountInfo keeps a
 * list of these per account.
 */
namespace Elderix.Communicator.Models
{
    public class DeviceIPDetails
    {
        public string DeviceID { get; set; }
        public string PhoneIP { get; set; }
        public string PhoneMAC { get; set; }
        public string PhoneSubnet { get; set; }
        public string PhoneSubnetMask { get; set; }
        public string PhoneDefaultGateway { get; set; }
    }
}
