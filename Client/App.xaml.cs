namespace Elderix.Communicator
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Threading;
    using System.Windows;
    using Common.Logging;
    using GalaSoft.MvvmLight.Messaging;
    using GalaSoft.MvvmLight.Threading;
    using Elderix.Communicator.ExtensionMethods;
    using Elderix.Communicator.Messaging;
    using Elderix.Communicator.Views;
    using Elderix.NativeMethods;

    /// <summary>
    /// The client application (UCA.exe): one instance per session, the shared resource
    /// dictionaries, a crash dump and the error reporter for unhandled exceptions, the composition
    /// root at start and ApplicationTerminatingMessage at exit.
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Held by the running client; a second start finds it taken. Without a prefix the name is
        /// local to the Windows session, so each user of a terminal server runs a client.
        /// </summary>
        private const string SingleInstanceMutexName = "Elderix.Communicator.UCA.SingleInstance";

        private readonly ILog logger = LogManager.GetLogger<App>();
        private Mutex singleInstanceMutex;
        private Bootstrapper bootstrapper;
        private int crashed;

        protected override void OnStartup(StartupEventArgs e)
        {
            bool createdNew;
            var mutex = new Mutex(true, SingleInstanceMutexName, out createdNew);
            if (!createdNew)
            {
                // The running client's main window shows and activates itself on this message
                // (MainWindow.HandleMessages).
                this.logger.Info("The client already runs; activating it.");
                Win32Interop.PostMessage(Win32Interop.HWND_BROADCAST, Win32Interop.m_ActivateFirstInstanceMessage, 0, 0);
                mutex.Dispose();
                this.Shutdown();
                return;
            }

            this.singleInstanceMutex = mutex;
            AppDomain.CurrentDomain.UnhandledException += (sender, args) => this.HandleCrash(args.ExceptionObject as Exception);
            this.DispatcherUnhandledException += (sender, args) =>
            {
                this.HandleCrash(args.Exception);
                args.Handled = true;
                this.Shutdown();
            };

            base.OnStartup(e);
            this.logger.InfoFormat("Client {0} starting.", typeof(App).Assembly.GetName().Version);

            // Messenger.ThreadSafeSend/Register and the view models dispatch through this.
            DispatcherHelper.Initialize();
            this.Resources.MergedDictionaries.Add(ResourceDictionaryManager.Dictionaries);

            this.bootstrapper = new Bootstrapper();
            this.bootstrapper.Run();
        }

        protected override void OnExit(ExitEventArgs e)
        {
            if (this.bootstrapper != null)
            {
                this.logger.Info("Client terminating.");
                Messenger.Default.ThreadSafeSendSync(new ApplicationTerminatingMessage());
                this.bootstrapper.Shutdown();
            }

            if (this.singleInstanceMutex != null)
            {
                this.singleInstanceMutex.ReleaseMutex();
                this.singleInstanceMutex.Dispose();
            }

            base.OnExit(e);
        }

        /// <summary>
        /// Writes a mini dump beside the logs (%LocalAppData%\Elderix\UC) and offers the error
        /// report; only the first crash is handled.
        /// </summary>
        private void HandleCrash(Exception exception)
        {
            if (Interlocked.Exchange(ref this.crashed, 1) != 0)
            {
                return;
            }

            this.logger.Fatal("Unhandled exception.", exception);
            try
            {
                string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Elderix", "UC");
                Directory.CreateDirectory(folder);
                string dumpFile = Path.Combine(folder, string.Format("UCA_{0:yyyyMMdd_HHmmss}.dmp", DateTime.Now));
                MiniDump.MiniDumpToFile(dumpFile, Process.GetCurrentProcess(), Win32Interop.MINIDUMP_TYPE.MiniDumpNormal, true);
                this.logger.InfoFormat("Crash dump written to {0}.", dumpFile);
            }
            catch (Exception dumpException)
            {
                this.logger.Error("Failed to write the crash dump.", dumpException);
            }

            if (this.bootstrapper != null)
            {
                // The error reporter (ErrorReportListener) lets the user send the report.
                var request = new RequestErrorMessage(this);
                request.ErrorInfo.Exception = exception;
                Messenger.Default.ThreadSafeSendSync(request);
            }
        }
    }
}
