/*
 * Checks the login credentials with the server, logs in, records the licensed features and marks
 * the account as validated. Validate is the entry point: it tests stored or just-entered
 * credentials, logs in with the client GUID, sets up the feature list, notifies listeners, and
 * only then sets AreCredentialsValidated.
 */
using Elderix.Communicator.DataProviders;
using Elderix.Communicator.ExtensionMethods;
using Elderix.Communicator.Licensing;
using Elderix.Communicator.Messaging;
using Elderix.Communicator.Settings;
using Elderix.Communicator.Views;
using Elderix.Communicator.Views.ViewModels;
using Elderix.Communicator.WebServices;
using System;
using System.Collections.Generic;
using GalaSoft.MvvmLight.Messaging;

namespace Elderix.Communicator.Services
{
    using Common.Logging;

    public class CredentialsService : ICredentialsService
    {
        private readonly ILog logger = LogManager.GetLogger<CredentialsService>();

        private IAccountProvider accountProvider;

        private IDialogFactory dialogFactory;

        private IEncryptionService encryptionService;

        private IFeatureListProvider featureListProvider;

        private IWebServicesService webServicesService;

        public CredentialsService(IAccountProvider accountProvider, IDialogFactory dialogFactory, IEncryptionService encryptionService, IFeatureListProvider featureListProvider, IWebServicesService webServicesService)
        {
            this.accountProvider = accountProvider;
            this.dialogFactory = dialogFactory;
            this.encryptionService = encryptionService;
            this.featureListProvider = featureListProvider;
            this.webServicesService = webServicesService;
        }

        /// <summary>
        /// Returns false without asking the server when passwords aren't remembered; a
        /// WebServiceException is logged and counts as invalid, so this check does not throw it.
        /// </summary>
        private bool AreStoredCredentialsValid()
        {
            if(!ApplicationSettings.Default.RememberPassword)
            {
                return false;
            }
            try
            {
                if(webServicesService.TestCredentials())
                {
                    logger.Info("Using stored or previous credentials for login.");
                    return true;
                }
            }
            catch(WebServiceException e)
            {
                logger.InfoFormat("WebServiceException on stored -> {0}", e.ExceptionType);
            }
            return false;
        }


        /// <summary>
        /// Each feature gets a new entry whose second value says whether its enum name appears in
        /// the list; Client is then forced on. Example: a list holding only "Softphone" enables
        /// Softphone and Client and disables the rest.
        /// </summary>
        private void EnableLicensedFeatures(IList<string> featureNames)
        {
            bool enabled;
            foreach(ElderixFeature value in Enum.GetValues(typeof(ElderixFeature)))
            {
                enabled = featureNames.Contains(value.ToString());
                featureListProvider.Features[value] = new FeatureEntry(true, enabled);
            }
            featureListProvider.Features[ElderixFeature.Client] = new FeatureEntry(true, true);
            featureListProvider.Features.Dump();
        }

        private void SetupEnvironment(ClientProfile clientProfile)
        {
            ApplicationSettings.Default.ShowDeviceSelectionWindow = true;

            EnableLicensedFeatures(clientProfile.Features);

            // Em depends on Softphone: without Softphone it gets an entry with both values false.
            if(!featureListProvider.Features[ElderixFeature.Softphone].Enabled)
            {
                featureListProvider.Features[ElderixFeature.Em] = new FeatureEntry(false, false);
            }

            // The tray and compact window rebuild their menus for the licensed features.
            Messenger.Default.ThreadSafeSend(new FeatureListChangedMessage());
        }

        /// <summary>
        /// Checks the credentials in the settings (remembered, or just entered and not remembered)
        /// with the server, logs in and enables the licensed features. A server that cannot be
        /// reached for credentials that are not remembered throws WebServiceException.
        /// </summary>
        public bool Validate()
        {
            // Remembered credentials that fail stop here; credentials that aren't remembered get
            // one direct test, whose exception is not caught.
            if(!AreStoredCredentialsValid() && (ApplicationSettings.Default.RememberPassword || !webServicesService.TestCredentials()))
            {
                return false;
            }

            ClientProfile clientProfile = webServicesService.Login(ApplicationSettings.Default.SipSoftPhoneClientGuid);
            accountProvider.AccountInfo = clientProfile.AccountInfo;
            SetupEnvironment(clientProfile);
            // The voice-mail list is read only for a NuPoint mailbox, known from the account
            // info and features just set.
            accountProvider.SetIsUsingNuPoint(featureListProvider);
            // Set last, so the flag is set only after login and feature setup succeed; an
            // exception above leaves it unchanged.
            accountProvider.AreCredentialsValidated = true;
            return true;
        }
    }
}
