using GalaSoft.MvvmLight.Messaging;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// A message to signal that the SoftPhone just registered sussefuly on a new device.
    /// </summary>
    public class SoftPhoneRegisteredOnADeviceMessage : MessageBase
    {
        /// <summary>
        /// Both strings are stored unchecked and fixed after construction; null or empty values
        /// reach receivers unchanged, so handlers showing NewOwnerDescription must allow for them.
        /// </summary>
        public SoftPhoneRegisteredOnADeviceMessage(string softPhoneDn, string newOwnerDescription)
        {
            this.SoftPhoneDn = softPhoneDn;
            this.NewOwnerDescription = newOwnerDescription;
        }

        /// <summary>
        /// The Dn of the soft phone that has just registered on a new device.
        /// </summary>
        /// <value>
        /// Soft phone's Dn.
        /// </value>
        public string SoftPhoneDn { get; private set; }

        /// <summary>
        /// The description of the new device the phone is registered on.
        /// </summary>
        /// <value>
        /// The description of the new device the phone is registered on.
        /// </value>
        public string NewOwnerDescription { get; private set; }
    }
}
