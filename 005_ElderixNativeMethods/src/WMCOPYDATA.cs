/*
 * Exchanges byte messages between processes through WM_COPYDATA, using a hidden native window
 * whose caption is the given name. Initialize starts a background thread that creates the window
 * and then runs a message loop. Incoming data is copied into a managed array and raised through
 * MessageReceived on that thread. SendMessage finds the destination window by its caption and
 * sends the bytes synchronously. Close posts WM_CLOSE, which ends the loop so the thread can be
 * joined.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using System.Media;
using System.Runtime.InteropServices;


namespace Elderix.NativeMethods
{
	public class WMCOPYDATA
	{
		private AutoResetEvent windowCreatedSignal;
		public delegate int EventHandler( object sender, IPCMessageEventArgs e );
		FormX fx = null;

		public WMCOPYDATA(
			string name	)
		{
			this.name = name;
			// Starts unsignalled, so Initialize blocks until windowThread has created the window
			// and assigned fx.
			windowCreatedSignal = new AutoResetEvent( false );
		}


		private EventHandler messageReceived;
		private string name;
		public event EventHandler MessageReceived
		{
			add { messageReceived = (EventHandler)Delegate.Combine( messageReceived, value ); }
			remove { messageReceived = (EventHandler)Delegate.Remove( messageReceived, value ); }
		}

		private bool initialized = false;
		private bool Initialized
		{
			get { return initialized; }
			set { initialized = value; }
		}

		private Thread tWindow;

		public bool Initialize()
		{
			if ( Initialized )
			{
				return false;
			}

			// Initialization fails if a window with this caption already exists, whether in this
			// process or another.
			IntPtr hWnd = Win32Interop.FindWindow( null, name );
			if ( hWnd.Equals( IntPtr.Zero ) == false )
			{
				return false;
			}

			tWindow = new Thread( new ThreadStart( windowThread ));
			tWindow.IsBackground = true;
			tWindow.Name = "WMCOPYDATA";
			tWindow.Start();

			windowCreatedSignal.WaitOne();

			Initialized = true;

			return true;
		}

		public void Close()
		{
			if ( Initialized == false )
			{
				return;
			}

			IntPtr hWnd = Win32Interop.FindWindow( null, name ); 
			if( hWnd.Equals( IntPtr.Zero ))
			{
				// Window already closed -
				return;	
			}

			// WndProc handles WM_CLOSE by exiting the message loop, so Application.Run returns,
			// the thread ends and Join can return.
			Win32Interop.PostMessage( hWnd, FormX.WM_CLOSE, 0, 0 );
			 
			if ( tWindow != null )
			{
				tWindow.Join();
				tWindow = null;
			}

			Initialized = false;
		}

		/// <summary>
		/// Returns -1 before Initialize has run or on null or empty arguments; otherwise returns
		/// the destination's reply, or -1 if no window has that caption.
		/// </summary>
		public int SendMessage( int messageID, ref byte[] messageData, string destWindowName )
		{
			if ( fx == null )
			{
				return -1;
			}
			if ( messageData == null )
			{
				return -1;
			}
			if ( destWindowName == null )
			{
				return -1;
			}
			if ( destWindowName.Length == 0 )
			{
				return -1;
			}
			return fx.SendMessage( messageID, ref messageData, destWindowName );
		}
		public string WindowName
		{
			get 
			{
				return name;
			}
		}


		private void windowThread()
		{
			CreateParams cp = new CreateParams();
			cp.Caption = name;

			fx = new FormX();
			fx.parent = this;
			fx.CreateHandle( cp );

			windowCreatedSignal.Set();
			
			Application.Run();
		}

		internal void fire( int messageID, ref byte[] messageData )
		{
			if ( messageReceived != null )
			{
				// Runs on the window thread, so handlers execute there and not on the thread that
				// called Initialize.
				messageReceived( messageReceived, new IPCMessageEventArgs( messageID, ref messageData ));
			}
		}

		internal void ApplicationExitThread()
		{
			Application.ExitThread();
		}

		private class FormX : NativeWindow
		{
			private const int WCOPYDATA = 0x4A;
			public const int WM_CLOSE = 0x0010;
			internal WMCOPYDATA parent;

			[System.Security.Permissions.PermissionSet( System.Security.Permissions.SecurityAction.Demand, Name = "FullTrust" )]
			protected override void WndProc( ref Message m )
			{
				if ( WCOPYDATA == m.Msg )
				{
					Win32Interop.COPYDATASTRUCT copyData = (Win32Interop.COPYDATASTRUCT)m.GetLParam( typeof( Win32Interop.COPYDATASTRUCT ));
					int MessageID = copyData.dwData;
					// The sender's buffer is valid only while this message is handled, so the
					// bytes are copied out before the event is raised.
					byte[] MessageData = new byte[ copyData.cbData ];
					Marshal.Copy( copyData.lpData, MessageData, 0, copyData.cbData );
					parent.fire( MessageID, ref MessageData );

				}
				else if ( WM_CLOSE == m.Msg )
				{
					parent.ApplicationExitThread();
				}

				base.WndProc(ref m);
			}

	
			public int SendMessage( int messageID, ref byte[] messageData, string destWindowName )
			{
				IntPtr otherWindow = Win32Interop.FindWindow( null, destWindowName );
				if ( otherWindow.Equals( IntPtr.Zero ))
				{
					return -1;
				}

				Win32Interop.COPYDATASTRUCT copyData;
				copyData.dwData = messageID;
				IntPtr ptrCopyData = Marshal.AllocHGlobal( messageData.Length );
				Marshal.Copy( messageData, 0, ptrCopyData, messageData.Length );
				copyData.lpData = ptrCopyData;
				copyData.cbData = messageData.Length;
				// SendMessage blocks until the receiver has handled the message, which is why the
				// buffer is freed only afterwards; wParam carries this window's handle.
				int result = Win32Interop.SendMessage( otherWindow, WCOPYDATA, (uint)Handle.ToInt32(), ref copyData );
				Marshal.FreeHGlobal( ptrCopyData );
				return result;
			}
		}
	}
}
