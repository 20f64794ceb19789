namespace Elderix.Communicator.OfficeIntegration
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// COM's IClassFactory, as ClassFactory implements it and CoRegisterClassObject takes it.
    /// </summary>
    [ComImport]
    [ComVisible(true)]
    [Guid("00000001-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IClassFactory
    {
        [PreserveSig]
        int CreateInstance(IntPtr pUnkOuter, ref Guid riid, out IntPtr ppvObject);

        [PreserveSig]
        int LockServer(bool fLock);
    }
}
