/*
 * Adapts one headset, selected on a shared JabraDeviceHandler, to the IHidController contract. The
 * constructor copies the caller's device information and initializes the handler if needed. It
 * then selects the device by path and subscribes to the handler's detach event, which it passes on
 * as Disconnected. Opened asks the handler which path it currently has selected, so it turns false
 * once Close clears this controller's path or the handler selects another device.
 */
using Common.Logging;
using Jabra.UC.DeviceApiWrapper;
using SyriFen.HidService;
using System;
using System.Collections.Generic;

namespace Elderix.Hid
{
    public class JabraController : IHidController
    {
        #region Constructor

        private string devPath;
        private IHidDeviceInformation devInfo;

        private JabraDeviceHandler jabraDeviceHandler;

        internal JabraController(string devPath, IHidDeviceInformation devInfo, JabraDeviceHandler jabraDeviceHandler)
        {
            this.devPath = devPath;
            // A new HidDeviceInformation is built from the caller's field values, so this
            // controller keeps its own object rather than the one passed in.
            this.devInfo = new HidDeviceInformation(
                devInfo.DeviceId, devInfo.VendorId, devInfo.VendorName, devInfo.ProductId, devInfo.ProductName, devInfo.VersionNumber, false);

            this.jabraDeviceHandler = jabraDeviceHandler;
            // The handler is shared, so it is initialized only on first use. Initialize itself
            // calls Uninitialize first, so running it again would tear down and rebuild the
            // handler's services.
            if (!this.jabraDeviceHandler.Initialized) this.jabraDeviceHandler.Initialize();
            // SetDevice searches the handler's available-device list by path. If nothing matches,
            // the handler keeps whatever headset it had selected before.
            this.jabraDeviceHandler.SetDevice(devPath);
            // Close removes this subscription. Until then, any detach reported by the handler
            // raises Disconnected on this controller.
            this.jabraDeviceHandler.DeviceDetached += jabraDeviceHandler_DeviceDetached;
        }

        void jabraDeviceHandler_DeviceDetached(object sender, EventArgs e)
        {
            EventHandler handler = this.disconnected;
            // The delegate is copied to a local first, so an unsubscribe on another thread cannot
            // null it between the check and the call. BeginInvoke queues the call rather than
            // running it on the handler's thread.
            if (handler != null) handler.BeginInvoke(this, EventArgs.Empty, null, null);
        }

        #endregion

        #region Implementation of IHidController

        private HidButtonPressHandler handler;
        public event HidButtonPressHandler ButtonPressed
        {
            // A compare-exchange loop combines against a snapshot of the field and retries if
            // another thread replaced it meanwhile. This way concurrent subscriptions are not
            // lost, without taking a lock.
            add { HidButtonPressHandler prev = handler; HidButtonPressHandler action; do { action = prev; HidButtonPressHandler desired = (HidButtonPressHandler)Delegate.Combine(action, value); prev = System.Threading.Interlocked.CompareExchange<HidButtonPressHandler>(ref handler, desired, action); } while (prev != action); }
            remove { HidButtonPressHandler prev = handler; HidButtonPressHandler action; do { action = prev; HidButtonPressHandler desired = (HidButtonPressHandler)Delegate.Remove(action, value); prev = System.Threading.Interlocked.CompareExchange<HidButtonPressHandler>(ref handler, desired, action); } while (prev != action); }
        }

    
        private EventHandler disconnected;
        public event EventHandler Disconnected
        {
            // Same retry loop as ButtonPressed, applied to the field that the detach handler
            // reads.
            add { EventHandler prev = disconnected; EventHandler action; do { action = prev; EventHandler desired = (EventHandler)Delegate.Combine(action, value); prev = System.Threading.Interlocked.CompareExchange<EventHandler>(ref disconnected, desired, action); } while (prev != action); }
            remove { EventHandler prev = disconnected; EventHandler action; do { action = prev; EventHandler desired = (EventHandler)Delegate.Remove(action, value); prev = System.Threading.Interlocked.CompareExchange<EventHandler>(ref disconnected, desired, action); } while (prev != action); }
        }

        public bool Opened
        {
            get
            {
                // The paths are compared by value. The handler returns an empty string when it has
                // no headset, and Close sets devPath to null, so either case makes this false
                // whenever the selected headset has a path.
                return jabraDeviceHandler.GetCurrentDevicePath() == this.devPath;
            }
        }

        public IHidDeviceInformation HidDeviceInformation
        {
            get { return devInfo; }
        }

        public string HidDevicePath
        {
            get { return devPath; }
        }

        public void Open(bool bEnableReading)
        {
            
        }

        public void Close()
        {
            // Close only unsubscribes and forgets the path. The headset stays selected in the
            // shared handler, and the handler stays initialized.
            jabraDeviceHandler.DeviceDetached -= jabraDeviceHandler_DeviceDetached;
            this.devPath = null;
        }

        public int InputButtonCount
        {
            get { return 0; }
        }

        #endregion
    }
}
