namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// A message to signal that the details of a status have changed
    /// </summary>
    public class StatusDetailsChangedMessage : OperationChangedMessage
    {
        /// <summary>
        /// Initializes a new instance of the 
        /// <see cref="StatusDetailsChangedMessage"/> class.
        /// </summary>
        public StatusDetailsChangedMessage(Operation operationPerformed, long id, string name)
            : base(operationPerformed)
        {
            // ID and Name travel alongside the base Operation; both are stored unchecked, and Name
            // may be null.
            this.ID = id;
            this.Name = name;
        }

        public long ID { get; private set; }
        public string Name { get; private set; }
    }
}
