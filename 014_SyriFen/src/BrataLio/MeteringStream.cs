/*
 * Wraps a float wave stream and passes its samples through unchanged, tracking the largest
 * absolute sample per channel as Read delivers data. Every SamplesPerNotification frames it raises
 * StreamVolume with a copy of those peaks and starts over. Position, Length and WaveFormat come
 * straight from the source, and disposing this stream disposes the source too.
 */
using System;
using NAudio.Wave;

namespace SyriFen.BrataLio
{
    /// <summary>
    /// A wave stream over 32-bit IEEE float audio (such as WaveChannel32) that measures the peak of
    /// each channel every samplesPerNotification sample frames and raises StreamVolume. With loop
    /// set, reading goes back to the start of the source when it ends, so the sound repeats until
    /// playback is stopped.
    /// </summary>
    public class MeteringStream : WaveStream
    {
        private WaveStream sourceStream;
        private readonly bool loop;
        /// <summary>
        /// One running peak per channel, kept across Read calls until the next notification.
        /// </summary>
        private readonly float[] maxSamples;
        /// <summary>
        /// Frames seen since the last notification.
        /// </summary>
        private int sampleCount;

        public int SamplesPerNotification { get; set; }

        public event EventHandler<StreamVolumeEventArgs> StreamVolume;

        public MeteringStream(WaveStream sourceStream, int samplesPerNotification, bool loop)
        {
            // Samples are read below as 4-byte floats, so any other encoding is refused up front.
            if (sourceStream.WaveFormat.Encoding != WaveFormatEncoding.IeeeFloat)
            {
                throw new ArgumentException("Metering Stream expects 32 bit floating point audio", "sourceStream");
            }
            this.sourceStream = sourceStream;
            this.loop = loop;
            this.maxSamples = new float[sourceStream.WaveFormat.Channels];
            this.SamplesPerNotification = samplesPerNotification;
        }

        public override WaveFormat WaveFormat
        {
            get { return sourceStream.WaveFormat; }
        }

        public override long Length
        {
            get { return sourceStream.Length; }
        }

        public override long Position
        {
            get { return sourceStream.Position; }
            set { sourceStream.Position = value; }
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            int total = 0;
            bool rewound = false;
            // Keeps reading until count bytes are filled, so a looping stream never returns short.
            // Without loop, a short or zero result marks the end.
            while (total < count)
            {
                int read = sourceStream.Read(buffer, offset + total, count - total);
                if (read == 0)
                {
                    // A source that gives nothing straight after a rewind is empty: stop there.
                    if (!loop || rewound)
                    {
                        // Stops an endless loop on an empty source: the first zero read rewinds,
                        // and a second zero in a row breaks.
                        break;
                    }
                    sourceStream.Position = 0;
                    rewound = true;
                    continue;
                }
                // A successful read re-arms the rewind for the next time the source ends.
                rewound = false;
                total += read;
            }
            // Only the bytes actually read are metered.
            ProcessData(buffer, offset, total);
            return total;
        }

        private void ProcessData(byte[] buffer, int offset, int count)
        {
            int channels = maxSamples.Length;
            // Steps one frame (4 bytes times channels) at a time; a trailing partial frame is not
            // measured. For stereo with count 20, frames at 0 and 8 are measured and bytes 16 to
            // 19 are skipped.
            for (int index = 0; index + 4 * channels <= count; index += 4 * channels)
            {
                for (int channel = 0; channel < channels; channel++)
                {
                    float sampleValue = Math.Abs(BitConverter.ToSingle(buffer, offset + index + 4 * channel));
                    maxSamples[channel] = Math.Max(maxSamples[channel], sampleValue);
                }
                sampleCount++;
                // With SamplesPerNotification 4410 on 44.1 kHz audio, this fires ten times a
                // second. A value of zero or less fires on every frame.
                if (sampleCount >= SamplesPerNotification)
                {
                    var handler = StreamVolume;
                    if (handler != null)
                    {
                        // A clone is handed out because the array is cleared right after.
                        handler(this, new StreamVolumeEventArgs { MaxSampleValues = (float[])maxSamples.Clone() });
                    }
                    sampleCount = 0;
                    Array.Clear(maxSamples, 0, channels);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && sourceStream != null)
            {
                sourceStream.Dispose();
                // Nulling the reference makes a second Dispose skip the source.
                sourceStream = null;
            }
            base.Dispose(disposing);
        }
    }
}
