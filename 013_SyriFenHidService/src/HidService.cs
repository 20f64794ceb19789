/*
 * Keeps a table that maps the information of each connected HID device with buttons to one device
 * path, and lets callers open a device by path. The table is built once in the constructor and
 * rebuilt whenever a polling timer sees the set of device paths change, which also raises
 * ConnectedHidDevicesChanged. GetDevice looks the path's information up in that table, asks a
 * matching plugin for a ready device or controller, and otherwise wraps a plain HidController in a
 * HidDevice. The table and lastPaths are guarded by syncLock, while the timer and the started flag
 * are guarded by timerLock.
 */
using System;
using Common.Logging;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.Timers;
using SyriFen.Utilities;

namespace SyriFen.HidService
{
    /// <summary>
    /// Hid Service Impelementation
    /// </summary>
    public class HidService : IHidService
    {
        private readonly ILog logger = LogManager.GetLogger<HidService>();
        /// <summary>
        /// Replaced with a new dictionary on each rebuild rather than edited in place, so a
        /// reference handed out earlier keeps its old contents.
        /// </summary>
        private HidDevicePathsDictionary connectedDeviceTable;
        /// <summary>
        /// The enumeration used for the last rebuild, compared with a fresh enumeration on each
        /// timer tick.
        /// </summary>
        private StringCollection lastPaths;
        /// <summary>
        /// Cleared by Shutdown under timerLock, so a timer callback that is already running will
        /// not restart the timer.
        /// </summary>
        private bool started;
        private readonly LockHelper syncLock
            = new LockHelper(LockHelper.ID.HIDSERVICEDEVICE);

        /// <summary>
        /// Null when plugin manager initialization threw, so every use checks for null first.
        /// </summary>
        private IUsbPluginManager pluginManager;

        /// <summary>
        /// Occurs when [connected hid devices changed].
        /// </summary>
        public event ConnectedHidDevicesChangedHandler ConnectedHidDevicesChanged;

        /// <summary>
        /// Initializes a new instance of the HidService class.
        /// </summary>
        public HidService()
        {
             connectedDeviceTable = new HidDevicePathsDictionary();
            lastPaths = new StringCollection();
            started = false;

            Initialize();
        }

        #region report connected devices
        /// <summary>
        /// Gets the connected hid devices table.
        /// </summary>
        /// <value>The connected hid devices table.</value>
        public HidDevicePathsDictionary ConnectedHidDevicesTable
        {
            get
            {
                HidDevicePathsDictionary table;
                // The lock only covers reading the reference: callers get the shared dictionary
                // itself, not a copy.
                using (TimedLock.Lock(syncLock))
                {
                    table = connectedDeviceTable;
                }
                return table;
            }
        }

        #endregion report connected devices
        
        private IUsbPlugin GetPlugin(IHidDeviceInformation devInfo)
        {
            IUsbPlugin plugin = null;

            // Returns null when there is no manager or it holds no plugins.
            if (pluginManager != null && pluginManager.HasOneOrMorePlugin)
            {
                plugin = pluginManager.GetPlugin(devInfo);
            }
            
            return plugin;
        }
        
        /// <summary>
        /// Gets the device.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <returns></returns>
        public IHidDevice GetDevice(string path)
        {
            logger.InfoFormat("Requesting connection to {0}", path);

            IHidDevice device = null;

            // Null when the path is not in the current table, for example a path enumerated after
            // the last rebuild.
            HidDeviceInformation devInfo = GetDeviceInfo(path);
            IUsbPlugin plugin = GetPlugin(devInfo);
            if (plugin != null)
            {
                // A plugin may supply a complete device. If it does not, it may still supply just
                // a controller.
                device = plugin.GetDevice(path, devInfo);
            }
            
            if (device == null)
            {
                IHidController controller = null;
                if (plugin != null)
                {
                    controller = plugin.GetController(path, devInfo);
                }
                if (controller == null)
                {
                    // The default controller is used when there is no plugin or the plugin offers
                    // no controller.
                    controller = new HidController(path);
                }
                HidDevice dev = new HidDevice(configurable: true);
                // Subscribes to the controller's events and opens it with reading enabled. With
                // the default controller a failed open is logged rather than thrown, so the device
                // is still returned, with Connected false.
                dev.Initialize(controller);
                device = dev;
            }

            return device;
        }

        private HidDeviceInformation GetDeviceInfo(string path)
        {
            HidDeviceInformation deviceInfo;
            using (TimedLock.Lock(syncLock))
            {
                // A linear search by value that returns the first entry whose path matches.
                foreach (HidDeviceInformation hdi in this.ConnectedHidDevicesTable.Keys)
                {
                    if (this.ConnectedHidDevicesTable[hdi] == path)
                    {
                        deviceInfo = hdi;
                        return deviceInfo;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Initializes the plugins and starts the monitor timer.
        /// </summary>
        public void Initialize()
        {
            InitializePluginManager();
            // Built synchronously before the timer starts, so the table is filled by the time the
            // constructor returns.
            UpdateConnectedDeviceTable(HidSupport.GetConnectedHidDevicePaths());
            
            using (TimedLock.Lock(timerLock))
            {
                // Polls every 2000 ms. The elapsed handler stops the timer during each check and
                // restarts it afterwards.
                timer = new System.Timers.Timer(HID_START_TIMEOUT);
                started = true;
                timer.AutoReset = true;
                timer.Elapsed += new ElapsedEventHandler(timer_Elapsed);
                timer.Start();
            }

        }

        /// <summary>
        /// Stops the monitor timer and shuts down the plugins.
        /// </summary>
        public void Shutdown()
        {
            using (TimedLock.Lock(timerLock))
            {
                started = false;
                timer.Stop();
                // Removing a newly created delegate still works, because delegates compare equal
                // by target and method.
                timer.Elapsed -= new ElapsedEventHandler(timer_Elapsed);
                timer.Close();
                timer.Dispose();
            }
            ShutdownPluginManager();
        }

        private void InitializePluginManager()
        {
            try
            {
                pluginManager = new UsbPluginManager();
                pluginManager.Initialize();
            }
            catch (Exception ex)
            {
                // From here on the service runs without plugins.
                pluginManager = null;
                logger.Error("Plug-in manager failed to initialized", ex);
            }
        }
        private void ShutdownPluginManager()
        {
            try
            {
                if (pluginManager != null)
                {
                    pluginManager.Shutdown();
                }
            }
            catch (Exception ex)
            {
                logger.Error("Plug-in manager failed to shut down", ex);
            }
        }

        private void UpdateConnectedDeviceTable(StringCollection devicePaths)
        {
            HidDevicePathsDictionary newDeviceTable = new HidDevicePathsDictionary();
            Dictionary<IHidDeviceInformation, int> deviceButtonCount =
                new Dictionary<IHidDeviceInformation, int>();

            foreach (string path in devicePaths)
            {
                // The using block disposes the probe controller on every path, including the
                // continue below.
                using (HidController ctl = new HidController(path))
                {
                    try
                    {
                        // Opens without starting an asynchronous read. Open logs failures instead
                        // of throwing, so a failure usually shows up as Opened being false below.
                        ctl.Open(false);
                    }
                    catch
                    {
                        continue;
                    }

                    if (ctl.Opened)
                    {
                        // Keyed by this information, so two paths with equal information compete
                        // for one table entry.
                        IHidDeviceInformation devInfo = ctl.HidDeviceInformation;
                        
                        // Check with the plugins if there's specialized code for this
                        // device to provide an updated HidDeviceInformation.

                        if (pluginManager != null && pluginManager.HasOneOrMorePlugin)
                        {
                            IUsbPlugin plugin = pluginManager.GetPlugin(devInfo);
                            if (plugin != null)
                            {
                                IHidController devController =
                                    plugin.GetController(path, devInfo);
                                if (devController != null)
                                {
                                    try
                                    {
                                        devController.Open(false);
                                        // The plugin's information replaces the generic
                                        // information as the table key.
                                        devInfo = devController.HidDeviceInformation;
                                        devController.Close();
                                    }
                                    catch(Exception exc)
                                    {
                                        logger.ErrorFormat("Exception:", exc);
                                    }
                                }
                            }
                        }

                        // Ignore devices with no buttons..
                        if (ctl.InputButtonCount > 0)
                        {
                            // The stored count is the number of input button capability entries.
                            // For example, if path A reports 3 and then path B with equal
                            // information reports 5, B replaces A because 3 < 5. If B also reports
                            // 3, A is kept, since a tie does not replace.
                            int buttonCount;
                            // Rule is to keep device with the larger button count..
                            if (!deviceButtonCount.TryGetValue(devInfo, out buttonCount) ||
                                buttonCount < ctl.InputButtonCount)
                            {
                                newDeviceTable[devInfo] = path;
                                deviceButtonCount[devInfo] = ctl.InputButtonCount;
                            }
                        }
                    }

                    try
                    {
                        ctl.Close();
                    }
                    catch(Exception exc)
                    {
                        logger.ErrorFormat("Exception:", exc);
                    }
                }
            }

            // Both fields are swapped together, so the path list and the table always describe the
            // same enumeration.
            using (TimedLock.Lock(syncLock))
            {
                lastPaths = devicePaths;
                connectedDeviceTable = newDeviceTable;                
            }
        }

        private void CheckAndUpdateConnectedDeviceTable()
        {
            StringCollection currentPaths = HidSupport.GetConnectedHidDevicePaths();

            bool needUpdate = false;
            // A change in count forces an update. With equal counts, each old path is checked: old
            // {A, B} against new {A, C} finds B missing and updates. A null enumeration never
            // triggers an update.
            if (currentPaths != null && currentPaths.Count != lastPaths.Count)
            {
                needUpdate = true;
            }
            else
            {
                foreach (string oldPath in lastPaths)
                {
                    if (currentPaths != null && !currentPaths.Contains(oldPath))
                    {
                        needUpdate = true;
                        break;
                    }
                }
            }

            // Has device list changed?
            if (needUpdate)
            {
                UpdateConnectedDeviceTable(currentPaths);

                // yes, so signal the event..
                SignalConnectedHidDevicesChanged();
            }
        }

        private void SignalConnectedHidDevicesChanged()
        {
            if (ConnectedHidDevicesChanged != null)
            {
                // Passes the live table reference, not a copy.
                ConnectedHidDevicesChanged(this, new ConnectedHidDevicesChangedEventArgs(connectedDeviceTable));
            }
        }

        private void timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                // Stop the timer...
                using (TimedLock.Lock(timerLock))
                {
                    // After Shutdown, the callback returns here. The finally block still runs but
                    // sees started false and leaves the timer stopped.
                    if (!started) 
                        return;
                    timer.Stop();
                }
                CheckAndUpdateConnectedDeviceTable();
            }
            catch(Exception exc)
            {
                // Catching here keeps a failed check from stopping the polling, since the finally
                // block restarts the timer.
                logger.ErrorFormat("Exception:", exc);
            }
            finally
            {
                // Restart the timer...
                using (TimedLock.Lock(timerLock))
                {
                    if (started) timer.Start();
                }
            }
        }

        private System.Timers.Timer timer;
        private const int HID_START_TIMEOUT = 2000;
        private readonly LockHelper timerLock
            = new LockHelper(LockHelper.ID.HIDSERVICESETTIMEOUT);

    }
}
