using System;
using Common.Logging;
using System.Collections.Generic;
using SyriFen.Utilities;

namespace SyriFen.HidService
{
    /// <summary>
    /// Hid Device
    /// </summary>
    public class HidDevice : IHidDevice, IDisposable
    {
        private readonly ILog logger = LogManager.GetLogger<HidDevice>();
        
        private IHidController controller;
        private bool connected;
        private bool configurable;

        private HidButtonsDictionary buttonMapping;
        private readonly LockHelper syncObject
            = new LockHelper(LockHelper.ID.HIDDEVICE);

        /// <summary>
        /// Occurs when [action requested].
        /// </summary>
        public event ActionEventHandler ActionRequested;
        /// <summary>
        /// Occurs when [disconnected].
        /// </summary>
        public event EventHandler Disconnected;

        /// <summary>
        /// Initializes a new instance of the HidDevice class.
        /// </summary>
        /// <param name="configurable">if set to <c>true</c> [configurable].</param>
        public HidDevice(bool configurable=true)
        {
            connected = false;
            this.configurable = configurable;
        }

        /// <summary>
        /// Gets the controller.
        /// </summary>
        /// <value>The controller.</value>
        internal IHidController Controller
        {
            get { return controller; }
        }

        /// <summary>
        /// Initializes the specified controller.
        /// </summary>
        /// <param name="controller">The controller.</param>
        protected internal void Initialize(IHidController controller)
        {
            this.controller = controller;
            // Handlers are attached before Open, because reading starts inside Open.
            this.controller.ButtonPressed += controller_ButtonPressed;
            this.controller.Disconnected += controller_Disconnected;
            this.controller.Open(true);
            // Open swallows failures, so connected reflects whether the controller actually
            // opened.
            connected = controller.Opened;
        }
        /// <summary>
        /// Shuts down.
        /// </summary>
        internal void Shutdown()
        {
            // The handlers are removed only after Close, so a Disconnected raised while closing
            // can still reach this device.
            connected = false;
            controller.Close();
            controller.Disconnected -= controller_Disconnected;
            controller.ButtonPressed -= controller_ButtonPressed;
        }
        /// <summary>
        /// Controller_s the button pressed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="SyriFen.HidService.HidButtonPressEventArgs" /> instance containing the event data.</param>
        public void controller_ButtonPressed(object sender, HidButtonPressEventArgs args)
        {
            // With no listener, nothing is looked up or raised.
            if (ActionRequested != null)
            {
                IHidButtonControl button = null;
                HidButtonAction action = HidButtonAction.Undefined;
                // The mapping is read under the lock so a concurrent ButtonsMapping set cannot
                // interleave; the event is raised outside the lock.
                using (TimedLock.Lock(syncObject))
                {
                    if (buttonMapping != null)
                    {
                        action = buttonMapping.GetActionFromCodes(args.UsagePage, args.UsageId, out button);
                    }
                }
                // Unmapped presses are still raised, with action Undefined and a control with an
                // empty name built from the raw codes.
                if (button == null)
                {
                    button = new HidButtonControl(string.Empty, args.UsagePage, args.UsageId);
                }
                HidButtonActionEventArgs hideventArgs = new HidButtonActionEventArgs(action, button);
                ActionRequested(this, hideventArgs);
            }
        }

        /// <summary>
        /// Controller_s the disconnected.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        public void controller_Disconnected(object sender, EventArgs e)
        {
            connected = false;
            if (Disconnected != null)
            {
                Disconnected(this, e);
            }
        }

        /// <summary>
        /// Gets the device information.
        /// </summary>
        /// <value>The device information.</value>
        public IHidDeviceInformation DeviceInformation
        {
            get
            {
                // With HidController this throws HidException when the device is not open.
                return controller.HidDeviceInformation;
            }
        }

        /* Configuration Related */

        /// <summary>
        /// Gets or sets the buttons mapping.
        /// </summary>
        /// <value>The buttons mapping.</value>
        public HidButtonsDictionary ButtonsMapping
        {
            get
            {
                HidButtonsDictionary mapping;
                using (TimedLock.Lock(syncObject))
                {
                    mapping = buttonMapping;
                }
                return mapping;
            }
            set
            {
                using (TimedLock.Lock(syncObject))
                {
                    // Replaces the whole mapping; null makes every later press report Undefined.
                    buttonMapping = value;
                    if (buttonMapping != null)
                    {
                        foreach (KeyValuePair<HidButtonAction, IHidButtonControl> pairs in buttonMapping)
                        {
                            // Page and id are logged in hex.
                            logger.TraceFormat("ButtonMap: {0} -> {1:X} / {2:X}", pairs.Key,
                                pairs.Value.HidUsagePage,
                                pairs.Value.HidUsageId);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Gets the device path.
        /// </summary>
        /// <value>The device path.</value>
        public string DevicePath
        {
            get
            {
                return controller.HidDevicePath;
            }
        }
        /// <summary>
        /// Gets a value indicating whether this <see cref="SyriFen.HidService.HidDevice" /> is connected.
        /// </summary>
        /// <value><c>true</c> if connected; otherwise, <c>false</c>.</value>
        public bool Connected
        {
            get
            {
                return connected;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="SyriFen.HidService.HidDevice" /> is configurable.
        /// </summary>
        /// <value><c>true</c> if configurable; otherwise, <c>false</c>.</value>
        public bool Configurable
        {
            get
            {
                return configurable;
            }
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            // Requires Initialize to have run first; before that, controller is null.
            Shutdown();
        }
    }
}
