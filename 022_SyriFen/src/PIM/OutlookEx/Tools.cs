namespace SyriFen.PIM.OutlookEx
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using Microsoft.Win32;
    using Elderix.OutlookContracts;
    using SyriFen.PIM.BaseClasses;

    /// <summary>
    /// Outlook install checks read from the registry, and conversions from the service's contract
    /// types to the PIM framework's.
    /// </summary>
    public static class Tools
    {
        private const string AppPathKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\OUTLOOK.EXE";
        private const string CurVerKey = @"Outlook.Application\CurVer";
        private const string ClickToRunKey = @"SOFTWARE\Microsoft\Office\ClickToRun\Configuration";

        /// <summary>
        /// True when an Outlook version is found.
        /// </summary>
        public static bool IsInstalled
        {
            get { return !string.IsNullOrEmpty(GetInstallVersion()); }
        }

        public static bool IsX64Installed
        {
            get { return IsInstalled && GetOutlookBitness() == "x64"; }
        }

        public static bool IsX32Installed
        {
            get { return IsInstalled && GetOutlookBitness() == "x86"; }
        }

        /// <summary>
        /// The file version of the registered OUTLOOK.EXE, for example "16.0.5023.1000"; else
        /// "NN.0" from the registered Outlook.Application version; else an empty string.
        /// </summary>
        public static string GetInstallVersion()
        {
            string exe = ReadValue(RegistryHive.LocalMachine, AppPathKey, null);
            if (!string.IsNullOrEmpty(exe) && File.Exists(exe))
            {
                string fileVersion = FileVersionInfo.GetVersionInfo(exe).FileVersion;
                if (!string.IsNullOrEmpty(fileVersion))
                {
                    return fileVersion;
                }
            }

            // "Outlook.Application.16" gives "16.0".
            string progId = ReadValue(RegistryHive.ClassesRoot, CurVerKey, null);
            if (!string.IsNullOrEmpty(progId))
            {
                int dot = progId.LastIndexOf('.');
                int major;
                if (dot >= 0 && int.TryParse(progId.Substring(dot + 1), out major))
                {
                    return major + ".0";
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// "x86" or "x64" as Office records it for Outlook, or an empty string when unknown.
        /// </summary>
        public static string GetOutlookBitness()
        {
            string office = OfficeKey();
            if (office != null)
            {
                string bitness = ReadValue(RegistryHive.LocalMachine, office + @"\Outlook", "Bitness");
                if (!string.IsNullOrEmpty(bitness))
                {
                    return bitness;
                }
            }

            string platform = ReadValue(RegistryHive.LocalMachine, ClickToRunKey, "Platform");
            return platform ?? string.Empty;
        }

        /// <summary>
        /// True when the current user has at least one mail profile.
        /// </summary>
        public static bool IsOutlookConfigured()
        {
            string office = OfficeKey();
            if (office != null && CountSubKeys(RegistryHive.CurrentUser, office + @"\Outlook\Profiles") > 0)
            {
                return true;
            }

            return CountSubKeys(RegistryHive.CurrentUser, @"Software\Microsoft\Windows NT\CurrentVersion\Windows Messaging Subsystem\Profiles") > 0;
        }

        /// <summary>
        /// Opens the item with this pim:// ID in Outlook through the service host.
        /// </summary>
        public static bool Display(string id)
        {
            string source;
            string key;
            PIMID.ParseID(id, out source, out key);
            var proxy = PIMSource.Proxy;
            return proxy != null && proxy.Display(key);
        }

        /// <summary>
        /// Wraps an item sent by the service; the item has no folder.
        /// </summary>
        public static IItem ContractItemToIItem(OutlookItem item)
        {
            return ItemFactory.CreateItem(item, null);
        }

        public static FolderType ToFolderType(this OutlookFolderType type)
        {
            switch (type)
            {
                case OutlookFolderType.Graveyard: return FolderType.Graveyard;
                case OutlookFolderType.AddressBook: return FolderType.AddressBook;
                case OutlookFolderType.Calendar: return FolderType.Calendar;
                case OutlookFolderType.Journal: return FolderType.Journal;
                case OutlookFolderType.Mailbox: return FolderType.Mailbox;
                case OutlookFolderType.Notepad: return FolderType.Notepad;
                case OutlookFolderType.Schedule: return FolderType.Schedule;
                default: return FolderType.General;
            }
        }

        public static BusyStatus ToBusyStatus(this OutlookCalendarBusyStatus status)
        {
            switch (status)
            {
                case OutlookCalendarBusyStatus.Tentative: return BusyStatus.Tentative;
                case OutlookCalendarBusyStatus.Busy: return BusyStatus.Busy;
                case OutlookCalendarBusyStatus.OutOfOffice: return BusyStatus.OutOfOffice;
                default: return BusyStatus.Free;
            }
        }

        /// <summary>
        /// The Office key of the installed major version, for example
        /// "SOFTWARE\Microsoft\Office\16.0", or null.
        /// </summary>
        private static string OfficeKey()
        {
            string version = GetInstallVersion();
            int dot = version.IndexOf('.');
            int major;
            if (!int.TryParse(dot < 0 ? version : version.Substring(0, dot), out major))
            {
                return null;
            }

            return @"SOFTWARE\Microsoft\Office\" + major + ".0";
        }

        /// <summary>
        /// Reads a string value from the 64-bit view of the hive, then from the 32-bit view; null
        /// when neither has it.
        /// </summary>
        private static string ReadValue(RegistryHive hive, string path, string name)
        {
            foreach (var view in new[] { RegistryView.Registry64, RegistryView.Registry32 })
            {
                using (var root = RegistryKey.OpenBaseKey(hive, view))
                using (var key = root.OpenSubKey(path, false))
                {
                    var value = key == null ? null : key.GetValue(name) as string;
                    if (!string.IsNullOrEmpty(value))
                    {
                        return value;
                    }
                }
            }

            return null;
        }

        private static int CountSubKeys(RegistryHive hive, string path)
        {
            using (var root = RegistryKey.OpenBaseKey(hive, RegistryView.Default))
            using (var key = root.OpenSubKey(path, false))
            {
                return key == null ? 0 : key.SubKeyCount;
            }
        }
    }
}
