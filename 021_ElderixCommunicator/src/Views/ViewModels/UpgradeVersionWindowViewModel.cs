/*
 * A view model for the upgrade window that downloads an installer for a given version and hands
 * control to a separate launcher. Upgrade runs the settings upgrade, backs up user.config, makes
 * the download URL https, and starts an HttpDownloader whose callback drives the progress, failure
 * and finish state. When the download finishes, it starts UpgradeLauncher.exe with the installer
 * path and this process name, tells the app it is terminating, shuts down sound, and kills the
 * current process. Cancel aborts any download, marks the upgrade as skipped when the window was
 * shown at startup, and closes.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using Common.Logging;

using Elderix.Communicator.Messaging;
using Elderix.Communicator.Settings;
using Elderix.Communicator.ExtensionMethods;
using Elderix.Communicator.Views.HelperClasses;
using SyriFen.Telephony;
using System.Windows.Input;
using GalaSoft.MvvmLight.Command;


namespace Elderix.Communicator.Views.ViewModels
{
    public class UpgradeVersionWindowViewModel : WindowViewModel
    {
        private readonly string version;
        private readonly ILog logger = LogManager.GetLogger<UpgradeVersionWindowViewModel>();
        /// <summary>
        /// The installer path is LocalApplicationData\Elderix\UCA plus the version plus .msi; for
        /// version "5.2" the file name is UCA5.2.msi.
        /// </summary>
        private readonly string localFilePath;

        private bool canUpgrade;
        private HttpDownloader downloader;
        private string downloadstatus;
        /// <summary>
        /// Not readonly because Upgrade may rewrite it to an https URL before the download.
        /// </summary>
        private string fileUrl;
        private bool onstartup;
        private int progressvalue;
        private bool hasFailed;
        private bool hasResults;
        private bool isDownloading;
        private ICommand upgradeCommand;
        private ICommand cancelCommand;

        public UpgradeVersionWindowViewModel(bool onStartup, string version, string fileUrl)
        {
            this.version = version;
            this.fileUrl = fileUrl;
            this.onstartup = onStartup;
            this.localFilePath = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                "Elderix",
                "UCA" + version + ".msi"
                );

            // The setter is used so the change from the default false to true re-queries
            // CanExecute.
            this.CanUpgrade = true;
            this.HasFailed = false;
            this.HasResults = false;
            this.IsDownloading = false;
            progressvalue = 0;
            downloadstatus = string.Empty;
        }

        public ICommand CancelCommand
        {
            get { return cancelCommand ?? (cancelCommand = new RelayCommand(() => Cancel() )); }
        }
        public ICommand UpgradeCommand
        {
            get 
            {
                if (upgradeCommand != null)
                {
                    return upgradeCommand;
                }
                // CanExecute follows CanUpgrade, which Upgrade sets to false, so the command can
                // start only one download per window.
                return upgradeCommand = new RelayCommand(() => Upgrade(), () => CanUpgrade);
            }
        }

        public string DownloadStatus
        {
            get
            {
                return downloadstatus;
            }
            set
            {
                if (downloadstatus != value)
                {
                    downloadstatus = value;
                    RaisePropertyChanged("DownloadStatus");
                }
            }
        }
        public bool HasFailed
        {
            get
            {
                return hasFailed;
            }
            set
            {
                if (hasFailed != value)
                {
                    hasFailed = value;
                    RaisePropertyChanged("HasFailed");
                }
            }
        }
        public bool HasResults
        {
            get 
            {
                return hasResults;
            }
            set
            {
                if (hasResults != value)
                {
                    hasResults = value;
                    RaisePropertyChanged("HasResults");
                }
            }
        }
        public bool IsDownloading
        {
            get
            {
                return isDownloading;
            }
            set
            {
                if (isDownloading != value)
                {
                    isDownloading = value;
                    RaisePropertyChanged("IsDownloading");
                }
            }
        }
        public string SetupFilePath
        {
            get
            {
                return localFilePath;
            }
        }
        public string UpgradeVersion 
        {
            get 
            {
                return this.version; 
            }
        }

        public int ProgressValue
        {
            get
            {
                return progressvalue;
            }
            set
            {
                if (progressvalue != value)
                {
                    progressvalue = value;
                    RaisePropertyChanged("ProgressValue");
                }
            }
        }

        protected bool CanUpgrade
        {
            get
            {
                return canUpgrade;
            }
            private set
            {
                if (canUpgrade != value)
                {
                    canUpgrade = value;
                    // Makes WPF ask every command for CanExecute again, so UpgradeCommand greys
                    // out at once.
                    CommandManager.InvalidateRequerySuggested();    // Re-Evaluate CanExecute
                }
            }
        }

        protected void Upgrade()
        {
            logger.Info("Upgrading the user settings so it can't be over written on Upgrade");
            // The settings are upgraded and saved before anything is downloaded.
            ApplicationSettings.Default.Upgrade();
            ApplicationSettings.Default.Save();

            this.downloader = new HttpDownloader();
            try
            {
                // A backup of the roaming user.config is written, overwriting any earlier backup.
                // Failures are logged and ignored so the download still starts.
                string filelocation = Path.Combine(ApplicationSettings.Default.RoamingConfigDirectory, "user.config");
                if (File.Exists(filelocation))
                {
                    File.Copy(filelocation,
                          Path.Combine(ApplicationSettings.Default.RoamingConfigDirectory, "userSettingsBeforeUpgrade.config"),
                          true);
                    logger.InfoFormat("Copied settings to userSettingsBeforeUpgrade.config before upgrading the Application at Path {0}",
                    ApplicationSettings.Default.RoamingConfigDirectory);                   
                }
                else
                {
                    logger.InfoFormat("File user.config didn't found at Path {0}", ApplicationSettings.Default.RoamingConfigDirectory);
                }
            }
            catch (Exception ex)
            {
                logger.Error("exception on copying old settings before upgrade", ex);
            }
            this.CanUpgrade = false;
            this.HasResults = true;

            //Update URL to use secure connection.
            if (!fileUrl.StartsWith("https"))
            {
                Uri absoluteUri;
                UriBuilder uribuilder;
                if (Uri.TryCreate(fileUrl, UriKind.Absolute, out absoluteUri) && absoluteUri.Scheme == Uri.UriSchemeHttp)
                {
                    uribuilder = new UriBuilder(absoluteUri);
                    uribuilder.Scheme = "https";
                    uribuilder.Port = -1;
                }
                else
                {
                    uribuilder = new UriBuilder("https", ApplicationSettings.Default.WebServicesHost);
                    uribuilder.Path = fileUrl;
                }
                fileUrl = uribuilder.Uri.ToString();
            }
            downloader.BeginDownload(fileUrl, localFilePath, HandleDownloaderStateChanged);
            logger.InfoFormat("Downloading setup file from {0}, to: {1}", fileUrl, localFilePath);
        }

        private void Cancel()
        {
            if (downloader != null)
            {
                downloader.CancelDownload();
            }
            //if starting up, this is it, nothing to do anymore
            //set skip upgrade to true so it doesn't check for upgrade after mainwindow loaded
            if (onstartup)
            {
                ApplicationSettings.Default.SkipUpgrade = true;
            }
            this.RaiseCloseRequest();
        }

        private void HandleDownloaderStateChanged(HttpDownloader.HttpDownloadState state, int progress, Exception e)
        {
            switch (state)
            {
                case HttpDownloader.HttpDownloadState.Failed:
                    // DownloadStatus is set to a fixed key string, not to the exception text.
                    DownloadStatus = "UpgradeDownloadFailed";
                    this.IsDownloading = false;
                    this.HasFailed = true;
                    break;
                case HttpDownloader.HttpDownloadState.Downloading:
                    ProgressValue = progress;
                    this.IsDownloading = true;
                    break;
                case HttpDownloader.HttpDownloadState.Finished:
                    System.Diagnostics.ProcessStartInfo psi;
                    string installPath = System.Windows.Forms.Application.StartupPath;
                    // The launcher looks the client up by process name, which has no ".exe" (and this
                    // assembly is ClientCore.dll, not the client's exe).
                    string applicationEXEName = Process.GetCurrentProcess().ProcessName;
                    // Both arguments are quoted, so paths or names with spaces reach the launcher
                    // as one argument each.
                    psi = new ProcessStartInfo(Path.Combine(installPath, "UpgradeLauncher.exe"),
                                               "\"" + localFilePath + "\" \"" + applicationEXEName + "\"");
                    psi.WindowStyle = ProcessWindowStyle.Minimized;
                    psi.UseShellExecute = false;

                    // Order matters: listeners stop, the terminating message is sent synchronously
                    // so its handlers finish, and sound shuts down, all before the launcher
                    // starts. Kill then ends this process at once, with no normal shutdown after
                    // it.
                    AWCHelper.StopListeningForProcesses();
                    GalaSoft.MvvmLight.Messaging.Messenger.Default.ThreadSafeSendSync(new ApplicationTerminatingMessage());
                    StopSoftPhone();                    
                    Process.Start(psi);
                    Process.GetCurrentProcess().Kill();
                    break;
            }
        }

        /// <summary>
        /// Shuts down the shared sound instance so the soft phone is released before the process is
        /// killed.
        /// </summary>
        private static void StopSoftPhone()
        {
            SoundFactory.SoundInstance.Shutdown();
        }
    }
}
