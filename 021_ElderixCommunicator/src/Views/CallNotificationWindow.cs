using System.Collections.Generic;
using System.Windows;
using System.Windows.Data;
using Elderix.Communicator.Views.Interfaces;

namespace Elderix.Communicator.Views
{
    /// <summary>
    /// Interaction logic for CallNotificationWindow.xaml
    /// </summary>
    public partial class CallNotificationWindow : NotificationWindow, IModalDialog
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CallNotificationWindow" /> class.
        /// </summary>
        public CallNotificationWindow()
        {
            // In this form the window joins no stack (offset 0), so closing it touches no shared
            // lists.
            this.InitializeComponent();
            this.DataContextChanged += this.HandleDataContextChanged;
        }

        /// <summary>
        /// Initializes a new instance of the CallNotificationWindow class.
        /// </summary>
        /// <param name="precedenceList">List of window precedence</param>
        /// <param name="windowList">List of windows</param>
        /// <param name="precedence">Window precedence</param>
        public CallNotificationWindow(IList<int> precedenceList, IList<Window> windowList, Precedence precedence)
            : base(precedenceList, windowList, precedence)
        {
            // The base constructor has already claimed a slot before the XAML loads here, so
            // OnSourceInitialized can rely on the offset.
            this.InitializeComponent();
            this.DataContextChanged += this.HandleDataContextChanged;
        }

        #region IModalDialog Members

        /// <summary>
        /// Handles the close request.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The instance containing the event data.</param>
        public void HandleCloseRequest(object sender, Elderix.Communicator.Views.ViewModels.CloseRequestEventArgs args)
        {
            this.Close();
        }

        #endregion

        private void HandleDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // This keeps ViewModelDS pointing at the current DataContext. Hooking
            // DataContextChanged also catches assignments made through a base-typed reference, by
            // a binding or by inheritance.
            ObjectDataProvider ds = TryFindResource("ViewModelDS") as ObjectDataProvider;
            if (ds != null)
            {
                ds.ObjectInstance = this.DataContext;
            }
        }
    }
}
