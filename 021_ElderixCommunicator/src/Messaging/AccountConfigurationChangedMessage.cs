namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// A message to signal that the account configuration has changed
    /// </summary>
    public class AccountConfigurationChangedMessage : OperationChangedMessage
    {
        /// <summary>
        /// Initializes a new instance of the 
        /// <see cref="AccountConfigurationChangedMessage"/> class.
        /// </summary>
        public AccountConfigurationChangedMessage(Operation operationPerformed, ChangeType changeType, long id)
            : base(operationPerformed)
        {
            // Type refines the Operation held by the base; ID is stored unchecked.
            this.Type = changeType;
            this.ID = id;
        }

        /// <summary>
        /// Type of change - subclass.
        /// </summary>
        public ChangeType Type { get; private set; }

        public long ID { get; private set; }

        /// <summary>
        /// Unspecified is 0, so default(ChangeType) is Unspecified; appending members keeps
        /// existing numeric values, reordering changes them.
        /// </summary>
        public enum ChangeType
        {
            Unspecified,
            UserSettings,
            Destination,
            Email,
            ImAddress,
            CurrentStatusId,
        }
    }
}
