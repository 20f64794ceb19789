/*
 * Event data carrying the ISound that raised a device change and any number of DeviceChangeArg
 * entries passed as params.
 */
using System;

namespace Elderix.Communicator.Models
{
    public class DeviceChangeEventArgs : EventArgs
    {
        public readonly DeviceChangeArg[] Args;
        public readonly ISound Sender;

        public DeviceChangeEventArgs(ISound sender, params DeviceChangeArg[] args)
        {
            Sender = sender;
            Args = args;
        }
    }
}
