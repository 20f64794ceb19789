/*
 * Carries the parameters for registering a softphone with a switch: switch addresses, directory
 * numbers, registration code, machine and login names, switch type, emulated phone model, MAC
 * address and teleworker details. The constructor takes every value, and the properties are plain
 * get and set wrappers with no validation, so any field may be null and may change after
 * construction. The mandatory and optional groupings in the field comments are not enforced here.
 */
using System.Runtime.InteropServices;

namespace SyriFen.Telephony
{
    /// <summary>
    /// No explicit values, so members are numbered from 0 in declaration order; inserting one
    /// shifts every later member's number, which matters wherever a model is stored or passed as an
    /// int.
    /// </summary>
    public enum PhoneModel
    {
        Elderix5005,
        Elderix5010,
        Elderix5020,
        Elderix5140,
        Elderix5220,
        Elderix5224,
        Elderix5240,
        YASoftPhone,
        EhduPhone,
        OfflinePhone
    }

    public class TspParams
    {
        // Vars for pure TSP wrapper
        // Mandatory params
        private string switchIP;
        private string spExtension;
        private string dpExtension;
        /// <summary>
        /// Exposed as the RegistrationCode property.
        /// </summary>
        private string setReg;
        private string computerName;
        private string loginName;

        // Optional params
        private string localSwitchIP;
        private string externalSwitchIP;
        /// <summary>
        /// Plain int with no range check.
        /// </summary>
        private int switchType;        
        private PhoneModel spPhoneModel;
        private string macAddress;
        /// <summary>
        /// The teleworker values are auto-properties, unlike the other fields, but are set by the
        /// constructor in the same way.
        /// </summary>
        public string TeleworkerIP { get; set; }
        public string TeleworkerDN { get; set; }

        /// <summary>
        /// Parameter order differs from field order: dpExtension comes before spExtension, and both
        /// are strings, so swapped arguments compile without error.
        /// </summary>
        public TspParams(string switchIP, string dpExtension, string spExtension, string setReg,
            string computerName, string loginName, string localSwitchIP, string externalSwitchIP,
            int switchType, PhoneModel spPhoneModel,
            string macAddress, string teleworkerIP, string teleworkerDN)
        {
            this.switchIP = switchIP;
            this.dpExtension = dpExtension;
            this.spExtension = spExtension;
            this.setReg = setReg;
            this.computerName = computerName;
            this.loginName = loginName;
            this.localSwitchIP = localSwitchIP;
            this.switchType = switchType;
            this.externalSwitchIP = externalSwitchIP;
            this.spPhoneModel = spPhoneModel;
            this.TeleworkerIP = teleworkerIP;
            this.TeleworkerDN = teleworkerDN;
            this.macAddress = macAddress;
        }

        public string SwitchIP
        {
            get
            {
                return switchIP;
            }
            set
            {
                switchIP = value;
            }
        }

        public string LocalSwitchIP
        {
            get
            {
                return localSwitchIP;
            }
            set
            {
                localSwitchIP = value;
            }
        }

        public string ExternalSwitchIP
        {
            get
            {
                return externalSwitchIP;
            }
            set
            {
                externalSwitchIP = value;
            }
        }

        public string DPExtension
        {
            get
            {
                return dpExtension;
            }
            set
            {
                dpExtension = value;
            }
        }

        public string SPExtension
        {
            get
            {
                return spExtension;
            }
            set
            {
                spExtension = value;
            }
        }

        /// <summary>
        /// The property name differs from its backing field setReg.
        /// </summary>
        public string RegistrationCode
        {
            get
            {
                return setReg;
            }
            set
            {
                setReg = value;
            }
        }

        public string ComputerName
        {
            get
            {
                return computerName;
            }
            set
            {
                computerName = value;
            }
        }

        public string LoginName
        {
            get
            {
                return loginName;
            }
            set
            {
                loginName = value;
            }
        }

        public int SwitchType
        {
            get
            {
                return switchType;
            }
            set
            {
                switchType = value;
            }
        }


        public PhoneModel SPPhoneModel
        {
            get
            {
                return spPhoneModel;
            }
            set
            {
                spPhoneModel = value;
            }
        }

        /// <summary>
        /// Stored as given with no format check.
        /// </summary>
        public string MacAddress
        {
            get
            {
                return macAddress;
            }
            set
            {
                macAddress = value;
            }
        }
    }
}
