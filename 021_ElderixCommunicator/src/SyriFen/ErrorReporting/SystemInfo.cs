using System;
using System.Collections;
using System.Diagnostics;
using System.Globalization;
using System.Management;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using SyriFen.PIM.OutlookEx;
using Elderix.NativeMethods;

namespace SyriFen.ErrorReporting
{
    /// <summary>
    /// Collects information about the system.
    /// </summary>
    public static class SystemInfo
    {
        /// <summary>
        /// The processor information.
        /// </summary>
        private static Hashtable processorInfo;

        /// <summary>
        /// The memory info.
        /// </summary>
        private static Hashtable memoryInfo;

        /// <summary>
        /// Gets the OS platform.
        /// </summary>
        /// <value>The OS platform.</value>
        public static string OSPlatform
        {
            get { return Environment.OSVersion.Platform.ToString(); }
        }

        /// <summary>
        /// Gets the OS version.
        /// </summary>
        /// <value>The OS version.</value>
        public static string OSVersion
        {
            get { return Environment.OSVersion.Version.ToString(); }
        }

        /// <summary>
        /// Gets the IE version.
        /// </summary>
        /// <value>The IE version.</value>
        public static string IEVersion
        {
            get
            {
                RegistryKey regKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Internet Explorer");
                if (regKey != null)
                {
                    return regKey.GetValue("Version").ToString();
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the CPU caption.
        /// </summary>
        /// <value>The CPU caption.</value>
        public static string CpuCaption
        {
            get
            {
                // Lazily cached: PopulateProcessorInfo always leaves a non-null table, even an
                // empty one after a failed query, so the query runs at most once and later reads
                // return an empty string.
                if (processorInfo == null)
                {
                    PopulateProcessorInfo();
                }

                if (processorInfo != null && processorInfo.ContainsKey("caption"))
                {
                    return processorInfo["caption"].ToString();
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the CPU speed.
        /// </summary>
        /// <value>The CPU speed.</value>
        public static string CpuSpeed
        {
            get
            {
                if (processorInfo == null)
                {
                    PopulateProcessorInfo();
                }

                // WMI reports the current clock speed in MHz, so the unit is appended, not
                // converted.
                if (processorInfo != null && processorInfo.ContainsKey("currentclockspeed"))
                {
                    return processorInfo["currentclockspeed"] + " MHz";
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Number of processors/cores
        /// </summary>
        public static string CpuCount
        {
            get
            {
                if (processorInfo == null)
                {
                    PopulateProcessorInfo();
                }

                // "num" is written only after the loop finishes, so a failure part-way through
                // leaves CpuCount empty while the caption may still be set.
                if (processorInfo != null && processorInfo.ContainsKey("num"))
                {
                    return processorInfo["num"].ToString();
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the process virtual memory.
        /// </summary>
        /// <value>The process virtual memory.</value>
        public static string ProcessVirtualMemory
        {
            get
            {
                Process current = Process.GetCurrentProcess();
                // Bytes to KB by integer division, which truncates: 1536 bytes gives "1 KB".
                return (current.PagedMemorySize64 / 1024) + " KB";
            }
        }

        /// <summary>
        /// Gets the process physical memory.
        /// </summary>
        /// <value>The process physical memory.</value>
        public static string ProcessPhysicalMemory
        {
            get
            {
                Process current = Process.GetCurrentProcess();
                return (current.WorkingSet64 / 1024) + " KB";
            }
        }

        /// <summary>
        /// Gets the physical memory.
        /// </summary>
        /// <value>The physical memory.</value>
        public static string PhysicalMemory
        {
            get
            {
                if (memoryInfo == null)
                {
                    PopulateMemoryInfo();
                }

                // Capacity is in bytes: 8589934592 / 1024 gives "8388608 KB". This is only the
                // value PopulateMemoryInfo last stored.
                if (memoryInfo != null && memoryInfo.ContainsKey("capacity"))
                {
                    return (Convert.ToInt64(memoryInfo["capacity"].ToString()) / 1024) + " KB";
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the version of the common language runtime that is running the current process.
        /// </summary>
        /// <value>The .Net Framework runtime version.</value>
        public static string DotNetVersion
        {
            get { return RuntimeEnvironment.GetSystemVersion(); }
        }

        /// <summary>
        /// Gets the Outlook version.
        /// </summary>
        /// <value>Outlook version.</value>
        public static string OutlookVersion
        {
            // Any exception from the Outlook helpers gives an empty string rather than failing the
            // report.
            get
            {
                try
                {
                    if (SyriFen.PIM.OutlookEx.Tools.IsInstalled)
                    {
                        var ret = SyriFen.PIM.OutlookEx.Tools.GetInstallVersion();
                        // The suffix is x86 only when the 32-bit build is detected; every other
                        // installed case is reported as x64.
                        if (SyriFen.PIM.OutlookEx.Tools.IsX32Installed)
                        {
                            ret += " x86";
                        }
                        else
                        {
                            ret += " x64";
                        }
                        return ret;
                    }

                    return string.Empty;
                }
                catch
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Gets information about the network adapters. MAC address, IP address, and Adapter description.
        /// </summary>
        /// <value>
        /// Network adapter information.
        /// </value>
        public static string NetworkAdapters
        {
            get
            {
                try
                {
                    var adapters = NetworkInterop.GetAdapterProperties();
                    // True only before the first adapter, so CRLF goes between entries and never
                    // before the first or after the last; no adapters gives an empty string.
                    var comma = true;
                    var info = new System.Text.StringBuilder();
                    foreach (AdapterProperties adapter in adapters)
                    {
                        if (!comma)
                        {
                            info.Append("\r\n");
                        }

                        info.Append("MAC: ");
                        info.Append(adapter.MAC);

                        info.Append(", IP: ");
                        info.Append(adapter.IP);

                        info.Append(", Description: ");
                        info.Append(adapter.Description);

                        comma = false;
                    }

                    return info.ToString();
                }
                catch
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Populates the processor info.
        /// </summary>
        private static void PopulateProcessorInfo()
        {
            // Assigned before the query so a failure still marks the info as populated and is
            // never retried.
            processorInfo = new Hashtable();

            try
            {
                ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_Processor");
                ManagementObjectCollection processors = searcher.Get();
                int processorCount = 0;
                // Each processor overwrites caption and clock speed, so the last one enumerated
                // wins; processorCount counts Win32_Processor instances.
                foreach (ManagementObject processor in processors)
                {
                    processorInfo["caption"] = processor["caption"].ToString();
                    processorInfo["currentclockspeed"] = processor["currentclockspeed"].ToString();
                    processorCount += 1;
                }

                // Invariant culture keeps the count in plain digits whatever the user's locale.
                processorInfo["num"] = processorCount.ToString(CultureInfo.InvariantCulture);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Populates the memory info.
        /// </summary>
        private static void PopulateMemoryInfo()
        {
            // Assigned before the query so a failure is cached as an empty table and not retried.
            memoryInfo = new Hashtable();

            try
            {
                ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_PhysicalMemory");
                ManagementObjectCollection memoryCollection = searcher.Get();
                // Each module overwrites "capacity", so the table holds the last enumerated
                // module's size rather than a sum.
                foreach (ManagementObject physicalMemory in memoryCollection)
                {
                    memoryInfo["capacity"] = physicalMemory["capacity"].ToString();
                }
            }
            catch
            {
            }
        }
    }
}
