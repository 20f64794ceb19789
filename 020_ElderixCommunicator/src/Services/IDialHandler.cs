namespace Elderix.Communicator.Services
{
    /// <summary>
    /// This class contains a contact and a phone which can then be used to make a call
    /// </summary>
    public interface IDialHandler
    {
        Elderix.Communicator.Models.IContact Contact { get; }

        Elderix.Communicator.Models.IPhone Phone { get; }

        /// <summary>
        /// OriginalNumber never changes; EditedNumber holds the user's change, and DisplayNumber is
        /// what the user sees.
        /// </summary>
        string OriginalNumber { get; }

        string EditedNumber { get; set; }

        string DisplayNumber { get; }
    }
}
