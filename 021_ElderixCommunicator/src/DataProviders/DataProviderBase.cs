namespace Elderix.Communicator.DataProviders
{
    using GalaSoft.MvvmLight.Threading;
    using System.ComponentModel;

    /// <summary>
    /// Base class for data providers.  These restore the provider pattern for common viewmodel data.
    /// </summary>
    public class DataProviderBase : INotifyPropertyChanged
    {
        /// <summary>
        /// Event for RaisePorpertyChanged of base
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Used to notify of property changes.
        /// </summary>
        /// <param name="propertyName">Name of changed property</param>
        protected virtual void RaisePropertyChanged(string propertyName)
        {
            // Notices always run on the UI dispatcher: inline when already on the UI thread,
            // otherwise queued. A setter may therefore return before handlers run, so handlers
            // should read the property's current value. DispatcherHelper must have been
            // initialized on the UI thread first.
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                // Subscribers are checked inside the action at the moment it runs, not when the
                // change was made.
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
            });
        }
    }
}
