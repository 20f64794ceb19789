/*
 * Bit flags combined with |; LargeIcon is zero, so it is the default and HasFlag(LargeIcon) is
 * always true.
 */
using System;

namespace Elderix.Communicator.Views.HelperClasses
{
    [Flags]
    public enum SHGFI
    {
        DisplayName = 0x00000200,
        Icon = 0x00000100,
        LargeIcon = 0x00000000,    // get large icon
        SmallIcon = 0x00000001,    // get small icon
        SysIconIndex = 0x00004000,
        Typename = 0x00000400,
        UseFileAttributes = 0x00000010
    }
}
