using Newtonsoft.Json.Linq;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// A message to request that a WSP message be sent
    /// </summary>
    public class SendWspMessage : GalaSoft.MvvmLight.Messaging.MessageBase
    {
        public SendWspMessage(string wspMessage)
        {
            // Leaves Message and Paths null; receivers must check before using them.
            this.WspMessage = wspMessage;
        }

        public SendWspMessage(JObject message, params string[] paths)
        {
            this.Message = message;
            // With no paths given, params yields an empty array, not null.
            this.Paths = paths;
            // A null message throws NullReferenceException here; JObject.ToString produces
            // indented JSON.
            this.WspMessage = message.ToString();
        }

        /// <summary>
        /// The serialized WSP message
        /// </summary>
        public string WspMessage { get; private set; }

        /// <summary>
        /// The WSP message as a JSON object
        /// </summary>
        public JObject Message { get; private set; }

        public string[] Paths { get; private set; }
    }
}
