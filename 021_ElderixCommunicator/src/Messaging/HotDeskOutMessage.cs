/*
 * Defines an MVVM Light message with no payload, so its type alone carries the signal.
 */
using GalaSoft.MvvmLight.Messaging;

namespace Elderix.Communicator.Messaging
{
    public class HotDeskOutMessage : MessageBase
    {
        public HotDeskOutMessage() : base()
        {
        }
    }
}
