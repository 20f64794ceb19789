namespace Elderix.Communicator.OfficeIntegration
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security.Cryptography;

    using Common.Logging;

    using Microsoft.Office.Uc;
    using Microsoft.Win32;


    /// <summary>
    ///     Manages creation of component instances.
    /// </summary>
    public class ClassFactory : IClassFactory
    {
        /// <summary>
        ///     The logger.
        /// </summary>
        private readonly ILog logger = LogManager.GetLogger<ClassFactory>();

        /// <summary>
        ///     Initializes a new instance of the <see cref="ClassFactory" /> class.
        /// </summary>
        public ClassFactory()
        {
        }

        #region I Class Factory

        /// <summary>
        /// Creates the client,if necessary, to provide the services necessary to conduct an IM session.
        /// </summary>
        /// <returns>
        /// <see langword="S_OK" /> on success; failures are thrown as exceptions.
        /// </returns>
        /// <param name="pUnkOuter">[in] The IUnknown of the aggregating object, or zero.</param>
        /// <param name="riid">[in] The identifier of the requested interface.</param>
        /// <param name="ppvObject">[out] A pointer to the interface pointer variable to receive the interface pointer of the requested interface.</param>
        public int CreateInstance(
            IntPtr pUnkOuter,
            ref Guid riid,
            out IntPtr ppvObject)
        {
            this.logger.InfoFormat("CreateInstance: GUID = {0}", riid);

            // Cleared first so the out pointer is zero on every failing path. ThrowExceptionForHR
            // throws for these failure codes, so execution does not continue past it.
            ppvObject = IntPtr.Zero;
            if (pUnkOuter != IntPtr.Zero) // Aggregation not supported
            {
                Marshal.ThrowExceptionForHR(ComNativeMethods.CLASS_E_NOAGGREGATION);
            }

            // Every accepted IID returns an IUCOfficeIntegration pointer to the one shared
            // OfficeIntegration.Instance, so no new object is created per request.
            if (riid == new Guid("5936BC58-E681-4799-96C3-C006CDF31740") ||       // If requesting the available IUCOfficeIntegration dispinterface
                riid == new Guid("00020400-0000-0000-C000-000000000046") ||       // or IDispatch,
                riid == new Guid("00000000-0000-0000-C000-000000000046"))         // or IUnknown interface,
            {
                // Create an OfficeIntegration instance and get the native (or RCW) pointer to it's implemented interface.
                ppvObject = Marshal.GetComInterfaceForObject(OfficeIntegration.Instance, typeof(IUCOfficeIntegration));
            }
            else // Unsupported interface requested
            {
                // The exception leaves the COM-callable method, and interop converts it back into
                // the HRESULT the caller receives.
                Marshal.ThrowExceptionForHR(ComNativeMethods.E_NOINTERFACE);
            }

            return ComNativeMethods.S_OK;
        }

        /// <summary>
        /// Locks an object application in memory.
        /// </summary>
        /// <returns>
        /// Always <see langword="S_OK" />.
        /// </returns>
        /// <param name="fLock">
        ///     <see langword="TRUE" /> to keep the object application in memory; otherwise, <see langword="FALSE" />.
        /// </param>
        public int LockServer(bool fLock)
        {
            // fLock is ignored, so lock requests do not affect how long the process stays alive.
            return ComNativeMethods.S_OK;
        }
        #endregion
    }
}
