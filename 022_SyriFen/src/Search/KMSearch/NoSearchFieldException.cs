/*
 * Application exception with no message or data; its type alone signals the condition.
 */
using System;

namespace SyriFen.Search.KMSearch {
  public class NoSearchFieldException : ApplicationException {
    public NoSearchFieldException() { }
  }
}
