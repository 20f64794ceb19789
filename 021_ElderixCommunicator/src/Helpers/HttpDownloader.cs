/*
 * Runs one WebClient download at a time and turns its events into calls of a single callback.
 * BeginDownload cancels any running download, creates the folder, wires the progress and
 * completion handlers, reports 0 percent and then starts the transfer. The completion handler
 * reports the outcome and disposes its own client.
 */
namespace Elderix.Communicator
{
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Net;

    /// <summary>
    /// Downloads a file in the background (its folder is created when missing) and reports its progress (percent) to the callback:
    /// Downloading while it runs, then Finished, Failed (with the error) or Cancelled.
    /// </summary>
    public class HttpDownloader
    {
        private WebClient client;

        public delegate void HttpDownloadStateChanged(HttpDownloadState state, int progress, Exception error);

        public enum HttpDownloadState
        {
            Downloading,
            Finished,
            Failed,
            Cancelled,
        }

        public void BeginDownload(string url, string localFilePath, HttpDownloadStateChanged callback)
        {
            this.CancelDownload();
            // GetFullPath makes a bare file name resolve to the current folder; without it,
            // GetDirectoryName of "file.zip" would be empty.
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(localFilePath)));
            var webClient = new WebClient();
            webClient.DownloadProgressChanged += (s, e) => callback(HttpDownloadState.Downloading, e.ProgressPercentage, null);
            webClient.DownloadFileCompleted += (s, e) =>
            {
                if (e.Cancelled)
                {
                    callback(HttpDownloadState.Cancelled, 0, null);
                }
                else if (e.Error != null)
                {
                    callback(HttpDownloadState.Failed, 0, e.Error);
                }
                else
                {
                    callback(HttpDownloadState.Finished, 100, null);
                }

                // This disposes the client that raised the event, as captured by the lambda, not
                // this.client, which a later BeginDownload may have replaced.
                webClient.Dispose();
            };
            this.client = webClient;
            callback(HttpDownloadState.Downloading, 0, null);
            webClient.DownloadFileAsync(new Uri(url), localFilePath);
        }

        public void CancelDownload()
        {
            if (this.client != null)
            {
                this.client.CancelAsync();
                // A cancelled client still raises its completion event, which reports Cancelled to
                // the callback it was started with.
                this.client = null;
            }
        }
    }
}
