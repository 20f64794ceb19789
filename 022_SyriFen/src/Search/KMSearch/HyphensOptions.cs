namespace SyriFen.Search.KMSearch
{
    /// <summary>
    /// How hyphens in a word are treated when keywords or search strings are built (KMIndex,
    /// SearchFilter).
    /// </summary>
    internal enum HyphensOptions
    {
        Remove,
        Keep,
        Split
    };
}
