namespace Elderix.Standard
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// user32 functions used by the frameless window behavior.
    /// </summary>
    public static class NativeMethods
    {
        [DllImport("user32.dll")]
        public static extern IntPtr GetSystemMenu(IntPtr hWnd, [MarshalAs(UnmanagedType.Bool)] bool bRevert);

        [DllImport("user32.dll")]
        public static extern MF EnableMenuItem(IntPtr hMenu, SC uIDEnableItem, MF uEnable);

        [DllImport("user32.dll")]
        public static extern uint TrackPopupMenuEx(IntPtr hmenu, TPM fuFlags, int x, int y, IntPtr hwnd, IntPtr lptpm);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool PostMessage(IntPtr hWnd, WM Msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr DefWindowProc(IntPtr hWnd, WM Msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll")]
        public static extern int GetSystemMetrics(SM nIndex);

        [DllImport("user32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool GetWindowRect(IntPtr hWnd, out RECT lpRect);

        [DllImport("user32.dll", EntryPoint = "GetWindowPlacement", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool GetWindowPlacementNative(IntPtr hwnd, ref WINDOWPLACEMENT lpwndpl);

        /// <summary>
        /// Returns the show state and positions of the window; throws when the call fails.
        /// </summary>
        public static WINDOWPLACEMENT GetWindowPlacement(IntPtr hwnd)
        {
            var placement = new WINDOWPLACEMENT { length = Marshal.SizeOf(typeof(WINDOWPLACEMENT)) };
            if (!GetWindowPlacementNative(hwnd, ref placement))
            {
                throw new System.ComponentModel.Win32Exception(Marshal.GetLastWin32Error());
            }

            return placement;
        }

        /// <summary>
        /// The signed x coordinate in the low word of a message's lParam.
        /// </summary>
        public static int GetXFromlParam(this IntPtr lParam)
        {
            return unchecked((short)(lParam.ToInt64() & 0xFFFF));
        }

        /// <summary>
        /// The signed y coordinate in the high word of a message's lParam.
        /// </summary>
        public static int GetYFromlParam(this IntPtr lParam)
        {
            return unchecked((short)((lParam.ToInt64() >> 16) & 0xFFFF));
        }
    }
}
