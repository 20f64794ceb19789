/*
 * Edits whether the RSS window is shown and which URL it loads. The constructor merges the
 * server's account settings with saved application settings, the setters mark the page as changed,
 * the indexer validates the URL for the binding layer, and SaveSettings writes the result back to
 * ApplicationSettings. Drag-enter and drop handlers accept only http or https strings and put a
 * dropped one into RssFeedUrl.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using SyriFen.Library;
using Elderix.Communicator.DataProviders;
using Elderix.Communicator.Settings;

namespace Elderix.Communicator.Views.ViewModels
{
    public class RSSConfigViewModel : ConfigurationItemBaseViewModel
    {
        private readonly IAccountProvider accountProvider;
        private bool showRssFeed;
        private string rssFeedUrl = string.Empty;
        private ICommand rssDragEnterCommand;
        private ICommand rssDropCommand;

        public RSSConfigViewModel(IAccountProvider accountProvider)
        {
            this.accountProvider = accountProvider;

            // Starts from the server's URL; a saved user URL below replaces it.
            rssFeedUrl = this.accountProvider.AccountInfo.WebWindowURL;

            if(ApplicationSettings.Default.RssFeedUrl != null)
            {
                rssFeedUrl = ApplicationSettings.Default.RssFeedUrl.ToString();
            }

            // An always-on window is forced visible, and if the user may not modify it the server
            // URL wins even over a saved one.
            if(this.accountProvider.AccountInfo.WebWindowAlwaysOn)
            {
                showRssFeed = true;
                if(!this.accountProvider.AccountInfo.WebWindowUserModifiable)
                {
                    rssFeedUrl = this.accountProvider.AccountInfo.WebWindowURL;
                }
            }
            else
            {
                // Only when the window is not always on does the saved preference decide
                // visibility.
                showRssFeed = ApplicationSettings.Default.ShowRssFeed;
            }
        }

        public ICommand RssDragEnterCommand
        {
            get
            {
                return rssDragEnterCommand ?? (rssDragEnterCommand = new RelayCommand<DragEventArgs>(RssFeedDragEnter));
            }
        }

        public ICommand RssDropCommand
        {
            get
            {
                return rssDropCommand ?? (rssDropCommand = new RelayCommand<DragEventArgs>(RssFeedDrop));
            }
        }

        public bool ShowRssFeed 
        {
            get { return showRssFeed; }
            set
            {
                if(value != showRssFeed)
                {
                    showRssFeed = value;
                    // Marks the page as changed so its settings are saved; no PropertyChanged is
                    // raised for this property.
                    HasChanged = true;
                }
            }
        }

        public string RssFeedUrl
        {
            get { return rssFeedUrl; }
            set
            {
                if(value != rssFeedUrl)
                {
                    rssFeedUrl = value;
                    HasChanged = true;
                    RaisePropertyChanged("RssFeedUrl");
                }
            }
        }

        /// <summary>
        /// Whether the user can display or hide the RSS window.
        /// </summary>
        public bool CanModifyDisplay
        {
            get
            {
                // Always-on overrides user modification: CanModifyDisplay is false even when
                // WebWindowUserModifiable is true.
                if(accountProvider.AccountInfo.WebWindowAlwaysOn)
                {
                    return false;
                }
                return accountProvider.AccountInfo.WebWindowUserModifiable;
            }
        }

        /// <summary>
        /// Whether the user can change the URL displayed in the RSS window.
        /// </summary>
        public bool CanModifyUrl
        {
            get
            {
                return accountProvider.AccountInfo.WebWindowUserModifiable;
            }
        }

        public override string DisplayName
        {
            get { return LocalizationHelper.FindString("ConfigurationRssWindow"); }
        }

        public override string HelpTopic
        {
            get { return "RSS_Window_-_Configuration.htm"; }
        }

        public override string this[string name]
        {
            get
            {
                string errorMessage = null;

                // Drops any earlier error for this property first, so Errors reflects only the
                // current result.
                Errors.Remove(name);

                if(name == "RssFeedUrl" && CanModifyUrl && !String.IsNullOrEmpty(rssFeedUrl))
                {
                    try
                    {
                        var uri = new Uri(rssFeedUrl);
                        if(uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps)
                        {
                            errorMessage = LocalizationHelper.FindString("RssConfigErrorInvalidUrl");
                        }
                    }
                    catch(UriFormatException)
                    {
                        errorMessage = LocalizationHelper.FindString("RssConfigErrorInvalidUrl");
                    }
                }
                if(!String.IsNullOrEmpty(errorMessage))
                {
                    Errors.Add(name);
                }
                // Raised on every validation so anything bound to HasError re-reads it.
                RaisePropertyChanged("HasError");

                return errorMessage;
            }
        }

        internal override void SaveSettings()
        {
            ApplicationSettings.Default.ShowRssFeed = showRssFeed;

            // Precedence: the server URL is taken first and a non-empty user URL replaces it.
            Uri uri = null;
            //server url
            if(! String.IsNullOrEmpty(accountProvider.AccountInfo.WebWindowURL))
            {
                uri = new Uri(accountProvider.AccountInfo.WebWindowURL);
            }
            // user url
            if(!String.IsNullOrEmpty(RssFeedUrl))
            {
                uri = new Uri(RssFeedUrl);
            }

            // if there is no url, do not show the feed
            if(uri == null)
            {
                // Neither URL is set: the feed is turned off and RssFeedUrl is stored as null.
                ShowRssFeed = false;
                ApplicationSettings.Default.ShowRssFeed = showRssFeed;
            }
            // Even a server-only URL is stored here, and the constructor reads it back later as
            // the saved URL.
            ApplicationSettings.Default.RssFeedUrl = uri;
        }

        private void RssFeedDragEnter(DragEventArgs e)
        {
            // GetData returns null when the drag carries no string, which rejects the drop.
            var data = (string)e.Data.GetData(typeof(string));
            if(data == null)
            {
                e.Effects = DragDropEffects.None;
                return;
            }

            try
            {
                var uri = new Uri(data);
                if(uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps)
                {
                    // Copy is what lets the drop happen; any other scheme or unparsable text is
                    // refused.
                    e.Effects = DragDropEffects.Copy;
                }
                else
                {
                    e.Effects = DragDropEffects.None;
                }
            }
            catch(UriFormatException)
            {
                e.Effects = DragDropEffects.None;
            }
        }

        private void RssFeedDrop(DragEventArgs e)
        {
            var data = (string)e.Data.GetData(typeof(string));
            if(data == null)
            {
                return;
            }
            try
            {
                var uri = new Uri(data);
                if(uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps)
                {
                    // Uri.ToString gives the parsed form, which can differ from the dropped text,
                    // for example by a trailing slash after a bare host.
                    RssFeedUrl = uri.ToString();
                    HasChanged = true;
                }
            }
            catch(UriFormatException)
            {
            }
        }
    }
}
