namespace SyriFen.HidService
{
    /// <summary>
    /// ConnectedHidDevicesChanged Event Args
    /// </summary>
    public class ConnectedHidDevicesChangedEventArgs
    {
        /// <summary>
        /// The devices
        /// </summary>
        public HidDevicePathsDictionary devices;
        
        /// <summary>
        /// Initializes a new instance of the ConnectedHidDevicesChangedEventArgs class.
        /// </summary>
        /// <param name="devices">The devices.</param>
        public ConnectedHidDevicesChangedEventArgs(
            HidDevicePathsDictionary devices)
        {
            // Stores the reference passed in. The service passes its live table, and each refresh
            // replaces that table with a new one.
            this.devices = devices;
        }
    }
}
