/*
 * Event data carrying one read-only flag, MicOn, set once in the constructor.
 */
using System;

namespace Elderix.Communicator.Models
{
    public class MicStatusChangedArgs : EventArgs
    {
        public readonly bool MicOn;

        public MicStatusChangedArgs(bool v)
        {
            MicOn = v;
        }
    }
}
