namespace SyriFen.Search.Engine
{
  /// <summary>
  ///     Search completion code
  /// </summary>
  public enum SearchCompletionCode
  {
    /// <summary>
    ///     Search ended with an error
    /// </summary>
    Error = 3,

    /// <summary>
    ///     Search was Aborted
    /// </summary>
    Abort = 2, 

    /// <summary>
    ///     Search was successful
    /// </summary>
    OK = 1, 

    /// <summary>
    ///     Search wasn't commenced
    /// </summary>
    None = 0,
  }
}
