using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;

namespace SyriFen.HidService
{
    /// <summary>
    /// Button map of a device: which button triggers each action. Two maps are equal when they
    /// hold the same buttons for the same actions.
    /// </summary>
    [Serializable]
    public class HidButtonsDictionary : Dictionary<HidButtonAction, IHidButtonControl>, ICloneable
    {
        public HidButtonsDictionary()
        {
        }

        protected HidButtonsDictionary(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Gets the action the button with these codes is mapped to, or Undefined (button null).
        /// </summary>
        public HidButtonAction GetActionFromCodes(ushort usagePage, ushort usageId, out IHidButtonControl button)
        {
            foreach (KeyValuePair<HidButtonAction, IHidButtonControl> pair in this)
            {
                if (pair.Value != null && pair.Value.HidUsagePage == usagePage && pair.Value.HidUsageId == usageId)
                {
                    button = pair.Value;
                    return pair.Key;
                }
            }
            button = null;
            return HidButtonAction.Undefined;
        }

        /// <summary>
        /// Copies the map and its buttons, so renaming a button in the copy leaves this map alone.
        /// </summary>
        public object Clone()
        {
            HidButtonsDictionary copy = new HidButtonsDictionary();
            foreach (KeyValuePair<HidButtonAction, IHidButtonControl> pair in this)
            {
                copy[pair.Key] = pair.Value == null ? null
                    : new HidButtonControl(pair.Value.Name, pair.Value.HidUsagePage, pair.Value.HidUsageId);
            }
            return copy;
        }

        /// <summary>
        /// The map as XML (UTF-8), the form the server stores a device configuration in.
        /// </summary>
        public byte[] SerializeToXmlString()
        {
            using (MemoryStream stream = new MemoryStream())
            {
                new DataContractSerializer(typeof(HidButtonsDictionary), new[] { typeof(HidButtonControl) }).WriteObject(stream, this);
                return stream.ToArray();
            }
        }

        public override bool Equals(object obj)
        {
            HidButtonsDictionary other = obj as HidButtonsDictionary;
            if (other == null || other.Count != Count)
            {
                return false;
            }
            IHidButtonControl button;
            return this.All(pair => other.TryGetValue(pair.Key, out button) && Equals(pair.Value, button));
        }

        public override int GetHashCode()
        {
            return Count;
        }
    }

    /// <summary>
    /// Connected devices and their device paths.
    /// </summary>
    [Serializable]
    public class HidDevicePathsDictionary : Dictionary<IHidDeviceInformation, string>
    {
        public HidDevicePathsDictionary()
        {
        }

        protected HidDevicePathsDictionary(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    /// <summary>
    /// Button maps by device.
    /// </summary>
    [Serializable]
    public class HidDeviceConfigurationsDictionary : Dictionary<IHidDeviceInformation, HidButtonsDictionary>
    {
        public HidDeviceConfigurationsDictionary()
        {
        }

        protected HidDeviceConfigurationsDictionary(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
