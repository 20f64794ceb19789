using System;
using System.Collections.Generic;
using System.Windows;
using System.Collections;
using Elderix.Communicator.Settings;

namespace Elderix.SettingsUpgrader
{
    /// <summary>
    /// Message Holder class for advisory messages.
    /// </summary>
    [Serializable]
    internal class AdvisoryMessageHolder : System.Runtime.Serialization.ISerializable
    {
        private AdvisoryType type;

        private List<string> advisoryMessages;

        private string activeMessage;

        /// <summary>
        /// Gets or sets the advisory type.
        /// </summary>
        public AdvisoryType Type
        {
            get { return type; }
            set { type = value; }
        }

        /// <summary>
        /// Gets or sets the list of advisory message(s).
        /// </summary>
        public List<string> AdvisoryMessages
        {
            get { return advisoryMessages; }
            set { advisoryMessages = value; }
        }

        /// <summary>
        /// Gets or sets the activated advisory message.
        /// </summary>
        public string ActiveMessage
        {
            get { return activeMessage; }
            set { activeMessage = value; }
        }

        /// <summary>
        /// Constructor of AdvisoryMessageHolder.
        /// </summary>
        /// <param name="type">Type of the advisory</param>
        /// <param name="messages">List of messages</param>
        /// <param name="activeMessage">Activated message</param>
        public AdvisoryMessageHolder(AdvisoryType type, List<string> messages, string activeMessage)
        {
            this.type = type;
            advisoryMessages = messages;
            this.activeMessage = activeMessage;
        }

        /// <summary>
        /// Constructor of AdvisoryMessageHolder, designed for deserialization
        /// </summary>
        protected AdvisoryMessageHolder(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // Each field is read on its own so a missing entry does not stop the others from
            // loading.
            try
            {
                advisoryMessages = info.GetValue("advisoryMessages", typeof(List<string>)) as List<string>;
            }
            catch (InvalidCastException)
            {
                ArrayList advisoryMessagesArray = (ArrayList)info.GetValue("advisoryMessages", typeof(ArrayList));
                advisoryMessages = new List<string>((string[])advisoryMessagesArray.ToArray(typeof(string)));
            }
            catch (System.Runtime.Serialization.SerializationException)
            {
            }
            try
            {
                activeMessage = info.GetString("activeMessage");
            }
            catch (System.Runtime.Serialization.SerializationException)
            {
            }
            try
            {
                type = (AdvisoryType)info.GetInt32("type");
            }
            catch (System.Runtime.Serialization.SerializationException)
            {
                type = AdvisoryType.NoAdvisory;
            }
        }

        /// <summary>
        /// Define AdvisoryMessageHolder's GetObjectData for serialization.
        /// </summary>
        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // The type is written as int so it reads back through GetInt32 above.
            info.AddValue("type", (int)type);
            info.AddValue("advisoryMessages", advisoryMessages);
            info.AddValue("activeMessage", activeMessage);
        }
    }
}
