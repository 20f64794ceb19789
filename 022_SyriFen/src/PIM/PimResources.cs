/*
 * Looks up strings in the running WPF application's resources, and returns an empty string when
 * there is no application, no such key, or the WPF assembly cannot be loaded. It also keeps a
 * resource manager and a culture, which LoadCulture replaces before it reloads LabelStrings.
 */
namespace SyriFen.PIM
{
	using System.Globalization;
	using System.Reflection;
	using System.Resources;
   using System.Windows;
   using SyriFen.PIM.BaseClasses;

	/// <summary>
	/// A strongly-typed resource class, for looking up localized strings, etc.
	/// </summary>
	public sealed class PimResources
	{
        private const string ProductNameBrandingKey = "[Product Name]";
        private const string ShortProductNameBrandingKey = "[Short Product Name]";

        private static readonly ResourceManager rm;
		private static CultureInfo culture;

		private PimResources()
		{
		}

        /// <summary>
        /// The culture starts as the invariant culture until LoadCulture supplies another one.
        /// </summary>
        static PimResources()
        {
            rm = new ResourceManager("CoreLibrary.Messages", Assembly.GetExecutingAssembly());
            culture = CultureInfo.InvariantCulture;
        }

        public static string FindString(string resourceKey)
        {
            // Without WPF (under Mono) PresentationFramework does not load and there is no application.
            try { return FindApplicationString(resourceKey); } catch (System.IO.FileNotFoundException) { return string.Empty; }
        }

        /// <summary>
        /// NoInlining keeps the reference to the WPF Application type in a separate method. If that
        /// assembly is missing, the FileNotFoundException is then raised at the call inside
        /// FindString's try block.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string FindApplicationString(string resourceKey)
        {
            if (Application.Current == null)
            {
                return string.Empty;
            }
            object resource = Application.Current.TryFindResource(resourceKey);
            if (resource == null)
            {
                return string.Empty;
            }
            // A resource that exists but is not a string gives null here, not an empty string.
            return resource as string;
        }

        public static void LoadCulture(CultureInfo cultureInfo)
        {
            culture = cultureInfo;
            LabelStrings.Load();
        }
	}
}
