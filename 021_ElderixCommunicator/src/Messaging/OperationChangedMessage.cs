using GalaSoft.MvvmLight.Messaging;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// Base of the messages that report an item added, modified or removed on the server.
    /// </summary>
    public abstract class OperationChangedMessage : MessageBase
    {
        protected OperationChangedMessage(Operation operationPerformed)
        {
            this.OperationPerformed = operationPerformed;
        }

        public Operation OperationPerformed { get; private set; }

        /// <summary>
        /// What was done to the item.
        /// </summary>
        public enum Operation
        {
            Add,
            Modify,
            Remove,
        }
    }
}
