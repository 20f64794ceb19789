/*
 * Holds a phone's context, its extension with type, and an untyped Hashtable of extra parameters.
 */
namespace Elderix.Communicator.Models
{
    using System.Collections;

    public interface IPhoneDetail
    {
        string PhoneContext { get; set; }

        ExtensionType ExtType { get; set; }

        string Extension { get; set; }

        Hashtable Parameters { get; set; }
    }
    
}
