/*
 * Carries one Start flag, read-only after construction, without deriving from MessageBase.
 */
namespace Elderix.Communicator.Messaging
{
    public class IndexingMessage
    {
        public IndexingMessage(bool start)
        {
            this.Start = start;
        }

        public bool Start { get; private set; }        
    }        
}
