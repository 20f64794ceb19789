namespace Elderix.Communicator.Views
{
    using System.Windows;

    using Interfaces;

    using ViewModels;

    /// <summary>
    /// A <see cref="Window"/> which represents the About Dialog.
    /// </summary>
    public partial class AboutWindow : IModalDialog
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AboutWindow"/> class.
        /// </summary>
        public AboutWindow()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Respond to a close request.
        /// </summary>
        /// <param name="sender">
        /// The event sender.
        /// </param>
        /// <param name="args">
        /// Arguments containing the result.
        /// </param>
        public void HandleCloseRequest(object sender, CloseRequestEventArgs args)
        {
            // WPF accepts DialogResult only for a window shown with ShowDialog and throws
            // otherwise. It is set before Close so that the caller's ShowDialog returns it.
            this.DialogResult = args.Result;
            this.Close();
        }
    }
}
