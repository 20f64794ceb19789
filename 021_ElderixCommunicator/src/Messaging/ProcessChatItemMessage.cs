/*
 * Passes one chat item as an untyped object; receivers must cast Data themselves.
 */
using Elderix.Communicator.Models;
using Newtonsoft.Json.Linq;

namespace Elderix.Communicator.Messaging
{
    public class ProcessChatItemMessage : GalaSoft.MvvmLight.Messaging.MessageBase
    {
        public ProcessChatItemMessage(object data)
        {
            this.Data = data;
        }

        public object Data { get; private set; }
    }
}
