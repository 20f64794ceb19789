using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using Common.Logging;

namespace Elderix.PIM.ServiceHost
{
    public partial class App
    {
        private readonly ILog logger = LogManager.GetLogger("Elderix.PIM.ServiceHost.Program");
        private ServiceHostWindow window;
        private string waitHandleName;
        private string address;

        /// <summary>
        /// Expects exactly two arguments: the name of the event shared with the client, then the
        /// pipe name suffix. Any other count logs and exits before a window exists.
        /// </summary>
        private void ApplicationStartup(object sender, StartupEventArgs e)
        {
            if (e.Args.Length == 2) // if there is an argument passed in, e.g. running from .exe (not from VS debugger)
            {
                waitHandleName = e.Args[0];
                address = e.Args[1];
            }
            else
            {
                logger.Error("The service host must be run from UCA and not manually. Exiting.");
                Shutdown();
                return;
            }
            try
            {
                var timer = new Stopwatch();
                timer.Start();

                window = new ServiceHostWindow();
                MainWindow = window;    // MainWindow property is important. When it's closed, app exits
                window.StartService(address, waitHandleName);

                // Runs on a pool thread, so the shutdown it later triggers has to marshal back to
                // the UI thread.
                Task.Factory.StartNew(CheckIfClientIsRunning);

                // If the client already created this event, the initial state is ignored, so it is
                // set explicitly. Disposing it leaves this process holding no handle.
                var waitHandle = new EventWaitHandle(true, EventResetMode.ManualReset, waitHandleName);

                logger.Info("Notifying client that service is ready for requests.");
                waitHandle.Set();
                waitHandle.Dispose();

                timer.Stop();

                logger.InfoFormat("Outlook service took {0} ms to initialize.", timer.ElapsedMilliseconds);
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                Shutdown();
            }
        }

        /// <summary>
        /// Polls every two seconds. The out flag is true only when this call created the event,
        /// meaning no other handle, and so no client, still holds it.
        /// </summary>
        private void CheckIfClientIsRunning()
        {
            Thread.CurrentThread.Priority = ThreadPriority.AboveNormal;
            while (true)
            {
                EventWaitHandle waitHandle;
                bool createdNew;
                // Disposing each probe keeps this process from holding the event between polls.
                using (waitHandle = new EventWaitHandle(false, EventResetMode.ManualReset, waitHandleName, out createdNew))
                {
                    if (createdNew)
                    {
                        logger.Info("Detected that UCA has shutdown.");
                        break;
                    }
                }
                Thread.Sleep(2000);
            }
            logger.Info("End check thread.");
            CleanupAndShutdown();
        }

        private void CleanupAndShutdown()
        {
            logger.Info("Shutting down...");
            try
            {
                // Closed before the window so the pipe stops taking requests first.
                window.Host.Close();
                ((IDisposable)window.Host).Dispose();
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }

            try
            {
                if (Dispatcher.CheckAccess()) // Confirms that calling thread is the UI
                {
                    window.Close(); // can't close a hidden window => Will exit because MainWindow is closed
                    Shutdown(); // use Shutdown instead, otherwise some messages won't get displayed and uca will stop responding
                }
                else
                {
                    // This branch is the one taken here, because this method is only reached from
                    // the watcher thread.
                    Dispatcher.Invoke(() =>
                    {
                        window.Close(); // can't close a hidden window => Will exit because MainWindow is closed
                    });
                    Dispatcher.Invoke(new Action(Shutdown)); // use Shutdown instead, otherwise some messages won't get displayed and uca stops responding
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }
    }
}
