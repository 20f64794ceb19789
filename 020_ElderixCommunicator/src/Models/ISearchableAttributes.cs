/*
 * Holds one cloneable name-value pair of strings used for searching.
 */
namespace Elderix.Communicator.Models
{
    public interface ISearchableAttributes : System.ICloneable
    {
        string AttributeName { get; set; }

        string AttributeValue { get; set; }
    }
}
