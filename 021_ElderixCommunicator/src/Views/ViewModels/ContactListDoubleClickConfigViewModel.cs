/*
 * Holds the user's choice of what a double click in the contact list does: call, chat or show
 * contact info. The constructor first adjusts the stored setting for teamwork-mode accounts, then
 * copies it into a local field. The three boolean properties act as radio-button style selectors
 * over that field and set HasChanged. SaveSettings writes the field back to ApplicationSettings
 * and saves it, so edits stay local until it is called.
 */
using System;
using Elderix.Communicator.ExtensionContracts;
using Elderix.Communicator.DataProviders;
using Elderix.Communicator.Settings;
using Common.Logging;
using Elderix.Communicator.Licensing;
using SyriFen.Library;

namespace Elderix.Communicator.Views.ViewModels
{
    public class ContactListDoubleClickConfigViewModel : ConfigurationItemBaseViewModel
    {
        readonly private ILog logger = LogManager.GetLogger<LoginViewModel>();
        private readonly IAccountProvider accountProvider;
        private readonly IFeatureListProvider featureListProvider;
        /// <summary>
        /// Local copy of the selected action, read from settings in the constructor and written
        /// back only by SaveSettings.
        /// </summary>
        private DoubleClickAction doubleClickAction;

        public ContactListDoubleClickConfigViewModel(IAccountProvider accountProvider, IFeatureListProvider featureListProvider)
        {
            this.accountProvider = accountProvider;
            this.featureListProvider = featureListProvider;
            // For teamwork-mode accounts a stored call choice is replaced with chat, and this
            // writes the shared setting directly rather than only the local field.
            if (accountProvider.AccountInfo.TeamworkMode && ApplicationSettings.Default.DoubleClickOp == DoubleClickAction.DoubleClickToCall)
            {
                ApplicationSettings.Default.DoubleClickOp = DoubleClickAction.DoubleClickToChat;
            }

            // Runs after the check above, so in teamwork mode with IM disabled any choice ends up
            // as show info; for example call becomes chat and then show info.
            if (accountProvider.AccountInfo.TeamworkMode && !featureListProvider.Features[ElderixFeature.IM].Enabled)
            {
                ApplicationSettings.Default.DoubleClickOp = DoubleClickAction.DoubleClickToShowInfo;
            }

            doubleClickAction = ApplicationSettings.Default.DoubleClickOp;
        }

        public IAccountProvider AccountProvider
        {
            get { return accountProvider; }
        }

        public bool CanChat
        {
            // Chat is offered when IM is enabled or when the account is the default profile.
            get { return featureListProvider.Features[ElderixFeature.IM].Enabled || accountProvider.AccountInfo.IsDefaultProfile; }
        }

        public bool DoubleClickToCall
        {
            get { return doubleClickAction == DoubleClickAction.DoubleClickToCall; }
            set 
            {
                // Setting false is ignored, so a choice is cleared only by setting another
                // property true, and HasChanged is set only on an actual change.
                if (value && doubleClickAction != DoubleClickAction.DoubleClickToCall)
                {
                    doubleClickAction = DoubleClickAction.DoubleClickToCall;
                    HasChanged = true;
                }
            }
        }

        public bool DoubleClickToChat
        {
            get { return doubleClickAction == DoubleClickAction.DoubleClickToChat; }
            set
            {
                if (value && doubleClickAction != DoubleClickAction.DoubleClickToChat)
                {
                    doubleClickAction = DoubleClickAction.DoubleClickToChat;
                    HasChanged = true;
                }
            }
        }

        public bool DoubleClickToShowInfo
        {
            get { return doubleClickAction == DoubleClickAction.DoubleClickToShowInfo; }
            set
            {
                if (value && doubleClickAction != DoubleClickAction.DoubleClickToShowInfo)
                {
                    doubleClickAction = DoubleClickAction.DoubleClickToShowInfo;
                    HasChanged = true;
                }
            }
        }

        public override string DisplayName
        {
            get { return LocalizationHelper.FindString("ConfigurationDoubleClick"); }
        }

        public override string HelpTopic
        {
            get { return "Behavior.htm"; }
        }

        /// <summary>
        /// Until this runs, ApplicationSettings keeps the value left by the constructor.
        /// </summary>
        internal override void SaveSettings()
        {
            ApplicationSettings.Default.DoubleClickOp = this.doubleClickAction;
            ApplicationSettings.Default.Save();
            logger.InfoFormat("Double click operation changed to {0}.", doubleClickAction);
        }
    }
}
