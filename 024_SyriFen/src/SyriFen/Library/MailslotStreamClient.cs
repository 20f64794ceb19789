/*
 * A MemoryStream that sends its contents as one message to an existing local Win32 mailslot. The
 * constructor opens the slot for writing and throws IOException if it cannot. Send fills the
 * buffer with a zero-terminated UTF-8 string, and Dump writes it with WriteFile and empties the
 * stream. Dispose closes the handle once.
 */
using System;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;

namespace SyriFen.Library
{
  /// <summary>
  /// MailslotClient
  /// </summary>
  public class MailslotStreamClient : MemoryStream
  {
    #region API

    /// <summary>
    /// CreateFile returns this value on failure; IsCreated compares against it.
    /// </summary>
    private const int InvalidHandle = -1; // -1
    private const string KernelDLL = "KERNEL32.DLL";

    [DllImport(KernelDLL)]
    private static extern bool WriteFile(IntPtr handle, byte[] buf, int len, ref int wlen, IntPtr overlapped);

    [DllImport(KernelDLL, SetLastError=true)]
    private static extern IntPtr CreateFile(string name, FileAccess access, FileShare shareing,
      IntPtr secattr, FileMode mode, int attr, IntPtr template);

    [DllImport(KernelDLL, SetLastError=true)]
    private static extern bool CloseHandle(IntPtr handle);

    #endregion // API
    private readonly IntPtr handle = IntPtr.Zero;
    private bool closed;
    private static readonly Encoding encoding = Encoding.UTF8;

    /// <summary>
    /// Form a string to the mailslot, the string will be translate to UTF-8 encode.
    /// </summary>
    public void Send(string str)
    {
      if (str != null)
      {
        // One extra byte holds the terminating zero, so "abc" becomes 4 bytes with buf[3] = 0.
        SetLength(encoding.GetByteCount(str) + 1);
        // GetBuffer returns the underlying array, which can be longer than Length; Dump therefore
        // writes only Length bytes.
        var buf = GetBuffer();
        encoding.GetBytes(str, 0, str.Length, buf, 0);
        buf[base.Length - 1] = 0;
      }
      else
      {
        // A null string sends a zero-length message.
        SetLength(0);
      }
      Dump();
    }

    public MailslotStreamClient(string name)
    {
      name = @"\\.\mailslot\" + name;
      // FileMode.Open needs the mailslot to exist already, meaning a reader must have created it.
      handle = CreateFile(name, FileAccess.Write, FileShare.ReadWrite, IntPtr.Zero, FileMode.Open, 0,
        IntPtr.Zero);
      if (!IsCreated)
      {
        var err = Marshal.GetLastWin32Error().ToString();
        err = "Could not create mailslot. Error: " + err;
        throw new IOException(err);
      }
    }

    public bool IsCreated
    {
      get { return handle != new IntPtr(InvalidHandle); }
    }

    protected override void Dispose(bool disposing)
    {
      // The closed flag keeps repeated Dispose calls from closing the handle twice.
      if (!closed && IsCreated && handle != IntPtr.Zero)
      {
        CloseHandle(handle);
        closed = true;
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Send the memory data via the mailslot.
    /// </summary>
    public void Dump()
    {
      var wlen = 0;
      var buf = GetBuffer();
      if (!WriteFile(handle, buf, (int)Length, ref wlen, IntPtr.Zero))
      {
        throw new InvalidOperationException();
      }
      else
      {
        // After a successful write the length is reset, so the next Send starts from an empty
        // stream.
        SetLength(0);
      }
        
    }
  }
}
