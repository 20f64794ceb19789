namespace SyriFen.Library.Advisory
{
    /// <summary>
    /// Builds advisory messages from the user's calendar. CalendarService keeps one but calls no
    /// member of it.
    /// </summary>
    public class CalendarAdvisoryManager
    {
    }
}
