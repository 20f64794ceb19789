/*
 * Asks the Windows shell, through SHGetFileInfo, for the icon of a path and turns the returned
 * icon handle into a WPF BitmapSource. GetAssociatedApplicationImage is the large-icon form of
 * GetAssociatedFileImage. The private struct and the two imports mirror the native declarations
 * that the call needs.
 */
namespace Elderix.Communicator
{
    using System;
    using System.Runtime.InteropServices;
    using System.Windows;
    using System.Windows.Interop;
    using System.Windows.Media.Imaging;

    /// <summary>
    /// The shell's icon for a file, folder or program, as a WPF image; null when the shell has
    /// none.
    /// </summary>
    public static class AssociatedIconHelper
    {
        private const uint SHGFI_ICON = 0x100;
        private const uint SHGFI_LARGEICON = 0x0;
        private const uint SHGFI_SMALLICON = 0x1;

        public static BitmapSource GetAssociatedFileImage(string path, bool smallIcon)
        {
            var info = new SHFILEINFO();
            // The struct size tells the shell how much it may write, and the flags request the
            // icon handle in the small or large size.
            IntPtr result = SHGetFileInfo(path, 0, ref info, (uint)Marshal.SizeOf(info), SHGFI_ICON | (smallIcon ? SHGFI_SMALLICON : SHGFI_LARGEICON));
            // A zero result and a missing handle both mean there is no icon, and the method
            // returns null.
            if (result == IntPtr.Zero || info.hIcon == IntPtr.Zero)
            {
                return null;
            }

            try
            {
                return Imaging.CreateBitmapSourceFromHIcon(info.hIcon, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
            }
            finally
            {
                // The caller owns the handle once SHGetFileInfo returns it, so finally releases it
                // whether or not the conversion throws.
                DestroyIcon(info.hIcon);
            }
        }

        public static BitmapSource GetAssociatedApplicationImage(string path)
        {
            return GetAssociatedFileImage(path, false);
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        private struct SHFILEINFO
        {
            public IntPtr hIcon;
            public int iIcon;
            public uint dwAttributes;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szDisplayName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            public string szTypeName;
        }

        [DllImport("shell32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, uint cbFileInfo, uint uFlags);

        [DllImport("user32.dll")]
        private static extern bool DestroyIcon(IntPtr hIcon);
    }
}
