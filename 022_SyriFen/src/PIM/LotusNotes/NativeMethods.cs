/*
 * Declares the user32 functions for finding a window and sending it a message; CharSet.Auto lets
 * the marshaller pick the platform's string encoding for the class and window names.
 */
using System;
using System.Runtime.InteropServices;

namespace SyriFen.PIM.LotusNotes
{
    class NativeMethods
    {
        // HWND WINAPI FindWindowEx(HWND hwndParent, HWND hwndChildAfter, LPCTSTR lpszClass, LPCTSTR lpszWindow);
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr FindWindowEx(IntPtr parent, IntPtr child, string className, string windowName);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr SendMessage(IntPtr hwnd, Int32 message, Int32 wParam, Int32 lParam);
    }
}
