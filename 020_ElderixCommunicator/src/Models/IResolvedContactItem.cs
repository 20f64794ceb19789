/*
 * Pairs a number with its contact, plus flags for resolution and non-unique matches.
 */
namespace Elderix.Communicator.Models
{
    public interface IResolvedContactItem
    {
        IContact Contact { get; set; }

        bool ContactNumberIsNotUnique { get; set; }

        bool IsContactResolved { get; set; }

        string Number { get; set; }
    }
}
