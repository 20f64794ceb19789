namespace Elderix.Communicator.Views.ViewModels
{
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Net;
    using System.Threading;
    using System.Windows;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;

    using Common.Logging;

    using GalaSoft.MvvmLight;
    using GalaSoft.MvvmLight.Threading;

    using Elderix.Communicator.Collections;
    using Elderix.Communicator.DataProviders;
    using Elderix.Communicator.Models;
    using Elderix.Communicator.Views.HelperClasses;
    using Elderix.Windows.Behaviors;

    /// <summary>
    /// Launch pad item view model for url type
    /// </summary>
    public class LaunchPadItemViewModelUrl : ViewModelBase, ILaunchPadItemViewModel, IWeakEventListener
    {
        private LaunchPadItem item;

        private BitmapImage urlImage;

        private readonly ILog logger = LogManager.GetLogger<LaunchPadItemViewModelUrl>();

        /// <summary>
        /// item is dereferenced before its null check, so callers must pass a non-null item.
        /// </summary>
        public LaunchPadItemViewModelUrl(ILaunchPadProvider launchPadProvider, LaunchPadItem item)
        {
            this.UnderlyingObject = item;

            // populate the url image
            if (!string.IsNullOrEmpty(this.item.Details))
            {
                // The fetch starts straight away on a pool thread; the default icon shows until it
                // finishes.
                this.GetUrlImage(this.item.Details);
            }

            if (item != null)
            {
                // Register for changes
                PropertyChangedEventManager.AddListener(item, this, string.Empty);
            }

            // Configure drag drop
            this.ContentProviderDragSource = new GenericDragSource<LaunchPadItemViewModelUrl>();
            this.ContentProviderDropTarget = new LaunchPadItemDropTarget(launchPadProvider, item);
        }

        /// <summary>
        /// Gets the content provider drag source for the underlying item
        /// </summary>
        public IDragSource ContentProviderDragSource { get; private set; }

        /// <summary>
        /// Gets the content provider drop target (no data used)
        /// </summary>
        public IDropTarget ContentProviderDropTarget { get; private set; }

        /// <summary>
        /// Gets the underlying launch pad item
        /// </summary>
        public LaunchPadItem Item
        {
            get
            {
                return this.item;
            }
        }

        /// <summary>
        /// Gets or sets the underlying object (Item)
        /// </summary>
        /// <remarks>This is just an alias so we needn't bind to a specific property in an abstract fashion</remarks>
        public object UnderlyingObject
        {
            get
            {
                return this.Item;
            }

            private set
            {
                if (this.item != value)
                {
                    this.item = value as LaunchPadItem;

                    this.RaisePropertyChanged("Item");
                    this.RaisePropertyChanged("UnderlyingObject");
                }
            }
        }

        /// <summary>
        /// The site's favicon once downloaded, otherwise the default web icon.
        /// </summary>
        public BitmapImage UrlImage
        {
            get
            {
                return this.urlImage;
            }

            private set
            {
                if (this.urlImage != value)
                {
                    this.urlImage = value;
                    this.RaisePropertyChanged("UrlImage");
                }
            }
        }

        /// <summary>
        /// Receive an event from another object to which we're subscribed
        /// </summary>
        /// <param name="managerType">
        /// The type of the manager that brokered the event on this occurrence.
        /// </param>
        /// <param name="sender">
        /// The object that raised the underlying event.
        /// </param>
        /// <param name="e">
        /// The event details.
        /// </param>
        /// <returns>
        /// True if the handler was able to handle the message; false otherwise.
        /// </returns>
        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            if (managerType == typeof(PropertyChangedEventManager) && sender == this.Item)
            {
                this.HandleItemPropertyChanged(sender, (PropertyChangedEventArgs)e);
                return true;
            }

            this.logger.ErrorFormat("Leaving LaunchPadItemViewModelUrl.ReceiveWeakEvent ({0},{1})", managerType.Name, sender.GetType().Name);
            return false;
        }

        // Builds an icon url from the source url
        private string BuildIconUrl(string urlText)
        {
            // Null or empty text, or text that cannot be parsed, gives an empty string.
            if (!string.IsNullOrEmpty(urlText))
            {
                try
                {
                    // ensure it starts with http:// (for the Uri constructor)
                    // otherwise we'll need to parse the full url as an absolute path
                    if (!urlText.StartsWith("http://") && !urlText.StartsWith("https://"))
                    {
                        // Adding the scheme makes the Uri parse the text as an absolute address
                        // with a host.
                        urlText = urlText.Insert(0, "http://");
                    }

                    var uri = new Uri(urlText, UriKind.RelativeOrAbsolute);

                    // build the icon url
                    return string.Format("{0}://{1}/favicon.ico", uri.Scheme, uri.Host);
                }
                catch (Exception e)
                {
                    this.logger.Info(e);
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Each call resets the image to the default and queues a new fetch; earlier fetches are
        /// not cancelled.
        /// </summary>
        private void GetUrlImage(string urlText)
        {
            // Start with the default
            this.UrlImage = ResourceDictionaryManager.GetImage("DefaultWebIcon.png");

            // The network request runs off the UI thread so the launch pad does not block while
            // the icon loads.
            ThreadPool.QueueUserWorkItem(
                stateInfo =>
                {
                    var iconUrl = this.BuildIconUrl(urlText);

                    try
                    {
                        // An empty icon URL makes WebRequest.Create throw, which lands in the
                        // outer catch and leaves the default icon.
                        var request = WebRequest.Create(iconUrl);
                        var response = request.GetResponse();
                        var stream = response.GetResponseStream();

                        // The bitmap is built through the UI dispatcher because WPF images belong
                        // to the thread that creates them, and the bindings read them on the UI
                        // thread.
                        if (stream != null)
                        {
                            // Load and assign to UI thread
                            DispatcherHelper.UIDispatcher.BeginInvoke(
                                new Action(
                                    () =>
                                    {
                                        try
                                        {
                                            var bmpLogo = new BitmapImage();

                                            bmpLogo.BeginInit();
                                            // OnLoad reads the whole stream during EndInit, so the
                                            // image does not depend on the stream afterwards.
                                            bmpLogo.CacheOption = BitmapCacheOption.OnLoad;
                                            bmpLogo.StreamSource = stream;
                                            bmpLogo.EndInit();

                                            // A stream source has finished loading when EndInit
                                            // returns, so the completion handler is called here.
                                            bmpLogo.DownloadFailed += this.HandleUrlImageDownloadFailed;
                                            bmpLogo.DownloadCompleted += this.HandleUrlImageDownloadCompleted;
                                            this.HandleUrlImageDownloadCompleted(bmpLogo, EventArgs.Empty);
                                        }
                                        catch (Exception e)
                                        {
                                            this.logger.WarnFormat(
                                                "Failed to load image icon for url: {0}({1})",
                                                e,
                                                this.Item.ID,
                                                iconUrl);
                                        }
                                    }));
                        }
                    }
                    catch (Exception e)
                    {
                        // Should be the 404
                        this.logger.WarnFormat(
                            "Failed to load icon for url: {0}({1})",
                            e,
                            this.Item.ID,
                            iconUrl);
                    }
                });
        }

        // Handles item changed events
        private void HandleItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Both a full refresh and a Details change restart the favicon fetch.
            if (string.IsNullOrEmpty(e.PropertyName))
            {
                // update everything
                this.GetUrlImage(this.item.Details);
            }
            else if (e.PropertyName == "Details")
            {
                // update if the url changes
                this.GetUrlImage(this.item.Details);
            }
        }

        /// <summary>
        /// Only this handler ever assigns a downloaded icon to UrlImage.
        /// </summary>
        private void HandleUrlImageDownloadCompleted(object sender, EventArgs e)
        {
            this.logger.DebugFormat(
                "Successfully downloaded icon for url: {0}({1})",
                this.Item.ID,
                this.BuildIconUrl(this.Item.Details));
            var image = sender as BitmapImage;
            if (image != null)
            {
                // Both handlers are detached so the image keeps no reference back to this view
                // model.
                image.DownloadFailed -= this.HandleUrlImageDownloadFailed;
                image.DownloadCompleted -= this.HandleUrlImageDownloadCompleted;

                this.UrlImage = image;
            }
        }

        /// <summary>
        /// On failure UrlImage keeps the default icon set in GetUrlImage.
        /// </summary>
        private void HandleUrlImageDownloadFailed(object sender, ExceptionEventArgs e)
        {
            this.logger.WarnFormat(
                "Failed to download icon for url: {0}({1})",
                e,
                this.Item.ID,
                this.BuildIconUrl(this.Item.Details));

            var image = sender as BitmapImage;
            if (image != null)
            {
                image.DownloadFailed -= this.HandleUrlImageDownloadFailed;
                image.DownloadCompleted -= this.HandleUrlImageDownloadCompleted;
            }
        }
    }
}
