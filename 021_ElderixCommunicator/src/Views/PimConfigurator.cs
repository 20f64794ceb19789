/*
 * Opens configuration dialogs for three PIM sources and keeps each accepted configuration in
 * memory. ConfigureNotes, ConfigureAct and ConfigureGoogle each take the stored configuration or a
 * default, wrap it in a view model and pass it to ConfigurePim. ConfigurePim shows the named
 * dialog through the dialog factory and, when the dialog is accepted, stores the view model's
 * configuration and sets IsDirty. TryOpenSource works separately: it asks the PIM service for a
 * source, applies a configuration and opens it, and reports failure through a log entry, a
 * messenger message and a false result.
 */
namespace Elderix.Communicator.Views
{
    using System;
    using Common.Logging;
    using GalaSoft.MvvmLight.Messaging;
    using Elderix.Communicator.Messaging;
    using Elderix.Communicator.Settings;
    using Elderix.Communicator.Views.Interfaces;
    using Elderix.Communicator.Views.Messaging;
    using Elderix.Communicator.Views.ViewModels;
    using SyriFen.DesktopAssistant.PIM;
    using SyriFen.PIM;

    public class PimConfigurator
    {
        /// <summary>
        /// Shows the named dialogs, and its result decides whether an edited configuration is kept.
        /// </summary>
        private readonly IDialogFactory dialogFactory;

        /// <summary>
        /// Supplies the sources that TryOpenSource opens.
        /// </summary>
        private readonly IPIMService pimService;

        public PimConfigurator(IDialogFactory dialogFactory, IPIMService pimService)
        {
            this.dialogFactory = dialogFactory;
            this.pimService = pimService;
        }

        /// <summary>
        /// Act and Notes configurations stay null until a dialog is accepted or a caller assigns
        /// them. While one is null, the matching PIM source's own configuration is edited instead.
        /// </summary>
        public PIMConfig ActConfiguration { get; set; }

        public PIMConfig NotesConfiguration { get; set; }

        /// <summary>
        /// Only ConfigureGoogle can set this, through ConfigurePim.
        /// </summary>
        public PIMConfig GoogleConfiguration { get; private set; }

        /// <summary>
        /// Set to true after any accepted dialog. Nothing in this class sets it back to false.
        /// </summary>
        public bool IsDirty { get; set; }

        public void ConfigureNotes()
        {
            var currentConfig = NotesConfiguration ?? ((IPIMSource)PIMSources.LotusNotes).Configuration;
            var viewModel = new NotesConfigurationViewModel(currentConfig, this);

            Action<PIMConfig> configSetter = x => NotesConfiguration = x;
            Func<PIMConfig, bool> isNullOrNotEqual = x => NotesConfiguration == null || x != NotesConfiguration;

            this.ConfigurePim("NotesConfigurationWindow", viewModel, configSetter, isNullOrNotEqual);
        }

        public void ConfigureAct()
        {
            var currentConfig = ActConfiguration ?? PIMSources.Act.Configuration;
            var viewModel = new ActConfigurationViewModel(currentConfig, this);

            Action<PIMConfig> configSetter = x => ActConfiguration = x;
            Func<PIMConfig, bool> isNullOrNotEqual = x => ActConfiguration == null || x != ActConfiguration;

            this.ConfigurePim("ActConfigurationWindow", viewModel, configSetter, isNullOrNotEqual);
        }

        public void ConfigureGoogle(string clientId, string clientSecret)
        {
            if (string.IsNullOrEmpty(clientId))
            {
                throw new ArgumentException("'clientId' is null or empty.", "clientId");
            }

            if (string.IsNullOrEmpty(clientSecret))
            {
                throw new ArgumentException("'clientSecret' is null or empty.", "clientSecret");
            }

            // If a Google configuration is already stored, the lines below change that stored
            // object directly. The new client id and secret are therefore kept even when the
            // dialog is cancelled.
            var currentConfig = GoogleConfiguration ?? new PIMConfig();
            
            // Both credentials are marked for encryption.
            currentConfig["ClientId"].Data = clientId;
            currentConfig["ClientId"].Encrypt = true;
            currentConfig["ClientSecret"].Data = clientSecret;
            currentConfig["ClientSecret"].Encrypt = true;

            var viewModel = new GoogleConfigurationViewModel(currentConfig, this);

            Action<PIMConfig> configSetter = x => GoogleConfiguration = x;
            Func<PIMConfig, bool> isNullOrNotEqual = x => GoogleConfiguration == null || x != GoogleConfiguration;

            this.ConfigurePim("GoogleConfigurationWindow", viewModel, configSetter, isNullOrNotEqual);
        }

        private void ConfigurePim(string windowName, PIMConfigurationViewModelBase viewModel, Action<PIMConfig> setConfig, Func<PIMConfig, bool> isNullOrNotEqual)
        {
            // Only an explicit true result keeps the edited configuration. Any other result leaves
            // the stored value and IsDirty unchanged.
            var dialogResult = this.dialogFactory.ShowDialog(windowName, viewModel);

            if (dialogResult == true)
            {
                setConfig(viewModel.Configuration);
                this.IsDirty = true;
            }
        }

        /// <summary>
        /// Returns true when the named source opens with the given configuration, and false when
        /// any step throws.
        /// </summary>
        public bool TryOpenSource(string pim, PIMConfig config)
        {
            try
            {
                var source = this.pimService.GetPIMViewSource(pim);

                // This is required because the Google PIM contains an implicit 'defect'.
                //
                // The  Google connection is verified in the IsClosed method, which in turn may throw an exception.
                // To verify that the exception is thrown we perform the same verification twice.
                var closeAsyncResult = source.BeginClose(null, null);
                // The close round trip runs before the configuration is set and the source is
                // opened, so an exception from it is caught by this handler.
                source.EndClose(closeAsyncResult);

                source.Configuration = config;
                
                source.Open();
                
                return true;
            }
            catch (Exception ex)
            {
                // Only the exception message is logged, not the stack trace.
                LogManager.GetCurrentClassLogger().Error(ex.Message);

                // Send the message again to show the toast again, as the view model may be recreated already as part of the
                // refresh process.
                Messenger.Default.Send(new PimConfigurationMessage(false));
                // The failure message has already been sent, so callers only need the false
                // result.
                return false;
            }
        }
    }
}
