namespace Elderix.Communicator.Models.Telephony
{
    /// <summary>
    /// All values are fixed at construction. The counters are raw counts, not ratios; the
    /// percentage comes only from the remote report.
    /// </summary>
    public class SessionStats
    {
        /// <summary>
        /// Represents empty network performance statistics.
        /// </summary>
        public static readonly SessionStats Empty = new SessionStats();

        public SessionStats(float uploadRate, float downloadRate, int incomingReceived, int incomingPacketLoss, int incomingOutOfTime, int incomingDiscarded,
            int outgoingSent, float incomingAverageJitter, double reportTimestamp, uint reportPacketsLost, double reportPacketLossPct,
            int reportRtt)
        {
            UploadRate = uploadRate;
            DownloadRate = downloadRate;

            IncomingReceived = incomingReceived;
            IncomingPacketLoss = incomingPacketLoss;
            IncomingOutOfTime = incomingOutOfTime;
            IncomingDiscarded = incomingDiscarded;
            OutgoingSent = outgoingSent;
            IncomingAverageJitter = incomingAverageJitter;

            ReportTimestamp = reportTimestamp;
            ReportPacketsLost = reportPacketsLost;
            ReportPacketLossPct = reportPacketLossPct;
            ReportRtt = reportRtt;
        }

        /// <summary>Creates an empty <see cref="SessionStats"/> instance.</summary>
        internal SessionStats()
        {
        }

        /// <summary>
        /// Average upload rate in byte(s) per second.
        /// </summary>
        public float UploadRate { get; private set; }

        /// <summary>
        /// Average download rate in byte(s) per second.
        /// </summary>
        public float DownloadRate { get; private set; }

        /// <summary>
        /// The number of packets/frames that were received (sometimes
        /// this differs from the number of packets/frames selected for playout).
        /// </summary>
        /// <value>
        /// The number of packets/frames received.
        /// </value>
        public int IncomingReceived { get; private set; }

        /// <summary>
        /// The number of packets/frames lost.
        /// </summary>
        /// <value>
        /// The number of packets/frames lost.
        /// </value>
        public int IncomingPacketLoss { get; private set; }

        /// <summary>
        /// The number of packets/frames received too late.
        /// </summary>
        /// <value>
        /// The number of packets/frames received too late.
        /// </value>
        public int IncomingOutOfTime { get; private set; }

        /// <summary>
        /// The number of packets/frames discarded by the jitter buffer.
        /// </summary>
        public int IncomingDiscarded { get; private set; }

        /// <summary>
        /// The number of packets/frames that were sent.
        /// </summary>
        public int OutgoingSent { get; private set; }

        /// <summary>
        /// The average jitter for the input stream.
        /// </summary>
        public float IncomingAverageJitter { get; private set; }

        /// <summary>
        /// The timestamp for when the latest statistics report for the stream was taken.
        /// </summary>
        public double ReportTimestamp { get; private set; }

        /// <summary>
        /// The number of packets lost as reported by the remote host.
        /// </summary>
        /// <value>
        /// The number of packets lost as reported by the remote host.
        /// </value>
        public uint ReportPacketsLost { get; private set; }

        /// <summary>
        /// Percentage of packets lost.
        /// </summary>
        /// <value>
        /// The percentage of lost packets as reported by the remote host.
        /// </value>
        public double ReportPacketLossPct { get; private set; }

        /// <summary>
        /// Round trip time.
        /// </summary>
        public int ReportRtt { get; private set; }
    }
}
