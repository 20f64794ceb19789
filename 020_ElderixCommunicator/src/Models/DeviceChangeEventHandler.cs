namespace Elderix.Communicator.Models
{
    /// <summary>
    /// Represents the event handler for device changes.
    /// </summary>
    /// <param name="args"><see cref="DeviceChangeEventArgs"/></param>
    public delegate void DeviceChangeEventHandler(DeviceChangeEventArgs args);    
}
