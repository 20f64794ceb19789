namespace SyriFen.Library.Advisory
{
    using Elderix.Communicator.Models;

    /// <summary>
    /// The status that the calendar integration has set for the user.
    /// </summary>
    public class CalendarStatusTriggers
    {
        private readonly object syncLock = new object();
        private Status status;

        public Status Status
        {
            get { lock (this.syncLock) { return this.status; } }
            set { lock (this.syncLock) { this.status = value; } }
        }
    }
}
