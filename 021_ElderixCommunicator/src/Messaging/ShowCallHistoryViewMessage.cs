using GalaSoft.MvvmLight.Messaging;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
	/// A message to request that the call history view be shown
	/// </summary>
    public class ShowCallHistoryViewMessage : MessageBase
    {
        /// <summary>
		/// Initializes a new instance of the <see cref="ShowCallHistoryViewMessage"/> class.
		/// </summary>
		/// <param name="filterByMissedCalls"><c>true</c> to filter for missed calls only.</param>
        public ShowCallHistoryViewMessage(bool filterByMissedCalls)
        {
            // false shows the unfiltered history rather than only missed calls; the choice is
            // fixed after construction.
            this.FilterByMissedCalls = filterByMissedCalls;
        }

        /// <summary>
		/// Gets a value indicating whether missed calls will be displayed.		
		/// </summary>
		/// <value><c>true</c> if filtering for missed calls.</value>
        public bool FilterByMissedCalls { get; private set; }
    }
}
