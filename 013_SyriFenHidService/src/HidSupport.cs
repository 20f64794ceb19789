/*
 * Gets the HID class GUID, opens a SetupAPI device information set limited to present devices that
 * expose interfaces, and walks those interfaces by index, reading each one's detail into a
 * fixed-size ANSI structure to collect its device path; the set is destroyed once the walk ends.
 */
using System;
using System.Collections.Specialized;
using System.Runtime.InteropServices;

namespace SyriFen.HidService
{
    /// <summary>
    /// Lists the HID device interfaces present (SetupAPI).
    /// </summary>
    internal static class HidSupport
    {
        public static readonly IntPtr INVALID_HANDLE_VALUE = new IntPtr(-1);

        private const uint DIGCF_PRESENT = 0x00000002;
        private const uint DIGCF_DEVICEINTERFACE = 0x00000010;

        /// <summary>
        /// Gets the device paths of the connected HID devices (empty if the list cannot be had).
        /// </summary>
        public static StringCollection GetConnectedHidDevicePaths()
        {
            StringCollection paths = new StringCollection();
            Guid hidGuid;
            Hid.HidD_GetHidGuid(out hidGuid);

            IntPtr deviceInfoSet = SetupApi.SetupDiGetClassDevs(ref hidGuid, null, IntPtr.Zero, DIGCF_PRESENT | DIGCF_DEVICEINTERFACE);
            // When the set cannot be opened, the caller gets an empty collection rather than an
            // exception.
            if (deviceInfoSet == INVALID_HANDLE_VALUE)
            {
                return paths;
            }
            try
            {
                SP_DEVICE_INTERFACE_DATA interfaceData = new SP_DEVICE_INTERFACE_DATA();
                // SetupAPI needs cbSize set to the structure's size before the first enumeration
                // call.
                interfaceData.cbSize = (uint)Marshal.SizeOf(interfaceData);
                // The loop ends at the first index for which enumeration returns false.
                for (uint index = 0; SetupApi.SetupDiEnumDeviceInterfaces(deviceInfoSet, null, ref hidGuid, index, ref interfaceData); index++)
                {
                    SP_DEVICE_INTERFACE_DETAIL_DATA_A detail = new SP_DEVICE_INTERFACE_DETAIL_DATA_A();
                    // The fixed part of the ANSI detail data: 8 on 64-bit, 5 on 32-bit.
                    detail.cbSize = IntPtr.Size == 8 ? 8u : 5u;
                    uint requiredSize = 0;
                    // An interface whose detail call fails is skipped; requiredSize is not used to
                    // retry.
                    if (SetupApi.SetupDiGetDeviceInterfaceDetailA(deviceInfoSet, ref interfaceData, ref detail,
                        (uint)Marshal.SizeOf(detail), ref requiredSize, null))
                    {
                        paths.Add(detail.DevicePath);
                    }
                }
            }
            finally
            {
                // Runs even if a call above throws.
                SetupApi.SetupDiDestroyDeviceInfoList(deviceInfoSet);
            }
            return paths;
        }
    }
}
