using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Threading;

namespace PluginProxy
{
    /// <summary>
    /// Arguments to the events fired for messages.
    /// </summary>
    internal class IPCMessageEventArgs : EventArgs
    {
        private readonly byte[] message;
        private readonly int messageID;

        public IPCMessageEventArgs(int messageID, ref byte[] msg)
        {
            this.messageID = messageID;
            this.message = msg;
        }
        /// <summary>
        /// The data received for this message.
        /// </summary>
        public byte[] MessageData
        {
            get { return message; }
        }
        /// <summary>
        /// The ID of the message.
        /// </summary>
        public int MessageID
        {
            get { return messageID; }
        }
    }


    /// <summary>
    /// Event based handler for handling Windows Messages via 
    /// the WM_COPYDATA event and command windows messages.
    /// </summary>
    internal class WMCOPYDATA
    {
        private readonly AutoResetEvent windowCreatedSignal;
        private readonly string name;
        private readonly object syncobject = new object();
        private FormX fx;
        private bool initialized;
        private Thread tWindow;
        public delegate int EventHandler(object sender, IPCMessageEventArgs e);
        public event EventHandler MessageReceived;

        public WMCOPYDATA(string name)
        {
            this.name = name;
            windowCreatedSignal = new AutoResetEvent(false);
        }
        private bool Initialized
        {
            get
            {
                lock (syncobject)
                    return initialized;
            }
            set
            {
                lock (syncobject)
                    initialized = value;
            }
        }
        public bool Initialize()
        {
            // A second Initialize on the same object is refused rather than creating another
            // window thread.
            if (Initialized) return false;
            // Make sure no other program with the same name exists.
            if (!FormX.FindWindow(null, name).Equals(IntPtr.Zero))
                return false;
            // This is where the actual window is created.
            tWindow = new Thread(new ThreadStart(windowThread));
            // As a background thread it does not keep the hosting process alive if Close is never
            // called.
            tWindow.IsBackground = true;
            tWindow.Start();
            //Wait here for the window to be created.
            windowCreatedSignal.WaitOne();
            Initialized = true;
            return true;
        }
        public void Close()
        {	//Make sure the object was initialized.
            if (!Initialized)
                return;
            //Get the handle to the window.
            IntPtr hWnd = FormX.FindWindow(null, name);
            if (hWnd.Equals(IntPtr.Zero))
                return;
            //Post a message to shut down the application loop.
            //This in terms will make the event thead return.
            FormX.PostMessage(hWnd, FormX.WM_CLOSE, 0, 0);
            if (tWindow != null)
            {
                tWindow.Join();
                tWindow = null;
            }
            Initialized = false;
        }
        public int SendMessage(int messageID, ref byte[] messageData, string destWindowName)
        {
            // fx is null until the window thread has run, so sends before Initialize succeeds
            // return -1.
            if (fx == null) return -1;
            if (messageData == null) return -1;
            if (destWindowName == null) return -1;
            if (destWindowName.Length == 0) return -1;

            return fx.SendMessage(messageID, ref messageData, destWindowName);
        }
        /// <summary>
        /// The window name for this WM_COPYDATA "server".
        /// </summary>
        public string WindowName
        {
            get { return name; }
        }
        private void windowThread()
        {
            var cp = new CreateParams();
            cp.Caption = name;
            //assign the form
            fx = new FormX();
            fx.parent = this;
            fx.CreateHandle(cp);
            // Signals only after CreateHandle, which is what Initialize waits for.
            windowCreatedSignal.Set();
            // Runs a message loop with no form. Only WM_CLOSE handled in WndProc ends it.
            Application.Run();
        }
        internal void fire(int messageID, ref byte[] messageData)
        {
            //Check if there is an event handler
            if (MessageReceived != null)
                MessageReceived(MessageReceived, new IPCMessageEventArgs(messageID, ref messageData));
        }
        internal static void ApplicationExitThread()
        {
            Application.ExitThread();
        }
        // Helper class to expose the WNDPROC via a NativeWindow.
        private class FormX : NativeWindow
        {
            //WM_COPYDATA value
            private const int WCOPYDATA = 0x4A;
            public const int WM_CLOSE = 0x0010;
            internal WMCOPYDATA parent;
            //Struct for sending data.
            public struct COPYDATASTRUCT
            {
                public IntPtr dwData;
                public int cbData;
                public IntPtr lpData;
            }
            [DllImport("USER32.DLL")]
            public static extern IntPtr FindWindow(string classname, string title);
            [DllImport("USER32.DLL", CharSet = CharSet.Auto)]
            public static extern bool PostMessage(IntPtr hwnd, int message, int wParam, int lParam);
            [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand, Name = "FullTrust")]
            protected override void WndProc(ref Message m)
            {
                //Check for the message.
                if (WCOPYDATA == m.Msg)
                {
                    // dwData carries the message ID and cbData the byte count, so the handler
                    // receives the same ID and bytes the sender passed in.
                    COPYDATASTRUCT dataStruct = (COPYDATASTRUCT)m.GetLParam(typeof(COPYDATASTRUCT));
                    int idMessage = (int)dataStruct.dwData.ToInt64();
                    byte[] data = new byte[dataStruct.cbData];
                    // Copies out of the sender's buffer now, because that memory is only valid
                    // while the sender's SendMessage call is blocked in this handler.
                    Marshal.Copy(dataStruct.lpData, data, 0, dataStruct.cbData);
                    parent.fire(idMessage, ref data);
                }
                else if (WM_CLOSE == m.Msg)
                {
                    // Ends the message loop started by Application.Run on this window thread,
                    // which lets Close's Join return.
                    WMCOPYDATA.ApplicationExitThread();
                }
                // Base handling still runs for every message, including WM_COPYDATA and WM_CLOSE.
                base.WndProc(ref m);
            }
            // Uses SendMessage function to send a message
            // to another process in a synchronous manner.
            [DllImport("USER32.DLL")]
            private static extern int SendMessage(
                                           IntPtr hWnd,
                                           uint Msg,
                                           uint wParam,
                                           ref COPYDATASTRUCT lParam);
            public int SendMessage(int messageID, ref byte[] messageData, string destWindowName)
            {
                const uint WM_COPYDATA = 0x004A;
                IntPtr hWnd = FindWindow(null, destWindowName);
                // Returns -1 when no window has the destination title, the same value the outer
                // SendMessage uses for rejected arguments.
                if (hWnd.Equals(IntPtr.Zero)) return -1;

                // Set up the COPYDATASTRUCT struct to send.
                // First allocate a copy of the data and
                // assign it to the lpData member.
                COPYDATASTRUCT copyData;
                copyData.dwData = new IntPtr(messageID);
                // Unmanaged copy of the payload. It must stay allocated until SendMessage returns,
                // since the receiver reads it during the call. An empty array gives cbData 0.
                IntPtr lpData = Marshal.AllocHGlobal(messageData.Length);
                Marshal.Copy(messageData, 0, lpData, messageData.Length);
                copyData.lpData = lpData;
                copyData.cbData = messageData.Length;

                // Send the contents of the data in the
                // COPYDATASTRUCT structure to the form.
                int ret = SendMessage(
                                        hWnd,
                                        WM_COPYDATA,
                                        (uint)Handle,
                                        ref copyData);
                // Freed only after the synchronous send completes. Freeing earlier would leave the
                // receiver reading released memory.
                Marshal.FreeHGlobal(lpData);
                return ret;
            }
        }
    }
}
