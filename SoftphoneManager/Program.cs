using System;
using System.Windows.Forms;
using Common.Logging;
using SyriFen.BrataLio;
using SyriFen.Library;

namespace UCASoftphoneManager
{
    /// <summary>
    /// The softphone manager host. Sound.Configure starts it as
    /// "UCASoftphoneManager.exe /s:&lt;suffix&gt; /f:&lt;config folder&gt;" and waits until it signals its
    /// start; the client then creates SoftphoneManager objects in it over IPC, and the wave and
    /// softphone COM modules live on this process's STA thread. ProcessShutdownSynchronizer ends it
    /// by posting WM_QUIT to that thread.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            var logger = LogManager.GetLogger(typeof(Program));
            string configFolder = string.Empty;
            foreach (var arg in args)
            {
                if (arg.StartsWith("/s:", StringComparison.OrdinalIgnoreCase))
                {
                    SoftphoneManager.Suffix = arg.Substring(3);
                }
                else if (arg.StartsWith("/f:", StringComparison.OrdinalIgnoreCase))
                {
                    configFolder = arg.Substring(3).Trim('"');
                }
            }
            logger.InfoFormat("Starting. Suffix = {0}, config folder = {1}", SoftphoneManager.Suffix, configFolder);

            // Calls from the client arrive on remoting threads; this control, whose handle lives on
            // this STA thread, marshals them here, where the COM modules are created and called.
            using (var synchronizingControl = new Control())
            {
                var handle = synchronizingControl.Handle;
                SoftphoneManager.SynchronizingObject = synchronizingControl;
                SoftphoneManager.RegisterServerSide();

                // The startup synchronizer records this thread's id, the thread that receives WM_QUIT.
                var startup = new ProcessStartupSynchronizer(SoftphoneManager.SoftphoneManagerSharedName);
                startup.RegisterProcess();
                startup.SignalStarted();

                Application.Run();

                logger.Info("Shutting down.");
                SoftphoneManager.DeregisterServerSide();
                startup.DeregisterProcess();
            }
        }
    }
}
