/*
 * Serializable record of a window's content ID, bounds and state, stored as each value in
 * TearOffWindowCollection.
 */
using System;
using System.Windows;

namespace Elderix.Communicator.Settings
{
    [Serializable]
    public class TearOffData
    {
        /// <summary>
        /// Starts with a null content ID, zero bounds and Normal state.
        /// </summary>
        public TearOffData()
        {
            ContentID = null;
            Left = 0;
            Top = 0;
            Height = 0;
            Width = 0;
            WindowState = WindowState.Normal;
        }

        public string ContentID { get; set; }
        public double Left { get; set; }
        public double Top { get; set; }
        public double Height { get; set; }
        public double Width { get; set; }
        public WindowState WindowState { get; set; }
    }
}
