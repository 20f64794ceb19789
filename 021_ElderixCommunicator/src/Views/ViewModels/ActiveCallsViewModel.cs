/*
 * Builds one row per account destination through the view model factory, picking the SIP soft
 * phone, Minet soft phone or plain variant. It fills each row's Calls with ActiveCallViewModel
 * wrappers of the account's calls. Two triggers drive it: a weak CollectionChanged listener on the
 * account's call list and a messenger subscription to destination list changes. Both hand their
 * work to the UI thread, and rebuilding the rows always ends with a call sync. Cleanup removes the
 * weak listener.
 */
namespace Elderix.Communicator.Views.ViewModels
{
    using System;
    using System.Collections.Specialized;
    using System.Linq;
    using System.Windows;

    using GalaSoft.MvvmLight.Messaging;
    using GalaSoft.MvvmLight.Threading;

    using Elderix.Communicator.Collections;
    using Elderix.Communicator.DataProviders;
    using Elderix.Communicator.ExtensionMethods;
    using Elderix.Communicator.Messaging;
    using Elderix.Communicator.Models;

    /// <summary>
    /// The active calls panel: one row per destination of the account, each holding the calls
    /// on that destination. Calls follow the account's call list.
    /// </summary>
    public class ActiveCallsViewModel : WindowViewModel, IWeakEventListener
    {
        private readonly IAccountProvider accountProvider;
        private readonly ICallActions callActions;
        private readonly IViewModelFactory viewModelFactory;
        private readonly ThreadSafeObservableCollection<IDestinationActiveCallsViewModelBase> destinations = new ThreadSafeObservableCollection<IDestinationActiveCallsViewModelBase>();

        public ActiveCallsViewModel(IAccountProvider accountProvider, ICallActions callActions, IViewModelFactory viewModelFactory, bool isTearOffWindow)
        {
            this.accountProvider = accountProvider;
            this.callActions = callActions;
            this.viewModelFactory = viewModelFactory;
            this.IsTearOffWindow = isTearOffWindow;

            this.RelinkDestinations();
            // A weak listener, so the account's call list holds no strong reference to this view
            // model; Cleanup removes it again.
            CollectionChangedEventManager.AddListener(this.accountProvider.Calls, this);
            Messenger.Default.ThreadSafeRegister<DestinationListChangedMessage>(this, m => DispatcherHelper.CheckBeginInvokeOnUI(this.RelinkDestinations));
        }

        public bool IsTearOffWindow { get; private set; }

        public ThreadSafeObservableCollection<IDestinationActiveCallsViewModelBase> Destinations
        {
            get { return this.destinations; }
        }

        public ICallActions CallActions
        {
            get { return this.callActions; }
        }

        public bool HasCalls
        {
            // Counts every call in the account list, including cleared calls and calls without a
            // line, which SynchronizeCalls leaves out of the rows.
            get { return this.accountProvider.Calls.Count > 0; }
        }

        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            if (managerType == typeof(CollectionChangedEventManager) && sender == this.accountProvider.Calls)
            {
                // The change may arrive off the UI thread. CheckBeginInvokeOnUI runs the sync at
                // once on the UI thread and otherwise queues it there.
                DispatcherHelper.CheckBeginInvokeOnUI(this.SynchronizeCalls);
                return true;
            }

            return false;
        }

        public override void Cleanup()
        {
            CollectionChangedEventManager.RemoveListener(this.accountProvider.Calls, this);
            base.Cleanup();
        }

        /// <summary>
        /// Builds a row per destination, with the view model kind the destination's phone needs.
        /// </summary>
        private void RelinkDestinations()
        {
            this.destinations.Clear();
            foreach (var destination in this.accountProvider.Destinations.ToList())
            {
                // IsSip is checked first, so a destination that is both SIP and Minet soft phone
                // gets the SIP row.
                if (destination.IsSip)
                {
                    this.destinations.Add(this.viewModelFactory.CreateSipSoftPhoneDestinationActiveCallsViewModel(destination));
                }
                else if (destination.IsMinetSoftPhone)
                {
                    this.destinations.Add(this.viewModelFactory.CreateMinetSoftPhoneDestinationActiveCallsViewModel(destination));
                }
                else
                {
                    this.destinations.Add(this.viewModelFactory.CreateDestinationActiveCallsViewModel(destination));
                }
            }

            // New rows start empty, and this sync fills them with the current calls.
            this.SynchronizeCalls();
        }

        /// <summary>
        /// Puts each call of the account under the row of its line's destination and drops the
        /// rows of calls that are gone.
        /// </summary>
        private void SynchronizeCalls()
        {
            // Works on a copy, so changes to the account list during the sync do not affect this
            // pass.
            var calls = this.accountProvider.Calls.ToList();
            foreach (var destination in this.destinations)
            {
                // Cleared calls are left out, so a call's row goes away as soon as it is cleared,
                // even while it is still in the account list.
                var destinationCalls = calls.Where(c => c.Line != null && c.Line.Destination == destination.Destination && !c.IsCleared).ToList();
                // The calls to remove are copied first, because removing items while enumerating
                // the collection would throw.
                foreach (var gone in destination.Calls.Where(vm => !destinationCalls.Contains(vm.Call)).ToList())
                {
                    destination.Calls.Remove(gone);
                    // Cleanup detaches the removed view model from its call's property changes.
                    gone.Cleanup();
                }

                // Adds only calls that are not wrapped yet, so existing rows keep their view
                // models. With calls A and B and a row for A, only B is added.
                foreach (var call in destinationCalls.Where(c => !destination.Calls.Any(vm => vm.Call == c)))
                {
                    destination.Calls.Add(new ActiveCallViewModel(call, this.callActions));
                }
            }

            // Raised after every sync, whether from a call change or a rebuild.
            this.RaisePropertyChanged("HasCalls");
        }
    }
}
