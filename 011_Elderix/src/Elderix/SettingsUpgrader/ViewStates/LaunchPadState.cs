/*
 * Serializable launch pad layout holding dashboard group ids, a fixed-width flag and an
 * orientation. GetObjectData writes these under three keys, and the protected constructor reads
 * the same keys back.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Runtime.Serialization;

namespace Elderix.SettingsUpgrader.ViewStates
{
    [Serializable]
    internal class LaunchPadState : ISerializable
    {
        public readonly List<string> DashboardGroupIds = new List<string>();
        public bool FixedWidth;
        public Orientation Orientation = Orientation.Vertical;

        internal LaunchPadState()
        {
        }

        /// <summary>
        /// Each read has its own empty catch, so a missing entry leaves the initializer value in
        /// place: an empty list, false, or Vertical. The key strings here must match those in
        /// GetObjectData.
        /// </summary>
        protected LaunchPadState(SerializationInfo info, StreamingContext context)
        {
            try
            {
                DashboardGroupIds = (List<string>) info.GetValue("DashboardGroupIds", typeof (List<string>));
            }
            catch
            {
            }
            try
            {
                FixedWidth = info.GetBoolean("FixedWidth");
            }
            catch
            {
            }
            try
            {
                Orientation = (Orientation)info.GetValue("Orientation", typeof(Orientation));
            }
            catch
            {
            }
        }

        #region ISerializable Members

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("DashboardGroupIds", DashboardGroupIds);
            info.AddValue("FixedWidth", FixedWidth);
            info.AddValue("Orientation", Orientation);
        }

        #endregion
    }
}
