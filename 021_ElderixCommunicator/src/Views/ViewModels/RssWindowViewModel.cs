/*
 * Decides whether the RSS window is visible and which address it loads, from the RSSFeed feature
 * flag, the account's web-window settings and ApplicationSettings. Changes to the relevant
 * settings, or any RssWindowMessage, make it raise PropertyChanged for ShowRssWindow and RssUrl so
 * bindings re-read them. RssUrl routes addresses that are not already the server's rss script or
 * about:blank through that script on WebServicesHost.
 */
using System;
using System.ComponentModel;
using System.Web;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Messaging;
using Elderix.Communicator.DataProviders;
using Elderix.Communicator.ExtensionMethods;
using Elderix.Communicator.Licensing;
using Elderix.Communicator.Messaging;
using Elderix.Communicator.Settings;

namespace Elderix.Communicator.Views.ViewModels
{
    public class RssWindowViewModel : ViewModelBase
    {
        private IAccountProvider accountProvider;
        private IFeatureListProvider featureListProvider;

        public RssWindowViewModel(IAccountProvider accountProvider, IFeatureListProvider featureListProvider)
        {
            this.accountProvider = accountProvider;
            this.featureListProvider = featureListProvider;

            ApplicationSettings.Default.PropertyChanged += ApplicationSettingsPropertyChanged;
            // Registers this view model to receive RssWindowMessage through HandleShowRssWindow.
            Messenger.Default.ThreadSafeRegister<RssWindowMessage>(this, HandleShowRssWindow);
        }

        ~RssWindowViewModel()
        {
            ApplicationSettings.Default.PropertyChanged -= ApplicationSettingsPropertyChanged;
        }

        public bool ShowRssWindow
        {
            get
            {
                // Checked in order: the licensed feature, the user's show setting, then account
                // data.
                if(!featureListProvider.Features[ElderixFeature.RSSFeed].Enabled)
                    return false;
                if(!ApplicationSettings.Default.ShowRssFeed)
                    return false;
                if(accountProvider.AccountInfo == null)
                    return false;
                // A fixed server setting with no server URL has nothing to show.
                if(!accountProvider.AccountInfo.WebWindowUserModifiable && string.IsNullOrEmpty(accountProvider.AccountInfo.WebWindowURL))
                    return false;
                // A user-modifiable account also needs a saved user URL; the server URL alone is
                // not enough.
                if(accountProvider.AccountInfo.WebWindowUserModifiable)
                {
                    if(!ApplicationSettings.Default.ShowRssFeed ||
                       ApplicationSettings.Default.RssFeedUrl == null)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        public Uri RssUrl
        {
            get
            {
                Uri uri = null;
                if(accountProvider.AccountInfo == null)
                    return uri;
                // User-modifiable accounts use the saved URL when present, otherwise the server
                // URL; other accounts use the server URL.
                if(accountProvider.AccountInfo.WebWindowUserModifiable && ApplicationSettings.Default.RssFeedUrl != null)
                {
                    uri = ApplicationSettings.Default.RssFeedUrl;
                }
                else if(!String.IsNullOrEmpty(accountProvider.AccountInfo.WebWindowURL))
                {
                    uri = new Uri(accountProvider.AccountInfo.WebWindowURL);
                }
                if(uri != null)
                {
                    if(!uri.PathAndQuery.Contains("/rss/rss.py") & !uri.PathAndQuery.Contains("about:blank")) // If url is not an rss feed or the empty page, proxy it through the server rss script to strip out scripting vulnerabilities
                    {
                        var builder = new UriBuilder("https", ApplicationSettings.Default.WebServicesHost);
                        {
                            builder.Path = "/ucs/rss/rss.py";
                            builder.Query = String.Format("url={0}", HttpUtility.UrlEncode(uri.ToString()));
                        }
                        uri = builder.Uri;
                    }
                }
                return uri;
            }
        }

        private void ApplicationSettingsPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // An empty property name means all settings changed, so both derived properties are
            // refreshed.
            if(String.IsNullOrEmpty(e.PropertyName) || e.PropertyName.Equals("RssFeedServerUrl") || e.PropertyName.Equals("ShowRssFeed"))
            {
                RaisePropertyChanged("ShowRssWindow");
                RaisePropertyChanged("RssUrl");
            }
        }

        private void HandleShowRssWindow(RssWindowMessage message)
        {
            // The message content is not read; it only triggers a refresh.
            RaisePropertyChanged("ShowRssWindow");
            RaisePropertyChanged("RssUrl");
        }
    }
}
