using GalaSoft.MvvmLight.Messaging;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// A message to request changing to compact mode on and off
    /// </summary>
    public class CompactModeChangedMessage : MessageBase
    {
        /// <summary>
        /// null means no explicit on/off value was given.
        /// </summary>
        public CompactModeChangedMessage() { this.UseCompactMode = null; }
        public CompactModeChangedMessage(bool temporaryUseCompactModeValue) { this.UseCompactMode = temporaryUseCompactModeValue; }
        /// <summary>
        /// Reading Value when this is null throws InvalidOperationException.
        /// </summary>
        public bool? UseCompactMode { get; private set; }
    }
}
