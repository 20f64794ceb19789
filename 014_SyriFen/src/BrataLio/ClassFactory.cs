/*
 * Creates COM objects directly from the class factory exported by wave.dll, without registry
 * activation. Each GetObject overload takes the class ID from the given type's GUID and asks
 * DllGetClassObject for a factory interface. It wraps the factory, creates the instance as
 * IUnknown, and turns that into a managed object of the requested type. The overload with a key
 * goes through IClassFactory2 and passes the key as the licence string. Nested finally blocks
 * release the instance pointer, the factory wrapper and the factory pointer in reverse order, even
 * when a step throws.
 */
using System;

namespace SyriFen.BrataLio
{
    public class ClassFactory
    {
        /// <summary>
        /// These interface IDs are passed by ref to native calls, which is why they are plain
        /// static fields: a readonly field could not be passed that way.
        /// </summary>
        static Guid IID_IUnknown = new Guid("00000000-0000-0000-C000-000000000046");
        static Guid IID_IClassFactory = new Guid("00000001-0000-0000-C000-000000000046");
        static Guid IID_IClassFactory2 = new Guid("B196B28F-BAB4-101A-B69C-00AA00341D07");
        /// <summary>
        /// With PreserveSig false, a failing HRESULT is thrown as an exception and the native out
        /// pointer becomes the IntPtr return value, so callers receive the factory pointer
        /// directly.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("wave.dll", PreserveSig = false)]
        private static extern IntPtr DllGetClassObject(ref Guid rclsid,
                                                        ref Guid riid);

        /// <summary>
        /// InterfaceIsIUnknown maps these methods in declared order onto the vtable slots after
        /// IUnknown, so their order must match the native interface.
        /// </summary>
        [System.Runtime.InteropServices.Guid("00000001-0000-0000-C000-000000000046"),
        System.Runtime.InteropServices.InterfaceType(
            System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
        public interface IClassFactory
        {
            IntPtr CreateInstance(IntPtr pUnkOuter,
                                    ref Guid riid);
            void LockServer(bool fLock);
        }

        [System.Runtime.InteropServices.Guid("B196B28F-BAB4-101A-B69C-00AA00341D07"),
        System.Runtime.InteropServices.InterfaceType(
            System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
        public interface IClassFactory2
        {
            IntPtr CreateInstance(IntPtr pUnkOuter,
                                    ref Guid riid);
            void LockServer(bool fLock);

            LICINFO GetLicInfo();

            [return: System.Runtime.InteropServices.MarshalAs(
            System.Runtime.InteropServices.UnmanagedType.BStr)]
            string RequestLicKey(IntPtr dwReserved);

            IntPtr CreateInstanceLic(
                IntPtr pUnkOuter, IntPtr pUnkReserved, ref Guid riid,
                [System.Runtime.InteropServices.MarshalAs(
                 System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrKey);
        }

        /// <summary>
        /// Sequential layout keeps the fields in declared order to match the native record that
        /// GetLicInfo fills.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
        public struct LICINFO
        {
            public int cbLicInfo;
            public bool fRuntimeKeyAvail;
            public bool fLicVerified;
        }

        /// <summary>
        /// The type must carry the GUID of a class that wave.dll exposes, or DllGetClassObject
        /// throws before anything needs releasing. The caller owns the returned object, and this
        /// method releases every reference it took itself.
        /// </summary>
        public static object GetObject(Type type)
        {
            Guid classID = type.GUID;
            IntPtr iUnknownForClassFactory = DllGetClassObject(ref classID,
                                                            ref IID_IClassFactory);
            try
            {
                // GetUniqueObjectForIUnknown gives a wrapper that no other code shares, so
                // FinalReleaseComObject below affects only this wrapper.
                IClassFactory classFactory = (IClassFactory)
                                  System.Runtime.InteropServices.Marshal.
                                             GetUniqueObjectForIUnknown(
                                                    iUnknownForClassFactory);
                try
                {
                    IntPtr instancePUnknown = classFactory.CreateInstance(
                                       IntPtr.Zero,   // no aggregation
                                       ref IID_IUnknown);
                    try
                    {
                        return System.Runtime.InteropServices.Marshal.GetTypedObjectForIUnknown(
                                        instancePUnknown, type);
                    }
                    finally
                    {
                        // Releases the reference that CreateInstance handed back, also when
                        // wrapping throws; the returned wrapper holds its own reference.
                        System.Runtime.InteropServices.Marshal.Release(instancePUnknown);
                    }
                }
                finally
                {
                    System.Runtime.InteropServices.Marshal.FinalReleaseComObject(classFactory);
                }
            }
            finally
            {
                // Runs last, so the factory pointer outlives its wrapper.
                System.Runtime.InteropServices.Marshal.Release(iUnknownForClassFactory);
            }
        }
        
        /// <summary>
        /// Licensed variant with the same steps, except that the factory must support
        /// IClassFactory2 and CreateInstanceLic must accept the key. If it does not, the call
        /// throws and the finally blocks still release what was acquired.
        /// </summary>
        public static object GetObject(string key, Type type)
        {
            Guid classID = type.GUID;
            IntPtr iUnknownForClassFactory = DllGetClassObject(ref classID,
                                                            ref IID_IClassFactory2);
            try
            {
                IClassFactory2 classFactory2 = (IClassFactory2)
                                  System.Runtime.InteropServices.Marshal.
                                             GetUniqueObjectForIUnknown(
                                                    iUnknownForClassFactory);
                try
                {
                    // There is no outer object and no reserved pointer; the key is marshalled as a
                    // BSTR.
                    IntPtr instancePUnknown = classFactory2.CreateInstanceLic(
                                       IntPtr.Zero,   // no aggregation
                                       IntPtr.Zero,
                                       ref IID_IUnknown,
                                       key);
                    try
                    {
                        return System.Runtime.InteropServices.Marshal.GetTypedObjectForIUnknown(
                                        instancePUnknown, type);
                    }
                    finally
                    {
                        System.Runtime.InteropServices.Marshal.Release(instancePUnknown);
                    }
                }
                finally
                {
                    System.Runtime.InteropServices.Marshal.FinalReleaseComObject(classFactory2);
                }
            }
            finally
            {
                System.Runtime.InteropServices.Marshal.Release(iUnknownForClassFactory);
            }
        }
    }
}
