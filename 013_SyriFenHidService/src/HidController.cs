using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Common.Logging;
using SyriFen;
using SyriFen.Utilities;

namespace SyriFen.HidService
{
    /// <summary>
    /// Hid Controller Implementation for Hid Device and Hid Service
    /// </summary>
    internal class HidController : HidControllerBase, IHidController, IDisposable
    {
        private readonly ILog logger = LogManager.GetLogger<HidController>();
        /// <summary>
        /// Debounce window in ms. Presses that arrive while the window is open only extend it and
        /// are not raised.
        /// </summary>
        private const int PENDING_TIMER_INTERVAL = 150;
        /// <summary>
        /// Any status other than this drops the report and leaves the previous button state
        /// unchanged.
        /// </summary>
        private const uint HIDP_STATUS_SUCCESS = 0x00110000;

        private bool opened = false;
        private HidDeviceInformation deviceInfo;
        /// <summary>
        /// A single buffer is reused for every read; only one read is outstanding at a time.
        /// </summary>
        private byte[] readBuffer = new byte[256];
        private object readStateObject = new object();
        /// <summary>
        /// Starts true and becomes false on the first read failure; Opened needs both this and
        /// opened.
        /// </summary>
        private bool reading = true;
        private readonly LockHelper pendingButtonPressSync
            = new LockHelper(LockHelper.ID.HIDCONTROLLERPENDINGBUTTONPRESS);

        /// <summary>
        /// Usages that were down in the last report. A button is raised when it disappears from a
        /// report, that is, on release.
        /// </summary>
        private IList<HidButtonPressEventArgs> previouslySeenButtons = new List<HidButtonPressEventArgs>();

        private Timer pendingButtonPressTimer = null;

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the HidController class.
        /// </summary>
        public HidController()
            : base()
        {

        }

        /// <summary>
        /// Initializes a new instance of the HidController class.
        /// </summary>
        /// <param name="devicePath">The device path.</param>
        public HidController(string devicePath)
            : base(devicePath)
        {

        }
        #endregion Constructors

        ///<summary>
        /// The Dispose method of this object should always be called.
        ///</summary>
        public override void Dispose(bool disposing)
        {
            // Close runs only if Open succeeded; base.Dispose then closes any handle still held.
            if (disposing)
            {
                if (opened)
                {
                    Close();
                }
            }
            base.Dispose(disposing);
        }

        #region Writing
        /// <summary>
        /// Hids the write.
        /// </summary>
        /// <param name="bytes">The bytes.</param>
        /// <param name="length">The length.</param>
        public override void HidWrite(byte[] bytes, int length)
        {
            // Writes are dropped while the device is not opened.
            if (opened)
            {
                base.HidWrite(bytes, length);
            }
        }
        #endregion Writing

        #region Reading

        // Read() causes us to wait for data or for a device closing event. 
        // When we receive either event, we call ReadCallback() where we check
        // to see if the event is because the device is closing and, if so,
        // we do any cleanup needed to allow another HidDevice to start using
        // the device.
        private void Read()
        {
            if (opened)
            {
                try
                {
                    // Starts one overlapped read. ReadCallback queues the next one in its finally,
                    // so the loop runs until a read fails or the stream is gone.
                    AsyncStream.BeginRead(readBuffer, 0, readBuffer.Length, ReadCallback, readStateObject);
                }
                catch (Exception)
                {
                    RaiseDisconnected();
                }
            }
        }

        private void ReadCallback(IAsyncResult asyncResult)
        {
            uint bytesRead;

            try
            {
                // The stream is null after close; returning here without Read ends the read loop.
                if (AsyncStream == null)
                {
                    return;
                }

                bytesRead = (uint)AsyncStream.EndRead(asyncResult);
            }
            catch (IOException)
            {
                // A failed EndRead (typically an unplugged device) raises Disconnected and queues
                // no further read.
                RaiseDisconnected();
                return;
            }
            catch (Exception)
            {
                RaiseDisconnected();
                return;
            }

            try
            {
                // Sized to the maximum usage list; length goes in as capacity and comes back as
                // the number of usages returned.
                USAGE_AND_PAGE[] usageAndPage = new USAGE_AND_PAGE[UsageLength];
                uint length = (uint)usageAndPage.Length;

                uint status = Hid.HidP_GetUsagesEx(HIDP_REPORT_TYPE.HidP_Input,
                    0, usageAndPage, ref length,
                    PreparsedData, readBuffer, bytesRead);

                if (status == HIDP_STATUS_SUCCESS)
                {
                    IList<HidButtonPressEventArgs> buttonsSeen = new List<HidButtonPressEventArgs>();

                    for (int i = 0; i < (int)length; ++i)
                    {
                        buttonsSeen.Add(
                            new HidButtonPressEventArgs(
                                usageAndPage[i].UsagePage,
                                usageAndPage[i].Usage)
                            );
                    }

                    if (ButtonPressed != null)
                    {
                        // Usages in the previous report but not in this one, that is, buttons just
                        // released. Example: previous {A, B}, now {B} raises A.
                        foreach (HidButtonPressEventArgs bpea in previouslySeenButtons.Except(buttonsSeen))
                        {
                            RaiseButtonPress(this, bpea);
                        }
                    }

                    //Save for next report
                    previouslySeenButtons = buttonsSeen;
                }
            }
            catch (Exception exc)
            {
                // Parse errors are logged and the loop continues; the finally still queues the
                // next read.
                logger.ErrorFormat("Exception:", exc);
            }
            finally
            {
                Read();
            }
        }

        protected virtual void RaiseButtonPress(object sender, HidButtonPressEventArgs args)
        {
            // Only the first press of a burst is raised. Example: presses at 0, 100 and 200 ms
            // raise only the first, and the window closes at 350 ms.
            bool signalize = false;
            using (TimedLock.Lock(pendingButtonPressSync))
            {
                // Start or renew pending button timer..
                if (pendingButtonPressTimer == null)
                {
                    // Timer doesn't exists as function isn't processing. startup..
                    pendingButtonPressTimer = new Timer(this.PendingButtonPressTimeout,
                        null,
                        PENDING_TIMER_INTERVAL,
                        Timeout.Infinite);
                    // The event is raised after the lock is released, so a handler cannot hold the
                    // lock.
                    signalize = true;
                }
                else
                {
                    // Timer exists, reset it to expire after timeout interval
                    pendingButtonPressTimer.Change(PENDING_TIMER_INTERVAL,
                        Timeout.Infinite);
                }
            }

            if (signalize)
            {
                // No active pending button timer event.
                // We should signal the host app
                if (ButtonPressed != null)
                {
                    ButtonPressed(this, args);
                }
            }
        }

        /// <summary>
        /// Disposing and clearing the timer reopens the window for the next press. The outer check
        /// skips the lock when it is already cleared.
        /// </summary>
        private void PendingButtonPressTimeout(object state)
        {
            // Dispose of the pending press timer
            if (pendingButtonPressTimer != null)
            {
                using (TimedLock.Lock(pendingButtonPressSync))
                {
                    if (pendingButtonPressTimer != null)
                    {
                        pendingButtonPressTimer.Dispose();
                        pendingButtonPressTimer = null;
                    }
                }
            }
        }

        private void RaiseDisconnected()
        {
            // Opened reads false from here on, although the handles stay open until Close.
            reading = false;
            if (Disconnected != null)
            {
                Disconnected(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Occurs when [button pressed].
        /// </summary>
        public event HidButtonPressHandler ButtonPressed;

        /// <summary>
        /// Occurs when [disconnected].
        /// </summary>
        public event EventHandler Disconnected;

        #endregion Reading

        /// <summary>
        /// Gets the hid device information.
        /// </summary>
        /// <value>The hid device information.</value>
        /// <exception cref="SyriFen.HidService.HidException">Can not query HidDeviceInformation when device is not opened.</exception>
        public IHidDeviceInformation HidDeviceInformation
        {
            get
            {
                if (opened)
                {
                    // Built on first access while open and reused after that.
                    if (deviceInfo == null)
                    {
                        deviceInfo = new HidDeviceInformation(
                            HiddAttributes.VendorID,
                            VendorName,
                            HiddAttributes.ProductID,
                            ProductName,
                            HiddAttributes.VersionNumber,
                            true);
                    }
                    return deviceInfo;
                }
                else
                {
                    throw new HidException("Can not query HidDeviceInformation when device is not opened.");
                }
            }
        }


        /// <summary>
        /// Gets a value indicating whether this <see cref="SyriFen.HidService.HidController" /> is opened.
        /// </summary>
        /// <value><c>true</c> if opened; otherwise, <c>false</c>.</value>
        public bool Opened
        {
            // True only when the open succeeded and no read has failed since.
            get { return opened && reading; }
        }

        /// <summary>
        /// Gets the hid device path.
        /// </summary>
        /// <value>The hid device path.</value>
        public string HidDevicePath
        {
            get
            {
                return DevicePath;
            }
        }

        /// <summary>
        /// Opens the device.
        /// </summary>
        public void Open(bool bEnableReading)
        {
            try
            {
                // Throws on failure; the catch logs it and leaves opened false, so callers must
                // check Opened instead of expecting an exception.
                HidOpenFile(bEnableReading);
                // Must be set before Read, which does nothing while opened is false.
                opened = true;
                
                if (bEnableReading)
                {
                    Read();
                }
            }
            catch (Exception e)
            {
                logger.WarnFormat("Failed to open HID device! ({0}): {1}", e.Message, DevicePath);
            }
        }

        /// <summary>
        /// Closes the device.
        /// </summary>
        public void Close()
        {
            // Cleared before the handles close, so a pending ReadCallback does not queue another
            // read.
            opened = false;
            HidCloseFile();
        }

        /// <summary>
        /// Gets the count of input buttons.
        /// </summary>
        /// <value>The count of input buttons.</value>
        /// <exception cref="System.ApplicationException">InputButtonCount called on un-opened HID device.</exception>
        public int InputButtonCount
        {
            get
            {
                // Uses Opened, so this also throws after a read failure, not only before Open.
                if (!Opened)
                {
                    throw new ApplicationException("InputButtonCount called on un-opened HID device.");
                }
                return (int)Capabilities.NumberInputButtonCaps;
            }
        }
    }
}
