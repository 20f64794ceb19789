using System;

namespace SyriFen.BrataLio
{
    public class StreamVolumeEventArgs : EventArgs
    {
        /// <summary>
        /// the max sample values for each channel (in this example, left and right)
        /// </summary>
        public float[] MaxSampleValues { get; set; }

        /// <summary>
        /// Initializes a new instance of the StreamVolumeEventArgs class
        /// </summary>
        public StreamVolumeEventArgs() { }
    }    
}
