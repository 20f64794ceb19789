using System;
using System.Collections;
using System.Runtime.Serialization;

namespace SyriFen.YA3
{
    /// <summary>
    /// A forwarding destination of the legacy profiles: a name and the number calls go to. Like
    /// ForwardProfile, a destination that still carries a resource tag gets a placeholder name on
    /// TranslateName.
    /// </summary>
    [Serializable]
    public class DestinationDEPRECATED : ISerializable
    {
        private string stringResourceTag = string.Empty;
        private string name;
        private string number;

        public DestinationDEPRECATED(string name, string number)
        {
            this.name = name;
            this.number = number;
        }

        /// <summary>
        /// Each key is read on its own, so a missing one leaves that field as it was.
        /// </summary>
        protected DestinationDEPRECATED(SerializationInfo info, StreamingContext context)
        {
            try
            {
                stringResourceTag = info.GetString("stringResourceTag");
            }
            catch (SerializationException) { }
            try
            {
                name = info.GetString("name");
            }
            catch (SerializationException) { }
            try
            {
                number = info.GetString("number");
            }
            catch (SerializationException) { }
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("stringResourceTag", stringResourceTag);
            info.AddValue("name", name);
            info.AddValue("number", number);
        }

        public void TranslateName()
        {
            if (!string.IsNullOrEmpty(stringResourceTag))
            {
                name = "Destination - Needs Translation";
            }
        }

        public override bool Equals(object obj)
        {
            DestinationDEPRECATED destination = obj as DestinationDEPRECATED;
            return destination != null && destination.name == this.name && destination.number == this.number;
        }

        public override int GetHashCode()
        {
            return (name ?? string.Empty).GetHashCode() ^ (number ?? string.Empty).GetHashCode();
        }
    }

    /// <summary>
    /// Untyped list of DestinationDEPRECATED items.
    /// </summary>
    [Serializable]
    public class DestinationsListDEPRECATED : ArrayList
    {
    }
}
