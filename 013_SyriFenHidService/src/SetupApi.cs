using System;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace SyriFen.HidService
{
    /// <summary>
    /// Declarations for SetupAPI device interface enumeration. A list from SetupDiGetClassDevs must
    /// be released with SetupDiDestroyDeviceInfoList. SetupDiEnumDeviceInterfaces returns false
    /// once MemberIndex passes the last interface, which is how an index loop ends. The detail call
    /// names the ANSI export explicitly, so its detail structure is the ANSI form; RequiredSize
    /// reports the size the detail data needs. Failures show only as false or invalid return
    /// values, never as exceptions.
    /// </summary>
    internal class SetupApi
    {
        #region SP_DEVINFO_LIST
        /*
         * HDEVINFO SetupDiGetClassDevs(
         * LPGUID ClassGuid,
         * PCTSTR Enumerator,
         * HWND hwndParent,
         * DWORD Flags
         * );
         */

        /// <summary>
        /// Gets the class devs.
        /// </summary>
        /// <param name="ClassGuid">The class unique identifier.</param>
        /// <param name="Enumerator">The enumerator.</param>
        /// <param name="hwndParent">The HWND parent.</param>
        /// <param name="Flags">The flags.</param>
        /// <returns></returns>
        [DllImport("Setupapi.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr SetupDiGetClassDevs(
            ref Guid ClassGuid,
            [MarshalAs(UnmanagedType.LPStr)] string Enumerator,
            IntPtr hwndParent,
            UInt32 Flags);
        /*
         * BOOL SetupDiEnumDeviceInterfaces(
         * HDEVINFO DeviceInfoSet,
         * PSP_DEVINFO_DATA DeviceInfoData,
         * LPGUID InterfaceClassGuid,
         * DWORD MemberIndex,
         * PSP_DEVICE_INTERFACE_DATA DeviceInterfaceData
         * );
         */

        /// <summary>
        /// Setups the di enum device interfaces.
        /// </summary>
        /// <param name="DeviceInfoSet">The device information set.</param>
        /// <param name="DeviceInfoData">The <see cref="SyriFen.HidService.SP_DEVINFO_DATA"/> data.</param>
        /// <param name="InterfaceClassGuid">The interface class unique identifier.</param>
        /// <param name="MemberIndex">Index of the member.</param>
        /// <param name="DeviceInterfaceData">The <see cref="SyriFen.HidService.SP_DEVICE_INTERFACE_DATA"/> interface data.</param>
        /// <returns></returns>
        [DllImport("Setupapi.dll", CharSet = CharSet.Auto)]
        public static extern bool SetupDiEnumDeviceInterfaces(
           [In] IntPtr DeviceInfoSet,
           [In, MarshalAs(UnmanagedType.LPStruct)] SP_DEVINFO_DATA DeviceInfoData,
           ref Guid InterfaceClassGuid,
           [In] UInt32 MemberIndex,
           ref SP_DEVICE_INTERFACE_DATA DeviceInterfaceData
           );
        /*
         * BOOL SetupDiGetDeviceInterfaceDetailA(
         * HDEVINFO DeviceInfoSet,
         * PSP_DEVICE_INTERFACE_DATA DeviceInterfaceData,
         * PSP_DEVICE_INTERFACE_DETAIL_DATA DeviceInterfaceDetailData,
         * DWORD DeviceInterfaceDetailDataSize,
         * PDWORD RequiredSize,
         * PSP_DEVINFO_DATA DeviceInfoData
         * );
         */

        /// <summary>
        /// Setups the did get device interface detail a.
        /// </summary>
        /// <param name="DeviceInfoSet">The device information set.</param>
        /// <param name="DeviceInterfaceData">The device interface data.</param>
        /// <param name="DeviceInterfaceDetailData">The device interface detail data.</param>
        /// <param name="DeviceInterfaceDetailDataSize">Size of the device interface detail data.</param>
        /// <param name="RequiredSize">Size of the required.</param>
        /// <param name="DeviceInfoData">The device information data.</param>
        /// <returns></returns>
        [DllImport("Setupapi.dll", CharSet = CharSet.Auto)]
        public static extern bool SetupDiGetDeviceInterfaceDetailA(
            [In] IntPtr DeviceInfoSet,
            ref SP_DEVICE_INTERFACE_DATA DeviceInterfaceData,
            ref SP_DEVICE_INTERFACE_DETAIL_DATA_A DeviceInterfaceDetailData,
            [In] uint DeviceInterfaceDetailDataSize,
            ref uint RequiredSize,
            [Out, MarshalAs(UnmanagedType.LPStruct)] SP_DEVINFO_DATA DeviceInfoData);

        /*
         * BOOL SetupDiDestroyDeviceInfoList(
         * HDEVINFO DeviceInfoSet
         * );
         */

        /// <summary>
        /// Setups the did destroy device information list.
        /// </summary>
        /// <param name="DeviceInfoSet">The device information set.</param>
        /// <returns></returns>
        [DllImport("Setupapi.dll", CharSet = CharSet.Auto)]
        public static extern bool SetupDiDestroyDeviceInfoList(
            [In] IntPtr DeviceInfoSet);

        #endregion //SP_DEVINFO_LIST
    }
}
