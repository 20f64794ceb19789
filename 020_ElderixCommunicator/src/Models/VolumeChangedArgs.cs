/*
 * Event data carrying one read-only integer, Value, set once in the constructor.
 */
using System;

namespace Elderix.Communicator.Models
{
    public class VolumeChangedArgs : EventArgs
    {
        public readonly int Value;

        public VolumeChangedArgs(int v)
        {
            Value = v;
        }
    }
}
