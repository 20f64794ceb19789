namespace SyriFen.Search.Engine
{
  /// <summary>
  ///     How the engine should search
  /// </summary>
  public enum SearchType
  {
    /// <summary>
    ///     Search in a text strem or a string
    /// </summary>
    Text = 0,

    /// <summary>
    ///     search in a field
    /// </summary>
    Field = 1,

    /// <summary>
    ///     search the index built by Index
    /// </summary>
    IndexedSearch = 2
  }
}
