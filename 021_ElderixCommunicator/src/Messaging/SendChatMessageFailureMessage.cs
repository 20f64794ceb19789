using Newtonsoft.Json.Linq;
using GalaSoft.MvvmLight.Messaging;

namespace Elderix.Communicator.Messaging
{
    public class SendChatMessageFailureMessage : MessageBase
    {
        /// <summary>
        /// A message to indicate failure to send message
        /// </summary>
        public SendChatMessageFailureMessage(JObject wspMessage)
        {
            // The original JObject is kept, so receivers see any later edits to it.
            WspMessage = wspMessage;
        }
        
        public JObject WspMessage { get; private set; }        
    }
}
