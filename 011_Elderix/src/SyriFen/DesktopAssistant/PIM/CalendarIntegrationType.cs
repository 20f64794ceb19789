/*
 * Calendar integration choice numbered 0 to 2, with None last.
 */
namespace SyriFen.DesktopAssistant.PIM
{
    public enum CalendarIntegrationType
    {
        Outlook = 0,
        Notes = 1,
        None = 2
    }
}
