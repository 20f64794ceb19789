namespace SyriFen.BrataLio.Messaging
{
    /// <summary>
    /// This enum is generated from the VB perspective.
    /// All the sound and softphone messages are
    /// being tunneled to the UI now.
    /// </summary>
    public enum MiVBMessageIdentifier
    {
        /// <summary>
        /// Explicit values identify the message kind, so keep them fixed.
        /// </summary>
        CallStatusMessage = 101,
        ConnectionControlMessage = 102
    }
}
