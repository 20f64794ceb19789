/*
 * Event data carrying one read-only flag, SpeakerOn, fixed when the constructor runs.
 */
using System;

namespace Elderix.Communicator.Models
{
    public class SpeakerStatusChangedArgs : EventArgs
    {
        public readonly bool SpeakerOn;

        public SpeakerStatusChangedArgs(bool v)
        {
            SpeakerOn = v;
        }
    }
}
