/*
 * Call, Browse and Program reuse the values of Contact (1), Url (3) and Application (0).
 */
namespace Elderix.Communicator.Models
{
    public enum LaunchPadItemType
    {
        Application = 0,
        Contact = 1,
        Folder = 2,
        Url = 3,
        Unknown = 4,

        // Names the other parts use.
        Call = Contact,
        Browse = Url,
        Program = Application,
    }
}
