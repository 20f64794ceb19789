namespace SyriFen.Library
{
    using System;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Text;

    /// <summary>
    /// The server side of the mailslot "IPC" protocol (MailslotStreamClient writes to it): creates
    /// \\.\mailslot\{name}, blocks in Wait until a message arrives and hands it out as text in
    /// Receive. Write sends bytes to the same mailslot, which wakes a waiting reader.
    /// </summary>
    public class MailslotStreamServer
    {
        private const int MailslotWaitForever = -1;
        private static readonly IntPtr InvalidHandle = new IntPtr(-1);
        private static readonly Encoding encoding = new UTF8Encoding();
        private readonly string path;
        private readonly byte[] buffer = new byte[64 * 1024];
        private IntPtr handle;
        private int pending;

        public MailslotStreamServer(string name)
        {
            this.path = @"\\.\mailslot\" + name;
            this.handle = CreateMailslot(this.path, 0, MailslotWaitForever, IntPtr.Zero);
        }

        /// <summary>
        /// Returns true if the mailslot was created.
        /// </summary>
        public bool IsMailslotCreated
        {
            get { return this.handle != InvalidHandle && this.handle != IntPtr.Zero; }
        }

        /// <summary>
        /// Set by the owner before waking the reader to make it stop.
        /// </summary>
        public bool Stop { get; set; }

        /// <summary>
        /// Blocks until a message arrives; false when the mailslot cannot be read (closed).
        /// </summary>
        public bool Wait()
        {
            return this.IsMailslotCreated && ReadFile(this.handle, this.buffer, this.buffer.Length, out this.pending, IntPtr.Zero);
        }

        /// <summary>
        /// The message read by Wait, as text without its terminating zero.
        /// </summary>
        public void Receive(ref string message)
        {
            message = encoding.GetString(this.buffer, 0, this.pending).TrimEnd('\0');
            this.pending = 0;
        }

        public void Write(byte[] bytes, int offset, int count)
        {
            IntPtr client = CreateFile(this.path, FileAccess.Write, FileShare.ReadWrite, IntPtr.Zero, FileMode.Open, 0, IntPtr.Zero);
            if (client == InvalidHandle)
            {
                throw new IOException("Could not open mailslot. Error: " + Marshal.GetLastWin32Error());
            }

            try
            {
                byte[] data = new byte[count];
                Array.Copy(bytes, offset, data, 0, count);
                int written;
                if (!WriteFile(client, data, count, out written, IntPtr.Zero))
                {
                    throw new IOException("Could not write mailslot. Error: " + Marshal.GetLastWin32Error());
                }
            }
            finally
            {
                CloseHandle(client);
            }
        }

        public void Close()
        {
            if (this.IsMailslotCreated)
            {
                CloseHandle(this.handle);
                this.handle = InvalidHandle;
            }
        }

        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        private static extern IntPtr CreateMailslot(string name, int maxMessageSize, int readTimeout, IntPtr securityAttributes);

        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        private static extern IntPtr CreateFile(string name, FileAccess access, FileShare share, IntPtr securityAttributes, FileMode mode, int attributes, IntPtr template);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool ReadFile(IntPtr handle, byte[] buffer, int count, out int read, IntPtr overlapped);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool WriteFile(IntPtr handle, byte[] buffer, int count, out int written, IntPtr overlapped);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool CloseHandle(IntPtr handle);
    }
}
