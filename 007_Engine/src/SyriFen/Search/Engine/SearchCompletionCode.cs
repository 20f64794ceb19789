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
    ///     The name the client reads for Abort
    /// </summary>
    Aborted = Abort,

    /// <summary>
    ///     Search was successful
    /// </summary>
    OK = 1, 

    /// <summary>
    ///     The name the client reads for OK
    /// </summary>
    Success = OK,

    /// <summary>
    ///     Search wasn't commenced
    /// </summary>
    None = 0,
  }
}
