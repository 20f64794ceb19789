namespace Elderix.Communicator.OfficeIntegration
{
    using System;
    using System.Runtime.InteropServices;
    using System.Threading;

    using Common.Logging;

    using Microsoft.Win32;

    /// <summary>
    ///     Registers and revokes the class factory with COM and publishes the IM provider state in the registry.
    /// </summary>
    public static class ClassFactoryInitRoutines
    {
        /// <summary>
        ///     Used to enumerate the number of contexts in which an executable code object will be deployed.
        /// </summary>
        [Flags]
        public enum CLSCTX : uint
        {
            /// <summary>
            ///     The CLSCTX Enum.
            /// </summary>
            INPROC_SERVER = 0x1,

            /// <summary>
            ///     The CLSCTX Enum.
            /// </summary>
            INPROC_HANDLER = 0x2,

            /// <summary>
            ///     The CLSCTX Enum.
            /// </summary>
            LOCAL_SERVER = 0x4,

            /// <summary>
            ///     The CLSCTX Enum.
            /// </summary>
            INPROC_SERVER16 = 0x8,

            /// <summary>
            ///     The CLSCTX Enum.
            /// </summary>
            REMOTE_SERVER = 0x10,

            /// <summary>
            ///     The CLSCTX Enum.
            /// </summary>
            INPROC_HANDLER16 = 0x20,

            /// <summary>
            ///     The CLSCTX Enum.
            /// </summary>
            RESERVED1 = 0x40,

            /// <summary>
            ///     The CLSCTX Enum.
            /// </summary>
            RESERVED2 = 0x80,

            /// <summary>
            ///     The CLSCTX Enum.
            /// </summary>
            RESERVED3 = 0x100,

            /// <summary>
            ///     The CLSCTX Enum.
            /// </summary>
            RESERVED4 = 0x200,

            /// <summary>
            ///     The CLSCTX Enum.
            /// </summary>
            NO_CODE_DOWNLOAD = 0x400,

            /// <summary>
            ///     The CLSCTX Enum.
            /// </summary>
            RESERVED5 = 0x800,

            /// <summary>
            ///     The CLSCTX Enum.
            /// </summary>
            NO_CUSTOM_MARSHAL = 0x1000,

            /// <summary>
            ///     The CLSCTX Enum.
            /// </summary>
            ENABLE_CODE_DOWNLOAD = 0x2000,

            /// <summary>
            ///     The CLSCTX Enum.
            /// </summary>
            NO_FAILURE_LOG = 0x4000,

            /// <summary>
            ///     The CLSCTX Enum.
            /// </summary>
            DISABLE_AAA = 0x8000,

            /// <summary>
            ///     The CLSCTX Enum.
            /// </summary>
            ENABLE_AAA = 0x10000,

            /// <summary>
            ///     The CLSCTX Enum.
            /// </summary>
            FROM_DEFAULT_CONTEXT = 0x20000,

            /// <summary>
            ///     The CLSCTX Enum.
            /// </summary>
            ACTIVATE_32_BIT_SERVER = 0x40000,

            /// <summary>
            ///     The CLSCTX Enum.
            /// </summary>
            ACTIVATE_64_BIT_SERVER = 0x80000
        }

        /// <summary>
        ///     Used to enumerate the types of connections to the class object.
        /// </summary>
        [Flags]
        public enum REGCLS : uint
        {
            /// <summary>
            ///     The REGCLS Enum.
            /// </summary>
            SINGLEUSE = 0, // class object only generates one instance

            /// <summary>
            ///     The REGCLS Enum.
            /// </summary>
            MULTIPLEUSE = 1, // same class object genereates multiple inst.,

            // The following flags can be combined with either of the above
            /// <summary>
            ///     The REGCLS Enum.
            /// </summary>
            MULTI_SEPARATE = 2, // multiple use, but separate control over each context.

            /// <summary>
            ///     The REGCLS Enum.
            /// </summary>
            SUSPENDED = 4, // register in suspended mode.

            /// <summary>
            ///     The REGCLS Enum.
            /// </summary>
            SURROGATE = 8 // Surrogate Server
        }

        /// <summary>
        ///     The logger.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger<ClassFactory>();

        /// <summary>
        ///     The registration cookie of the class object.
        /// </summary>
        private static uint uiCookie = 0;

        /// <summary>
        ///     Registers a class object with OLE.
        /// </summary>
        /// <param name="rclsid">The CLSID associated with the data and code that will be used to create the class object.</param>
        /// <param name="pUnk">
        ///     A pointer to the IClassFactory interface on the class object whose pointer is being registered.
        /// </param>
        /// <param name="dwClsContext">The context(s) in which the executable code to be associated with the CLSID is to run.</param>
        /// <param name="flags">Indicates whether multiple applications can use the class object and how those applications can use that object.</param>
        /// <param name="lpdwRegister">
        ///     A cookie indicating the class object that is registered and made available for use by
        ///     other code. If the operation fails, this variable receives a zero.
        /// </param>
        /// <returns>An HRESULT indicating success or failure of the call.</returns>
        [DllImport("ole32.dll")]
        public static extern int CoRegisterClassObject(
            ref Guid rclsid,
            [MarshalAs(UnmanagedType.Interface)] IClassFactory pUnk,
            CLSCTX dwClsContext,
            REGCLS flags,
            out uint lpdwRegister);

        /// <summary>
        ///     Informs OLE that a class object is no longer available for use.
        /// </summary>
        /// <param name="dwRegister">
        ///     DWORD unsigned long value identifying the registered class; the value is generated by a successful
        ///     CoRegisterClassObject call.
        /// </param>
        /// <returns>An HRESULT indicating success or failure of the call.</returns>
        [DllImport("ole32.dll")]
        public static extern uint CoRevokeClassObject(uint dwRegister);

        /// <summary>
        ///     Allows class objects registered in suspended mode to be activated.
        /// </summary>
        /// <returns>An HRESULT indicating success or failure of the call.</returns>
        [DllImport("ole32.dll")]
        public static extern int CoResumeClassObjects();

        /// <summary>
        ///     Starts the classfactory.
        /// </summary>
        public static void StartClassFactory()
        {
            try
            {
                logger.InfoFormat("Starting the MicrosoftOfficeClicktoCall component");

                var rclsid = new Guid("5936BC58-E681-4799-96C3-C006CDF31740");
                // Registering as SUSPENDED means out-of-process clients cannot activate the class
                // until CoResumeClassObjects succeeds. MULTIPLEUSE lets this one factory serve
                // repeated activations.
                int ret = CoRegisterClassObject(ref rclsid, new ClassFactory(), CLSCTX.LOCAL_SERVER, REGCLS.SUSPENDED|REGCLS.MULTIPLEUSE, out uiCookie);
                // Marshal.ThrowExceptionForHR throws only for negative HRESULTs. A nonzero success
                // code passes through, and startup continues.
                if (ret != ComNativeMethods.S_OK)
                {
                    ThrowHResultException(ret, "CoRegisterClassObject");
                }

                ret = CoResumeClassObjects();

                if (ret != ComNativeMethods.S_OK)
                {
                    if (uiCookie != 0)
                    {
                        // The registration is revoked before throwing, so a failed resume does not
                        // leave a suspended class object registered.
                        CoRevokeClassObject(uiCookie);
                    }

                    ThrowHResultException(ret, "CoResumeClassObjects");
                }

                // The provider is marked running only after the class object is live, so an Office
                // activation after the flag appears can succeed.
                SetRegistryImProviderRunning(true);
            }
            catch (Exception ex)
            {
                // All startup failures end here. The method returns normally, and the client runs
                // without Office integration.
                logger.ErrorFormat("Exception in office component startup:", ex);
            }
        }

        /// <summary>
        ///     Stops the classfactory.
        /// </summary>
        public static void StopClassFactory()
        {
            try
            {
                logger.InfoFormat("Stopping the MicrosoftOfficeClicktoCall component");

                // The running flag is cleared before the class object is revoked, so the provider
                // stops being advertised before activation becomes unavailable.
                SetRegistryImProviderRunning(false);
                if (uiCookie != 0)
                {
                    CoRevokeClassObject(uiCookie);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("Exception in office component stopping:", ex);
            }
        }

        /// <summary>The throw h result exception.</summary>
        /// <param name="hResult">The h result.</param>
        /// <param name="failedMethod">The failed method.</param>
        private static void ThrowHResultException(int hResult, string failedMethod)
        {
            Marshal.ThrowExceptionForHR(hResult);
        }

        /// <summary>
        /// Set the UC IMPro Running state in the registry.
        /// </summary>
        /// <param name="running">
        /// Indicates the current state of the IM Provider.
        /// </param>
        internal static void SetRegistryImProviderRunning(bool running)
        {
            logger.InfoFormat("SetRegistryImProviderRunning: {0}", running);
            
            // Requires Software\IM Providers to exist under HKCU. This line is outside the try
            // block, so a missing key throws to the caller.
            object defaultIMApp = Registry.CurrentUser.OpenSubKey(@"Software\IM Providers").GetValue("DefaultIMApp");
            
              RegistryKey regkey;
            if (running && defaultIMApp != (object)"MiCollab")
            {
                // On start, this client is made the default IM application.
                regkey = Registry.CurrentUser.OpenSubKey(@"Software\IM Providers", RegistryKeyPermissionCheck.ReadWriteSubTree);
                regkey.SetValue("DefaultIMApp", "MiCollab", RegistryValueKind.String);
                regkey.Close();
            }

            string subKeyPath = @"Software\IM Providers\MiCollab";
            logger.InfoFormat("SetRegistryImProviderRunning: Set {0} to {1}", subKeyPath, running);
            // UpAndRunning holds 2 while the provider is running and 0 when it is stopped.
            int regValue = running ? 2 : 0;

            try
            {
                RegistryKey key = Registry.CurrentUser.OpenSubKey(subKeyPath, true);

                // If the provider subkey is missing, it is created and then reopened writable
                // below. If IM Providers itself cannot be opened, nothing is created and no value
                // is written.
                if (key == null)
                {
                    key = Registry.CurrentUser.OpenSubKey(@"Software\IM Providers", true);
                    if (key != null)
                    {
                        logger.InfoFormat("SetRegistryImProviderRunning: create subkey {0}", "MiCollab");
                        key.CreateSubKey("MiCollab");
                        key.Close();
                    }
                }

                using (RegistryKey subKey = Registry.CurrentUser.OpenSubKey(subKeyPath, true))
                {
                    if (subKey != null)
                    {
                        //If its not checked corectly and value is 2(running), then change to 0 then to 2 gives refresh to the status icon
                        try
                        {
                            // The cast throws when UpAndRunning is absent or not a DWORD. The
                            // catch then writes 0 and waits the same way, so a fresh or malformed
                            // value is also reset before the final write.
                            if (running && (int)subKey.GetValue("UpAndRunning") == 2)
                            {
                                logger.InfoFormat("SetRegistryImProviderRunning: reset value!!");

                                subKey.SetValue("UpAndRunning", 0);
                                // Blocks the calling thread for two seconds between writing 0 and
                                // writing 2.
                                Thread.Sleep(2000);

                            }
                        }
                        catch (Exception eSubkey)
                        {
                            logger.InfoFormat("SetRegistryImProviderRunning: exception {0}", eSubkey.Message);
                            subKey.SetValue("UpAndRunning", 0);
                            Thread.Sleep(2000); 
                        }
                        logger.InfoFormat("SetRegistryImProviderRunning: set {0}", regValue);
                        // On stop, 0 is written directly without the reset pause.
                        subKey.SetValue("UpAndRunning", regValue);
                        subKey.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("Exception:", ex);
            }
        }
    }
}
