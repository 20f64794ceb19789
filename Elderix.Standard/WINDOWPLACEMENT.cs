namespace Elderix.Standard
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Win32 WINDOWPLACEMENT structure (show state and restored, minimized and maximized
    /// positions of a window). Two placements are equal when all their fields are equal.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential)]
    public struct WINDOWPLACEMENT
    {
        /// <summary>
        /// Win32 expects this to hold Marshal.SizeOf(WINDOWPLACEMENT) before GetWindowPlacement or
        /// SetWindowPlacement.
        /// </summary>
        public int length;
        public int flags;
        public SW showCmd;
        public POINT ptMinPosition;
        public POINT ptMaxPosition;
        public RECT rcNormalPosition;

        public static bool operator ==(WINDOWPLACEMENT left, WINDOWPLACEMENT right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(WINDOWPLACEMENT left, WINDOWPLACEMENT right)
        {
            return !left.Equals(right);
        }

        public override bool Equals(object obj)
        {
            if (!(obj is WINDOWPLACEMENT))
            {
                return false;
            }

            var other = (WINDOWPLACEMENT)obj;
            // POINT and RECT are compared with the default struct Equals, which compares every
            // field.
            return this.length == other.length
                && this.flags == other.flags
                && this.showCmd == other.showCmd
                && this.ptMinPosition.Equals(other.ptMinPosition)
                && this.ptMaxPosition.Equals(other.ptMaxPosition)
                && this.rcNormalPosition.Equals(other.rcNormalPosition);
        }

        public override int GetHashCode()
        {
            // Shifting flags and showCmd keeps equal small values from cancelling length out.
            // Equal placements always hash alike because only the fields compared by Equals are
            // used.
            return this.length ^ (this.flags << 4) ^ ((int)this.showCmd << 8) ^ this.ptMinPosition.GetHashCode()
                ^ this.ptMaxPosition.GetHashCode() ^ this.rcNormalPosition.GetHashCode();
        }
    }
}
