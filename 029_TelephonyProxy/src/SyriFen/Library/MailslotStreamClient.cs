namespace SyriFen.Library
{
	using System;
	using System.Text;
	using System.IO;
	using System.Runtime.InteropServices;

	/// <summary>
	/// This class provides the client side of the mailslot "IPC" protocol.
	/// </summary>
	public class MailslotStreamClient : MemoryStream
	{
		//http://www.codeproject.com/KB/questions/458633/C-Mailslots-Writing.aspx
		// http://stackoverflow.com/questions/3889944/how-to-read-and-write-from-an-windows-mailslot-pipe-named-pipe
		// http://www.codeproject.com/Articles/10712/Interprocess-communication-with-Windows-Mailslots-a
		#region DLL Imports
		[System.Diagnostics.CodeAnalysis.SuppressMessage(
			"Microsoft.Performance",
			"CA1414:MarkBooleanPInvokeArgumentsWithMarshalAs",
			MessageId = "kernel32.WriteFile(System.IntPtr,System.Byte[],System.Int32,System.Int32&,System.IntPtr)",
			Justification = "The native function declaration is used.")]
		[DllImport("KERNEL32.DLL", EntryPoint = "WriteFile")]
		private static extern bool WriteFile(IntPtr handle, byte[] buf, int len, ref int wlen, IntPtr overlapped);
		
		[DllImport("KERNEL32.DLL", EntryPoint = "CreateFile", SetLastError = true)]
		private static extern IntPtr CreateFile(String name, FileAccess access,
						FileShare shareing, IntPtr secattr,
						FileMode mode, int attr, IntPtr template);

		[DllImport("KERNEL32.DLL", EntryPoint = "CloseHandle", SetLastError = true)]
		private static extern bool CloseHandle(IntPtr handle);
		#endregion

		#region Member Definitions
		private static readonly Encoding encoding = new UTF8Encoding();
		private const int InvalidHandle = -1;
		private const string KernelDLL = "KERNEL32.DLL";
		private readonly IntPtr handle;
		private bool closed;
		#endregion

		/// <summary>
		/// Sends a string to the server. The string is RAW text, and will not get modified.
		/// </summary>
		/// <param name="str">A string to write to the server, verbatim.</param>
		public void Send(string str)
		{
			if (str != null)
			{
				// The extra byte holds a terminating zero, so "ab" becomes a 3-byte message.
				// GetByteCount is used rather than str.Length because UTF-8 may need several bytes
				// per character.
				SetLength(encoding.GetByteCount(str) + 1);
				// GetBuffer returns the stream's backing array without copying, so the bytes
				// written here are the ones Dump sends.
				byte[] buffer = GetBuffer();
				encoding.GetBytes(str, 0, str.Length, buffer, 0);
				// Length is the value set above, so this writes the terminator just past the
				// encoded text.
				buffer[Length - 1] = 0;
			}
			else
			{
				// A null string still triggers a write, of zero bytes.
				SetLength(0);
			}
			Dump();
		}

		/// <summary>
		/// Opens the mailslot with the name supplied, for writing.
		/// </summary>
		/// <exception cref="IOException">Throws an IOException if the mailslot could not be opened.</exception>
		/// <param name="name">The name of the mailslot to write to.</param>
		public MailslotStreamClient(string name)
		{
			name = @"\\.\mailslot\" + name;
			// FileMode.Open only opens an existing mailslot; if no server has created it, the
			// handle comes back invalid.
			handle = CreateFile(name, FileAccess.Write, FileShare.ReadWrite, IntPtr.Zero, FileMode.Open, 0, IntPtr.Zero);
			if (IsCreated == false)
			{
				// Use Marshal to retrieve the Win32 error code.
				string error = Marshal.GetLastWin32Error().ToString();
				error = "Could not create mailslot. Error: " + error;
				throw new IOException(error);
			}
		}
		
		/// <summary>
		/// Returns true, if the mailslot was created.
		/// </summary>
		public bool IsCreated
		{
			// CreateFile signals failure with INVALID_HANDLE_VALUE, which is -1 rather than zero.
			get { return handle != (IntPtr)InvalidHandle; }
		}

		protected override void Dispose(bool disposing)
		{
			if (!closed && IsCreated && handle != IntPtr.Zero)
			{
				CloseHandle(handle);
				closed = true;
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Dumps the current data in the stream, into the mailslot.
		/// </summary>
		/// <exception cref="InvalidOperationException">Throws an InvalidOperationException if the write operation fails.</exception>
		public void Dump()
		{
			int written = 0;
			byte[] buffer = GetBuffer();
			// Only Length bytes are sent, not the whole buffer, whose capacity may be larger.
			if (WriteFile(handle, buffer, (int)Length, ref written, IntPtr.Zero))
			{
				// Clearing the stream after a successful write keeps the next Send or Dump from
				// sending the same data again.
				SetLength(0);
			}
			else
				throw new InvalidOperationException();
		}
	}
}
