namespace SyriFen.Search.KMSearch
{
    /// <summary>
    /// The order in which a contact's names are shown. The one definition, used by KMIndex here
    /// and by the settings upgrader (011).
    /// </summary>
    public enum NameDisplayFormat
    {
        FirstMiddleLast = 0, LastFirstMiddle
    }
}
