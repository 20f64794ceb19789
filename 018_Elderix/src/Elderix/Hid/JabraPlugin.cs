namespace Elderix.Hid
{
    using Common.Logging;
    using Jabra.UC.DeviceApiWrapper;
    using SyriFen.HidService;

    public class JabraPlugin : IUsbPlugin
    {
        private readonly ILog logger = LogManager.GetLogger<JabraPlugin>();
        /// <summary>
        /// 2830 is the decimal form of hex 0B0E, the maker's USB vendor id.
        /// </summary>
        private const ushort VendorId = 2830;                                        // VendorId for Jabra is 0B0E

        private JabraDeviceHandler jabraDeviceHandler;
        private HidDeviceInformation[] supportedDevices;

        /// <summary>
        /// Initialize an instance of the plugin.
        /// </summary>
        public void Initialize()
        {
            // The list holds one entry, keyed on the vendor id alone with product fields at zero,
            // so every headset from this maker is matched by this plugin.
            this.supportedDevices = new[] { new HidDeviceInformation(VendorId, 0, 0, false) };
            // The handler is a shared instance; each controller and device handed out below holds
            // this same handler, so Shutdown releasing it affects all of them.
            this.jabraDeviceHandler = JabraDeviceHandler.Instance;
        }

        public void DebugPrint(string methodname, string str)
        {
            this.logger.DebugFormat("JabraPlugin.{0}:{1}", methodname, str);
        }

        /// <summary>
        /// Get the supported USB devices.
        /// </summary>
        public HidDeviceInformation[] SupportedDevices
        {
            get
            {
                return this.supportedDevices;
            }
        }

        /// <summary>
        /// Get the name of the plugin.
        /// </summary>
        public string Name
        {
            get
            {
                return "Jabra Plugin";
            }
        }

        /// <summary>
        /// Shutdown the plugin and cleanup resources.
        /// </summary>
        public void Shutdown()
        {
            // Calling this before Initialize throws, since the handler field is only set there.
            this.jabraDeviceHandler.Uninitialize();
        }

        /// <summary>
        /// Get a controller for a device.
        /// </summary>
        /// <param name="path">The path that the API uses to connect with.</param>
        /// <param name="deviceInfo">Device information that can be used to create a device specific controller.</param>
        public IHidController GetController(string path, IHidDeviceInformation deviceInfo)
        {
            return new JabraController(path, deviceInfo, this.jabraDeviceHandler);
        }

        /// <summary>
        /// Connect to a device.
        /// </summary>
        /// <param name="path">The path that the API uses to connect with.</param>
        /// <param name="deviceInfo">Device information that is used to create a device specific controller.</param>
        public IHidDevice GetDevice(string path, IHidDeviceInformation deviceInfo)
        {
            IHidController controller = this.GetController(path, deviceInfo);
            // The device wraps a fresh controller built for the same path, and a new pair is
            // created on every call.
            return new JabraDevice(controller, this.jabraDeviceHandler);
        }
    }
}
