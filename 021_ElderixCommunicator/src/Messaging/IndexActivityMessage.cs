/*
 * Carries an IsStarted flag; unlike IndexingMessage's flag, it stays publicly settable afterwards.
 */
namespace Elderix.Communicator.Messaging
{
    public class IndexActivityMessage
    {
        public IndexActivityMessage(bool isStarted)
        {
            this.IsStarted = isStarted;
        }

        public bool IsStarted { get; set; }
    }        
}
