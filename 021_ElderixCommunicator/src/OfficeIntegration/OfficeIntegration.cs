/*
 * Serves as the COM entry object the Office UC client calls first. A single shared instance
 * answers the version handshake, reports a feature flag value and hands out automation and client
 * objects on request. Instance builds the object on first access. The constructor resolves the
 * account provider from ServiceLocator once, and every UCLyncClient created by GetInterface reuses
 * it. GetAuthenticationInfo accepts only one exact version string, and GetInterface builds a new
 * object on each call rather than caching one.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Microsoft.Office.Uc;
using Common.Logging;
using Elderix.Communicator.Services;
using Elderix.Communicator.DataProviders;
using SyriFen.Library;
using GalaSoft.MvvmLight.Threading;

namespace Elderix.Communicator.OfficeIntegration
{
    [ComSourceInterfaces(typeof(UCOfficeIntegration), typeof(_IUCOfficeIntegrationEvents))]
    [ComVisible(true)]
    [Guid("5936BC58-E681-4799-96C3-C006CDF31740")] // weird but seems mandatory
    [ClassInterface(ClassInterfaceType.None)]
    public class OfficeIntegration : UCOfficeIntegration, IUCOfficeIntegration, _IUCOfficeIntegrationEvents_Event
    {
        /// <summary>
        /// Log entries are written under the UCAutomation type's logger, so they share a category
        /// with UCAutomation's own messages.
        /// </summary>
        private readonly ILog logger = LogManager.GetLogger<UCAutomation>();
        /// <summary>
        /// Maps each listed COM interface ID to a readable name. It is filled once in the
        /// constructor.
        /// </summary>
        private Dictionary<Guid, string> SupportedInterfaces;
        private IAccountProvider userAccountProvider;
        private static OfficeIntegration classinstance;

        private OfficeIntegration()
        {
            SupportedInterfaces = new Dictionary<Guid, string>();

            SupportedInterfaces.Add(new Guid("00020400-0000-0000-C000-000000000046"), "IDispatch");
            SupportedInterfaces.Add(new Guid("6A222195-F65E-467F-8F77-EB180BD85288"), "IUCOfficeIntegration");
            SupportedInterfaces.Add(new Guid("B196B284-BAB4-101A-B69C-00AA00341D07"), "IConnectionPointContainer");
            SupportedInterfaces.Add(new Guid("D50C3186-0F89-48F8-B204-3604629DEE10"), "IMessenger");
            SupportedInterfaces.Add(new Guid("DA0635E8-09AF-480C-88B2-AA9FA1D9DB27"), "IMessengerAdvanced");
            SupportedInterfaces.Add(new Guid("53A5023D-6872-454A-9A4F-827F18CFBE02"), "IMessengerContactResolution");
            // Resolved once per instance and passed to every UCLyncClient that GetInterface
            // builds.
            userAccountProvider = ServiceLocator.Get<IAccountProvider>();
            // Reading the username can throw, for example when the provider or its AccountInfo is
            // null. The catch only switches to a generic log message, and construction still
            // succeeds.
            try
            {
                logger.InfoFormat("OfficeIntegration: create new for account {0}!", userAccountProvider.AccountInfo.CollabUsername);
            }
            catch (Exception)
            {
                logger.InfoFormat("OfficeIntegration: create new for unkown account!");
            }
        }

        public static OfficeIntegration Instance
        {
            get
            {
                // Creates the instance on first access; later calls return the same object.
                if (null == classinstance)
                {
                    classinstance = new OfficeIntegration();
                }
                return classinstance;
            }
        }

        #region Implementation of IUCOfficeIntegration
        public string GetAuthenticationInfo(string pversion)
        {
            // https://msdn.microsoft.com/en-us/library/office/jj733032.aspx
            string lync2013 = "15.0.0.0";
            if (lync2013 == pversion)
            {
                logger.InfoFormat("OfficeIntegration: GetAuthenticationInfo for version {0} returns OK!", pversion);
                return "<authenticationinfo>"; // just like Photo SDK sample
            }

            logger.WarnFormat("OfficeIntegration: GetAuthenticationInfo for version {0} returns null!", pversion);
            return null;
        }

        public object GetInterface(string pVersion, OIInterface pInterface)
        {
            // Each matching case builds a new object per call. Any other OIInterface value falls
            // through to the warning and a null result.
            switch (pInterface)
            {
                case OIInterface.oiInterfaceILyncClient:
                    {
                        logger.InfoFormat("OfficeIntegration: GetInterface for {0} returns UCLyncClient!", pInterface);
                        return new UCLyncClient(userAccountProvider);
                    }
                case OIInterface.oiInterfaceIAutomation:
                    {
                        logger.InfoFormat("OfficeIntegration: GetInterface for {0} returns UCAutomation!", pInterface);
                        return new UCAutomation();
                    }
            }
            logger.WarnFormat("OfficeIntegration: GetInterface for {0} returns null!", pInterface);
            return null;
        }

        public OIFeature GetSupportedFeatures(string pversion)
        {
            logger.WarnFormat("OfficeIntegration: GetSupportedFeatures for version {0} returns 255!", pversion);
            // Returns the same value for every version; pversion is only logged.
            return (OIFeature)255;
        }

        #endregion

        #region IUCOfficeIntegration Members

        public event _IUCOfficeIntegrationEvents_OnShuttingDownEventHandler OnShuttingDown;

        #endregion
    }
}
