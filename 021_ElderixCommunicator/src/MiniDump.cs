namespace Elderix.Communicator
{
    using System.Diagnostics;
    using System.IO;

    using Elderix.NativeMethods;

    /// <summary>
    /// MiniDump wrapper extension methods to make it easy to dump out some debug information about the application.
    /// </summary>
    //// ReSharper disable InconsistentNaming
    public static class MiniDump
    //// ReSharper restore InconsistentNaming
    {
        /// <summary>
        /// Dumps information about a process to a file
        /// </summary>
        /// <param name="fileToDump">The file to write the dump to</param>
        /// <param name="process">The process to dump</param>
        /// <param name="type">The type of dump to perform</param>
        /// <param name="overwrite">Whether or not to overwrite an existing dump file</param>
        /// <returns>True if the dump is successful, otherwise false</returns>
        public static bool MiniDumpToFile(string fileToDump, Process process, Win32Interop.MINIDUMP_TYPE type, bool overwrite)
        {
            // If the file exists and overwrite is false, no dump is written and false is returned.
            // Otherwise File.Create makes the file or truncates it.
            if (File.Exists(fileToDump) && !overwrite)
            {
                return false;
            }

            using (FileStream fs = File.Exists(fileToDump) && !overwrite ? File.Open(fileToDump, FileMode.Append) : File.Create(fileToDump))
            {
                // The raw handle is valid only while fs is open, which the using block guarantees
                // for the native call.
                var safeFileHandle = fs.SafeFileHandle.DangerousGetHandle();

                // The three zero pointers pass no exception, user-stream or callback information
                // to the native call.
                return Win32Interop.MiniDumpWriteDump(process.Handle, process.Id, safeFileHandle, type, System.IntPtr.Zero, System.IntPtr.Zero, System.IntPtr.Zero);
            }
        }
    }
}
