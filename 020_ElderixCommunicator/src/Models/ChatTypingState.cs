namespace Elderix.Communicator.Models
{
    /// <summary>
    /// Represents Chat Typing state.
    /// </summary>
    public enum ChatTypingState
    {
        /// <summary>
        /// Typing state.
        /// </summary>
        Typing,

        /// <summary>
        /// Idle state.
        /// </summary>
        Idle
    }
}
