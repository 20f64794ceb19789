/*
 * Listener receives telephony notifications as WM_COPYDATA messages and turns them into .NET
 * events that COM clients can also receive. WMCOPYDATA.Initialize starts a background thread that
 * creates a hidden window with a given title and runs a message loop. Senders find that window by
 * its title. WndProc copies each WM_COPYDATA payload into a managed array and passes it to fire,
 * which raises MessageReceived on the window thread. Listener handles that event by parsing the
 * payload and raising the event chosen by the message ID. Close posts WM_CLOSE to the window,
 * which ends the loop, and then joins the thread.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace TelephonyProxy
{
	public delegate void TelephonyHandler(string name, string number);
	public delegate void DisconnectHandler();

	/// <summary>
	/// Events declared on Listener are tied by name, through ComSourceInterfaces, to these dispatch
	/// methods, so a COM sink that implements them receives the same four notifications.
	/// </summary>
	[Guid("0105A574-3B49-4FD7-B584-5E577D1F9B63")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
  	public interface IListener
  	{
		void Connect(string name, string number);
		void Disconnect();
		void Offering(string name, string number);
		void Ringback(string name, string number);
  	}
  	
  	[ProgId("TelephonyProxy.Listener")]
  	[ComSourceInterfaces(typeof(IListener))]
  	public class Listener
  	{
  		/// <summary>
  		/// These values are compared against the message ID carried in the sender's dwData field,
  		/// so they must match what the sender uses.
  		/// </summary>
  		private const int CONNECT = 0;
  		private const int DISCONNECT = 1;
  		private const int OFFERING = 2;
  		private const int RINGBACK = 3;
  		
  		public event TelephonyHandler Connect;
  		public event TelephonyHandler Ringback;
  		public event TelephonyHandler Offering;
  		public event DisconnectHandler Disconnect;
  		
		/// <summary>
		/// The channel is created and started in the constructor and closed only by the finalizer.
		/// </summary>
		private readonly WMCOPYDATA channel;

		[SuppressMessage("Microsoft.Security", "CA2122:DoNotIndirectlyExposeMethodsWithLinkDemands", Justification = "The description of the class is defined by Pinvoke.")]
		private void FireConnect(string name, string number)
		{
			// The null check skips the call when no handler is attached. Handlers run on the
			// window thread, not on the thread that created the Listener.
			if (Connect != null)
			{
				Connect(name, number);
			}
		}

		[SuppressMessage("Microsoft.Security", "CA2122:DoNotIndirectlyExposeMethodsWithLinkDemands", Justification = "The description of the class is defined by Pinvoke.")]
		private void FireDisconnect()
		{
			if (Disconnect != null)
			{
				Disconnect();
			}
		}

		[SuppressMessage("Microsoft.Security", "CA2122:DoNotIndirectlyExposeMethodsWithLinkDemands", Justification = "The description of the class is defined by Pinvoke.")]
		private void FireOffering(string name, string number)
		{
			if (Offering != null)
			{
				Offering(name, number);
			}
		}

		[SuppressMessage("Microsoft.Security", "CA2122:DoNotIndirectlyExposeMethodsWithLinkDemands", Justification = "The description of the class is defined by Pinvoke.")]
		private void FireRingback(string name, string number)
		{
			if (Ringback != null)
			{
				Ringback(name, number);
			}
		}

		public Listener()
		{
			// This title is the name senders pass to FindWindow, and Initialize refuses to start
			// if a window with the same title already exists.
			channel = new WMCOPYDATA("YA Invisible Window");
			channel.Initialize();
			// The handler is attached only after Initialize returns, so a message that arrives
			// before this line raises no Listener event.
			channel.MessageReceived += new WMCOPYDATA.EventHandler(OnChannelMessageReceived);
		}

		// Once a released Listener is collected, its hidden window is closed and the window
		// thread ends, so a later Listener can create the window and gets the events.
		~Listener()
		{
			channel.Close();
		}

		[SuppressMessage("Microsoft.Security", "CA2122:DoNotIndirectlyExposeMethodsWithLinkDemands", Justification = "The description of the class is defined by Pinvoke.")]
		internal int OnChannelMessageReceived(object sender, IPCMessageEventArgs e)
		{
			// The message ID selects the event and is also the value returned to WndProc's caller.
			// For example, ID 2 with payload "Ann=555" raises Offering("Ann", "555").
			int result = e.MessageID;
			string name, number;
				// The payload is parsed for every ID, including DISCONNECT, which ignores the
				// result.
				ExtractData(e.MessageData, out name, out number);
			switch (result)
			{
				case CONNECT:
					FireConnect(name, number);
					break;
				case DISCONNECT:
					FireDisconnect();
					break;
				case RINGBACK:
					FireRingback(name, number);
					break;
				case OFFERING:
					FireOffering(name, number);
					break;
				// Any ID outside 0 to 3 throws on the window thread.
				default:
					throw new Exception();
			}
			
			return result;
		}
		
		private static void ExtractData(byte[] data, out string name, out string number)
		{
			// The bytes are read as ASCII and split on '='. "Ann=555" gives two parts. "555", with
			// no '=', or "a=b=c" gives another count, so both outputs become empty.
			string output = Encoding.ASCII.GetString(data);
			string[] result = output.Split('=');
			if (result.Length == 2)
			{
				name = result[0];
				number = result[1];
			}
			else
			{
				name = string.Empty;
				number = string.Empty;
			}
		}
  	}
  	
  	//http://social.msdn.microsoft.com/Forums/vstudio/en-US/5d0233dc-65e6-47bf-a739-76ca1633c9a4/creating-a-hidden-window-in-a-dll
  	//http://www.codeproject.com/KB/cs/WMCOPYDATA-CS.aspx
  	internal class IPCMessageEventArgs : EventArgs
	{
		/// <summary>
		/// Only the array reference is stored, so the args share the array built in WndProc.
		/// </summary>
		public IPCMessageEventArgs(int messageID, ref byte[] msg)
		{
			this.messageID = messageID;
			message = msg;
		}

		public byte[] MessageData
		{
			get { return this.message; }
		}

		public int MessageID
		{
			get { return this.messageID; }
		}

		private readonly byte[] message;
		private readonly int messageID;
	}
	
	
internal class WMCOPYDATA
{
    private class FormX : NativeWindow
    {
        /// <summary>
        /// 0x4A is WM_COPYDATA and 0x0010 is WM_CLOSE.
        /// </summary>
        private const int WCOPYDATA = 0x4A;
        public const int WM_CLOSE = 0x0010;

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct COPYDATASTRUCT
        {
            /// <summary>
            /// dwData carries the message ID, and lpData points to cbData bytes of payload.
            /// </summary>
            public IntPtr dwData;
            public int cbData;
            public IntPtr lpData;
        }

        [DllImport("USER32.DLL", EntryPoint = "FindWindow")]
        public static extern IntPtr FindWindow(string classname, string title);

        [DllImport("USER32.DLL", EntryPoint = "SendMessage")]
		private static extern int SendMessage(IntPtr hWnd, uint Msg, uint wParam, ref COPYDATASTRUCT lParam);
		
        [DllImport("USER32.DLL", EntryPoint = "PostMessage", CharSet = CharSet.Auto)]
		public static extern bool PostMessage(IntPtr hwnd, int message, int wParam, int lParam);

        [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
        protected override void WndProc(ref Message m)
        {
			if (WCOPYDATA == m.Msg)
			{
                // The sender's buffer is valid only while this message is being handled, so it is
                // copied into a managed array before fire is called.
                COPYDATASTRUCT cds = (COPYDATASTRUCT)m.GetLParam(typeof(COPYDATASTRUCT));
                int messageID = (int)cds.dwData;
                byte[] messageData = new byte[cds.cbData];
                Marshal.Copy(cds.lpData, messageData, 0, cds.cbData);
                parent.fire(messageID, ref messageData);
			}
          	else if (WM_CLOSE == m.Msg)
			{
				// Ending the thread's message loop lets Application.Run in windowThread return,
				// which lets Close's Join finish.
				ApplicationExitThread();
			}
        	
            base.WndProc(ref m);
        }

        /// <summary>
        /// Returns -1 if no window has the given title; otherwise it returns the receiver's result.
        /// This window's handle is sent as wParam.
        /// </summary>
        public int SendMessage(int messageID, ref byte[] messageData, string destWindowName)
        {
            IntPtr otherWindow = FindWindow(null, destWindowName);

            if (otherWindow == IntPtr.Zero)
                return -1;
            
            COPYDATASTRUCT cds;
            cds.dwData = new IntPtr(messageID);

            IntPtr ptrData = Marshal.AllocHGlobal(messageData.Length);
            Marshal.Copy(messageData, 0, ptrData, messageData.Length);

            cds.lpData = ptrData;
            cds.cbData = messageData.Length;

            int result = SendMessage(otherWindow, WCOPYDATA, (uint)(int) Handle, ref cds);
            // Freeing right after the call is possible because SendMessage waits until the
            // receiver has handled the message.
            Marshal.FreeHGlobal(ptrData);
            return result;
        }

        internal WMCOPYDATA parent;
    }

    public delegate int EventHandler(object sender, IPCMessageEventArgs e);

    public event EventHandler MessageReceived;

    public WMCOPYDATA(string name)
    {
        this.name = name;
        windowCreatedSignal = new AutoResetEvent(false);
    }

    /// <summary>
    /// The lock lets the flag be read and written from different threads.
    /// </summary>
    private bool Initialized
    {
        get
        {
            lock (syncobject)
            {
                return initialized;
            }
        }

        set
        {
            lock (syncobject)
            {
                initialized = value;
            }
        }
    }

    /// <summary>
    /// Returns false without starting anything if already initialized or if a window with this
    /// title already exists; otherwise it returns true only once the window handle exists.
    /// </summary>
    public bool Initialize()
    {
        if (Initialized)
            return false;

        if (!FormX.FindWindow(null, name).Equals(IntPtr.Zero))
			return false;
	
		tWindow = new Thread(new ThreadStart(windowThread));
		tWindow.IsBackground = true;
		tWindow.Start();
     	// windowThread sets the signal after CreateHandle, so fx is assigned before Initialize
     	// returns.
     	windowCreatedSignal.WaitOne(); // wait for the window to be created...
		Initialized = true;
        return true;
    }

	/// <summary>
	/// Does nothing unless Initialize succeeded and the titled window can still be found.
	/// </summary>
	public void Close()
	{
		if (!Initialized)
			return;
			
	    IntPtr ptrWnd = FormX.FindWindow(null, name);
        if (ptrWnd.Equals(IntPtr.Zero))
            return;
	
		FormX.PostMessage(ptrWnd, FormX.WM_CLOSE, 0, 0);
		if (tWindow != null)
		{
			tWindow.Join();
			tWindow = null;
		}
		
		Initialized = false;
	}
    public int SendMessage(int messageID, ref byte[] messageData, string destWindowName)
    {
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
        get { return name; }
    }

    /// <summary>
    /// A bare CreateParams with only a caption gives a plain window. Application.Run then pumps its
    /// messages until ExitThread is called on this thread.
    /// </summary>
    private void windowThread()
    {
        CreateParams cp = new CreateParams();

        cp.Caption = name;
        fx = new FormX();
        fx.parent = this;
        fx.CreateHandle(cp);
        windowCreatedSignal.Set();
        Application.Run();
    }

    internal void fire(int messageID, ref byte[] messageData)
    {
        if (MessageReceived != null)
            MessageReceived(MessageReceived, new IPCMessageEventArgs(messageID, ref messageData));
    }

    private AutoResetEvent windowCreatedSignal;
	private FormX fx;
    private string name;
	
    private readonly object syncobject = new object();
    private bool initialized;
    
    [SuppressMessage("Microsoft.Security", "CA2122:DoNotIndirectlyExposeMethodsWithLinkDemands", Justification = "The description of the class is defined by Pinvoke.")]
    internal static void ApplicationExitThread()
    {
    	Application.ExitThread();
    }
    
    private Thread tWindow;
}
}
