namespace Elderix.Communicator.Views.ViewModels
{
    using System;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Input;

    using GalaSoft.MvvmLight;
    using GalaSoft.MvvmLight.Command;
    using GalaSoft.MvvmLight.Messaging;

    using Elderix.Communicator.ExtensionMethods;
    using Elderix.Communicator.Messaging;
    using Elderix.Communicator.Models;
    using Elderix.Windows.Behaviors;

    /// <summary>
    /// One call in the active calls panel, under the row of its destination. The call controls
    /// are the call actions' commands, taking Call as their parameter.
    /// </summary>
    public class ActiveCallViewModel : ViewModelBase, IWeakEventListener
    {
        private ICommand showCallWindowCommand;

        public ActiveCallViewModel(IDeviceCall call, ICallActions callActions)
        {
            this.Call = call;
            this.CallActions = callActions;
            PropertyChangedEventManager.AddListener(call, this, string.Empty);

            // Dragging the row carries the call, e.g. onto a quick transfer entry to transfer it.
            this.ContentProviderDragSource = new DragSource<ActiveCallViewModel>(vm => DragDropEffects.Move, vm => vm.Call, null, null, null);
        }

        public IDragSource ContentProviderDragSource { get; private set; }

        public IDeviceCall Call { get; private set; }

        public ICallActions CallActions { get; private set; }

        /// <summary>
        /// Gets the name and number of the first party of the call.
        /// </summary>
        public string DisplayName
        {
            get
            {
                var party = this.Call.Parties.Count > 0 ? this.Call.Parties[0] : null;
                return party == null ? string.Empty : ContactViewModelBase.BuildDisplayName(party.Name, party.Number);
            }
        }

        public DeviceCallStatus Status
        {
            get { return this.Call.Status; }
        }

        public bool IsOnHold
        {
            get { return this.Call.Status == DeviceCallStatus.OnHold; }
        }

        public DateTime StartTime
        {
            get { return this.Call.StartTime; }
        }

        public ICommand ShowCallWindowCommand
        {
            get { return this.showCallWindowCommand ?? (this.showCallWindowCommand = new RelayCommand(() => Messenger.Default.ThreadSafeSend(new ShowCallWindowMessage(this.Call, true)))); }
        }

        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            if (managerType == typeof(PropertyChangedEventManager) && sender == this.Call)
            {
                this.RaisePropertyChanged("DisplayName");
                this.RaisePropertyChanged("Status");
                this.RaisePropertyChanged("IsOnHold");
                return true;
            }

            return false;
        }

        public override void Cleanup()
        {
            PropertyChangedEventManager.RemoveListener(this.Call, this, string.Empty);
            base.Cleanup();
        }
    }
}
