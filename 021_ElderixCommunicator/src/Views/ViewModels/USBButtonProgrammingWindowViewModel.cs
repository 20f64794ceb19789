/*
 * A window's view model for binding the physical buttons of one USB HID telephony device to call
 * actions. The constructor takes the button map passed in, or else the service's map for the
 * device, and works on a clone of it; the service defaults are cloned the same way. It checks the
 * device list once and then again on each device-list event. When the device is found, a handle is
 * opened with a null mapping, and each press is sent on to the UI thread. While an action is
 * waiting to be bound, a press rebinds that button; otherwise the press is only recorded. Ok and
 * Cancel close the handle, re-enable the service, unsubscribe and close the window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Input;
using Common.Logging;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using SyriFen.HidService;
using SyriFen.YA3.Services;
using Elderix.Communicator.Helpers;
using Elderix.Communicator.Services;
using Elderix.Communicator.Settings;

namespace Elderix.Communicator.Views.ViewModels
{
    using ButtonActionNullable = Nullable<HidButtonAction>;

    public class USBButtonProgrammingWindowViewModel : WindowViewModel
    {
        private readonly ILog logger = LogManager.GetLogger<USBButtonProgrammingWindowViewModel>();

        /// <summary>
        /// Both labels are read from the localized strings once, in the constructor;
        /// UnprogrammedLabel is wrapped in angle brackets and is what GetTextProperty shows for an
        /// action with no button.
        /// </summary>
        private readonly string DefaultLabel;
        private readonly string UnprogrammedLabel;

        
        // Field that holds the original Information for our Device.
        private readonly IHidDeviceInformation device;
        /// <summary>
        /// Clone of the service defaults for this device, or null when the service has none;
        /// HasDefaults and ResetToDefaults test it for null.
        /// </summary>
        private readonly HidButtonsDictionary defaultDictionary;

        private IHidActionService hidActionService;
        private IHidDevice hidDevice;
        private ILocalizedStringHelper localizedStringHelper;
        private string devicePath;
        /// <summary>
        /// Null when nothing is waiting; when set, the next button press from the device is bound
        /// to this action.
        /// </summary>
        private ButtonActionNullable actionUnderProgramming;
        private ButtonActionNullable lastButtonPressed;
        private string programText;
        /// <summary>
        /// Working map edited by this window and exposed as ButtonsMapping; it is the object
        /// returned by Clone, not the one passed to the constructor.
        /// </summary>
        private HidButtonsDictionary dictionary;
        private ICommand commandCancel;
        private ICommand commandOkay;
        private ICommand commandReset;
        private ICommand commandUseDefaults;
        private ICommand commandProgramButton;

        // Maps commands to their button for access
        private Dictionary<HidButtonAction, ICommand> commandMap = new Dictionary<HidButtonAction, ICommand>();



        /// <summary>
        /// device will only be returned from the editHidDeviceDataByUser_Schema.
        /// the default USB Programming Window won't have a device and you will
        /// configure a device in this window.
        /// </summary>
        /// <param name="localizedStringHelper"></param>
        /// <param name="device"></param>
        /// <param name="devicePath"></param>
        /// <param name="hidActionService"></param>
        /// <param name="buttonDictionary"></param>
        public USBButtonProgrammingWindowViewModel(ILocalizedStringHelper localizedStringHelper, IHidDeviceInformation device, string devicePath, IHidActionService hidActionService, HidButtonsDictionary buttonDictionary)
        {
            this.localizedStringHelper = localizedStringHelper;
            this.device = device;
            this.hidActionService = hidActionService;
            this.DefaultLabel = localizedStringHelper.Get("UsbButtonProgrammingDefaultButton");
            UnprogrammedLabel = string.Format("<{0}>", localizedStringHelper.Get("UsbButtonProgrammingDefaultFeature"));

            this.devicePath = devicePath;
            // A non-null buttonDictionary wins; only when it is null is the service's current
            // configuration for the device used.
            this.dictionary = (HidButtonsDictionary)(buttonDictionary ?? this.hidActionService.GetConfiguration(this.device)).Clone();

            // Grab the default and keep it.
            this.defaultDictionary = null;
            HidButtonsDictionary defaults = this.hidActionService.GetDefaultConfiguration(this.device);
            if (defaults != null)
            {
                this.defaultDictionary = (HidButtonsDictionary)defaults.Clone();
            }

            // If the selected device is the preferred device
            if (object.Equals(this.hidActionService.PreferredUSBDevice, this.device))
            {
                // The service is switched off only when the device being edited is its preferred
                // one; OkConfiguration and CancelConfiguration set Enabled back to true in every
                // case.
                hidActionService.Enabled = false;
            }

            // Runs the connection check once against the current list before subscribing, so the
            // window opens either with a live handle or with the connect-device prompt.
            this.OnHidServiceConnectedHidDevicesChangedImpl(this, new ConnectedHidDevicesChangedEventArgs(this.hidActionService.ConnectedDevices));

            // Subscribe to be notified when devices are connected/disconnected
            this.hidActionService.AvailableUSBDevicesChanged += OnAvailableUSBDevicesChanged;
        }

        public string Title
        {
            // Device is read without a null check, so the title needs a device passed to the
            // constructor.
            get { return string.Format("{0} - {1}", Device.ProductName, localizedStringHelper.Get("UsbButtonProgrammingTitle")); }
        }

        public IHidDeviceInformation Device
        {
            get { return device; }
        }

        public ButtonActionNullable LastButtonPressed
        {
            get { return this.lastButtonPressed; }
            set
            {
                this.lastButtonPressed = value;
                RaisePropertyChanged("LastButtonPressed");
            }
        }

        public string ProgramText
        {
            get
            {
                return this.programText;
            }
            set
            {
                if (!string.Equals(this.programText, value))
                {
                    this.programText = value;
                    RaisePropertyChanged("ProgramText");
                }
            }
        }

        /// <summary>
        /// Each Text property serves one action, and its name must be "Text" plus the enum name,
        /// because ProgramButton and SetTextProperty raise PropertyChanged with that built name.
        /// </summary>
        public string TextAnswer_Hangup
        {
            get { return GetTextProperty(HidButtonAction.Answer_Hangup); }
            set { SetTextProperty(value, HidButtonAction.Answer_Hangup); }
        }

        public string TextHold_RetrieveHeld
        {
            get { return GetTextProperty(HidButtonAction.Hold_RetrieveHeld); }
            set { SetTextProperty(value, HidButtonAction.Hold_RetrieveHeld); }
        }

        public string TextDial
        {
            get { return GetTextProperty(HidButtonAction.Dial); }
            set { SetTextProperty(value, HidButtonAction.Dial); }
        }

        public string TextAnswer
        {
            get { return GetTextProperty(HidButtonAction.Answer); }
            set { SetTextProperty(value, HidButtonAction.Answer); }
        }

        public string TextHangup
        {
            get { return GetTextProperty(HidButtonAction.Hangup); }
            set { SetTextProperty(value, HidButtonAction.Hangup); }
        }

        public string TextDTMF_1
        {
            get { return GetTextProperty(HidButtonAction.DTMF_1); }
            set { SetTextProperty(value, HidButtonAction.DTMF_1); }
        }

        public string TextDTMF_2
        {
            get { return GetTextProperty(HidButtonAction.DTMF_2); }
            set { SetTextProperty(value, HidButtonAction.DTMF_2); }
        }

        public string TextDTMF_3
        {
            get { return GetTextProperty(HidButtonAction.DTMF_3); }
            set { SetTextProperty(value, HidButtonAction.DTMF_3); }
        }

        public string TextDTMF_4
        {
            get { return GetTextProperty(HidButtonAction.DTMF_4); }
            set { SetTextProperty(value, HidButtonAction.DTMF_4); }
        }

        public string TextDTMF_5
        {
            get { return GetTextProperty(HidButtonAction.DTMF_5); }
            set { SetTextProperty(value, HidButtonAction.DTMF_5); }
        }

        public string TextDTMF_6
        {
            get { return GetTextProperty(HidButtonAction.DTMF_6); }
            set { SetTextProperty(value, HidButtonAction.DTMF_6); }
        }

        public string TextDTMF_7
        {
            get { return GetTextProperty(HidButtonAction.DTMF_7); }
            set { SetTextProperty(value, HidButtonAction.DTMF_7); }
        }

        public string TextDTMF_8
        {
            get { return GetTextProperty(HidButtonAction.DTMF_8); }
            set { SetTextProperty(value, HidButtonAction.DTMF_8); }
        }

        public string TextDTMF_9
        {
            get { return GetTextProperty(HidButtonAction.DTMF_9); }
            set { SetTextProperty(value, HidButtonAction.DTMF_9); }
        }

        public string TextDTMF_STAR
        {
            get { return GetTextProperty(HidButtonAction.DTMF_STAR); }
            set { SetTextProperty(value, HidButtonAction.DTMF_STAR); }
        }

        public string TextDTMF_0
        {
            get { return GetTextProperty(HidButtonAction.DTMF_0); }
            set { SetTextProperty(value, HidButtonAction.DTMF_0); }
        }

        public string TextDTMF_POUND
        {
            get { return GetTextProperty(HidButtonAction.DTMF_POUND); }
            set { SetTextProperty(value, HidButtonAction.DTMF_POUND); }
        }

        public string TextVolumeUp
        {
            get { return GetTextProperty(HidButtonAction.VolumeUp); }
            set { SetTextProperty(value, HidButtonAction.VolumeUp); }
        }

        public string TextVolumeDown
        {
            get { return GetTextProperty(HidButtonAction.VolumeDown); }
            set { SetTextProperty(value, HidButtonAction.VolumeDown); }
        }

        public string TextMute_Unmute
        {
            get { return GetTextProperty(HidButtonAction.Mute_Unmute); }
            set { SetTextProperty(value, HidButtonAction.Mute_Unmute); }
        }

        public bool HasDefaults
        {
            get { return this.defaultDictionary != null; }
        }

        public HidButtonsDictionary ButtonsMapping
        {
            get { return this.dictionary; }
        }

        public ButtonActionNullable ActionUnderProgramming
        {
            get
            {
                return this.actionUnderProgramming;
            }
            set
            {
                ButtonActionNullable other = this.actionUnderProgramming;
                ButtonActionNullable buttonActionNullable = value;
                // A change is seen when either the values or their presence differ; the HasValue
                // test is needed because GetValueOrDefault turns null into the enum's zero value,
                // which would otherwise look equal to that member.
                if (other.GetValueOrDefault() != buttonActionNullable.GetValueOrDefault() || !(other.HasValue == buttonActionNullable.HasValue))
                {
                    this.actionUnderProgramming = value;
                    RaisePropertyChanged("ActionUnderProgramming");
                }
            }
        }

        public ICommand CommandOkay
        {
            get { return this.commandOkay ?? (this.commandOkay = new RelayCommand(() => this.OkConfiguration())); }
        }

        public ICommand CommandCancel
        {
            get { return this.commandCancel ?? (this.commandCancel = new RelayCommand(() => this.CancelConfiguration())); }
        }

        public ICommand CommandReset
        {
            // The tag string from the view is parsed into an action; a bad tag becomes None, and
            // ProgramButton ignores None, so the reset does nothing.
            get { return this.commandReset ?? (this.commandReset = new RelayCommand<string>(tag => this.ResetButton(this.TagToButtonAction(tag)))); }
        }

        public ICommand CommandUseDefaults
        {
            get { return this.commandUseDefaults ?? (this.commandUseDefaults = new RelayCommand(() => this.ResetToDefaults())); }
        }

        public ICommand CommandProgramButton
        {
            get
            {
                // The command can run only while an open, connected handle exists; StartDevice and
                // StopDevice re-query CanExecute so the view enables or disables it.
                return this.commandProgramButton ?? (this.commandProgramButton =
                    new RelayCommand<string>(tag => this.StartProgrammingButton(this.TagToButtonAction(tag)),
                    tag => this.hidDevice != null && this.hidDevice.Connected));
            }
        }

        /// <summary>
        /// The service event carries no device list, so a fresh one is built from ConnectedDevices
        /// and passed to the shared handler.
        /// </summary>
        private void OnAvailableUSBDevicesChanged(object sender, EventArgs args)
        {
            this.OnHidServiceConnectedHidDevicesChangedImpl(sender, new ConnectedHidDevicesChangedEventArgs(this.hidActionService.ConnectedDevices));
        }

        /// <summary>
        /// args.devices maps each connected device to its path; the loop finds this window's device
        /// by Equals and takes its path.
        /// </summary>
        private void OnHidServiceConnectedHidDevicesChangedImpl(object sender, ConnectedHidDevicesChangedEventArgs args)
        {
            bool found = false;
            string newDevicePath = string.Empty;
            foreach (IHidDeviceInformation device in args.devices.Keys)
            {
                // Check if the device is in the list of connected devices
                if (object.Equals(device, this.Device))
                {
                    found = true;
                    newDevicePath = args.devices[device];
                    break;
                }
            }

            // If the device is connected, and it's connected on the right port
            if (found)
            {
                // A handle is reopened when the path has changed, none is open, or it has dropped;
                // a connected handle on the same path is left as it is.
                if (!object.Equals(this.devicePath, newDevicePath) || this.hidDevice == null || !this.hidDevice.Connected)
                {
                    // If we were connected to this device already, shut it down
                    this.StopDevice();

                    this.devicePath = newDevicePath;

                    // Update the text to let the user know they need to press a button
                    this.ProgramText = this.localizedStringHelper.Get("UsbButtonProgrammingProgramTextButtonAssociations");

                    // Open a connection to the new device
                    this.StartDevice();
                }
            }
            else
            {
                // Make sure that this instance of the device's windows has been closed down
                this.StopDevice();

                // Update the text to let the user know they need to connect the device
                this.ProgramText = this.localizedStringHelper.Get("UsbButtonProgrammingProgramTextConnectDevice");
            }
        }

        private void StartDevice()
        {
            // The handle comes from the service by path; every later step reads it without a null
            // check.
            this.hidDevice = this.hidActionService.GetDevice(this.devicePath);

            // Set the mapping to null for the device so that no button presses are recognized by the service
            this.hidDevice.ButtonsMapping = null;

            this.hidDevice.ActionRequested += OnHidDeviceActionRequested;
            this.hidDevice.Disconnected += OnHidDeviceDisconnected;

            // If we couldn't open the device
            if (!this.hidDevice.Connected)
            {
                this.ProgramText = this.localizedStringHelper.Get("UsbButtonProgrammingProgramTextConnectDevice");
                StopDevice();
            }
            else
            {
                // Asks WPF to re-run CanExecute on the UI thread so the program-button command
                // sees the new handle.
                DispatcherHelper.CheckBeginInvokeOnUI(() => CommandManager.InvalidateRequerySuggested());
            }
        }

        private void StopDevice()
        {
            // If we have an open connection to the device
            if (this.hidDevice != null)
            {
                // Handlers are removed before Dispose so no event from the old handle reaches this
                // view model afterwards.
                this.hidDevice.Disconnected -= OnHidDeviceDisconnected;
                this.hidDevice.ActionRequested -= OnHidDeviceActionRequested;

                this.hidDevice.Dispose();
                // We need to set this to null so that our event handlers don't fire again if the device is reconnected but we didn't exit the window
                this.hidDevice = null;

                DispatcherHelper.CheckBeginInvokeOnUI(() => CommandManager.InvalidateRequerySuggested());
            }
        }

        /// <summary>
        /// A disconnect only cancels any pending binding; the handle itself is released by
        /// StopDevice, from the device-list handler or from Ok or Cancel.
        /// </summary>
        private void OnHidDeviceDisconnectedImpl(object sender, EventArgs e)
        {
            this.StopProgrammingButton();
        }

        // Need to ensure UI thread
        private void OnHidDeviceDisconnected(object sender, EventArgs e)
        {
            DispatcherHelper.UIDispatcher.BeginInvoke(new EventHandler(this.OnHidDeviceDisconnectedImpl), new object[2]{ sender, e });
        }

        private void OnHidDeviceActionRequestedImpl(object sender, HidButtonActionEventArgs args)
        {
            IHidButtonControl button;
            // Looks up which action already holds a button with the pressed usage page and id;
            // button receives that bound control.
            HidButtonAction action = this.ButtonsMapping.GetActionFromCodes(args.button.HidUsagePage, args.button.HidUsageId, out button);

            // With nothing waiting, the press is only recorded, so the view can show which action
            // the button is bound to.
            if (!this.ActionUnderProgramming.HasValue)
            {
                this.LastButtonPressed = action;
            }
            else
            {
                // If the pressed button is bound to another action, that binding is removed first,
                // so one physical button maps to one action. For example, with Answer waiting and
                // the Dial button pressed, Dial loses the button and Answer gets it.
                if (button != null && (action != ActionUnderProgramming.GetValueOrDefault() || !ActionUnderProgramming.HasValue))
                {
                    this.ProgramButton(action, (IHidButtonControl)null);
                }

                // The pressed control gets the localized programmed-feature name, which
                // GetTextProperty then shows for the action.
                args.button.Name = this.localizedStringHelper.Get("UsbButtonProgrammingProgrammedFeature");
                this.ProgramButton(ActionUnderProgramming.Value, args.button);
                this.StopProgrammingButton();
                LastButtonPressed = ActionUnderProgramming;
            }
        }

        /// <summary>
        /// None is ignored, and rebinding to the same control is a no-op with no event. A null
        /// button removes the action's entry, and any other button replaces it. The view then hears
        /// the Text property for that action change.
        /// </summary>
        private void ProgramButton(HidButtonAction action, IHidButtonControl button)
        {
            if (action == HidButtonAction.None)
            {
                return;
            }

            IHidButtonControl other;
            if (this.ButtonsMapping.TryGetValue(action, out other) && object.Equals(other, button))
            {
                return;
            }

            if (button == null)
            {
                this.ButtonsMapping.Remove(action);
            }
            else
            {
                this.ButtonsMapping[action] = button;
            }

            // For example, DTMF_STAR raises "TextDTMF_STAR", which matches the property of that
            // name.
            this.RaisePropertyChanged(string.Format("Text{0}", action.ToString()));
        }

        private void OnHidDeviceActionRequested(object sender, HidButtonActionEventArgs args)
        {
            // Device events are marshalled to the UI dispatcher, so ButtonsMapping and the bound
            // properties change only on that thread.
            DispatcherHelper.UIDispatcher.BeginInvoke(new ActionEventHandler(this.OnHidDeviceActionRequestedImpl), new object[2]{ sender, args });
        }

        private void ClearMessage()
        {
            this.ProgramText = string.Empty;
        }

        /// <summary>
        /// The handle is closed and the event unsubscribed before closing, so no device or list
        /// event reaches the view model after the window is gone; the close result is true.
        /// </summary>
        private void OkConfiguration()
        {
            this.StopDevice();

            hidActionService.Enabled = true;

            this.hidActionService.AvailableUSBDevicesChanged -= OnAvailableUSBDevicesChanged;

            RaiseCloseRequest(true);
        }

        /// <summary>
        /// Same shutdown as Ok, but the working map is replaced and the close result is false.
        /// </summary>
        private void CancelConfiguration()
        {
            this.StopDevice();

            hidActionService.Enabled = true;

            dictionary = this.defaultDictionary;

            this.hidActionService.AvailableUSBDevicesChanged -= OnAvailableUSBDevicesChanged;
            
            RaiseCloseRequest(false);
        }

        /// <summary>
        /// Two passes: every current entry is removed, then each entry of a fresh clone of the
        /// defaults is bound. Actions missing from the defaults end up unprogrammed, and each
        /// change raises its own Text property event.
        /// </summary>
        private void ResetToDefaults()
        {
            if (this.dictionary != null)
            {
                // The dictionary is modified while iterating. Make copy of the keys and iterate on it.
                foreach (HidButtonAction action in dictionary.Keys.ToList())
                {
                    this.ProgramButton(action, null);
                }
            }

            if (this.defaultDictionary != null)
            {
                // Bindings are taken from a new clone each time, so defaultDictionary's own
                // objects are never put into the working map.
                HidButtonsDictionary defaults = (HidButtonsDictionary)this.defaultDictionary.Clone();
                foreach (HidButtonAction action in defaults.Keys.ToList())
                {
                    this.ProgramButton(action, defaults[action]);
                }
            }
        }

        // Converts a command tag into its button action, or None if the tag is not a valid action.
        private HidButtonAction TagToButtonAction(object tag)
        {
            HidButtonAction action = HidButtonAction.None;
            // On failure TryParse leaves the enum's zero value and the error is logged. TryParse
            // also accepts numeric text, so "99" would parse.
            if (!Enum.TryParse(tag as string, out action))
            {
                this.logger.ErrorFormat("Invalid tag in command: '{0}'", tag);
            }

            // This check catches numbers with no named member; "99" returns None here.
            if (!Enum.IsDefined(typeof(HidButtonAction), action))
            {
                return HidButtonAction.None;
            }

            return action;
        }

        /// <summary>
        /// None is ignored; any other action starts waiting for the next button press.
        /// </summary>
        private void StartProgrammingButton(HidButtonAction action)
        {
            if (action == HidButtonAction.None)
            {
                return;
            }

            this.ActionUnderProgramming = action;
        }

        private void StopProgrammingButton()
        {
            this.ActionUnderProgramming = null;
        }

        private void ResetButton(HidButtonAction action)
        {
            this.ProgramButton(action, null);
        }

        // Gets the text from the dictionary. If the action has no button
        // then returns an <unprogrammed> label.
        private string GetTextProperty(HidButtonAction action)
        {
            IHidButtonControl button;
            // A null map also yields the unprogrammed label.
            if (this.ButtonsMapping == null || !this.ButtonsMapping.TryGetValue(action, out button))
            {
                return UnprogrammedLabel;
            }

            return button.Name;
        }

        // Sets the text for the dialog box (the text property). Attempts to retrieve
        // the corresponding button from the dictionary. if one is returned
        // then it compares the name of the button with the text. If they are different,
        // it sets the name of the button with text and raise the property setter
        private void SetTextProperty(string value, HidButtonAction action)
        {
            IHidButtonControl button;
            if (this.ButtonsMapping == null || !this.ButtonsMapping.TryGetValue(action, out button))
            {
                // For an action with no bound button the text is dropped, so it cannot be edited
                // until the action is programmed.
                return;
            }

            if (!string.Equals(button.Name, value))
            {
                button.Name = value;
                this.RaisePropertyChanged(string.Format("Text{0}", action.ToString()));
            }
        }
    }
}
