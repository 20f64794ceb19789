/*
 * Serializable snapshot of the main window layout: view name, position, size, console visibility,
 * tree windows, navigation bar order and window state. GetObjectData writes each field under a
 * fixed key, and the protected constructor reads the same keys back. Each read sits inside its own
 * try, so a missing or unreadable entry leaves only that field at its initializer or default value
 * and does not stop the whole load.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Runtime.Serialization;

namespace Elderix.SettingsUpgrader.ViewStates
{
    [Serializable]
    internal class MainWindowState : ISerializable
    {
        public String View = string.Empty;
        public Point Location;
        public Size Size;
        public bool ConsoleVisible;
        public List<string> TreeWindows = new List<string>();
        public List<NavpadType> NavBarOrder = new List<NavpadType>();
        public WindowState WindowState;

        internal MainWindowState()
        {
        }

        /// <summary>
        /// Field initializers run before this body, so View stays empty and both lists stay empty
        /// when their entries cannot be read.
        /// </summary>
        protected MainWindowState(SerializationInfo info, StreamingContext context)
        {
            try
            {
                View = (String)info.GetValue("View", typeof(String));
            }
            catch
            {
            }
            try
            {
                Location = (Point)info.GetValue("Location", typeof(Point));
            }
            catch
            {
            }
            try
            {
                Size = (Size)info.GetValue("Size", typeof(Size));
            }
            catch
            {
            }
            try
            {
                ConsoleVisible = (Boolean)info.GetValue("ConsoleVisible", typeof(Boolean));
            }
            catch
            {
            }
            try
            {
                TreeWindows = (List<string>)info.GetValue("TreeWindows", typeof(List<string>));
            }
            catch
            {
            }
            try
            {
                NavBarOrder = (List<NavpadType>)info.GetValue("NavBarOrder", typeof(List<NavpadType>));
            }
            catch
            {
            }
            try
            {
                // The value is checked before it is unboxed. A null or non-WindowState entry
                // leaves the field at its default, which for WindowState is Normal.
                object windowState = info.GetValue("WindowState", typeof(WindowState));
                if (windowState != null && windowState is WindowState)
                {
                    WindowState = (WindowState)windowState;
                }
            }
            catch
            {
                // A throw from GetValue, such as for a missing key, also leaves the state at
                // Normal.
                WindowState = WindowState.Normal;
            }
        }

        #region ISerializable Members

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("View", View);
            info.AddValue("Location", Location);
            info.AddValue("Size", Size);
            info.AddValue("ConsoleVisible", ConsoleVisible);
            info.AddValue("TreeWindows", TreeWindows);
            info.AddValue("NavBarOrder", NavBarOrder);
            info.AddValue("WindowState", WindowState);
        }

        #endregion
    }
}
