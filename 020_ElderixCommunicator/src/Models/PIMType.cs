/*
 * The first group takes 0 to 4 and the second starts at 256 (256 to 261). The next three are 262
 * to 264, AddressBook is 0x1000 = 4096, and the remaining names alias 1 or 4.
 */
namespace Elderix.Communicator.Models
{
    public enum PIMType
    {
        Unspecified,
        Outlook,
        Act,
        GoldMine,
        LotusNotes,
        CorporateProvider = 256,
        ActiveDirectory,
        LDAP,
        Elderix3300,
        WAB,
        Google,

        // Names the other parts use.
        Lotus = LotusNotes,
        IBM = LotusNotes,
        ExchangePersonalContact = Google + 1,
        Lync = Google + 2,
        Mab = Google + 3,
        PimTypeOutlook = Outlook,
        AddressBook = 0x1000,
    } 
}
