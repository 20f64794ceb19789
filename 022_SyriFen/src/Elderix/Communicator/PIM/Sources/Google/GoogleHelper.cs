/*
 * Extracts the trailing segment of Google identifiers: the text after the last '/' for ids, and
 * after the last '#' for relation labels.
 */
using System.Linq;
using Google.GData.Extensions;

namespace Elderix.Communicator.PIM.Sources.Google
{
    class GoogleHelper
    {
        public static string GetPlainId(string id)
        {
            var segments = id.Split('/');
            return segments.LastOrDefault();
        }

        public static string GetRelLabel(string rel)
        {
            var segments = rel.Split('#');
            return segments.LastOrDefault();
        }
    }
}
