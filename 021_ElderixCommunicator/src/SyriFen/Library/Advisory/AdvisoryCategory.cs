namespace SyriFen.Library.Advisory
{
    /// <summary>
    /// The kind of an advisory message shown to callers.
    /// </summary>
    public enum AdvisoryCategory
    {
        None,
        Meeting,
        Busy,
        OutOfOffice,
        Tentative,
    }
}
