namespace Elderix.Communicator.Services
{
    using Elderix.Communicator.Models;

    /// <summary>
    /// A number about to be dialed: the contact and phone it came from (if any), the number as
    /// stored, and the digits that will be dialed (EditedNumber, set after translation).
    /// </summary>
    public class DialHandler : IDialHandler
    {
        public DialHandler(IContact contact, IPhone phone, string originalNumber)
        {
            this.Contact = contact;
            this.Phone = phone;
            this.OriginalNumber = originalNumber;
            this.EditedNumber = originalNumber;
        }

        public IContact Contact { get; private set; }

        public IPhone Phone { get; private set; }

        public string OriginalNumber { get; private set; }

        public string EditedNumber { get; set; }

        /// <summary>
        /// The phone's number as the contact has it, else the number as given.
        /// </summary>
        public string DisplayNumber
        {
            get { return this.Phone != null && !string.IsNullOrEmpty(this.Phone.Number) ? this.Phone.Number : this.OriginalNumber; }
        }
    }
}
