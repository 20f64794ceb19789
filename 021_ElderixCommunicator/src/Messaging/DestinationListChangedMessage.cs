/*
 * Carries three flags, fixed at construction and read-only afterwards, describing how the
 * destination list changed; each defaults to false, so a parameterless message signals a change
 * with no detail.
 */
using GalaSoft.MvvmLight.Messaging;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// A message to signal that the collection of destinations has changed
    /// </summary>
    public class DestinationListChangedMessage : MessageBase 
    {
        bool presenceChanged = false;
        bool retrievedFromServerOrRemoved = false;
        bool macChanged = false;

        /// <summary>
        /// Optional parameters let a sender set just one flag, e.g. new
        /// DestinationListChangedMessage(macChanged: true) leaves the other two false.
        /// </summary>
        public DestinationListChangedMessage(bool presenceChanged = false, bool retrievedFromServerOrRemoved = false, bool macChanged = false)
        {
            this.presenceChanged = presenceChanged;
            this.retrievedFromServerOrRemoved = retrievedFromServerOrRemoved;
            this.macChanged = macChanged;
        }

        public bool PresenceChanged
        {
            get
            {
                return this.presenceChanged;
            }
        }

        public bool RetrievedFromServerOrRemoved
        {
            get
            {
                return this.retrievedFromServerOrRemoved;
            }
        }

        public bool MacChanged
        {
            get
            {
                return this.macChanged;
            }
        }
    }
}
