/*
 * Manages one desk phone connection at a time and the list of per-extension phone configurations,
 * which is kept as a JSON file. Connecting, synching and programming can run on background tasks.
 * Their results come back through the PhoneConnectionStateChanged and PhoneConnectionError events,
 * with the phone as sender. When a phone reports Connected, its configuration is stored, replacing
 * any configuration for the same extension. The phone's keys and supported functions are read into
 * it, and the file is saved. Key edits mark ButtonConfigurations dirty.
 * DoSetPhoneConfigurationByExtension programs only the dirty keys into the connected phone, and
 * RevertChangedButtons copies the phone's values back into them. Phone IP addresses are looked up
 * per extension through the CSTA web service and cached, including empty answers.
 */
namespace SyriFen.YA3.Services.PhoneConnectionService
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Common.Logging;
    using Elderix.Communicator.DataProviders;
    using Elderix.Communicator.ExtensionMethods;
    using Elderix.Communicator.Gateways;
    using Elderix.Communicator.Models;
    using Elderix.Communicator.Settings;
    using Elderix.Communicator.Views;
    using Elderix.Communicator.Views.ViewModels;
    using Elderix.Communicator.WebServices;
    using Elderix.Phone.Programming;
    using Elderix.Phone.Programming.Chameleon;
    using IPhone = Elderix.Phone.Programming.IPhone;

    /// <summary>
    /// The state of a desk phone connection (sender: the phone).
    /// </summary>
    public class PhoneConnectionStateArgs : EventArgs
    {
        public PhoneConnectionStateArgs(ConnectionState connectionState)
        {
            this.ConnectionState = connectionState;
        }

        public ConnectionState ConnectionState { get; private set; }
    }

    /// <summary>
    /// A failed desk phone connection: the address tried, why, and the extension and model the
    /// phone reported.
    /// </summary>
    public class PhoneConnectionErrorArgs : EventArgs
    {
        public PhoneConnectionErrorArgs(string ipAddress, ErrorReason reason, string extension, string phoneModel)
        {
            this.IPAddress = ipAddress;
            this.Reason = reason;
            this.Extension = extension;
            this.PhoneModel = phoneModel;
        }

        public string IPAddress { get; private set; }

        public ErrorReason Reason { get; private set; }

        public string Extension { get; private set; }

        public string PhoneModel { get; private set; }
    }

    /// <summary>
    /// Connects one desk phone at a time over the phone programming interface and keeps the
    /// configurations of the user's phones (address, password, keys) in the phone configuration
    /// file. Keys changed in a configuration are programmed into the connected phone.
    /// </summary>
    public class PhoneConnectionService : IPhoneConnectionService
    {
        private readonly ILog logger = LogManager.GetLogger<PhoneConnectionService>();
        private readonly IAccountProvider accountProvider;
        private readonly ICstaWebService cstaProxy;
        private readonly IDialogFactory dialogFactory;
        private readonly IViewModelFactory viewModelFactory;
        private readonly IJsonSerializationGateway jsonGateway;
        /// <summary>
        /// Cache of looked-up phone addresses by extension. It is read and written under its own
        /// lock, since lookups can run on background tasks.
        /// </summary>
        private readonly Dictionary<string, string> ipByExtension = new Dictionary<string, string>();
        /// <summary>
        /// The stored configurations, at most one per extension once kept. The list object is also
        /// the lock for every access to it.
        /// </summary>
        private List<PhoneConfiguration> configurations = new List<PhoneConfiguration>();
        /// <summary>
        /// The current phone. It is set before Connect is called, so ID and the other methods see a
        /// phone that is still connecting.
        /// </summary>
        private IPhone phone;

        public PhoneConnectionService(IAccountProvider accountProvider, ICstaWebService cstaProxy, IDialogFactory dialogFactory, IViewModelFactory viewModelFactory, IJsonSerializationGateway jsonGateway)
        {
            this.accountProvider = accountProvider;
            this.cstaProxy = cstaProxy;
            this.dialogFactory = dialogFactory;
            this.viewModelFactory = viewModelFactory;
            this.jsonGateway = jsonGateway;
        }

        public delegate void PhoneConnectionErrorHandler(object sender, PhoneConnectionErrorArgs args);

        public delegate void PhoneConnectionStateHandler(object sender, PhoneConnectionStateArgs args);

        public delegate void SynchButtonDelegate(IButton button);

        public event PhoneConnectionErrorHandler PhoneConnectionError;

        public event PhoneConnectionStateHandler PhoneConnectionStateChanged;

        /// <summary>
        /// The extension of the connected phone; empty when none is connected.
        /// </summary>
        public string ID
        {
            // A phone that is still connecting, or has disconnected, counts as no phone.
            get { return this.phone != null && this.phone.ConnectionState == ConnectionState.Connected ? this.phone.Extension : string.Empty; }
        }

        public void Initialize()
        {
            try
            {
                // A missing or empty file gives an empty list. On an exception the previous list
                // is kept.
                this.configurations = this.jsonGateway.DeserializeObjectFromFile<List<PhoneConfiguration>>(ApplicationSettings.Default.PhoneConfigDataFilePath) ?? new List<PhoneConfiguration>();
            }
            catch (Exception ex)
            {
                this.logger.Error("Reading the phone configurations failed", ex);
            }
        }

        public void SaveSettings()
        {
            try
            {
                lock (this.configurations)
                {
                    this.jsonGateway.SerializeObjectToFile(ApplicationSettings.Default.PhoneConfigDataFilePath, this.configurations);
                }
            }
            catch (Exception ex)
            {
                this.logger.Error("Saving the phone configurations failed", ex);
            }
        }

        public void CallBackForEachButton(SynchButtonDelegate function)
        {
            // Reads the field once, so a disconnect on another thread during the loop does not
            // switch the phone mid-iteration.
            IPhone connected = this.phone;
            if (connected != null)
            {
                foreach (IButton button in connected.Buttons)
                {
                    function(button);
                }
            }
        }

        public bool ConnectPhone(PhoneConfiguration phoneConfiguration)
        {
            // Always returns true at once. Success or failure is only reported later through the
            // connection events.
            Task.Factory.StartNew(() => this.DoConnectPhone(phoneConfiguration));
            return true;
        }

        public void ConnectPrimaryPhoneIfAppropriate()
        {
            Task.Factory.StartNew(this.DoConnectPrimaryPhoneIfAppropriate);
        }

        /// <summary>
        /// Connects to the phone if needed, then shows its key configuration.
        /// </summary>
        public bool CreateAndShowPhoneConfigurationWindow(string extension)
        {
            // The connection dialog is skipped when this extension is already connected. If that
            // dialog is cancelled, no configuration window is shown.
            if (this.ID != extension && !this.CreateAndShowPhoneConnectionWindow(extension))
            {
                return false;
            }

            var viewModel = new PhoneConfigurationWindowViewModel(this, this.viewModelFactory.CreateViewModel<ContactSearchViewModel>(), this.GetPhoneConfigurationByExtension(extension));
            return this.dialogFactory.ShowDialog("PhoneConfigurationWindow", viewModel) == true;
        }

        public bool CreateAndShowPhoneConnectionWindow(string extension)
        {
            // For an extension with no stored configuration this is a new, unstored object. It is
            // only kept once a phone connects with it.
            PhoneConfiguration configuration = this.GetPhoneConfigurationByExtension(extension);
            if (string.IsNullOrEmpty(configuration.IpAddress))
            {
                // An address is filled in from the server only when none is stored. An unknown
                // extension leaves it empty.
                configuration.IpAddress = this.LookupDeviceIpByExtension(extension);
            }

            return this.dialogFactory.ShowDialog("PhoneConnectionWindow", new PhoneConnectionWindowViewModel(this, configuration)) == true;
        }

        public void DisconnectPhone()
        {
            this.DoDisconnectPhone(this.phone);
        }

        /// <summary>
        /// Replaces any connected phone with the configured one; once it reports that it is
        /// connected (its keys read) its model, keys and functions are read into the
        /// configuration, which is kept.
        /// </summary>
        public void DoConnectPhone(PhoneConfiguration phoneConfiguration)
        {
            // Any phone already open is closed first, so at most one phone is connected at a time.
            this.DoDisconnectPhone(this.phone);
            IPhone newPhone = this.CreatePhone();
            newPhone.Connecting += (s, e) => this.RaiseState(newPhone, ConnectionState.Connecting);
            newPhone.Connected += (s, e) =>
            {
                // The configuration is kept and synched before listeners hear Connected, so they
                // already find the phone's keys in it.
                this.KeepConnectedPhoneConfiguration(newPhone, phoneConfiguration);
                this.RaiseState(newPhone, ConnectionState.Connected);
            };
            newPhone.Disconnecting += (s, e) => this.RaiseState(newPhone, ConnectionState.Disconnecting);
            newPhone.Disconnected += (s, e) => this.RaiseState(newPhone, ConnectionState.Disconnected);
            newPhone.Error += (s, e) =>
            {
                PhoneConnectionErrorHandler handler = this.PhoneConnectionError;
                if (handler != null)
                {
                    // The address comes from the configuration at the time of the error. Extension
                    // and model are whatever the phone has reported so far.
                    handler(newPhone, new PhoneConnectionErrorArgs(phoneConfiguration.IpAddress, e.Reason, newPhone.Extension, newPhone.ModelNumber));
                }
            };
            this.phone = newPhone;
            newPhone.Connect(phoneConfiguration.IpAddress, phoneConfiguration.Password);
        }

        /// <summary>
        /// The primary phone is the account's own desk phone: its kept configuration connects.
        /// </summary>
        public void DoConnectPrimaryPhoneIfAppropriate()
        {
            string deskPhone = this.accountProvider.AccountInfo.DeskPhone;
            PhoneConfiguration primary;
            lock (this.configurations)
            {
                // Only a stored configuration with an address qualifies. If none matches the
                // account's desk phone, nothing connects.
                primary = this.configurations.FirstOrDefault(c => c.Extension == deskPhone && !string.IsNullOrEmpty(c.IpAddress));
            }

            // Skipped when that extension is already connected, so the phone is not reconnected.
            if (primary != null && this.ID != primary.Extension)
            {
                this.DoConnectPhone(primary);
            }
        }

        public bool DoDisconnectPhone(IPhone phoneToDisconnect)
        {
            if (phoneToDisconnect == null)
            {
                return false;
            }

            phoneToDisconnect.Disconnect();
            phoneToDisconnect.Dispose();
            // The field is cleared only if it still refers to this phone, so disconnecting an
            // older phone does not drop a newer one.
            if (this.phone == phoneToDisconnect)
            {
                this.phone = null;
            }

            return true;
        }

        /// <summary>
        /// Programs every changed key into the connected phone; a key the phone refuses is
        /// reported through hasKeyProgError and stays changed.
        /// </summary>
        public bool DoSetPhoneConfigurationByExtension(PhoneConfiguration phoneConfig, out bool hasKeyProgError)
        {
            hasKeyProgError = false;
            IPhone connected = this.phone;
            // A missing phone, or one with another extension, counts as a programming error.
            // Nothing is programmed or saved in that case.
            if (connected == null || connected.Extension != phoneConfig.Extension)
            {
                hasKeyProgError = true;
                return false;
            }

            // Only dirty keys are programmed. Null labels and numbers are sent as empty strings.
            // Example: with three dirty keys of which the phone refuses one, two become clean,
            // hasKeyProgError is true, the method returns false, and the file is still saved.
            foreach (ButtonConfiguration button in phoneConfig.ButtonConfigurations.Where(b => b.IsDirty).ToList())
            {
                // A dirty key whose Index the phone does not have also counts as an error and
                // stays dirty.
                IButton key = connected.Buttons.FirstOrDefault(b => b.Index == button.Index);
                if (key != null && key.Program(button.Label ?? string.Empty, button.Function, button.Number ?? string.Empty))
                {
                    button.IsDirty = false;
                }
                else
                {
                    hasKeyProgError = true;
                }
            }

            this.SaveSettings();
            return !hasKeyProgError;
        }

        /// <summary>
        /// Reads the connected phone's keys and supported functions into the configuration.
        /// </summary>
        public bool DoSynchWithConnectedPhone(PhoneConfiguration phoneConfig)
        {
            IPhone connected = this.phone;
            if (connected == null || connected.ConnectionState != ConnectionState.Connected)
            {
                return false;
            }

            // All keys are replaced by the phone's. CopyFrom leaves each one clean, so earlier
            // unsaved edits are lost.
            phoneConfig.ButtonConfigurations.Clear();
            foreach (IButton key in connected.Buttons)
            {
                var button = new ButtonConfiguration();
                button.CopyFrom(key);
                phoneConfig.ButtonConfigurations.Add(button);
            }

            phoneConfig.SupportedFunctions.Clear();
            phoneConfig.SupportedFunctions.AddRange(connected.SupportedButtonFunctions);
            return true;
        }

        public PhoneConfiguration GetPhoneConfigurationByExtension(string extension)
        {
            lock (this.configurations)
            {
                // An unknown extension gets a new configuration that is not added to the list.
                return this.configurations.FirstOrDefault(c => c.Extension == extension) ?? new PhoneConfiguration { Extension = extension };
            }
        }

        public string LookupDeviceIpByExtension(string extension)
        {
            return this.LookupDeviceIpByExtension(extension, false);
        }

        /// <summary>
        /// The phone's address as the telephony server reports it for the extension's line;
        /// earlier answers are reused unless forceRefreshLookup is set. Empty when unknown.
        /// </summary>
        public string LookupDeviceIpByExtension(string extension, bool forceRefreshLookup)
        {
            string ip;
            lock (this.ipByExtension)
            {
                // A cached value, including an empty one, is returned without asking the server
                // unless forceRefreshLookup is set.
                if (!forceRefreshLookup && this.ipByExtension.TryGetValue(extension, out ip))
                {
                    return ip;
                }
            }

            IDestinationLine line = this.accountProvider.DeviceLines.ThreadSafeFirstOrDefault(l => l.Extension == extension);
            DeviceIPDetails details;
            // The address is empty when no line has this extension, when the call fails, or when
            // no details or no PhoneIP come back.
            ip = line != null && this.cstaProxy.GetIPDetailsForLine(line, extension, out details) && details != null ? details.PhoneIP ?? string.Empty : string.Empty;
            lock (this.ipByExtension)
            {
                // The server is queried outside the lock, so two concurrent lookups may both run.
                // The later one's answer stays in the cache.
                this.ipByExtension[extension] = ip;
            }

            return ip;
        }

        /// <summary>
        /// Puts the phone's own values back into every changed key.
        /// </summary>
        public void RevertChangedButtons(PhoneConfiguration phoneConfiguration)
        {
            IPhone connected = this.phone;
            foreach (ButtonConfiguration button in phoneConfiguration.ButtonConfigurations.Where(b => b.IsDirty).ToList())
            {
                // Without a connected phone, or without a key of the same Index, the key keeps its
                // edits and stays dirty.
                IButton key = connected == null ? null : connected.Buttons.FirstOrDefault(b => b.Index == button.Index);
                if (key != null)
                {
                    button.CopyFrom(key);
                }
            }
        }

        public void SetPhoneConfigurationByExtension(PhoneConfiguration phoneConfig)
        {
            // The outcome, including hasKeyProgError, is discarded. Callers see the result only
            // through the IsDirty flags.
            Task.Factory.StartNew(() =>
            {
                bool hasKeyProgError;
                this.DoSetPhoneConfigurationByExtension(phoneConfig, out hasKeyProgError);
            });
        }

        public void SynchWithConnectedPhone(PhoneConfiguration phoneConfig)
        {
            Task.Factory.StartNew(() => this.DoSynchWithConnectedPhone(phoneConfig));
        }

        /// <summary>
        /// The phone programming interface's phone, over its navigator COM server.
        /// </summary>
        protected virtual IPhone CreatePhone()
        {
            // A virtual factory, so a derived class can supply another IPhone.
            return new Elderix.Phone.Programming.Chameleon.Phone();
        }

        private void KeepConnectedPhoneConfiguration(IPhone connectedPhone, PhoneConfiguration phoneConfiguration)
        {
            // Runs from the phone's Connected event. The model is taken from the name the phone
            // reports.
            phoneConfiguration.Model = PhoneModel.GetPhoneModel(connectedPhone.ModelName);
            lock (this.configurations)
            {
                // Removing by extension before adding keeps at most one configuration per
                // extension.
                this.configurations.RemoveAll(c => c.Extension == phoneConfiguration.Extension);
                this.configurations.Add(phoneConfiguration);
            }

            this.DoSynchWithConnectedPhone(phoneConfiguration);
            this.SaveSettings();
        }

        private void RaiseState(IPhone sender, ConnectionState state)
        {
            PhoneConnectionStateHandler handler = this.PhoneConnectionStateChanged;
            if (handler != null)
            {
                handler(sender, new PhoneConnectionStateArgs(state));
            }
        }
    }
}
