using System;
using System.Runtime.InteropServices;

namespace Elderix.NativeMethods
{
	/// <summary>
	/// user32 and dbghelp functions used by the client and its libraries.
	/// </summary>
	public static class Win32Interop
	{
		[StructLayout( LayoutKind.Sequential, CharSet = CharSet.Auto )]
		public struct COPYDATASTRUCT
		{
			public int dwData;
			public int cbData;
			public IntPtr lpData;
		}

		[StructLayout( LayoutKind.Sequential )]
		public struct POINT
		{
			public int X;
			public int Y;
		}

		/// <summary>
		/// Dump types of MiniDumpWriteDump.
		/// </summary>
		[Flags]
		public enum MINIDUMP_TYPE : uint
		{
			MiniDumpNormal = 0x00000000,
			MiniDumpWithDataSegs = 0x00000001,
			MiniDumpWithFullMemory = 0x00000002,
			MiniDumpWithHandleData = 0x00000004,
			MiniDumpFilterMemory = 0x00000008,
			MiniDumpScanMemory = 0x00000010,
			MiniDumpWithUnloadedModules = 0x00000020,
			MiniDumpWithIndirectlyReferencedMemory = 0x00000040,
			MiniDumpFilterModulePaths = 0x00000080,
			MiniDumpWithProcessThreadData = 0x00000100,
			MiniDumpWithPrivateReadWriteMemory = 0x00000200,
			MiniDumpWithoutOptionalData = 0x00000400,
			MiniDumpWithFullMemoryInfo = 0x00000800,
			MiniDumpWithThreadInfo = 0x00001000,
			MiniDumpWithCodeSegs = 0x00002000,
		}

		/// <summary>
		/// Posted to HWND_BROADCAST by a second start of the client; the first instance's main
		/// window shows and activates itself when it receives it.
		/// </summary>
		public static readonly int m_ActivateFirstInstanceMessage = RegisterWindowMessage( "Elderix.Communicator.ActivateFirstInstance" );

		/// <summary>
		/// Posting to this handle reaches every top-level window, hidden ones included.
		/// </summary>
		public static readonly IntPtr HWND_BROADCAST = new IntPtr( 0xFFFF );

		[DllImport( "user32.dll", CharSet = CharSet.Auto )]
		public static extern int RegisterWindowMessage( string lpString );

		[DllImport( "user32.dll", EntryPoint = "FindWindow", CharSet = CharSet.Auto )]
		public static extern IntPtr FindWindow( string classname, string title );

		[DllImport( "user32.dll", EntryPoint = "PostMessage", CharSet = CharSet.Auto )]
		[return: MarshalAs( UnmanagedType.Bool )]
		public static extern bool PostMessage( IntPtr hwnd, int message, int wParam, int lParam );

		[DllImport( "user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto )]
		public static extern int SendMessage( IntPtr hWnd, int Msg, uint wParam, ref COPYDATASTRUCT lParam );

		[DllImport( "user32.dll" )]
		[return: MarshalAs( UnmanagedType.Bool )]
		public static extern bool GetCursorPos( out POINT lpPoint );

		[DllImport( "user32.dll" )]
		[return: MarshalAs( UnmanagedType.Bool )]
		public static extern bool SetForegroundWindow( IntPtr hWnd );

		[DllImport( "dbghelp.dll", SetLastError = true )]
		[return: MarshalAs( UnmanagedType.Bool )]
		public static extern bool MiniDumpWriteDump( IntPtr hProcess, int processId, IntPtr hFile, MINIDUMP_TYPE dumpType, IntPtr exceptionParam, IntPtr userStreamParam, IntPtr callbackParam );
	}
}
