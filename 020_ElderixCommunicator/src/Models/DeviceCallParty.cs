/*
 * Holds one party of a device call (number, name, trunk number, status and the contact it resolved
 * to) and raises PropertyChanged only for properties whose value actually changes.
 * CopyPropertiesFrom refreshes an existing party from a newly parsed one. It carries contact
 * resolution over only while the number stays the same. Equality uses trunk numbers only when both
 * sides have one, and otherwise matches on number, with null and empty numbers treated as equal.
 */
using System;
using System.ComponentModel;

namespace Elderix.Communicator.Models
{
    public class DeviceCallParty : IDeviceCallParty, IResolvedContactItem, INotifyPropertyChanged
    {
        /// <summary>
        /// The contact this party's number resolved to. It is compared by reference in its setter
        /// and cleared by CopyPropertiesFrom when the number changes.
        /// </summary>
        private IContact contact;

        private bool contactNumberIsNotUnique;

        private bool isContactResolved;

        private string name;

        private string number;

        private DeviceCallStatus status;

        private string statusInfo;

        private string trunkNumber;

        public DeviceCallParty()
            : this(null, null, null)
        {
        }

        public DeviceCallParty(string number)
            : this(number, null, null)
        {
        }

        public DeviceCallParty(string number, string name)
            : this(number, name, null)
        {
        }

        /// <summary>
        /// Every shorter constructor chains here, so each new party starts unresolved, with
        /// ContactNumberIsNotUnique false and Status Unknown. Any of the three arguments may be
        /// null.
        /// </summary>
        public DeviceCallParty(string number, string name, string trunkNumber)
        {
            Number = number;
            Name = name;
            TrunkNumber = trunkNumber;
            IsContactResolved = false;
            ContactNumberIsNotUnique = false;
            Status = DeviceCallStatus.Unknown;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public IContact Contact
        {
            get
            {
                return contact;
            }

            set
            {
                // Only a different instance raises Contact; assigning the same object again is
                // silent even if it holds other data.
                if (!ReferenceEquals(contact, value))
                {
                    contact = value;
                    RaisePropertyChanged("Contact");
                }
            }
        }

        public bool ContactNumberIsNotUnique
        {
            get
            {
                return this.contactNumberIsNotUnique;
            }

            set
            {
                if (this.contactNumberIsNotUnique != value)
                {
                    this.contactNumberIsNotUnique = value;
                    this.RaisePropertyChanged("ContactNumberIsNotUnique");
                }
            }
        }

        public bool IsContactResolved
        {
            get
            {
                return isContactResolved;
            }

            set
            {
                if (isContactResolved != value)
                {
                    isContactResolved = value;
                    this.RaisePropertyChanged("IsContactResolved");
                }
            }
        }

        public string Name
        {
            get
            {
                return name;
            }

            set
            {
                // The string != operator compares by value, so assigning equal text raises
                // nothing, while null to empty or empty to null does raise.
                if (name != value)
                {
                    name = value;
                    RaisePropertyChanged("Name");
                }
            }
        }

        public string Number
        {
            get
            {
                return number;
            }

            set
            {
                if (number != value)
                {
                    number = value;
                    RaisePropertyChanged("Number");
                }
            }
        }

        public DeviceCallStatus Status
        {
            get
            {
                return status;
            }

            set
            {
                if (status != value)
                {
                    status = value;
                    RaisePropertyChanged("Status");
                }
            }
        }

        public string StatusInfo
        {
            get
            {
                return statusInfo;
            }

            set
            {
                if (statusInfo != value)
                {
                    statusInfo = value;
                    RaisePropertyChanged("StatusInfo");
                }
            }
        }

        public string TrunkNumber
        {
            get
            {
                return trunkNumber;
            }

            set
            {
                if (trunkNumber != value)
                {
                    trunkNumber = value;
                    RaisePropertyChanged("TrunkNumber");
                }
            }
        }

        public void CopyPropertiesFrom(IDeviceCallParty source)
        {
            Name = source.Name;
            // The old number must be read before Number is overwritten, because the comparison
            // below decides whether the existing contact resolution still applies. The source must
            // not be null, since its members are read without a check.
            string oldNumber = Number;
            Number = source.Number;
            // string.Equals counts two nulls as equal, so a party whose number stays null keeps
            // the source's contact state. Example: old "100" and source "100" copy Contact across;
            // old "100" and source "200" clear it so the contact is resolved afresh. TrunkNumber,
            // Status and StatusInfo are not copied.
            if (string.Equals(oldNumber, source.Number))
            {
                IsContactResolved = source.IsContactResolved;
                ContactNumberIsNotUnique = source.ContactNumberIsNotUnique;
                Contact = source.Contact;
            }
            else
            {
                IsContactResolved = false;
                ContactNumberIsNotUnique = false;
                Contact = null;
            }
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            // Any object that is not an IDeviceCallParty becomes null through the as cast and so
            // compares unequal.
            return Equals(obj as IDeviceCallParty);
        }

        public bool Equals(IDeviceCallParty party)
        {
            if (party == null)
            {
                return false;
            }

            // Trunk numbers decide only when both sides have a non-blank one. Trunks "42" and "43"
            // are unequal whatever the numbers, while a trunk on one side only, or a whitespace
            // trunk, is ignored.
            if (!string.IsNullOrWhiteSpace(this.trunkNumber) &&
                !string.IsNullOrWhiteSpace(party.TrunkNumber) &&
                this.trunkNumber != party.TrunkNumber)
            {
                return false;
            }

            // Null and empty numbers match each other, so two parties parsed with trunk "42" and
            // no number compare equal.
            return (string.IsNullOrEmpty(this.Number) && string.IsNullOrEmpty(party.Number)) ||
                this.Number == party.Number;
        }

        /// <summary>
        /// Only the number is hashed, because Equals can ignore the trunk. A null number hashes as
        /// an empty string, mirroring how Equals treats null and empty numbers alike.
        /// </summary>
        public override int GetHashCode()
        {
            return (this.Number ?? string.Empty).GetHashCode();
        }

        protected void RaisePropertyChanged(string propertyName)
        {
            // The delegate is copied to a local first, so a handler removed on another thread
            // between the null check and the call cannot cause a null invocation.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
