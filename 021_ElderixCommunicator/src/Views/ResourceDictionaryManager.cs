/*
 * Builds one shared WPF ResourceDictionary by merging XAML dictionaries loaded from skin
 * assemblies and ClientCore.dll, which are found relative to the executing assembly's folder. It
 * also resolves image and resource URIs. Refresh fills the static path table and the shared
 * dictionary; the Dictionaries getter calls Refresh lazily on first use, and GetResourceUri finds
 * entries only after a Refresh. Refresh and GetResourceUri take the same lock around that shared
 * state. Image lookups do not use the table: they always build pack URIs into ClientCore's
 * Resources folder and log failures instead of throwing.
 */
using Elderix.Communicator.Settings;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Media.Imaging;
using Common.Logging;
using SyriFen.Utilities;

namespace Elderix.Communicator.Views
{
    /// <summary>
    /// Methods for preparing the application's shared resource dictionaries.
    /// </summary>
    public static class ResourceDictionaryManager
    {

        /// <summary>
        /// Guards dictionaryPaths and rootDirectory while Refresh rewrites them and GetResourceUri
        /// reads them.
        /// </summary>
        private static readonly LockHelper ThreadingLock = new LockHelper(LockHelper.ID.ResourceDictionaryManager);

        /// <summary>
        /// The dictionary file paths relative to the application folder.
        /// </summary>
        private static Dictionary<string, string> dictionaryPaths;

        /// <summary>
        /// The application folder path.
        /// </summary>
        private static string rootDirectory;

        /// <summary>
        /// The merged resource dictionaries shared by the application.
        /// </summary>
        private static ResourceDictionary sharedDictionary;

        /// <summary>
        /// Gets the application resource dictionaries.
        /// </summary>
        /// <value>The resource dictionaries.</value>
        public static ResourceDictionary Dictionaries
        {
            get
            {
                // The first read builds the dictionary. Later reads return the same instance,
                // which Refresh clears and refills in place rather than replacing.
                if (sharedDictionary == null)
                {
                    Refresh();
                }

                return sharedDictionary;
            }
        }

        public static BitmapImage GetImage(string resourceName)
        {
            return GetImage(resourceName, true);
        }

        /// <summary>
        /// Returns null for a null or empty name, and for any exception while building the URI or
        /// image; such exceptions are logged. When markReadOnly is true, which the one-argument
        /// overload passes, the image is frozen, making it immutable and usable from threads other
        /// than the one that created it.
        /// </summary>
        public static BitmapImage GetImage(string resourceName, bool markReadOnly)
        {
            if (string.IsNullOrEmpty(resourceName))
            {
                return null;
            }

            BitmapImage Image = null;

            try
            {
                Uri resourceUri = GetImageUri(resourceName);
                if (resourceUri != null)
                {
                    Image = new BitmapImage(resourceUri);
                    if (Image != null)
                    {
                        if (markReadOnly)
                        {
                            Image.Freeze();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                var logger = LogManager.GetLogger("Elderix.Communicator.Views.ResourceDictionaryManager");
                if (logger != null)
                {
                    logger.Error(string.Format("Failed to load requested resource image: {0}", resourceName), e);
                }

                Image = null;
            }

            return Image;

        }

        private static Uri GetImageUri(string resourceName)
        {
           
            Uri uri = null;
            try
            {
                Assembly assembly = Assembly.GetExecutingAssembly();
                if (assembly != null)
                {
                AssemblyName name = assembly.GetName();

                uri = new Uri(string.Format(@"pack://application:,,,/ClientCore;component/Resources/{0}", resourceName));
                }

            }
            catch (Exception e)
            {
                var logger = LogManager.GetLogger("Elderix.Communicator.Views.ResourceDictionaryManager");
                if (logger != null)
                {
                    logger.Error(string.Format("Failed to load requested resource uri: {0}", resourceName), e);
                }

                uri = null;
            }

            return uri;
        }

        /// <summary>
        /// Returns null for a null or empty name and an empty string if no URI could be built.
        /// Otherwise it returns the pack URI text from GetImageUri.
        /// </summary>
        public static string GetImagePath(string resourceName)
        {
            string result = string.Empty;

            if (string.IsNullOrEmpty(resourceName))
            {
                return null;
            }

            Uri resourceUri = GetImageUri(resourceName);
            if (resourceUri != null)
            {
                result = resourceUri.ToString();
            }

            return result;

        }

        /// <summary>
        /// Gets the resource URI.
        /// </summary>
        /// <param name="dictionaryName">Name of the dictionary.</param>
        /// <param name="resourceFileName">Name of the resource file.</param>
        /// <returns>The URI specifying the location of the resource</returns>
        public static Uri GetResourceUri(string dictionaryName, string resourceFileName)
        {
            Uri resource = null;
            using (TimedLock.Lock(ThreadingLock, "GetResourceUri"))
            {
                // Returns null before the first Refresh or for an unknown dictionary key. A
                // failure to load the assembly in MakeResourceUri is not caught here and reaches
                // the caller.
                if ((dictionaryPaths != null) && dictionaryPaths.ContainsKey(dictionaryName))
                {
                    resource = MakeResourceUri(Path.Combine(rootDirectory, dictionaryPaths[dictionaryName]), resourceFileName);
                }
            }

            return resource;
        }

        /// <summary>
        /// Prepares resource dictionaries based on the current user settings.
        /// </summary>
        public static void Refresh()
        {
            using (TimedLock.Lock(ThreadingLock, "Refresh"))
            {
            if (dictionaryPaths == null)
            {
                dictionaryPaths = new Dictionary<string, string>();
            }
            else
            {
                dictionaryPaths.Clear();
            }

            if (sharedDictionary == null)
            {
                sharedDictionary = new ResourceDictionary();
            }
            else
            {
                sharedDictionary.Clear();
            }

            // If no executing assembly is found, rootDirectory stays empty and Path.Combine leaves
            // each relative path unchanged. The files are then looked up relative to the process's
            // current directory.
            rootDirectory = string.Empty;

            Assembly clientCore = Assembly.GetExecutingAssembly();
            if (clientCore != null)
            {
                rootDirectory = Path.GetDirectoryName(clientCore.Location);
            }

            // Hardcode with default theme
            dictionaryPaths.Add("ColorScheme", @"Skins\Elderix.Windows.ColorSchemes.Default.dll");
            dictionaryPaths.Add("Theme", @"Skins\Elderix.Windows.Themes.Default.dll");
            // Each key also names the file inside its assembly: "Theme" loads "Theme.xaml" from
            // Skins\Elderix.Windows.Themes.Default.dll. When a key is defined in more than one
            // merged dictionary, WPF uses the one merged last.
            dictionaryPaths.Add("Elderix.Communicator.Views/StringResources", @"ClientCore.dll");

            foreach (string key in dictionaryPaths.Keys)
            {
                // The key doubles as the component path inside the assembly:
                // "Elderix.Communicator.Views/StringResources" becomes
                // Elderix.Communicator.Views/StringResources.xaml inside
                // rootDirectory\ClientCore.dll.
                AddResourceDictionary(Path.Combine(rootDirectory, dictionaryPaths[key]), key + ".xaml");
                }
            }
        }

        /// <summary>
        /// Any failure to load an assembly or dictionary is written to Trace and skipped, so the
        /// remaining dictionaries are still merged. A loaded component that is not a
        /// ResourceDictionary is ignored.
        /// </summary>
        private static void AddResourceDictionary(string assemblyPath, string resourceFileName)
        {
            try
            {
                Uri resourceUri = MakeResourceUri(assemblyPath, resourceFileName);
                ResourceDictionary resources = Application.LoadComponent(resourceUri) as ResourceDictionary;
                if ((sharedDictionary != null) && (resources != null))
                {
                    sharedDictionary.MergedDictionaries.Add(resources);
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
            }
        }

        private static Uri MakeResourceUri(string assemblyPath, string resourceFileName)
        {
            Uri resourceUri = null;

            // Loads the assembly from the given file to read its full display name (name, version,
            // culture and public key token), which the relative component URI carries, as in
            // "/<full name>;component/Theme.xaml".
            Assembly asm = Assembly.LoadFrom(assemblyPath);
            if (asm != null)
            {
                AssemblyName asmName = asm.GetName();

                // Make URI
                string uriSource = string.Format(
                    "/{0};component/{1}",
                    asmName.FullName,
                    resourceFileName);
                resourceUri = new Uri(uriSource, UriKind.Relative);
            }

            return resourceUri;
        }
    }
}
