/*
 * Controls another process that uses ProcessStartupSynchronizer with the same shared buffer name.
 * The two sides meet through two named kernel objects. One is an event named sharedBufferName plus
 * ".Event", which the started process signals once it is ready. The other is a file mapping named
 * sharedBufferName, whose first int holds the thread ID that should receive a quit message.
 * RestartServer launches the executable and blocks on the event, TellServerToQuit reads the thread
 * ID and posts the message, and ShutDownAndWait finds running instances by name and kills them if
 * needed. The shutdown paths log failures instead of throwing, while RestartServer throws.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices; // DLL support
using Common.Logging;


namespace SyriFen.Library
{
    /// <summary>
    /// Utility class to shutdown a process
    /// </summary>
    public class ProcessShutdownSynchronizer
    {
        readonly ILog logger = LogManager.GetLogger<ProcessShutdownSynchronizer>();
        
        // Windows API import declarations
        [DllImport("kernel32.dll")]
        private static extern IntPtr OpenFileMapping(uint dwDesiredAccess, bool bInheritHandle, string lpName);

        [DllImport("kernel32.dll")]
        private static extern IntPtr MapViewOfFile(IntPtr hFileMappingObject, uint dwDesiredAccess, uint dwFileOffsetHigh, uint dwFileOffsetLow, UIntPtr dwNumberOfBytesToMap);

        [DllImport("kernel32.dll", SetLastError=true)]
        private static extern bool CloseHandle(IntPtr hObject);

        [DllImport("kernel32.dll")]
        private static extern bool UnmapViewOfFile(IntPtr lpBaseAddress);

        [DllImport("USER32.DLL", CharSet = CharSet.Auto)]
        static extern bool PostThreadMessage(int threadId, int message, int wParam, int lParam);

        [DllImport("kernel32.dll")]
        private static extern IntPtr CreateEvent(IntPtr lpEventAttributes, bool bManualReset, bool bInitialState, string lpName);

        [DllImport("kernel32.dll")]
        private static extern IntPtr ResetEvent(IntPtr hEvent);

        [DllImport("Kernel32.dll", SetLastError = true)]
        internal static extern int WaitForSingleObject(
          IntPtr handle, UInt32 milliseconds);

        // Local constants
        private const int sharedBufferSize = 1024;

        // member fields
        private string processShortName;
        /// <summary>
        /// Names the mapping and, with ".Event" appended, the startup event. It must equal the name
        /// given to the target's ProcessStartupSynchronizer.
        /// </summary>
        private string sharedBufferName;

        // methods
        public ProcessShutdownSynchronizer(string processShortName, string sharedBufferName)
        {
            this.processShortName = processShortName;
            this.sharedBufferName = sharedBufferName;
        } // ctor

        public string ProcessShortName
        { 
            get {return this.processShortName; }
        }

        public string SharedBufferName
        { 
            get {return this.sharedBufferName; }
        }


        /// <summary>
        /// The process to restart must have a ProcessStartupSynchronizer created using the same shared buffer name.
        /// </summary>
        /// <param name="path">The path to the executable</param>
        public void RestartServer(string path)
        {
            RestartServer(path, null);
        }


        public void RestartServer(string path, string args)
        {
            IntPtr hEvent = IntPtr.Zero;
            try
            {
                // Creates a manual-reset event that starts unsignaled; if the named event already
                // exists, CreateEvent returns a handle to that event instead.
                hEvent = CreateEvent(IntPtr.Zero, true, false, this.sharedBufferName + ".Event");
                if (hEvent == IntPtr.Zero)
                {
                    throw new System.ApplicationException("Fail to create event");
                }
                // Clears the event in case an earlier run left it signaled, which would otherwise
                // end the wait below at once.
                ResetEvent(hEvent);

                // The executable is path\processShortName.exe; for example, path bin and name Svc
                // give bin\Svc.exe.
                string executable = path + @"\" + this.processShortName + ".exe";
                Process process = null;
                if (args != null)
                {
                    logger.InfoFormat("Starting process {0}, args={1}", executable, args);
                    process = Process.Start(executable, args);

                }
                else
                {
                    logger.InfoFormat("Starting process {0}", executable);
                    process = Process.Start(executable);
                }

                // Polls in 100 ms steps, and WaitForSingleObject returns zero once the event is
                // signaled. There is no overall timeout, so a process that keeps running without
                // signaling is waited on indefinitely, and a null process is never checked for
                // exit.
                while (WaitForSingleObject(hEvent, 100) != 0)
                {
                    // The second, zero-timeout check covers a process that signals and then exits
                    // between the two checks, so only an exit without any signal throws.
                    if (process != null && process.HasExited && WaitForSingleObject(hEvent, 0) != 0)
                    {
                        throw new System.ApplicationException("Process exited before signaling startup");
                    }
                }
                logger.InfoFormat("Process {0} started successfully", processShortName);
            }
            finally
            {
                // The handle is closed on success and on both thrown failures.
                if (hEvent != IntPtr.Zero)
                {
                    CloseHandle(hEvent);
                }
            }

        }

        /// <summary>
        /// code is sent as the message's wParam: 1 from ShutDownNoWait and 0 from ShutDownAndWait.
        /// A missing mapping is taken to mean the target is not running, and the method returns
        /// quietly.
        /// </summary>
        private void TellServerToQuit(int code)
        {
            IntPtr hMap = IntPtr.Zero;
            IntPtr pThreadId = IntPtr.Zero;
            try
            {
                logger.InfoFormat("Asking {0} to shutdown...", this.sharedBufferName);

                // open mapping to server side
                hMap = OpenFileMapping((uint)2, false, this.sharedBufferName);
                if (hMap == IntPtr.Zero)
                {
                    logger.InfoFormat("{0} not running", this.sharedBufferName);
                    return;
                }

                // map view for that mapping
                pThreadId = MapViewOfFile(hMap, (uint)2, 00, 00, (UIntPtr)(Convert.ToUInt32(sharedBufferSize)));
                if (pThreadId == IntPtr.Zero)
                {
                    logger.InfoFormat("{0} no thread id available", this.sharedBufferName);
                    return;
                }
                // get thread Id
                int[] threadId = new int[1];
                // Reads the single int that RegisterProcess wrote at offset zero of the mapping.
                Marshal.Copy(pThreadId, threadId, 0, 1);

                // signal thread to exit
                logger.InfoFormat("posting WM_QUIT to thread {0}", threadId[0]);
                // 0x0012 is the message that the log line names. Posting does not wait for the
                // thread to handle it, and the result is not checked.
                PostThreadMessage(threadId[0], 0x0012, code, 0);
            }
            catch (Exception t)
            {
                // Errors are only logged, so callers cannot tell a failed signal from a successful
                // one.
                logger.Error("Failed to signal termination", t);
            }
            finally
            {
                // The view is unmapped before the mapping handle is closed, the reverse of the
                // order in which they were obtained.
                if (pThreadId != IntPtr.Zero)
                {
                    UnmapViewOfFile(pThreadId);
                }
                if (hMap != IntPtr.Zero)
                {
                    CloseHandle(hMap);
                }
            }
        }

        /// <summary>
        /// Posts with code 1 and returns without checking whether the process exits.
        /// </summary>
        public void ShutDownNoWait()
        {
            TellServerToQuit(1);
        }

        /// <summary>
        /// Locates the app from the client side and tells it to shutdown.
        /// </summary>
        public void ShutDownAndWait(int maxToWait)
        {
            String fullName = this.processShortName + ".exe";

            try
            {
                // Matching is by process name without the extension, so every running process with
                // that name counts.
                Process[] processes = Process.GetProcessesByName(this.processShortName);
                // With more than one instance, none is asked to quit: each is killed and closed,
                // and a failure on one does not stop the loop.
                if (processes.Length > 1)
                {
                    logger.InfoFormat("Terminating multiple instances of {0}", fullName);

                    for (int i = 0; i < processes.Length; i++)
                    {
                        try
                        {
                            processes[i].Kill();
                        }
                        catch (Exception ex)
                        {
                            logger.ErrorFormat("Exception", ex);
                        }
                        try
                        {
                            processes[i].Close();
                        }
                        catch (Exception ex)
                        {
                            logger.ErrorFormat("Exception", ex);
                        }
                    }
                    return;
                }
                else if (processes.Length == 1)
                {
                    logger.InfoFormat("Found exactly one instance of: {0}", fullName);

                    // Inform running instance that we should now proceed with registration
                    TellServerToQuit(0);

                    // maxToWait is in milliseconds and is checked in 100 ms slices. For example,
                    // 5000 gives 50 checks, about five seconds, while any value under 100 gives no
                    // checks and goes straight to Kill.
                    int cmonRetries = maxToWait / 100;
                    while (cmonRetries > 0)
                    {
                        if (processes[0].WaitForExit(100))
                        {
                            logger.InfoFormat("{0} has exited gracefully.", fullName);
                            break;
                        }
                        cmonRetries -= 1;
                    }
                    // A graceful exit breaks out before the decrement, so cmonRetries stays at
                    // least 1. It reaches zero only when every check timed out or no check ran.
                    if (cmonRetries == 0)
                    {
                        logger.InfoFormat("Terminating {0} forcefully.", fullName);
                        try
                        {
                            processes[0].Kill();
                        }
                        catch (Exception ex)
                        {
                            logger.ErrorFormat("Failed to kill process {0}", ex, fullName);
                        }
                    }

                    try
                    {
                        // Releases this Process object's resources whether the instance exited or
                        // was killed.
                        processes[0].Close();
                    }
                    catch (Exception ex)
                    {
                        logger.ErrorFormat("Failed to close process {0}", ex, fullName);
                    }
                    return;
                }
                else
                {
                    logger.InfoFormat("Did not find {0}", fullName);
                    return;
                }
            }
            catch (Exception ex)
            {
                // Anything thrown while listing or handling the processes is logged here and not
                // rethrown.
                logger.ErrorFormat("Unable to access {0}", ex, fullName);
            }        
        } // ShutDownAndWait


        /// <summary>
        /// Kills every process with the given name without asking it to quit. Unlike
        /// ShutDownAndWait, an exception from Kill propagates and stops the loop.
        /// </summary>
        public static void TerminateInstanceOf(string app)
        {
            Process[] rtsSeniors = Process.GetProcessesByName(app);
            foreach (Process proc in rtsSeniors)
            {
                proc.Kill();
            }
        }
    } // ProcessShutdownSynchronizer
}
