/*
 * Bit flags for modifier keys, combinable by OR: Alt|Shift gives 0x0005.
 */
using System;

namespace Elderix.NativeMethods
{
    [Flags()]
    public enum ModifierKeys : uint
    {
        Alt = 0x0001,
        Control = 0x0002,
        Shift = 0x0004,
        Win = 0x0008,
    }
}
