namespace Elderix.Communicator.Views
{
    using Elderix.Communicator.Models;

    /// <summary>
    /// The parameter of the call commands: a contact and one of its phones, or a bare number.
    /// </summary>
    public class CallPhoneParameters
    {
        public IContact Contact { get; set; }

        public IPhone Phone { get; set; }

        public string Number { get; set; }
    }

    /// <summary>
    /// The parameter of the group membership command: the contact and the group to add it to or
    /// remove it from.
    /// </summary>
    public class ToggleGroupMembershipParameters
    {
        public IContact Contact { get; set; }

        public IContactGroup Group { get; set; }
    }

    /// <summary>
    /// The parameter of the outpulse command: the call and the digits to send on it.
    /// </summary>
    public class OutpulseParameters
    {
        public IDeviceCall Call { get; set; }

        public string Digits { get; set; }
    }
}
