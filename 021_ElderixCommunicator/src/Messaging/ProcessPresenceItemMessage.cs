/*
 * Passes one presence item as an untyped object, like ProcessChatItemMessage; receivers cast Data
 * to the expected type.
 */
using Elderix.Communicator.Models;
using Newtonsoft.Json.Linq;

namespace Elderix.Communicator.Messaging
{
    public class ProcessPresenceItemMessage : GalaSoft.MvvmLight.Messaging.MessageBase
    {
        public ProcessPresenceItemMessage(object data)
        {
            this.Data = data;
        }

        public object Data { get; private set; }
    }
}
