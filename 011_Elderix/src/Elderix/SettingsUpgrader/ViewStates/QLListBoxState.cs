/*
 * Serializable list box state holding shortcut group ids and a fixed-width flag, saved and
 * restored through ISerializable under matching keys.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Elderix.SettingsUpgrader.ViewStates
{
    [Serializable]
    public class QLListBoxState : ISerializable
    {
        public readonly List<String> ShortcutGroupIds = new List<String>();
        public bool FixedWidth;

        internal QLListBoxState()
        {
        }

        #region ISerializable Members

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("ShortcutGroupIds", ShortcutGroupIds);
            info.AddValue("FixedWidth", FixedWidth);
        }

        /// <summary>
        /// Each entry is read in its own try, so a missing one keeps the empty list or false and
        /// does not stop deserialization.
        /// </summary>
        protected QLListBoxState(SerializationInfo info, StreamingContext context)
        {
            try
            {
                ShortcutGroupIds = (List<String>) info.GetValue("ShortcutGroupIds", typeof (List<String>));
            }
            catch
            {
            }
            try {
                FixedWidth = info.GetBoolean("FixedWidth");
            }
            catch
            {
            }
        }
        #endregion

    }
}
