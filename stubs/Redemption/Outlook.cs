// Stands in for the Outlook interop (Microsoft.Office.Interop.Outlook): the application object, created by its CLSID,
// whose session hands its MAPI logon (MAPIOBJECT) to a Redemption session. No Outlook runs here.
namespace Microsoft.Office.Interop.Outlook
{
    public interface Application
    {
        NameSpace Session { get; }
    }

    public interface NameSpace
    {
        object MAPIOBJECT { get; }
    }
}
