/*
 * Declares an internal callback signature that takes search results and a completion handler.
 */
namespace SyriFen.Search.Engine
{
  internal delegate void SearchThreadFinishedHandler(ISearchResults result, SearchCompleteHandler onComplete);
}
