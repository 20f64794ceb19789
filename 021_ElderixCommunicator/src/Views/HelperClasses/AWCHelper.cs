namespace Elderix.Communicator.Views.HelperClasses
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;

    /// <summary>
    /// Follows the web conferencing client processes the application started, raising
    /// ProcessExited when one ends. Before the application exits (e.g. for an upgrade) the
    /// listening is stopped so that no handler runs while it shuts down.
    /// </summary>
    public static class AWCHelper
    {
        private static readonly List<Process> Processes = new List<Process>();

        public static event EventHandler ProcessExited;

        public static void ListenForProcess(Process process)
        {
            lock (Processes)
            {
                process.EnableRaisingEvents = true;
                process.Exited += HandleProcessExited;
                Processes.Add(process);
            }
        }

        public static void StopListeningForProcesses()
        {
            lock (Processes)
            {
                foreach (var process in Processes)
                {
                    process.Exited -= HandleProcessExited;
                }

                Processes.Clear();
            }
        }

        private static void HandleProcessExited(object sender, EventArgs e)
        {
            lock (Processes)
            {
                Processes.Remove((Process)sender);
            }

            var handler = ProcessExited;
            if (handler != null)
            {
                handler(sender, e);
            }
        }
    }
}
