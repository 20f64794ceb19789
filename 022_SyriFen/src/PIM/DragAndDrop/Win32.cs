/*
 * Declares Win32 user32 calls for finding windows and dialog controls and for posting or sending
 * messages, with the message ids used alongside them. CharSet.Auto makes the string arguments
 * Unicode on Windows NT-based systems.
 */
using System;
using System.Runtime.InteropServices;

namespace SyriFen.PIM.DragAndDrop
{
    internal class Win32
    {
        /// <summary>
        /// Standard Win32 ids; WM_USER is where application-defined messages begin.
        /// </summary>
        public enum Msg
        {
            WM_NCHITTEST = 0x0084,
            WM_USER = 0x0400,
            WM_COMMAND = 0x0111,
        }

        [DllImport("user32.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto)]
        public static extern IntPtr FindWindow(string _ClassName, string _WindowName);
        [DllImport("user32.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto)]
        public static extern IntPtr FindWindowEx (IntPtr parent, IntPtr child, string className, string windowName);
        [DllImport("user32.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto)]
        public static extern IntPtr GetDlgItem(IntPtr hwnd, int itemNum);
        /// <summary>
        /// PostMessage queues the message and returns at once; SendMessage waits until the target
        /// window has handled it.
        /// </summary>
        [DllImport("user32.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto)]
        public static extern bool PostMessage(IntPtr hwnd, int message, int wParam, int lParam);
        [DllImport("user32.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto)]
        public static extern bool SendMessage(IntPtr hwnd, int message, int wParam, int lParam);

        /// <summary>
        /// Private so the class only serves as a holder of static imports.
        /// </summary>
        private Win32()
        {
        }
    }
}
