using System.Windows;

namespace SyriFen.Library
{
    /// <summary>
    /// Looks up localized strings in the running application's resources (the same lookup as the
    /// SyriFen assembly's LocalizationHelper, which this assembly does not reference).
    /// </summary>
    internal static class LocalizationHelper
    {
        /// <summary>
        /// Missing keys, or no running WPF Application, yield string.Empty.
        /// </summary>
        public static string FindString(string resourceKey)
        {
            if (Application.Current != null)
            {
                var resourceValue = Application.Current.TryFindResource(resourceKey) as string;
                if (resourceValue != null)
                {
                    return resourceValue;
                }
            }
            return string.Empty;
        }
    }
}
