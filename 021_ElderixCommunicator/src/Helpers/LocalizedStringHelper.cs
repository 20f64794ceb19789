/*
 * Looks up string resources by key in the running WPF application; the one-argument FindString and
 * the instance Get both route through the two-argument overload with no key fallback.
 */
using System.Windows;

namespace Elderix.Communicator.Helpers
{
    public class LocalizedStringHelper : ILocalizedStringHelper
    {        
        public LocalizedStringHelper()
        {
        }

        public static string FindString(string resourceKey)
        {
            return FindString(resourceKey, false);
        }

        public static string FindString(string resourceKey, bool returnKeyIfNotFound)
        {
            string resourceValue = null;

            if (Application.Current != null)
            {
                object resource = Application.Current.TryFindResource(resourceKey);
                // A resource stored under the key that is not a string counts as missing.
                resourceValue = resource as string;

                if (resourceValue != null)
                {
                    return resourceValue;
                }
            }

            // Without an Application, or on a miss, the caller gets the key back only when asked,
            // otherwise an empty string.
            if (returnKeyIfNotFound)
            {
                return resourceKey;
            }
            return string.Empty;
        }

        public string Get(string resourceKey)
        {
            return FindString(resourceKey);
        }
    }
}
