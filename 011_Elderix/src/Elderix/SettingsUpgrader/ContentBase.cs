/*
 * A user-control base class with a nested serializable State for a view's window layout: torn-off
 * flag, width and height, location, size and window state. GetObjectData writes six keys. The
 * serialization constructor reads each key in its own try block, so a key missing from the stored
 * data leaves only that field at its default while the rest still load.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Runtime.Serialization;

namespace Elderix.SettingsUpgrader
{
    internal class ContentBase : UserControl
    {
        [Serializable]
        private class State : ISerializable
        {
            /// <summary>
            /// Defaults to false when "TornOff" is absent.
            /// </summary>
            public bool TornOff;
            public double Width;
            public double Height;
            public Point location;
            /// <summary>
            /// Size and the separate Width and Height fields are saved under different keys, and
            /// nothing here keeps them in step.
            /// </summary>
            public Size size;
            /// <summary>
            /// Defaults to WindowState.Normal, the zero value, when the "State" key is missing.
            /// </summary>
            public WindowState state;

            internal State()
            {
            }

            protected State(SerializationInfo info, StreamingContext context)
            {
                try
                {
                    this.TornOff = info.GetBoolean("TornOff");
                }
                catch (SerializationException)
                {
                }

                try
                {
                    this.size = (Size)info.GetValue("Size", typeof(Size));
                }
                catch (SerializationException)
                {
                }

                try
                {
                    this.location = (Point)info.GetValue("Location", typeof(Point));
                }
                catch (SerializationException)
                {
                }

                try
                {
                    this.Height = info.GetDouble("Height");
                }
                catch (SerializationException)
                {
                }

                try
                {
                    this.Width = info.GetDouble("Width");
                }
                catch (SerializationException)
                {
                }

                try
                {
                    this.state = (WindowState)info.GetValue("State", typeof(WindowState));
                }
                catch (SerializationException)
                {
                }
            }

            public void GetObjectData(SerializationInfo info, StreamingContext context)
            {
                info.AddValue("TornOff", this.TornOff);

                info.AddValue("Height", this.Height);
                info.AddValue("Width", this.Width);

                // Size and Point are structs, so they are stored boxed and read back by GetValue
                // with the matching type.
                info.AddValue("Size", this.size);
                info.AddValue("Location", this.location);
                info.AddValue("State", this.state);
            }
        }
    }
}
