namespace Elderix.Communicator.Models.Telephony
{
    /// <summary>
    /// This object is immutable after construction. A stream that is Inactive gets the shared
    /// SessionStats.Empty instead of its figures.
    /// </summary>
    public class CallPerformanceStats
    {
        public enum Direction
        {
            Inactive,
            ReceiveOnly,
            SendOnly,
            SendReceive
        }

        /// <summary>
        /// Creates a new container for a summary of network performance statistics.
        /// </summary>
        /// <param name="audioDirection">The audio stream direction.</param>
        /// <param name="audioUploadRate">The average audio upload rate in byte(s) per second.</param>
        /// <param name="audioDownloadRate">The average audio download rate in byte(s) per second.</param>
        /// <param name="audioIncomingReceived">The number of packets/frames that were received (sometimes
        /// this differs from the number of packets/frames selected for playout).</param>
        /// <param name="audioIncomingPacketLoss">The number of packets/frames lost.</param>
        /// <param name="audioIncomingOutOfTime">The number of packets/frames received too late
        /// </param>
        /// <param name="audioIncomingDiscarded">The number of packets/frames discarded by the jitter buffer.</param>
        /// <param name="audioOutgoingSent">The number of packets/frames that were sent.</param>
        /// <param name="audioIncomingAverageJitter">The average jitter for the audio input stream.</param>
        /// <param name="audioReportTimestamp">The timestamp for when the audio statistics report was taken.</param>
        /// <param name="audioReportPacketLostCount">The number of packets lost as reported by the remote
        /// end for the audio stream.</param>
        /// <param name="audioReportPacketLostPercent">The percentage of lost packets as reported by the remote end
        /// for the audio stream.</param>
        /// <param name="audioReportRtt">The round trip time measured for the audio stream.</param>
        /// <param name="videoDirection">The video stream direction.</param>
        /// <param name="videoUploadRate">The average video upload rate in byte(s) per second.</param>
        /// <param name="videoDownloadRate">The average video download rate in byte(s) per second.</param>
        /// <param name="videoIncomingReceived">The number of packets/frames that were received (sometimes
        /// this differs from the number of packets/frames selected for playout).</param>
        /// <param name="videoIncomingPacketLoss">The number of packets/frames lost.</param>
        /// <param name="videoIncomingOutOfTime">The number of packets/frames received too late
        /// </param>
        /// <param name="videoIncomingDiscarded">The number of packets/frames discarded by the jitter buffer.</param>
        /// <param name="videoOutgoingSent">The number of packets/frames that were sent.</param>
        /// <param name="videoIncomingAverageJitter">The average jitter for the video input stream.</param>
        /// <param name="videoReportTimestamp">The timestamp for when the video statistics report was taken.</param>
        /// <param name="videoReportPacketLostCount">The number of packets lost as reported by the remote
        /// end for the video stream.</param>
        /// <param name="videoReportPacketLostPercent">The percentage of lost packets as reported by the remote end
        /// for the video stream.</param>
        /// <param name="videoReportRtt">The round trip time measured for the video stream.</param>
        public CallPerformanceStats(Direction audioDirection, float audioUploadRate, float audioDownloadRate,
            int audioIncomingReceived, int audioIncomingPacketLoss, int audioIncomingOutOfTime, int audioIncomingDiscarded, int audioOutgoingSent,
            float audioIncomingAverageJitter, double audioReportTimestamp, uint audioReportPacketLostCount,
            double audioReportPacketLostPercent, int audioReportRtt,

            Direction videoDirection, float videoUploadRate, float videoDownloadRate,
            int videoIncomingReceived, int videoIncomingPacketLoss, int videoIncomingOutOfTime, int videoIncomingDiscarded, int videoOutgoingSent,
            float videoIncomingAverageJitter, double videoReportTimestamp, uint videoReportPacketLostCount,
            double videoReportPacketLostPercent, int videoReportRtt)
        {
            AudioDirection = audioDirection;
            // When the direction is Inactive, every audio argument is discarded. The resulting
            // Audio has all fields at zero, and it is the same instance as Video would be in the
            // same case.
            Audio = AudioDirection != Direction.Inactive
                ? new SessionStats(audioUploadRate,
                    audioDownloadRate,
                    audioIncomingReceived,
                    audioIncomingPacketLoss, audioIncomingOutOfTime, audioIncomingDiscarded,
                    audioOutgoingSent,
                    audioIncomingAverageJitter,
                    audioReportTimestamp,
                    audioReportPacketLostCount,
                    audioReportPacketLostPercent,
                    audioReportRtt)
                : SessionStats.Empty;

            VideoDirection = videoDirection;
            // Video follows the same rule as audio. Each stream's direction is judged on its own,
            // so audio can carry figures while Video is Empty.
            Video = VideoDirection != Direction.Inactive
                ? new SessionStats(
                    videoUploadRate,
                    videoDownloadRate,
                    videoIncomingReceived,
                    videoIncomingPacketLoss, videoIncomingOutOfTime, videoIncomingDiscarded,
                    videoOutgoingSent,
                    videoIncomingAverageJitter,
                    videoReportTimestamp,
                    videoReportPacketLostCount,
                    videoReportPacketLostPercent,
                    videoReportRtt)
                : SessionStats.Empty;
        }

        /// <summary>
        /// Gets the audio stream direction.
        /// </summary>
        /// <value>
        /// The audio stream direction: inactive, receive-only, send-only, or send recieve.
        /// </value>
        public Direction AudioDirection { get; private set; }

        /// <summary>
        /// Gets statistics about the audio stream.
        /// </summary>
        /// <value>
        /// The audio session's network performance statistics, or <see cref="SessionStats.Empty"/>
        /// if no audio stream exists.
        /// </value>
        public SessionStats Audio { get; private set; }

        /// <summary>
        /// Gets the video stream direction.
        /// </summary>
        /// <value>
        /// The video stream direction: inactive, receive-only, send-only, or send recieve.
        /// </value>
        public Direction VideoDirection { get; private set; }

        /// <summary>
        /// Gets statistics about the video stream.
        /// </summary>
        /// <value>
        /// The video session's network performance statistics, or <see cref="SessionStats.Empty"/>
        /// if no video stream exists.
        /// </value>
        public SessionStats Video { get; private set; }
    }
}
