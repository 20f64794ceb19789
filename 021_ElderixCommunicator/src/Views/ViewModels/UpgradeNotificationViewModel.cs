/*
 * Backs the upgrade notification window with two lazily created commands. Upgrade now closes the
 * window and sends a message carrying the client version and installation URI read from the
 * application settings. Remind later starts a one-hour dispatcher timer, then closes the window
 * and sends a separate upgrade message. When the timer first ticks it stops itself and shows the
 * notification window again, using a view model taken from the service locator.
 */
namespace Elderix.Communicator.Views.ViewModels
{
    using System;
    using System.Windows.Input;
    using GalaSoft.MvvmLight;
    using GalaSoft.MvvmLight.Command;
    using GalaSoft.MvvmLight.Messaging;
    using Elderix.Communicator.ExtensionMethods;
    using Elderix.Communicator.Messaging;
    using Elderix.Communicator.Services;
    using Elderix.Communicator.Settings;
    using Elderix.Communicator.Views.Messaging;
    using System.Windows.Threading;

    using System.Windows;

    public class UpgradeNotificationViewModel : WindowViewModel
    {

        /// <summary>
        /// Kept so the timer callback can show the notification window again after this window has
        /// closed.
        /// </summary>
        private readonly IDialogFactory dialogFactory;

        /// <summary>
        /// Internal object for UpgradeNowCommand property access
        /// </summary>
        private ICommand upgradeNowCommand;

        /// <summary>
        /// Internal object for RemindLaterCommand property access
        /// </summary>
        private ICommand remindLaterCommand;

        /// <summary>
        /// Timer used to show the notification again later
        /// </summary>
        private DispatcherTimer dispatcherTimer;

        /// <summary>
        /// Initializes a new instance of the UpgradeNotificationViewModel class.
        /// </summary>
        /// <param name="dialogFactory">The dialog factory.</param>
        public UpgradeNotificationViewModel(IDialogFactory dialogFactory)
        {
            this.dialogFactory = dialogFactory;
        }

        /// <summary>
        /// Gets the upgrade now command
        /// </summary>
        public ICommand UpgradeNowCommand
        {
            get
            {
                if (this.upgradeNowCommand == null)
                {
                    // Built on first read and cached, so every binding shares one command
                    // instance.
                    this.upgradeNowCommand = new RelayCommand(() => this.DoUpgradeNow());
                }

                return this.upgradeNowCommand;
            }
        }

        /// <summary>
        /// Gets the remind later command
        /// </summary>
        public ICommand RemindLaterCommand
        {
            get
            {
                if (this.remindLaterCommand == null)
                {
                    this.remindLaterCommand = new RelayCommand(() => this.RemindMeLater());
                }

                return this.remindLaterCommand;
            }
        }
        /// <summary>
        /// Upgrade button click event
        /// </summary>
        private void DoUpgradeNow()
        {
            this.RaiseCloseRequest();

            // Both values are turned into strings only to fill the message, so these lines fail if
            // either setting is null.
            string strVersion = ApplicationSettings.Default.ClientVersion.ToString();
            string strUri = ApplicationSettings.Default.ClientInstallationUri.ToString();
            Messenger.Default.ThreadSafeSend(new ShowUpgradeWindowMessage(strVersion, strUri));
        }


        private void RemindMeLater()
        {
            // TimeSpan(1, 0, 0) is one hour; this constructor starts the timer at once and runs
            // the tick on the application's UI dispatcher.
            this.dispatcherTimer = new DispatcherTimer(new TimeSpan(1, 0, 0), DispatcherPriority.Normal, (sender, args) =>
                {
                    DispatcherTimer timer = sender as DispatcherTimer;
                    if (timer != null)
                    {
                        // Stopping on the first tick makes the reminder fire once instead of every
                        // hour.
                        timer.Stop();
                        // The reminder shows whatever instance the locator returns, not
                        // necessarily this one.
                        var mcaUpgradeNotificationViewModel = ServiceLocator.Get<UpgradeNotificationViewModel>();
                        dialogFactory.Show("UpgradeNotificationWindow", mcaUpgradeNotificationViewModel, true);
                    }
                }, Application.Current.Dispatcher);

            this.RaiseCloseRequest ();
            Messenger.Default.ThreadSafeSend(new ShowMcaUpgradeWindowMessage());
        }

    }
}
