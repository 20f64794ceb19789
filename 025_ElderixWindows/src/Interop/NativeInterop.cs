using System;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using Elderix.Standard;

namespace Elderix.Windows.Interop
{
    /// <summary>
    /// Handles one window message; sets handled to stop further processing.
    /// </summary>
    public delegate IntPtr MessageHandler(IntPtr wParam, IntPtr lParam, ref bool handled);

    /// <summary>
    /// Converts between device pixels and WPF's device independent units.
    /// </summary>
    public class DpiHelper
    {
        /// <summary>
        /// Converts a point in device pixels to logical units of the visual's presentation source.
        /// </summary>
        public Point DevicePixelsToLogical(Visual visual, Point devicePoint)
        {
            var source = PresentationSource.FromVisual(visual);
            if (source == null || source.CompositionTarget == null)
            {
                return devicePoint;
            }

            return source.CompositionTarget.TransformFromDevice.Transform(devicePoint);
        }
    }

    /// <summary>
    /// Native window helpers for WPF windows.
    /// </summary>
    public static class WindowInteropExtensions
    {
        /// <summary>
        /// The window's rectangle in screen device pixels.
        /// </summary>
        public static Rect GetWindowRect(this Window window)
        {
            RECT rect;
            if (!NativeMethods.GetWindowRect(new WindowInteropHelper(window).Handle, out rect))
            {
                return Rect.Empty;
            }

            return new Rect(rect.Left, rect.Top, rect.Right - rect.Left, rect.Bottom - rect.Top);
        }
    }
}
