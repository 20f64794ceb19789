namespace Elderix.Communicator.Views.ViewModels
{
    using System;
    using System.Windows;
    using System.Windows.Input;

    using GalaSoft.MvvmLight;
    using GalaSoft.MvvmLight.Command;

    using Elderix.Communicator.Views.Interfaces;

    /// <summary>
    /// Base of the view models that drive a window: the view listens to the close, visibility and
    /// wait-cursor requests, runs LoadedCommand once loaded and CloseCommand once closed.
    /// </summary>
    public class WindowViewModel : ViewModelBase, IWindowViewModel
    {
        private ICommand closeCommand;
        private ICommand loadedCommand;

        public event EventHandler<CloseRequestEventArgs> CloseRequest;

        public event EventHandler<VisibilityRequestEventArgs> VisibilityRequest;

        public event EventHandler ShowWaitCursorRequest;

        public event EventHandler HideWaitCursorRequest;

        /// <summary>
        /// Gets the command the view runs after its window has closed.
        /// </summary>
        public ICommand CloseCommand
        {
            get { return this.closeCommand ?? (this.closeCommand = new RelayCommand(this.OnWindowClose)); }
        }

        /// <summary>
        /// Gets the command the view runs after its window has been loaded.
        /// </summary>
        public ICommand LoadedCommand
        {
            get { return this.loadedCommand ?? (this.loadedCommand = new RelayCommand(this.OnWindowLoaded)); }
        }

        /// <summary>
        /// Called when the window of this view model is shown again or brought to the front.
        /// </summary>
        public virtual void Activate()
        {
        }

        protected virtual void OnWindowClose()
        {
        }

        protected virtual void OnWindowLoaded()
        {
        }

        public void RaiseCloseRequest()
        {
            this.RaiseCloseRequest(null);
        }

        public void RaiseCloseRequest(bool? result)
        {
            var handler = this.CloseRequest;
            if (handler != null)
            {
                handler(this, new CloseRequestEventArgs(result));
            }
        }

        protected void RaiseVisibilityRequest(Visibility? visibility)
        {
            var handler = this.VisibilityRequest;
            if (handler != null)
            {
                handler(this, new VisibilityRequestEventArgs(visibility));
            }
        }

        protected void RaiseShowWaitCursorRequest()
        {
            var handler = this.ShowWaitCursorRequest;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        protected void RaiseHideWaitCursorRequest()
        {
            var handler = this.HideWaitCursorRequest;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
