using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;

namespace UpgradeLauncher
{
    class Program
    {
        private static string setupLocation = "";
        private static string processName = "";

        static void Main(string[] args)
        {
            // Both the setup path and the process name are required; any further arguments are
            // ignored.
            if (args.Length < 2)
            {
                Console.WriteLine("insufficient arguments: UpgradeLauncher <setup location> <process name>");
                return;
            }

            // 2nd argument is the process name that we should wait -- primarily for forcibly closing them
            setupLocation = args[0];
            processName = args[1];

            // wait a maximum of 15 secs., or until the given process name is no longer running
            int retryattempts = 15;
            Console.WriteLine("Waiting for process " + processName + " to quit...");
            // GetProcessesByName expects the name without the ".exe" extension; an empty result
            // means the application has already closed.
            Process[] processes = Process.GetProcessesByName(processName);
            // Up to fifteen checks one second apart; the list is re-read after each sleep, so the
            // kill below sees the state after roughly fifteen seconds at most.
            for (int i = 0; i < retryattempts; i++)
            {
                if (processes.Length == 0) { break; }
                Thread.Sleep(1000);
                processes = Process.GetProcessesByName(processName);
            }

            // kill the process if it didnt close properly
            if (processes.Length > 0)
            {
                Console.WriteLine("Killing process " + processName + " forcefully.");
                // Kill is called on the first match only.
                processes[0].Kill();
            }

            // we also make sure UCASoftphoneManager will do the same
            processes = Process.GetProcessesByName("UCASoftphoneManager");
            if (processes.Length > 0)
            {
                Console.WriteLine("Killing process UCASoftphoneManager forcefully.");
                processes[0].Kill();
            }

            Console.WriteLine("Launching UCA setup file at: " + setupLocation);
            // we log the messages at the temp folder
            string msifilelog = Path.Combine(Path.GetTempPath(), "ucamsi.txt");
            Console.WriteLine("Log location at: " + msifilelog);

            // create the argument for msiexec installation
            // /i <filepath> = install the msi file; /qb = install with basic UI; /l*v = verbose log of all msi installation messages; STARTUCA=1 = to ensure that UCA will still run after the installation
            // STARTUCA=1 is a custom string by UCA installer that UCA will trigger the main UCA self-contained exe again once install completes.
            string arg = "/i \"" + setupLocation + "\" /qb /l*v \"" + msifilelog + "\" STARTUCA=1";
            // Both paths are quoted so that folders containing spaces stay one argument.
            Console.WriteLine("Install argument: " + arg);
            
            // and then invoke the msiexec
            ProcessStartInfo startInfo = new ProcessStartInfo()
            {
                Arguments = arg,
                FileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.SystemX86), "msiexec.exe"),
                CreateNoWindow = true,
                UseShellExecute = false
            };
            // The launcher does not wait for msiexec to finish; the installer runs on its own
            // after this process exits.
            Process.Start(startInfo);

            // after the process is triggered, we can exit -- since the msiexec will resume or takeover from here
            Application.Exit();
        }
    }
}
