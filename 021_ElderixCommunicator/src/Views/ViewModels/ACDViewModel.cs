/*
 * Holds one ACDLineViewModel for each device line of the account that has a destination and is not
 * a soft phone; all of them share one CSTA proxy. Three messenger subscriptions keep the list
 * current, each moved onto the UI thread. A changed destination list rebuilds the lines, changed
 * ACD info makes every line read its agent again, and an expired work timer refreshes only the
 * lines that match the message's device number. IsEnabled reflects the ACD entry of the feature
 * list.
 */
namespace Elderix.Communicator.Views.ViewModels
{
    using System.Linq;

    using GalaSoft.MvvmLight.Messaging;
    using GalaSoft.MvvmLight.Threading;

    using Elderix.Communicator.Collections;
    using Elderix.Communicator.DataProviders;
    using Elderix.Communicator.ExtensionMethods;
    using Elderix.Communicator.Licensing;
    using Elderix.Communicator.Messaging;
    using Elderix.Communicator.WebServices;

    /// <summary>
    /// The ACD panel: the agent state of each line of the account.
    /// </summary>
    public class ACDViewModel : WindowViewModel
    {
        private readonly IAccountProvider accountProvider;
        private readonly IFeatureListProvider featureListProvider;
        private readonly ICstaWebService cstaProxy;
        private readonly ThreadSafeObservableCollection<ACDLineViewModel> lines = new ThreadSafeObservableCollection<ACDLineViewModel>();

        public ACDViewModel(IAccountProvider accountProvider, IFeatureListProvider featureListProvider, ICstaWebService cstaProxy, bool isTearOffWindow)
        {
            this.accountProvider = accountProvider;
            this.featureListProvider = featureListProvider;
            this.cstaProxy = cstaProxy;
            this.IsTearOffWindow = isTearOffWindow;

            // The lines are built before the subscriptions, so the list is filled when the
            // constructor returns.
            this.RelinkLines();
            Messenger.Default.ThreadSafeRegister<DestinationListChangedMessage>(this, m => DispatcherHelper.CheckBeginInvokeOnUI(this.RelinkLines));
            Messenger.Default.ThreadSafeRegister<ACDInfoChangedMessage>(this, m => DispatcherHelper.CheckBeginInvokeOnUI(this.RefreshLines));
            Messenger.Default.ThreadSafeRegister<ACDWorkTimerExpiredMessage>(this, m => DispatcherHelper.CheckBeginInvokeOnUI(() => this.RefreshLine(m.DeviceNumber)));
        }

        public bool IsTearOffWindow { get; private set; }

        public bool IsEnabled
        {
            get { return this.featureListProvider.Features[ElderixFeature.ACD].Enabled; }
        }

        public ThreadSafeObservableCollection<ACDLineViewModel> Lines
        {
            get { return this.lines; }
        }

        private void RelinkLines()
        {
            this.lines.Clear();
            // The device lines are copied before filtering. Every rebuild replaces all line view
            // models, and each new one calls the server from its constructor.
            foreach (var line in this.accountProvider.DeviceLines.ToList().Where(l => l.Destination != null && !l.IsSoftPhone))
            {
                this.lines.Add(new ACDLineViewModel(line, this.cstaProxy));
            }
        }

        private void RefreshLines()
        {
            this.lines.ForEach(l => l.Refresh());
        }

        private void RefreshLine(string deviceNumber)
        {
            this.lines.ForEach(l =>
                {
                    // A line matches on its extension or on its destination's number, so one
                    // message can refresh several lines.
                    if (l.Line.Extension == deviceNumber || (l.Line.Destination != null && l.Line.Destination.Number == deviceNumber))
                    {
                        l.Refresh();
                    }
                });
        }
    }
}
