/*
 * Edits which USB HID call-control devices have admin configurations and how their buttons are
 * mapped, then sends the differences to the web service. The constructor loads the configured and
 * available device lists from IHidActionService into sets sorted by CallControlComparer, and
 * AvailableDevices leaves out whatever is already configured. Add, Delete and Configure, reached
 * through relay commands, change the configured set or record a button mapping from the
 * programming dialog, and each sets HasChanged. SaveSettings compares this state with the
 * service's admin configurations and sends edits, removals and additions in that order. It then
 * asks the service to refresh its admin configuration, and any exception is shown in one error
 * message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Common.Logging;
using GalaSoft.MvvmLight.Command;
using Elderix.Communicator.Views.ViewModels;
using Elderix.Communicator.Services;
using Elderix.Communicator.WebServices;
using Elderix.Communicator;
using SyriFen.HidService;
using SyriFen.YA3.Services;
using Elderix.Communicator.WebServices.UCSWebService;
using Elderix.Communicator.Models;
using Elderix.Communicator.Helpers;

namespace Elderix.Communicator.Views.ViewModels
{
    public class USBDeviceProgrammerConfigViewModel : ConfigurationItemBaseViewModel
    {
        /// <summary>
        /// Orders devices by ProductName, then by vendor, product and version, the fields Equals
        /// compares. SortedSet treats items that compare as 0 as the same item, so only devices
        /// that are equal are merged.
        /// </summary>
        private class CallControlComparer : Comparer<IHidDeviceInformation>
        {
            #region Overriden Methods

            /// <summary>
            /// Both devices must be non-null unless they are equal. Example: ("Headset", vendor 1,
            /// product 2) against ("Headset", vendor 1, product 3) ties on the name, then the tuple
            /// compares element by element and returns a negative value because 2 &lt; 3.
            /// </summary>
            public override int Compare(IHidDeviceInformation left, IHidDeviceInformation right)
            {
                if (Equals(left, right))
                {
                    return 0;
                }
                int result = left.ProductName.CompareTo(right.ProductName);
                return result != 0 ? result : (left.VendorId, left.ProductId, left.VersionNumber).CompareTo((right.VendorId, right.ProductId, right.VersionNumber));
            }

            #endregion
        }

        #region Class Members

        private readonly ILog logger = LogManager.GetLogger<USBDeviceProgrammerConfigViewModel>();
        /// <summary>
        /// Mappings chosen in the programming dialog during this session, keyed with the
        /// dictionary's default equality rather than the comparer; SaveSettings reads them to build
        /// what it sends.
        /// </summary>
        private readonly Dictionary<IHidDeviceInformation, HidButtonsDictionary> callControlButtonMapping = new Dictionary<IHidDeviceInformation, HidButtonsDictionary>();
        private IHidActionService hidActionService;
        private IWebServicesService webServicesService;
        private readonly IDialogFactory dialogFactory;
        private ILocalizedStringHelper localizedStringHelper;
        /// <summary>
        /// Holds every device the service reports, configured or not; the AvailableDevices getter
        /// filters out the configured ones.
        /// </summary>
        private ISet<IHidDeviceInformation> availableDevices;
        private ISet<IHidDeviceInformation> configuredDevices;
        private ICommand addCommand;
        private ICommand configureCommand;
        private ICommand deleteCommand;

        #endregion

        #region USBDeviceProgrammerConfigViewModel

        public USBDeviceProgrammerConfigViewModel(IHidActionService hidActionService, IWebServicesService webServicesService, IDialogFactory dialogFactory, ILocalizedStringHelper localizedStringHelper)
        {
            this.hidActionService = hidActionService;
            this.webServicesService = webServicesService;
            this.dialogFactory = dialogFactory;
            this.localizedStringHelper = localizedStringHelper;

            // Each setter copies the sequence into a new SortedSet, so later changes to the
            // service's collections do not appear here until the property is reassigned.
            ConfiguredDevices = this.hidActionService.AdminDeviceConfigurations.Select(n => n.Key);
            AvailableDevices = this.hidActionService.AvailableUSBDevices.Select(n => n.Key);
        }

        #endregion

        #region Properties

        public IEnumerable<IHidDeviceInformation> AvailableDevices
        {
            // Except is deferred and uses default equality, so the result reflects
            // ConfiguredDevices at enumeration. Example: available {A, B, C} and configured {B}
            // yield A and C, in sorted order.
            get { return availableDevices.Except(ConfiguredDevices); }
            set { availableDevices = new SortedSet<IHidDeviceInformation>(value, new CallControlComparer()); RaisePropertyChanged("AvailableDevices"); }
        }

        public IEnumerable<IHidDeviceInformation> ConfiguredDevices
        {
            get { return configuredDevices; }
            // AvailableDevices is derived from this set, so it must be re-announced as well.
            set { configuredDevices = new SortedSet<IHidDeviceInformation>(value, new CallControlComparer()); RaisePropertyChanged("ConfiguredDevices"); RaisePropertyChanged("AvailableDevices"); }
        }

        public override string DisplayName
        {
            get
            {
                return localizedStringHelper.Get("ConfigurationUSBDevice");
            }
        }

        public override string HelpTopic
        {
            get { return "USB_Device_Programming.htm"; }
        }

        #endregion

        #region Commands

        public ICommand AddCommand
        {
            // Created once on first access and reused afterwards; the command parameter is the
            // device chosen in the view.
            get { return addCommand ?? (addCommand = new RelayCommand<IHidDeviceInformation>(device => Add(device))); }
        }

        public ICommand ConfigureCommand
        {
            get { return configureCommand ?? (configureCommand = new RelayCommand<IHidDeviceInformation>(device => Configure(device))); }
        }

        public ICommand DeleteCommand
        {
            get { return deleteCommand ?? (deleteCommand = new RelayCommand<IHidDeviceInformation>(device => Delete(device))); }
        }
        #endregion

        #region Private Methods

        private void Add(IHidDeviceInformation device)
        {
            if (device == null)
            {
                return;
            }

            // Concat plus the setter's SortedSet copy rebuilds the whole set; adding a device that
            // is already present leaves a single copy because the comparer returns 0, yet
            // HasChanged is still set.
            ConfiguredDevices = ConfiguredDevices.Concat(new[] { device });

            HasChanged = true;
        }

        private void Configure(IHidDeviceInformation device)
        {
            if (device == null)
            {
                return;
            }

            // Configure needs a connected device; the value paired with it is passed to the
            // programming dialog.
            var keyAction = hidActionService.ConnectedDevices.FirstOrDefault(n => device.Equals(n.Key));

            if (keyAction.Value == null)
            {
                logger.WarnFormat("Unable to find connected device for selected call control: {0}", device.ProductName);
                return;
            }

            HidButtonsDictionary config = null;
            // config stays null when no mapping has been recorded this session, and it is passed
            // to the dialog as is.
            callControlButtonMapping.TryGetValue(device, out config);

            ServiceLocator.Get<IHidActionService>();
            var viewModel = new USBButtonProgrammingWindowViewModel(localizedStringHelper, device, keyAction.Value, this.hidActionService, config);

            var result = dialogFactory.ShowDialog("USBButtonProgrammingWindow", viewModel);
            // Only an accepted dialog (true, not false or null) whose mapping differs from the
            // stored one is recorded; an identical mapping leaves HasChanged untouched.
            if (result == true && !MatchesExistingConfig(device, viewModel.ButtonsMapping))
            {
                callControlButtonMapping[device] = viewModel.ButtonsMapping;
                HasChanged = true;
            }
        }

        private void Delete(IHidDeviceInformation device)
        {
            if (device == null)
            {
                return;
            }

            // Deleting a device that is not configured changes nothing in the set but still sets
            // HasChanged.
            ConfiguredDevices = ConfiguredDevices.Where(n => !Equals(n, device));

            HasChanged = true;
        }

        private bool MatchesExistingConfig(IHidDeviceInformation device, HidButtonsDictionary newConfig)
        {
            HidButtonsDictionary existingConfig;
            // Returns false when the device has no stored mapping, so the first mapping for a
            // device always counts as a change; otherwise object.Equals decides.
            return (callControlButtonMapping.TryGetValue(device, out existingConfig) && Equals(existingConfig, newConfig));
        }

        #endregion //Private Methods

        /// <summary>
        /// this method will save the changes to the configured devices and
        /// shows a message if there are any errors
        /// </summary>
        internal override void SaveSettings()
        {
            // 1. Save the current configs for later comparison
            var adminConfigs = hidActionService.AdminDeviceConfigurations;
            // ToList materializes the service's device keys once, so removed, added and changed
            // are all computed against this one list.
            var allDevices = adminConfigs.Select(n => n.Key).ToList();

            // 2. Get a collection of devices that have been removed or added
            var removed = allDevices.Except(ConfiguredDevices);
            // Both queries are deferred and run in the loops below. Example: the service has {A,
            // B} and the session has {B, C}, so A is removed, C is added and B is checked for
            // changes.
            var added = ConfiguredDevices.Except(allDevices);

            // Find any devices that are existing but changed
            var changed = allDevices.Intersect(ConfiguredDevices).Where(a => !MatchesExistingConfig(a, adminConfigs[a]));

            // All web calls share one try block, so an exception stops the calls that remain and
            // skips UpdateAdminConfiguration, while calls already made stay made.
            try
            {
                // Process other interesting devices
                foreach (var device in changed)
                {
                    // Find the new configurations for all changed devices
                    HidButtonsDictionary config = null;
                    callControlButtonMapping.TryGetValue(device, out config);

                    // A device in both lists with no mapping from this session still appears in
                    // changed, because MatchesExistingConfig returns false without a stored
                    // mapping; it is logged and skipped here.
                    if (config == null)
                    {
                        logger.WarnFormat("Skipping call control device with no re-programmed buttons: {0}", device.ProductName);
                    }
                    else
                    {
                        // Save the changes to WCMO
                        var newConfig = new UsbDevice
                        {
                            id = device.DeviceId,
                            vendorId = device.VendorId,
                            vendorName = device.VendorName,
                            productId = device.ProductId,
                            productName = device.ProductName,
                            version = device.VersionNumber,
                            name = device.ToString(),
                            configuration = config.SerializeToXmlString(),
                        };

                        // A zero DeviceId is logged and no edit is sent for that device.
                        if (device.DeviceId == 0)
                        {
                            logger.ErrorFormat("Unexpected ID of zero for call control device: {0}", device.ProductName);
                            // This seems to happen sometimes, the WCMO server can fix it upon save
                        }
                        else
                        {
                            // Overwrite the call control config, without the LanguageID
                            // NOTE: don't try to update the save cache directly here, but instead rely on the WCMO service to alert us of changes to the config
                            webServicesService.EditUSBDevice(ref newConfig);
                        }
                    }
                }

                // Process removed devices
                foreach (var device in removed)
                {
                    // Remove it from WCMO
                    webServicesService.RemoveUSBDevice(device.DeviceId);
                }
                // Process added devices
                foreach (var device in added)
                {
                    // Replace it on WCMO with the new configuration
                    
                    HidButtonsDictionary config = null;
                   // A mapping from this session takes precedence over the service's default
                   // configuration.
                   if (!callControlButtonMapping.TryGetValue(device, out config))
                   {
                        // If the device does not have an existing configuration, and the user never opened the programming dialog, we load it here with default programming so that even when there is no physical device, the configuration is saved.
                      config = hidActionService.GetConfiguration(device);
                    
                    }
                    // A null config is not treated as empty: it falls to the else branch and the
                    // device is added with no configuration bytes.
                    if (config != null && (config.Count == 0))//config is empty
                    {
                        logger.WarnFormat("Skipping call control device with no programmed buttons: {0}", device.ProductName);

                        // A message is shown for each empty device, that device is not added, and
                        // the loop moves on to the next one.
                        var messageBox = ServiceLocator.Get<IMessageBoxHelper>();
                        messageBox.ShowMessage("ConfigWindowErrorSavingSettingsCaption", "UsbButtonProgrammingErrorNoKeys", device.ProductName);
                    }
                    else//config has at least one button 
                    {
                        byte[] buttonConfig = null;
                        if (config != null)
                        {
                            buttonConfig = config.SerializeToXmlString();
                        }

                        // Built the same way as in the edit loop, but the id is sent even when it
                        // is zero.
                        var newConfig = new UsbDevice()
                        {
                            id = device.DeviceId,
                            vendorId = device.VendorId,
                            vendorName = device.VendorName,
                            productId = device.ProductId,
                            productName = device.ProductName,
                            version = device.VersionNumber,
                            name = device.ToString(),
                            configuration = buttonConfig,
                        };
                        webServicesService.AddUSBDevice(ref newConfig);


                    }
                }

                // Reached only when none of the calls above threw.
                hidActionService.UpdateAdminConfiguration();
            }
            catch (Exception e)
            {
                // Any exception, whether from a web call or from serialization, ends in a single
                // error dialog and is not rethrown.
                var messageBox = ServiceLocator.Get<IMessageBoxHelper>();
                messageBox.ShowException("ConfigWindowErrorSavingSettingsCaption", "UsbButtonProgrammingError", e);
            }
        }
    }
}
