/*
 * Copies dropped OLE data out of its storage medium into a managed MemoryStream. GetStreamData
 * asks the COM side of a WPF data object for the named format, on a stream or in global memory,
 * and turns the returned medium into the local STGMEDIUM. It then reads that medium with
 * ReadStream or ReadGlobal inside a using block, so the caller gets a copy that outlives the
 * disposed medium. NativeTools.Release frees such a medium through ole32.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using ComTypes = System.Runtime.InteropServices.ComTypes;

namespace SyriFen.PIM.InteropServices.Ole
{
    /// <summary>
    /// TYMED: how a storage medium holds its data.
    /// </summary>
    [Flags]
    public enum MediumType
    {
        /// <summary>
        /// The values are the Win32 TYMED flags, so the tymed field of a COM STGMEDIUM casts
        /// straight to this enum.
        /// </summary>
        Null = 0,
        HGlobal = 1,
        File = 2,
        IStream = 4,
        IStorage = 8,
        Gdi = 16,
        MetaFilePict = 32,
        EnhMetaFile = 64,
    }

    /// <summary>
    /// The OLE STGMEDIUM structure, with the unknown for release kept as a raw pointer so
    /// ReleaseStgMedium can free it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct STGMEDIUM
    {
        /// <summary>
        /// The field order matches the native STGMEDIUM: the medium type, then the handle or
        /// pointer, then the release unknown.
        /// </summary>
        public MediumType MediumType;
        public IntPtr Data;
        public IntPtr UnkForRelease;
    }
}

namespace SyriFen.PIM.InteropServices
{
    using SyriFen.PIM.InteropServices.Ole;

    public static class NativeTools
    {
        [DllImport("ole32.dll")]
        private static extern void ReleaseStgMedium(ref STGMEDIUM medium);

        /// <summary>
        /// Frees the medium's data and clears the structure.
        /// </summary>
        public static void Release(ref STGMEDIUM medium)
        {
            ReleaseStgMedium(ref medium);
            // Zeroing the struct leaves it with no pointer to memory that ReleaseStgMedium has
            // freed.
            medium = new STGMEDIUM();
        }
    }

    public static class OleTools
    {
        [DllImport("kernel32.dll")]
        private static extern IntPtr GlobalLock(IntPtr hMem);

        [DllImport("kernel32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool GlobalUnlock(IntPtr hMem);

        [DllImport("kernel32.dll")]
        private static extern UIntPtr GlobalSize(IntPtr hMem);

        /// <summary>
        /// Reads the clipboard format named format from the OLE data object behind data, held as a
        /// stream or in global memory, into a memory stream. Returns null when the data object
        /// does not offer the format.
        /// </summary>
        public static Stream GetStreamData(System.Windows.IDataObject data, string format)
        {
            var oleData = data as ComTypes.IDataObject;
            // A data object without the COM interface, or without the format, gives null rather
            // than an error.
            if (oleData == null || !data.GetDataPresent(format))
            {
                return null;
            }

            // lindex -1 asks for all of the data and ptd zero for no target device; the tymed mask
            // accepts either of the two media that the readers handle.
            var formatEtc = new ComTypes.FORMATETC
            {
                cfFormat = (short)System.Windows.DataFormats.GetDataFormat(format).Id,
                dwAspect = ComTypes.DVASPECT.DVASPECT_CONTENT,
                lindex = -1,
                ptd = IntPtr.Zero,
                tymed = ComTypes.TYMED.TYMED_ISTREAM | ComTypes.TYMED.TYMED_HGLOBAL,
            };
            // A non-zero HRESULT means the object cannot supply the format on those media.
            if (oleData.QueryGetData(ref formatEtc) != 0)
            {
                return null;
            }

            ComTypes.STGMEDIUM comMedium;
            oleData.GetData(ref formatEtc, out comMedium);
            // A null release unknown becomes IntPtr.Zero; otherwise its IUnknown pointer is taken.
            var medium = new STGMEDIUM
            {
                MediumType = (MediumType)comMedium.tymed,
                Data = comMedium.unionmember,
                UnkForRelease = comMedium.pUnkForRelease == null ? IntPtr.Zero : Marshal.GetIUnknownForObject(comMedium.pUnkForRelease),
            };

            // The medium is disposed when the using block ends, whether a reader returns or
            // throws, so each reader copies every byte before returning.
            using (var storage = new StorageMedium(medium))
            {
                switch (storage.MediumType)
                {
                    case MediumType.IStream:
                        return ReadStream((ComTypes.IStream)Marshal.GetObjectForIUnknown(storage.Data));
                    case MediumType.HGlobal:
                        return ReadGlobal(storage.Data);
                    default:
                        // Any other medium, for example a file, throws IOException.
                        throw new IOException("Unsupported storage medium " + storage.MediumType + " for " + format + ".");
                }
            }
        }

        private static Stream ReadStream(ComTypes.IStream stream)
        {
            var result = new MemoryStream();
            var buffer = new byte[4096];
            // IStream.Read reports how many bytes it read through a pointer, so four bytes of
            // unmanaged memory hold that count and are freed in the finally block.
            IntPtr countPtr = Marshal.AllocCoTaskMem(sizeof(int));
            try
            {
                // Origin 0 is STREAM_SEEK_SET, so reading begins at the start of the stream
                // whatever its current position.
                stream.Seek(0, 0, IntPtr.Zero);
                while (true)
                {
                    stream.Read(buffer, buffer.Length, countPtr);
                    int count = Marshal.ReadInt32(countPtr);
                    // A read that returns zero bytes ends the copy.
                    if (count <= 0)
                        break;
                    result.Write(buffer, 0, count);
                }
            }
            finally
            {
                Marshal.FreeCoTaskMem(countPtr);
            }
            // The stream is rewound so that the caller reads from the first byte.
            result.Position = 0;
            return result;
        }

        private static Stream ReadGlobal(IntPtr handle)
        {
            IntPtr pointer = GlobalLock(handle);
            if (pointer == IntPtr.Zero)
            {
                throw new IOException("The global memory of the dropped data could not be locked.");
            }
            try
            {
                // GlobalSize gives the size of the block, and all of it is copied while the memory
                // is locked; the unlock in finally runs even if the copy throws.
                var bytes = new byte[(long)GlobalSize(handle).ToUInt64()];
                Marshal.Copy(pointer, bytes, 0, bytes.Length);
                return new MemoryStream(bytes);
            }
            finally
            {
                GlobalUnlock(handle);
            }
        }
    }
}
