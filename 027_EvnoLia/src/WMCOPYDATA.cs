using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Threading;

namespace EvnoLia
{
	/// <summary>
	///  Provides functionality that facilitates the passing of structured data 
	///  between applications.  
	///  <br></br>
	///  This is a wrapper class for the operating system's WM_COPYDATA capabilities.  This 
	///  class is useful for interprocess WM_COPYDATA calls.
	/// </summary>
	internal class WMCOPYDATA
	{
		private AutoResetEvent windowCreatedSignal;
		private FormX fx;
		private string name;
		private EventHandler eventImpl;
		private bool initialized = false;
		private Thread tWindow = null;

		/// <summary>
		/// Gets or sets whether or not the class is initialized.
		/// </summary>
		private bool Initialized
		{
			get
			{
				return initialized;
			}
			set
			{
				initialized = value;
			}
		}

		/// <summary>
		/// Initializes the class.  This must be called before any other methods are used.
		/// </summary>
		/// <returns>
		/// True if the passed window name is unique, false otherwise.
		/// </returns>
		public bool Initialize()
		{
			if (this.Initialized)
				return false;

			//Make sure another window doesn't exist with the specified name
			if (FormX.FindWindow(null, this.name) != System.IntPtr.Zero)
				return false;

			//Create a thread with its own message pump and wait for it to create the hidden window.
			tWindow = new System.Threading.Thread(new ThreadStart(this.windowThread));
			// As a background thread, it will not keep the process alive if Close is never called.
			tWindow.IsBackground = true;
			tWindow.Name = "WMCOPYDATA";
			tWindow.Start();

			// Blocks until windowThread has created the handle, so FindWindow and SendMessage see
			// the window as soon as Initialize returns. An exception in windowThread before Set
			// leaves this call waiting forever.
			windowCreatedSignal.WaitOne();

			Initialized = true;
			return true;
		}

		/// <summary>
		/// Shuts down the class.  This must be called if you successfully call Initialize()
		/// </summary>
		/// <returns>
		/// Returns nothing.
		/// </returns>
		public void Close()
		{
			if (!this.Initialized)
				return;

			IntPtr hWnd = FormX.FindWindow(null, this.name);

			if (hWnd == System.IntPtr.Zero)
				return;

			//Send a windows message to the window to destroy it
			FormX.PostMessage(hWnd, FormX.WM_CLOSE, 0, 0);

			//Wait for the thread to terminate
			if (tWindow != null)
			{
				tWindow.Join();
				tWindow = null;
			}
			Initialized = false;
		}

		/// <summary>
		/// The event handler signature.
		/// </summary>
		public delegate int EventHandler(object sender, IPCMessageEventArgs e);

		/// <summary>
		/// Raised when an IPC message is received
		/// </summary>
		public event EventHandler MessageReceived
		{
			add
			{
				EventHandler eventImplOriginal;
				EventHandler eventImplLast = eventImpl;

				// Lock-free add: retry until no other thread replaced eventImpl between the read
				// and the CompareExchange, so concurrent subscribers are never lost.
				do
				{
					eventImplOriginal = eventImplLast;

					EventHandler eventImplLocal = (EventHandler)Delegate.Combine(eventImplOriginal, value);
					eventImplLast = System.Threading.Interlocked.CompareExchange<EventHandler>(ref eventImpl,
						eventImplLocal, eventImplOriginal);
				}
				while (eventImplLast != eventImplOriginal);
			}

			remove
			{
				EventHandler eventImplOriginal;
				EventHandler eventImplLast = eventImpl;

				// Same retry loop as add; removing a handler that was never added leaves the list
				// unchanged.
				do
				{
					eventImplOriginal = eventImplLast;
					EventHandler eventImplLocal = (EventHandler)Delegate.Remove(eventImplOriginal, value);
					eventImplLast = System.Threading.Interlocked.CompareExchange<EventHandler>(ref eventImpl,
						eventImplLocal, eventImplOriginal);
				}
				while (eventImplLast != eventImplOriginal);
			}
		}

		/// <summary>
		/// Initializes the class.
		/// </summary>
		/// <param name="name">The name of the hidden window that is created.  This must be unique.</param>
		public WMCOPYDATA(string name)
		{
			this.name = name;
			windowCreatedSignal = new AutoResetEvent(false);
		}

		/// <summary>
		/// Sends a message to another application or window.  This sends WM_COPYDATA
		/// messages to other applications using Win API functions.
		/// </summary>
		/// <param name="messageID">An ID to pass with the message.</param>
		/// <param name="messageData">The message buffer.  The byte[] can contain anything
		/// that can be marshalled.</param>
		/// <param name="destWindowName">The name of the destination window.</param>
		/// <returns>
		/// An integer that's undetermined.  It is what the receiving application returns.
		/// </returns>
		public int SendMessage(int messageID, ref byte[] messageData, string destWindowName)
		{
			// fx is null until Initialize has started the window thread, so sending before then
			// returns -1.
			if (fx == null)
				return -1;

			if (messageData == null)
				return -1;

			if (destWindowName == null)
				return -1;

			if (destWindowName.Length == 0)
				return -1;

			return fx.SendMessage(messageID, ref messageData, destWindowName);
		}

		public string WindowName
		{
			get
			{
				return this.name;
			}
		}

		/// <summary>
		/// Creates the hidden window and runs its message loop on the current thread.
		/// </summary>
		private void windowThread()
		{
			CreateParams cp = new CreateParams();

			cp.Caption = this.name;

			fx = new FormX();
			fx.parent = this;

			fx.CreateHandle(cp);

			windowCreatedSignal.Set();

			// With no main form, this loop runs until ApplicationExitThread is called on this same
			// thread.
			System.Windows.Forms.Application.Run();
		}

		internal void fire(int messageID, ref byte[] messageData)
		{
			if (eventImpl != null)
			{
				var ea = new IPCMessageEventArgs(messageID, ref messageData);
				// Handlers run synchronously on the window thread. With several subscribers, only
				// the last handler's return value is produced by this call.
				eventImpl(eventImpl, ea);
			}
		}

		internal void ApplicationExitThread()
		{
			Application.ExitThread();
		}

		private class FormX : NativeWindow
		{
			[StructLayout(LayoutKind.Sequential)]
			public struct COPYDATASTRUCT
			{
				public int dwData;
				public int cbData;
				public System.IntPtr lpData;
			}

			const int WCOPYDATA = 0x4A;
			public const int WM_CLOSE = 0x10;

			internal WMCOPYDATA parent;

			[DllImport("user32.dll")]
			public static extern IntPtr FindWindow(string classname, string title);

			[DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
			public static extern bool PostMessage(IntPtr hwnd, int message, int wParam, int lParam);

			[DllImport("user32.dll")]
			private static extern int SendMessage(System.IntPtr hWnd, uint Msg, uint wParam, ref COPYDATASTRUCT lParam);

			[System.Security.Permissions.PermissionSetAttribute(System.Security.Permissions.SecurityAction.Demand, Name = "FullTrust")]
			protected override void WndProc(ref Message m)
			{
				if (WCOPYDATA == m.Msg)
				{
					COPYDATASTRUCT st = (COPYDATASTRUCT)m.GetLParam(typeof(COPYDATASTRUCT));

					int messageID = st.dwData;
					byte[] bytes = new byte[st.cbData];
					// cbData comes from the sender; a zero count yields an empty array and nothing
					// is read from lpData.
					System.Runtime.InteropServices.Marshal.Copy(st.lpData, bytes, 0, st.cbData);

					// Runs on the window thread while the sender is blocked in SendMessage, so
					// handlers must copy anything they keep from lpData before returning.
					parent.fire(messageID, ref bytes);
				}
				else if (WM_CLOSE == m.Msg)
				{
					parent.ApplicationExitThread();
				}

				// WM_CLOSE is also passed on so the default handling destroys the window after the
				// thread's message loop has been asked to exit.
				base.WndProc(ref m);
			}

			public int SendMessage(int messageID, ref byte[] messageData, string destWindowName)
			{
				System.IntPtr hWnd = FindWindow(null, destWindowName);

				if (hWnd.Equals(System.IntPtr.Zero))
					return -1;

				COPYDATASTRUCT stData;
				stData.dwData = messageID;
				// The buffer is freed right after SendMessage returns, which is safe because
				// SendMessage waits until the receiver has handled the message. For example, a
				// 10-byte array gives cbData = 10.
				IntPtr sendData = Marshal.AllocHGlobal(messageData.Length);
				Marshal.Copy(messageData, 0, sendData, messageData.Length);

				stData.lpData = sendData;
				stData.cbData = messageData.Length;

				// wParam carries this window's handle so the receiver can tell which window sent
				// the message.
				int ret = SendMessage(hWnd, WCOPYDATA, (uint)(int)this.Handle, ref stData);

				Marshal.FreeHGlobal(sendData);

				return ret;
			}
		}
	}
}
