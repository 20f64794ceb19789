/*
 * Gives the process a hidden native window, titled with the supplied name, so that a WM_CLOSE
 * message sent to it raises CloseApplication and then ends the message loops through
 * Application.Exit. Initialize looks the title up first, so a process that finds the window
 * already present backs out. Otherwise it starts a background thread that creates the window and
 * pumps its messages, and it blocks until the handle exists. Close posts WM_CLOSE to the window
 * found by title and joins that thread.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Threading;
using System.Security.Permissions;

namespace DialIEHelper
{
    class WmCloseListener
    {
        private AutoResetEvent windowCreatedSignal;
        private FormX fx;
        private string name;
        private EventHandler closeApplication;
        private bool initialized;
        /// <summary>
        /// Each accessor reads the delegate, builds the combined or reduced one and swaps it in
        /// with CompareExchange; if another thread changed the field meanwhile, the returned value
        /// differs from expected and the loop retries from that value.
        /// </summary>
        public event EventHandler CloseApplication
        {
            add
            {
                EventHandler origValue = closeApplication;
                EventHandler expected;
                do
                {
                    expected = origValue;
                    EventHandler updated = (EventHandler)Delegate.Combine(expected, value);
                    origValue = Interlocked.CompareExchange(ref closeApplication, updated, expected);
                }
                while (origValue != expected);
            }
            remove
            {
                EventHandler origValue = closeApplication;
                EventHandler expected;
                do
                {
                    expected = origValue;
                    EventHandler updated = (EventHandler)Delegate.Remove(expected, value);
                    origValue = Interlocked.CompareExchange(ref closeApplication, updated, expected);
                }
                while (origValue != expected);
            }
        }
        /// <summary>
        /// Set by Initialize and cleared by Close after the thread has ended.
        /// </summary>
        private Thread tWindow = null;

        public WmCloseListener(string name)
        {
            this.name = name;
            windowCreatedSignal = new AutoResetEvent(false);
        }

        private bool Initialized
        {
            get { return initialized; }
            set { initialized = value; }
        }

        public bool Initialize()
        {
            // A repeated call returns false, the same result as finding an existing window.
            if (Initialized)
                return false;
            if (!FormX.FindWindow(null, name).Equals(IntPtr.Zero))
            {
                return false;
            }
            tWindow = new Thread(windowThread);
            tWindow.IsBackground = true;
            tWindow.Name = "WmCloseListener";
            tWindow.Start();
            // Blocks until windowThread has created the handle, so the title is findable once this
            // returns.
            windowCreatedSignal.WaitOne();
            Initialized = true;
            return true;
        }

        public void Close()
        {
            if (!Initialized)
                return;
            IntPtr windowHandle = FormX.FindWindow(null, name);
            // With no window found nothing changes and Initialized stays true.
            if (windowHandle.Equals(IntPtr.Zero))
            {
            }
            else
            {
                FormX.PostMessage(windowHandle, FormX.WM_CLOSE, 0, 0);
                if (tWindow != null)
                {
                    // Returns once the thread's Application.Run ends, which WndProc triggers with
                    // Application.Exit.
                    tWindow.Join();
                    tWindow = null;
                }
                Initialized = false;
            }
        }

        public string WindowName
        {
            get { return name; }
        }

        private void windowThread()
        {
            CreateParams cp = new CreateParams();
            cp.Caption = name;
            fx = new FormX();
            fx.parent = this;
            // Only Caption is set, so the window gets no visible style and stays hidden.
            fx.CreateHandle(cp);
            windowCreatedSignal.Set();
            // Pumps messages on this thread so WndProc receives WM_CLOSE.
            Application.Run();
        }


        internal void Fire()
        {
            if (closeApplication != null)
            {
                // The delegate itself is passed as the sender.
                closeApplication(closeApplication, EventArgs.Empty);
            }
        }

        class FormX : NativeWindow
        {
            public const int WM_CLOSE = 0x0010;
            internal WmCloseListener parent;

            [DllImport("USER32.DLL")]
            public static extern IntPtr FindWindow(String classname, String title);
            [DllImport("USER32.DLL", CharSet = CharSet.Auto)]
            public static extern Boolean PostMessage(IntPtr hwnd, Int32 message, Int32 wParam, Int32 lParam);

            [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
            protected override void WndProc(ref Message m)
            {
                // Handlers run before Application.Exit, so their cleanup finishes on this thread
                // before the message loops stop.
                if (WM_CLOSE == m.Msg)
                {
                    parent.Fire();
                    Application.Exit();
                }
                base.WndProc(ref m);
            }
        }
    }
}
