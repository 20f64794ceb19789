/*
 * Target-side counterpart to ProcessShutdownSynchronizer. RegisterProcess creates the named
 * startup event and a named shared buffer, then writes the calling thread's ID into the buffer so
 * that the controlling process can post that thread a quit message. SignalStarted later sets the
 * event, which releases a waiting RestartServer. The handles stay in fields until
 * DeregisterProcess closes them, and this keeps the named objects open to other processes in the
 * meantime. RegisterProcess must run before SignalStarted, on the thread that should receive the
 * quit message.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices; // DLL support
using Common.Logging;

namespace SyriFen.Library
{
    public class ProcessStartupSynchronizer
    {
        readonly ILog logger = LogManager.GetLogger<ProcessStartupSynchronizer>();

        #region Import statements
        // Windows API import declarations
        [DllImport("kernel32.dll", SetLastError = true)]
        static extern IntPtr CreateFileMapping(IntPtr hFile, IntPtr lpFileMappingAttributes, uint flProtect, uint dwMaximumSizeHigh, uint dwMaximumSizeLow, 
	        string lpName);

        [DllImport("kernel32.dll")]
        private static extern IntPtr MapViewOfFile(IntPtr hFileMappingObject, uint dwDesiredAccess, uint dwFileOffsetHigh, uint dwFileOffsetLow, UIntPtr dwNumberOfBytesToMap);

        [DllImport("kernel32.dll", SetLastError=true)]
        private static extern bool CloseHandle(IntPtr hObject);

        [DllImport("kernel32.dll")]
        private static extern bool UnmapViewOfFile(IntPtr lpBaseAddress);

        [DllImport("kernel32.dll")]
        private static extern uint GetCurrentThreadId();

        [DllImport("kernel32.dll")]
        private static extern IntPtr CreateEvent(IntPtr lpEventAttributes, bool bManualReset, bool bInitialState, string lpName);

        [DllImport("Kernel32.dll", CharSet = CharSet.Auto)]
        private static extern bool SetEvent(IntPtr hEvent);
        #endregion



        // Local constants
        private const int sharedBufferSize = 1024;

        // member fields
        private string sharedBufferName;
        /// <summary>
        /// These stay zero until RegisterProcess sets them. DeregisterProcess frees only the
        /// non-zero ones, so it also cleans up after a RegisterProcess that threw partway.
        /// </summary>
        private IntPtr hMap = IntPtr.Zero;
        private IntPtr pThreadId = IntPtr.Zero;
        private IntPtr hEvent = IntPtr.Zero;

        // methods
        public ProcessStartupSynchronizer(string sharedBufferName)
        {
            this.sharedBufferName = sharedBufferName;
        } // ctor

        public string SharedBufferName
        { 
            get {return this.sharedBufferName; }
        }

        /// <summary>
        /// Create a shared buffer with the required name
        /// </summary>
        public void RegisterProcess()
        {
            // Uses the same name and settings as RestartServer's event, so whichever side creates
            // it first, the other opens the same event.
            hEvent = CreateEvent(IntPtr.Zero, true /*manual reset*/, false /*initial state*/, this.sharedBufferName + ".Event");
            if (hEvent == IntPtr.Zero)
            {
                throw new System.ApplicationException("Fail to create event");
            }

            // The mapping is sharedBufferSize, 1024 bytes, long, and only its first int is
            // written.
            hMap = CreateFileMapping((IntPtr)(-1), IntPtr.Zero, (uint)0x04, 0, Convert.ToUInt32(sharedBufferSize), sharedBufferName);
            if (hMap == IntPtr.Zero)
            {
                throw new System.ApplicationException("Fail to create file mapping");
            }
            pThreadId = MapViewOfFile(hMap, (uint)0x2, 00, 00, (UIntPtr)(Convert.ToUInt32(sharedBufferSize)));
            if (pThreadId == IntPtr.Zero)
            {
                throw new System.ApplicationException("Fail to map view of file");
            }
            // GetCurrentThreadId gives the native thread ID, which is what PostThreadMessage on
            // the other side needs.
            int[] threadId = new int[1] {(int)GetCurrentThreadId()};
            Marshal.Copy(threadId, 0, pThreadId, 1);

            logger.InfoFormat("Process registered. Shared buffername = {0}. Thread Id = {1}", 
                               sharedBufferName, threadId[0]);
        } // RegisterProcess

        public void DeregisterProcess()
        {
            if (pThreadId != IntPtr.Zero)
            {
                UnmapViewOfFile(pThreadId);
            }
            if (hMap != IntPtr.Zero)
            {
                CloseHandle(hMap);
            }
            if (hEvent != IntPtr.Zero)
            {
                CloseHandle(hEvent);
            }
            logger.InfoFormat("Process deregistered. Shared buffername = {0}", sharedBufferName);
        }


        /// <summary>
        /// A manual-reset event stays signaled until it is reset, so RestartServer's wait ends even
        /// if its polling starts after this call.
        /// </summary>
        public void SignalStarted()
        {
            SetEvent(hEvent);
        }
    } // ProcessStartupSynchronizer
}
