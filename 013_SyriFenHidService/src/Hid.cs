using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace SyriFen.HidService
{
    /// <summary>
    /// Declarations for hid.dll (HidD_* device queries, HidP_* report parsing).
    /// </summary>
    internal class Hid
    {
        [DllImport("hid.dll")]
        public static extern void HidD_GetHidGuid(out Guid HidGuid);

        [DllImport("hid.dll", CharSet = CharSet.Unicode)]
        public static extern bool HidD_GetManufacturerString(IntPtr HidDeviceObject, StringBuilder Buffer, uint BufferLength);

        [DllImport("hid.dll", CharSet = CharSet.Unicode)]
        public static extern bool HidD_GetProductString(IntPtr HidDeviceObject, StringBuilder Buffer, uint BufferLength);

        [DllImport("hid.dll")]
        public static extern bool HidD_GetAttributes(IntPtr HidDeviceObject, [In, Out] HIDD_ATTRIBUTES Attributes);

        [DllImport("hid.dll")]
        public static extern bool HidD_GetPreparsedData(IntPtr HidDeviceObject, ref IntPtr PreparsedData);

        [DllImport("hid.dll")]
        public static extern bool HidD_FreePreparsedData(IntPtr PreparsedData);

        [DllImport("hid.dll")]
        public static extern uint HidP_GetCaps(IntPtr PreparsedData, [In, Out] HIDP_CAPS Capabilities);

        [DllImport("hid.dll")]
        public static extern uint HidP_GetButtonCaps(HidReportType ReportType, [In, Out] DeviceButtonCapabilities[] ButtonCaps, ref ushort ButtonCapsLength, IntPtr PreparsedData);

        [DllImport("hid.dll")]
        public static extern uint HidP_MaxUsageListLength(HIDP_REPORT_TYPE ReportType, ushort UsagePage, IntPtr PreparsedData);

        [DllImport("hid.dll")]
        public static extern uint HidP_GetUsagesEx(HIDP_REPORT_TYPE ReportType, ushort LinkCollection, [In, Out] USAGE_AND_PAGE[] ButtonList, ref uint UsageLength, IntPtr PreparsedData, byte[] Report, uint ReportLength);
    }

    /// <summary>
    /// Declarations for the kernel32 file calls used on HID device paths.
    /// </summary>
    internal class Kernel32Dll
    {
        public const uint FILE_FLAG_OVERLAPPED = 0x40000000;

        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern IntPtr CreateFile(string lpFileName, [MarshalAs(UnmanagedType.U4)] FileAccess dwDesiredAccess,
            [MarshalAs(UnmanagedType.U4)] FileShare dwShareMode, int lpSecurityAttributes,
            [MarshalAs(UnmanagedType.U4)] FileMode dwCreationDisposition, uint dwFlagsAndAttributes, IntPtr hTemplateFile);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool CloseHandle(IntPtr hObject);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool WriteFile(IntPtr hFile, byte[] lpBuffer, uint nNumberOfBytesToWrite, ref uint lpNumberOfBytesWritten, IntPtr lpOverlapped);
    }

    /// <summary>
    /// HIDD_ATTRIBUTES; a class so it is filled in place. Size is set for the driver.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal class HIDD_ATTRIBUTES
    {
        public int Size = Marshal.SizeOf(typeof(HIDD_ATTRIBUTES));
        public ushort VendorID;
        public ushort ProductID;
        public ushort VersionNumber;
    }

    /// <summary>
    /// HIDP_CAPS; a class so it is filled in place.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal class HIDP_CAPS
    {
        public ushort Usage;
        public ushort UsagePage;
        public ushort InputReportByteLength;
        public ushort OutputReportByteLength;
        public ushort FeatureReportByteLength;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 17)]
        public ushort[] Reserved;
        public ushort NumberLinkCollectionNodes;
        public ushort NumberInputButtonCaps;
        public ushort NumberInputValueCaps;
        public ushort NumberInputDataIndices;
        public ushort NumberOutputButtonCaps;
        public ushort NumberOutputValueCaps;
        public ushort NumberOutputDataIndices;
        public ushort NumberFeatureButtonCaps;
        public ushort NumberFeatureValueCaps;
        public ushort NumberFeatureDataIndices;
    }

    /// <summary>
    /// HIDP_BUTTON_CAPS, with the Range arm of its union.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct DeviceButtonCapabilities
    {
        public ushort UsagePage;
        public byte ReportID;
        [MarshalAs(UnmanagedType.U1)]
        public bool IsAlias;
        public ushort BitField;
        public ushort LinkCollection;
        public ushort LinkUsage;
        public ushort LinkUsagePage;
        [MarshalAs(UnmanagedType.U1)]
        public bool IsRange;
        [MarshalAs(UnmanagedType.U1)]
        public bool IsStringRange;
        [MarshalAs(UnmanagedType.U1)]
        public bool IsDesignatorRange;
        [MarshalAs(UnmanagedType.U1)]
        public bool IsAbsolute;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
        public uint[] Reserved;
        public ushort UsageMin;
        public ushort UsageMax;
        public ushort StringMin;
        public ushort StringMax;
        public ushort DesignatorMin;
        public ushort DesignatorMax;
        public ushort DataIndexMin;
        public ushort DataIndexMax;
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct USAGE_AND_PAGE
    {
        public ushort Usage;
        public ushort UsagePage;
    }

    internal enum HIDP_REPORT_TYPE
    {
        HidP_Input = 0
    }

    internal enum HidReportType
    {
        Input = 0
    }

    /// <summary>
    /// SP_DEVINFO_DATA; a class so null can be passed.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal class SP_DEVINFO_DATA
    {
        public uint cbSize = (uint)Marshal.SizeOf(typeof(SP_DEVINFO_DATA));
        public Guid ClassGuid;
        public uint DevInst;
        public IntPtr Reserved;
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct SP_DEVICE_INTERFACE_DATA
    {
        public uint cbSize;
        public Guid InterfaceClassGuid;
        public uint Flags;
        public IntPtr Reserved;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    internal struct SP_DEVICE_INTERFACE_DETAIL_DATA_A
    {
        public uint cbSize;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string DevicePath;
    }
}
