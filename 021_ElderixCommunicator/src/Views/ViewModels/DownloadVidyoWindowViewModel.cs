/*
 * Fetches an installer over HTTP into the user's local application data folder and runs it once
 * the download has finished. Download makes a relative address absolute and starts an
 * HttpDownloader with HandleDownloaderStateChanged as its callback. That callback moves each state
 * change onto the UI thread to update progress, show a failure, or launch the file and close the
 * window with true. Cancel stops any running download and closes with false. IsDownloading gates
 * the download command while a download runs.
 */
namespace Elderix.Communicator.Views.ViewModels
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Windows.Input;

    using Common.Logging;
    using GalaSoft.MvvmLight.Command;
    using GalaSoft.MvvmLight.Threading;

    using Elderix.Communicator.Settings;

    /// <summary>
    /// Downloads the video conferencing client's installer and starts it.
    /// </summary>
    public class DownloadVidyoWindowViewModel : WindowViewModel
    {
        private readonly ILog logger = LogManager.GetLogger<DownloadVidyoWindowViewModel>();
        private readonly string localFilePath;
        private string fileUrl;
        private HttpDownloader downloader;
        private int progressValue;
        private bool isDownloading;
        private bool hasFailed;
        private ICommand downloadCommand;
        private ICommand cancelCommand;

        public DownloadVidyoWindowViewModel(bool onStartup, string version, string fileUrl, CollaborationActions collaborationActions)
        {
            this.Version = version;
            this.fileUrl = fileUrl;
            // The version goes into the file name, so each version is saved as its own .exe under
            // an Elderix folder in local application data.
            this.localFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Elderix", "VidyoDesktop" + version + ".exe");
        }

        public string Version { get; private set; }

        public int ProgressValue
        {
            get { return this.progressValue; }
            private set { this.Set(() => this.ProgressValue, ref this.progressValue, value); }
        }

        public bool IsDownloading
        {
            get { return this.isDownloading; }
            private set { this.Set(() => this.IsDownloading, ref this.isDownloading, value); }
        }

        public bool HasFailed
        {
            get { return this.hasFailed; }
            private set { this.Set(() => this.HasFailed, ref this.hasFailed, value); }
        }

        public ICommand DownloadCommand
        {
            // Disabled while IsDownloading is true. After a failure IsDownloading is false again,
            // so the same command also serves as a retry.
            get { return this.downloadCommand ?? (this.downloadCommand = new RelayCommand(this.Download, () => !this.IsDownloading)); }
        }

        public ICommand CancelCommand
        {
            get { return this.cancelCommand ?? (this.cancelCommand = new RelayCommand(this.Cancel)); }
        }

        private void Download()
        {
            if (!this.fileUrl.StartsWith("http", StringComparison.OrdinalIgnoreCase))
            {
                var uriBuilder = new UriBuilder("https", ApplicationSettings.Default.WebServicesHost) { Path = this.fileUrl };
                this.fileUrl = uriBuilder.Uri.ToString();
            }

            // The target folder may not exist yet; CreateDirectory does nothing when it already
            // does.
            Directory.CreateDirectory(Path.GetDirectoryName(this.localFilePath));
            // Clears the failure shown by an earlier attempt before the new one starts.
            this.HasFailed = false;
            this.IsDownloading = true;
            this.downloader = new HttpDownloader();
            this.downloader.BeginDownload(this.fileUrl, this.localFilePath, this.HandleDownloaderStateChanged);
            this.logger.InfoFormat("Downloading the video client from {0} to {1}", this.fileUrl, this.localFilePath);
        }

        private void Cancel()
        {
            // downloader is still null when the window is cancelled before Download has run.
            if (this.downloader != null)
            {
                this.downloader.CancelDownload();
            }

            this.RaiseCloseRequest(false);
        }

        private void HandleDownloaderStateChanged(HttpDownloader.HttpDownloadState state, int progress, Exception e)
        {
            // The downloader can report from a thread other than the UI thread, so every update to
            // bound properties is posted to the UI thread.
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    switch (state)
                    {
                        case HttpDownloader.HttpDownloadState.Downloading:
                            this.ProgressValue = progress;
                            break;
                        case HttpDownloader.HttpDownloadState.Failed:
                            this.logger.Error("Downloading the video client failed.", e);
                            this.IsDownloading = false;
                            this.HasFailed = true;
                            break;
                        case HttpDownloader.HttpDownloadState.Finished:
                            this.IsDownloading = false;
                            // The installer is started only in the Finished state, so the file is
                            // complete when it runs.
                            Process.Start(this.localFilePath);
                            this.RaiseCloseRequest(true);
                            break;
                    }
                });
        }
    }
}
