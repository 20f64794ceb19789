namespace Elderix.Standard
{
    using System;

    /// <summary>Window messages.</summary>
    public enum WM : uint
    {
        GETMINMAXINFO = 0x0024,
        WINDOWPOSCHANGING = 0x0046,
        NCCALCSIZE = 0x0083,
        NCHITTEST = 0x0084,
        NCACTIVATE = 0x0086,
        NCRBUTTONUP = 0x00A5,
        SYSCOMMAND = 0x0112,
    }

    /// <summary>WM_NCHITTEST results.</summary>
    public enum HT
    {
        NOWHERE = 0,
        CAPTION = 2,
        LEFT = 10,
        RIGHT = 11,
        TOP = 12,
        TOPLEFT = 13,
        TOPRIGHT = 14,
        BOTTOM = 15,
        BOTTOMLEFT = 16,
        BOTTOMRIGHT = 17,
    }

    /// <summary>System menu commands.</summary>
    public enum SC : uint
    {
        SIZE = 0xF000,
        MOVE = 0xF010,
        MINIMIZE = 0xF020,
        MAXIMIZE = 0xF030,
        RESTORE = 0xF120,
    }

    /// <summary>Menu item flags.</summary>
    [Flags]
    public enum MF : uint
    {
        ENABLED = 0x0000,
        GRAYED = 0x0001,
        DISABLED = 0x0002,
    }

    /// <summary>SetWindowPos flags.</summary>
    [Flags]
    public enum SWP : uint
    {
        NOSIZE = 0x0001,
        NOMOVE = 0x0002,
        NOZORDER = 0x0004,
        NOACTIVATE = 0x0010,
        DRAWFRAME = 0x0020,
        NOOWNERZORDER = 0x0200,
    }

    /// <summary>TrackPopupMenuEx flags.</summary>
    [Flags]
    public enum TPM : uint
    {
        LEFTBUTTON = 0x0000,
        RETURNCMD = 0x0100,
    }

    /// <summary>Window show states.</summary>
    public enum SW
    {
        HIDE = 0,
        SHOWNORMAL = 1,
        SHOWMINIMIZED = 2,
        SHOWMAXIMIZED = 3,
    }

    /// <summary>GetSystemMetrics indexes.</summary>
    public enum SM
    {
        TABLETPC = 86,
    }
}
