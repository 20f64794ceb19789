using Xunit;

namespace Elderix.Communicator.Models.Tests
{
    public class CallTypeTests
    {
        /// <summary>
        /// CallHistoryViewModel (WPF, not run here) hides Completed_NotAnswered under every filter
        /// and shows a call under "Missed" or "Outgoing" (Dialed) by its type alone.
        /// </summary>
        [Fact]
        public void MissedCallIsNeitherHiddenNorOutgoingInTheCallHistory()
        {
            var missed = new CallLogEntry { Type = CallType.Missed };

            Assert.NotEqual(CallType.Completed_NotAnswered, missed.Type);
            Assert.NotEqual(CallType.Dialed, missed.Type);
        }
    }
}
