/*
 * Registers the client's sidebar feature with Lotus Notes when the PIM service reports Notes as
 * installed. The Notes folder comes from the registry, and the feature.xml shipped beside the
 * client is compared with the entry of the same id in Notes' platform.xml. That entry is updated
 * whenever the versions differ. Any exception is logged and swallowed, so a failed integration
 * never reaches the caller.
 */
namespace SyriFen.DesktopAssistant.PIM
{
    using System;
    using System.IO;
    using Common.Logging;
    using Microsoft.Win32;

    /// <summary>
    /// Registers the client's Lotus Notes 8 sidebar feature with Notes: the feature described by
    /// the feature.xml shipped in the client's LotusNotes folder is written into Notes'
    /// platform.xml (framework\rcp\deploy) when Notes lacks it or has another version.
    /// </summary>
    internal static class NotesIntegrator
    {
        private static readonly ILog logger = LogManager.GetLogger(typeof(NotesIntegrator));

        public static void IntegrateLotusNotes(IPIMService pimService)
        {
            try
            {
                if (!pimService.IsPIMInstalled("lotusnotes"))
                {
                    return;
                }

                string notesPath = GetNotesPath();
                string featureFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LotusNotes", "feature.xml");
                if (string.IsNullOrEmpty(notesPath) || !File.Exists(featureFile))
                {
                    LogInfo("Lotus Notes integration skipped: no Notes path or no feature.xml.");
                    return;
                }

                string platformFile = Path.Combine(notesPath, "framework", "rcp", "deploy", "platform.xml");
                var newFeature = new YANotes8IntegrationFeature(featureFile);
                // The installed entry is looked up by the new feature's Id, so both versions
                // belong to the same feature. The comparison is inequality, so an installed
                // version that is newer or older is replaced alike; for example, an installed 2.1
                // is replaced by a shipped 2.0.
                var installed = new YANotes8IntegrationFeature(platformFile, newFeature.Id);
                if (installed.Version != newFeature.Version)
                {
                    installed.UpdateFeature(newFeature);
                }
            }
            catch (Exception ex)
            {
                LogError("Lotus Notes integration failed.", ex);
            }
        }

        public static void LogInfo(string message)
        {
            logger.Info(message);
        }

        public static void LogError(string message, Exception ex)
        {
            logger.Error(message, ex);
        }

        private static string GetNotesPath()
        {
            // The native registry key is tried first, then the 32-bit view under Wow6432Node. The
            // first non-empty Path value wins, and null means Notes was not found in either.
            foreach (string key in new[] { @"SOFTWARE\Lotus\Notes", @"SOFTWARE\Wow6432Node\Lotus\Notes" })
            {
                using (RegistryKey notes = Registry.LocalMachine.OpenSubKey(key))
                {
                    // A missing key and a Path value that is not a string both count as absent, so
                    // the loop moves on to the next key.
                    string path = notes == null ? null : notes.GetValue("Path") as string;
                    if (!string.IsNullOrEmpty(path))
                    {
                        return path;
                    }
                }
            }

            return null;
        }
    }
}
