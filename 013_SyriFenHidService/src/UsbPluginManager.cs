/*
 * Finds USB plug-ins by reflection over the DLLs in the application base folder, then creates and
 * initializes each one and keeps it in a list. Initialize fills the list, GetPlugin picks a
 * plug-in for a device from it, and Shutdown stops the plug-ins and empties the list. GetPlugin
 * therefore finds plug-ins only between those two calls. A plug-in that fails to construct or
 * initialize is logged and left out.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Common.Logging;

namespace SyriFen.HidService
{
    /// <summary>
    /// Loads the USB device plug-ins: every public class implementing IUsbPlugin in the assemblies
    /// of the program folder. A device goes to the plug-in that lists its vendor and product;
    /// failing that, to one that lists its vendor with product 0 (any product).
    /// </summary>
    public class UsbPluginManager : IUsbPluginManager
    {
        private readonly ILog logger = LogManager.GetLogger<UsbPluginManager>();
        private readonly List<IUsbPlugin> plugins = new List<IUsbPlugin>();
        /// <summary>
        /// Only the top level of this folder is searched; subfolders are not scanned.
        /// </summary>
        private readonly string pluginFolder = AppDomain.CurrentDomain.BaseDirectory;

        public bool HasOneOrMorePlugin
        {
            get { return plugins.Count > 0; }
        }

        public void Initialize()
        {
            foreach (string file in Directory.GetFiles(pluginFolder, "*.dll"))
            {
                foreach (Type type in GetPluginTypes(file))
                {
                    try
                    {
                        // GetPluginTypes guarantees a public parameterless constructor. The
                        // plug-in joins the list only after Initialize returns, so one that throws
                        // there is never offered to devices.
                        IUsbPlugin plugin = (IUsbPlugin)Activator.CreateInstance(type);
                        plugin.Initialize();
                        plugins.Add(plugin);
                        logger.InfoFormat("Loaded USB plug-in {0} from {1}", plugin.Name, file);
                    }
                    catch (Exception ex)
                    {
                        logger.Error("Failed to load USB plug-in " + type.FullName, ex);
                    }
                }
            }
        }

        private IEnumerable<Type> GetPluginTypes(string file)
        {
            Type[] types;
            try
            {
                // Throws BadImageFormatException for native libraries, which are skipped.
                AssemblyName.GetAssemblyName(file);
                types = Assembly.LoadFrom(file).GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                // Types holds null for each class that failed to load. Those nulls are filtered
                // out below, and the remaining types are still examined.
                types = ex.Types;
            }
            catch (Exception)
            {
                // Files that are not .NET assemblies, or that cannot load, contribute no plug-ins
                // instead of stopping the scan.
                return new Type[0];
            }
            try
            {
                // Types whose base classes cannot load throw here; their assembly holds no plug-in.
                return types.Where(t => t != null && t.IsClass && t.IsPublic && !t.IsAbstract
                    && typeof(IUsbPlugin).IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null).ToArray();
            }
            catch (TypeLoadException)
            {
                return new Type[0];
            }
        }

        public void Shutdown()
        {
            // Each plug-in is shut down even if an earlier one throws.
            foreach (IUsbPlugin plugin in plugins)
            {
                try
                {
                    plugin.Shutdown();
                }
                catch (Exception ex)
                {
                    logger.Error("Failed to shut down USB plug-in " + plugin.Name, ex);
                }
            }
            // From here HasOneOrMorePlugin is false, and GetPlugin returns null until Initialize
            // runs again.
            plugins.Clear();
        }

        /// <summary>
        /// Compares only vendor and product, never the version. An exact product match wins at
        /// once, in load order. Otherwise the first plug-in that lists the vendor with product 0 is
        /// used. Example: the device is vendor V, product 5; plug-in A lists (V, 0) and plug-in B
        /// lists (V, 5). A is kept as the fallback, and B is returned. If no vendor matches, the
        /// result is null.
        /// </summary>
        public IUsbPlugin GetPlugin(IHidDeviceInformation devInfo)
        {
            if (devInfo == null)
            {
                return null;
            }
            IUsbPlugin wildcard = null;
            foreach (IUsbPlugin plugin in plugins)
            {
                foreach (HidDeviceInformation supported in plugin.SupportedDevices)
                {
                    if (supported.VendorId != devInfo.VendorId)
                    {
                        continue;
                    }
                    if (supported.ProductId == devInfo.ProductId)
                    {
                        return plugin;
                    }
                    if (supported.ProductId == 0 && wildcard == null)
                    {
                        wildcard = plugin;
                    }
                }
            }
            return wildcard;
        }
    }
}
