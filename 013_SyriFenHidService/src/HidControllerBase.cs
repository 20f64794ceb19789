using System;
using System.IO;
using System.Text;
using Microsoft.Win32.SafeHandles;
using SyriFen.Utilities;

namespace SyriFen.HidService
{
    /// <summary>
    /// Hid Controller Base class for HIDD
    /// </summary>
    internal class HidControllerBase : IDisposable
    {
        /// <summary>
        /// Buffer size for the overlapped FileStream only; HidController reads into its own
        /// 256-byte array.
        /// </summary>
        private const int DEFAULT_STREAM_BUFFER_SIZE = 256;

        private string devicePath;

        private HIDD_ATTRIBUTES hiddAttributes;
        private IntPtr preparsedData;
        private HIDP_CAPS capabilities;

        private DeviceButtonCapabilities[] buttonCapabilities;
        private uint usageLength;

        private FileStream asyncStream;
        /// <summary>
        /// IntPtr.Zero means "not open". The DevicePath setter and Dispose test this handle against
        /// it.
        /// </summary>
        private IntPtr readWriteHandle = IntPtr.Zero;
        private IntPtr asyncHandle = IntPtr.Zero;
        private readonly LockHelper syncLock =
            new LockHelper(LockHelper.ID.HIDCONTROLLER);

        private string vendorName, productName;
        /// <summary>
        /// Gets the name of the vendor.
        /// </summary>
        /// <value>The name of the vendor.</value>
        public string VendorName
        {
            get { return vendorName; }
        }

        /// <summary>
        /// Gets the name of the product.
        /// </summary>
        /// <value>The name of the product.</value>
        public string ProductName
        {
            get { return productName; }
        }

        /// <summary>
        /// Gets or sets the device path.
        /// </summary>
        /// <value>The device path.</value>
        /// <exception cref="System.InvalidOperationException">Can't change USB device path once device is opened</exception>
        public string DevicePath
        {
            get { return devicePath; }
            set
            {
                // The path is fixed while the read/write handle is held; close the device before
                // changing it.
                if (readWriteHandle != IntPtr.Zero)
                {
                    throw new InvalidOperationException("Can't change USB device path once device is opened");
                }
                devicePath = value;
            }
        }

        /// <summary>
        /// Gets the asynchronous stream.
        /// </summary>
        /// <value>The asynchronous stream.</value>
        protected FileStream AsyncStream
        {
            get { return asyncStream; }
        }

        /// <summary>
        /// Gets the HID dd attributes.
        /// </summary>
        /// <value>The HID dd attributes.</value>
        protected HIDD_ATTRIBUTES HiddAttributes
        {
            get { return hiddAttributes; }
        }

        /// <summary>
        /// Gets the preparsed data.
        /// </summary>
        /// <value>The preparsed data.</value>
        protected IntPtr PreparsedData
        {
            get { return preparsedData; }
        }

        /// <summary>
        /// Gets the capabilities.
        /// </summary>
        /// <value>The capabilities.</value>
        protected HIDP_CAPS Capabilities
        {
            get { return capabilities; }
        }

        /// <summary>
        /// Gets the length of the usage.
        /// </summary>
        /// <value>The length of the usage.</value>
        protected uint UsageLength
        {
            get { return usageLength; }
        }

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the HidControllerBase class.
        /// </summary>
        protected HidControllerBase()
        {
        }


        /// <summary>
        /// Initializes a new instance of the HidControllerBase class.
        /// </summary>
        /// <param name="devicePath">The device path.</param>
        /// <exception cref="System.ArgumentException">devicePath must not be null</exception>
        public HidControllerBase(string devicePath)
        {
            // Only null is rejected; an empty path is accepted here and only fails when the file
            // is opened.
            if (devicePath == null)
            {
                throw new ArgumentException("devicePath must not be null");
            }
            this.devicePath = devicePath;
        }

        /// <summary>
        /// Finalizes an instance of the HidControllerBase class.
        /// </summary>
        ~HidControllerBase()
        {
            // Dispose() passes disposing = true, so finalization also takes the locked close path.
            Dispose();
        }
        #endregion Constructors

        /// <summary>
        /// Hid the open file.
        /// </summary>
        /// <param name="bEnableReading">if set to <c>true</c> [become enable reading].</param>
        /// <exception cref="SyriFen.HidService.HidException">
        /// Error opening read handle
        /// or
        /// Error opening async handle
        /// or
        /// Error obtaining HIDD_ATTRIBUTES
        /// or
        /// Error obtaining PreparsedData
        /// or
        /// Error opening HID device
        /// </exception>
        public virtual void HidOpenFile(bool bEnableReading)
        {
            bool fOpenOK = false;

            using (TimedLock.Lock(syncLock))
            {
                try
                {
                    // Synchronous handle (no flags). It is used for the string, attribute and
                    // capability queries and for HidWrite.
                    readWriteHandle = Kernel32Dll.CreateFile(devicePath, FileAccess.ReadWrite, FileShare.ReadWrite, 0, FileMode.Open, 0,  /* synchronous I/O*/IntPtr.Zero);
                    if (readWriteHandle == HidSupport.INVALID_HANDLE_VALUE)
                    {
                        // The throw passes through the finally below, which releases whatever was
                        // opened so far.
                        throw new HidException("Error opening read handle");
                    }

                    // open asynchronous stream for receiving data
                    if (bEnableReading)
                    {
                        // A second handle with FILE_FLAG_OVERLAPPED is needed because the
                        // FileStream is created with isAsync true for BeginRead.
                        asyncHandle = Kernel32Dll.CreateFile(devicePath, FileAccess.ReadWrite, FileShare.ReadWrite, 0, FileMode.Open, Kernel32Dll.FILE_FLAG_OVERLAPPED, IntPtr.Zero);
                        if (asyncHandle == HidSupport.INVALID_HANDLE_VALUE)
                        {
                            throw new HidException("Error opening async handle");
                        }
                        // ownsHandle is false, so closing the stream leaves the raw handle open;
                        // HidCloseFile closes it separately with CloseHandle.
                        asyncStream = new FileStream(new SafeFileHandle(asyncHandle, false), FileAccess.ReadWrite, DEFAULT_STREAM_BUFFER_SIZE, true);
                    }

                    // One 512-character builder is reused for both strings; its capacity is the
                    // size passed to the driver.
                    StringBuilder sb = new StringBuilder(512);
                    Hid.HidD_GetManufacturerString(readWriteHandle, sb, (uint)sb.Capacity);
                    vendorName = sb.ToString();
                    Hid.HidD_GetProductString(readWriteHandle, sb, (uint)sb.Capacity);
                    productName = sb.ToString();

                    hiddAttributes = new HIDD_ATTRIBUTES();
                    // HIDD_ATTRIBUTES is a class (HidCloseFile sets it to null), so passing the
                    // property fills the stored instance.
                    if (!Hid.HidD_GetAttributes(readWriteHandle, HiddAttributes))
                    {
                        throw new HidException("Error obtaining HIDD_ATTRIBUTES");
                    }

                    IntPtr pData = IntPtr.Zero;
                    bool bData = Hid.HidD_GetPreparsedData(readWriteHandle, ref pData);
                    // Stored before the result is checked, so the cleanup in finally frees it on
                    // every path.
                    preparsedData = pData;
                    if (!bData)
                    {
                        throw new HidException("Error obtaining PreparsedData");
                    }

                    capabilities = new HIDP_CAPS();
                    // HIDP_CAPS is also a class, so the call fills the stored capabilities object.
                    Hid.HidP_GetCaps(PreparsedData, Capabilities);

                    // The array is sized from the reported count. buttonCapsLength is passed by
                    // reference for the count returned, and zero capabilities gives an empty array.
                    buttonCapabilities = new DeviceButtonCapabilities[capabilities.NumberInputButtonCaps];
                    ushort buttonCapsLength = capabilities.NumberInputButtonCaps;
                    Hid.HidP_GetButtonCaps(
                        HidReportType.Input,
                        buttonCapabilities,
                        ref buttonCapsLength,
                        preparsedData);

                    // The maximum number of usages one input report can carry. HidController sizes
                    // its usage array from it, and it is reset to 0 on close.
                    usageLength = Hid.HidP_MaxUsageListLength(
                        HIDP_REPORT_TYPE.HidP_Input, 0, PreparsedData);
                    fOpenOK = true;
                }
                catch (Exception ex)
                {
                    // HidExceptions keep their specific message; any other failure is wrapped with
                    // the generic one.
                    if (ex is HidException)
                    {
                        throw;
                    }
                    throw new HidException("Error opening HID device", ex);
                }
                finally
                {
                    // On any failure the partly opened handles and preparsed data are released
                    // before the exception leaves.
                    if (fOpenOK == false)
                    {
                        HidCloseFile();
                    }
                }
            }
        }

        /// <summary>
        /// Hid the close file.
        /// </summary>
        public virtual void HidCloseFile()
        {
            // Reset before the lock is taken; after close, Capabilities and HiddAttributes read as
            // null.
            usageLength = 0;
            capabilities = null;
            hiddAttributes = null;

            // Cleanup things allocated
            using (TimedLock.Lock(syncLock))
            {
                if (PreparsedData != IntPtr.Zero)
                {
                    Hid.HidD_FreePreparsedData(PreparsedData);
                    preparsedData = IntPtr.Zero;
                }
                // The stream is closed before its handle because the stream does not own that
                // handle.
                if (AsyncStream != null)
                {
                    AsyncStream.Close();
                }
                asyncStream = null;
                // Both sentinels are checked, so a failed CreateFile result is never passed to
                // CloseHandle.
                if (asyncHandle != HidSupport.INVALID_HANDLE_VALUE && asyncHandle != IntPtr.Zero)
                {
                    Kernel32Dll.CloseHandle(asyncHandle);
                    asyncHandle = IntPtr.Zero;
                }
                if (readWriteHandle != HidSupport.INVALID_HANDLE_VALUE && readWriteHandle != IntPtr.Zero)
                {
                    Kernel32Dll.CloseHandle(readWriteHandle);
                    readWriteHandle = IntPtr.Zero;
                }
                readWriteHandle = IntPtr.Zero;
            }
        }
        #region Writing
        /// <summary>
        /// Hid the write.
        /// </summary>
        /// <param name="bytes">The bytes.</param>
        /// <param name="length">The length.</param>
        /// <exception cref="SyriFen.HidService.HidException">Error writing to HID device</exception>
        public virtual void HidWrite(byte[] bytes, int length)
        {
            // Writes on the synchronous handle, so the call blocks until the write completes.
            uint bytesWritten = 0;

            if (!Kernel32Dll.WriteFile(
                   readWriteHandle,
                   bytes,
                   (uint)length,
                   ref bytesWritten,
                   IntPtr.Zero) || bytesWritten != (uint)length)
            {
                throw new HidException("Error writing to HID device");
            }
        }
        #endregion Writing

        #region IDisposable

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing">if set to <c>true</c> to release only managed resources.</param>
        public virtual void Dispose(bool disposing)
        {
            // Both branches close the file only while the read/write handle is set; only the
            // disposing branch takes the lock.
            if (disposing)
            {
                using (TimedLock.Lock(syncLock))
                {
                    // we are only interested in cleaning up unmanaged resources here.
                    // managed resources will clean themselves up.
                    if (readWriteHandle != IntPtr.Zero)
                    {
                        HidCloseFile();
                    }
                }
            }
            else
            {
                if (readWriteHandle != IntPtr.Zero)
                {
                    // we are only interested in cleaning up unmanaged resources here.
                    // managed resources will clean themselves up.
                    HidCloseFile();
                }
            }
        }
        #endregion IDisposable
    }
}
